namespace BackupDataOnly
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabBackup = new DevExpress.XtraTab.XtraTabPage();
            this.btnGetPCName = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtServerName = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.lblControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtSaveLocation = new DevExpress.XtraEditors.TextEdit();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnBackup = new DevExpress.XtraEditors.SimpleButton();
            this.btnVerify = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSQLInstanceName = new DevExpress.XtraEditors.TextEdit();
            this.tabRestore = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreNewDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.btnRestoreMove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreMove = new DevExpress.XtraEditors.TextEdit();
            this.btnRestoreLoadMachineName = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreServerName = new DevExpress.XtraEditors.TextEdit();
            this.btnFileLocation = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreFileLocation = new DevExpress.XtraEditors.TextEdit();
            this.btnRestoreClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestoreVerifyConnection = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtRestoreInstanceName = new DevExpress.XtraEditors.TextEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaveLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSQLInstanceName.Properties)).BeginInit();
            this.tabRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreNewDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreMove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFileLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreInstanceName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabBackup;
            this.tabControl.Size = new System.Drawing.Size(483, 247);
            this.tabControl.TabIndex = 4;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBackup,
            this.tabRestore});
            // 
            // tabBackup
            // 
            this.tabBackup.Controls.Add(this.btnGetPCName);
            this.tabBackup.Controls.Add(this.labelControl3);
            this.tabBackup.Controls.Add(this.txtServerName);
            this.tabBackup.Controls.Add(this.btnBrowse);
            this.tabBackup.Controls.Add(this.lblControl3);
            this.tabBackup.Controls.Add(this.txtSaveLocation);
            this.tabBackup.Controls.Add(this.btnExit);
            this.tabBackup.Controls.Add(this.btnBackup);
            this.tabBackup.Controls.Add(this.btnVerify);
            this.tabBackup.Controls.Add(this.labelControl2);
            this.tabBackup.Controls.Add(this.txtDatabaseName);
            this.tabBackup.Controls.Add(this.labelControl1);
            this.tabBackup.Controls.Add(this.txtSQLInstanceName);
            this.tabBackup.Name = "tabBackup";
            this.tabBackup.Size = new System.Drawing.Size(477, 219);
            this.tabBackup.Text = "Backup";
            // 
            // btnGetPCName
            // 
            this.btnGetPCName.Location = new System.Drawing.Point(197, 21);
            this.btnGetPCName.Name = "btnGetPCName";
            this.btnGetPCName.Size = new System.Drawing.Size(26, 21);
            this.btnGetPCName.TabIndex = 16;
            this.btnGetPCName.Text = "...";
            this.btnGetPCName.Click += new System.EventHandler(this.btnGetPCName_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(11, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(62, 13);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "Server Name";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(11, 22);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(180, 20);
            this.txtServerName.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(282, 156);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(25, 21);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblControl3
            // 
            this.lblControl3.Location = new System.Drawing.Point(12, 138);
            this.lblControl3.Name = "lblControl3";
            this.lblControl3.Size = new System.Drawing.Size(67, 13);
            this.lblControl3.TabIndex = 12;
            this.lblControl3.Text = "Save Location";
            // 
            // txtSaveLocation
            // 
            this.txtSaveLocation.Location = new System.Drawing.Point(11, 157);
            this.txtSaveLocation.Name = "txtSaveLocation";
            this.txtSaveLocation.Size = new System.Drawing.Size(265, 20);
            this.txtSaveLocation.TabIndex = 4;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(206, 183);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(70, 23);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(125, 183);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(75, 23);
            this.btnBackup.TabIndex = 6;
            this.btnBackup.Text = "Backup";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnVerify
            // 
            this.btnVerify.Location = new System.Drawing.Point(11, 183);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(108, 23);
            this.btnVerify.TabIndex = 5;
            this.btnVerify.Text = "Verify Connection";
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 93);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "SQL Database Name";
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(11, 112);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(180, 20);
            this.txtDatabaseName.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 48);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(94, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "SQL Instance Name";
            // 
            // txtSQLInstanceName
            // 
            this.txtSQLInstanceName.EditValue = "";
            this.txtSQLInstanceName.Location = new System.Drawing.Point(11, 67);
            this.txtSQLInstanceName.Name = "txtSQLInstanceName";
            this.txtSQLInstanceName.Size = new System.Drawing.Size(180, 20);
            this.txtSQLInstanceName.TabIndex = 2;
            // 
            // tabRestore
            // 
            this.tabRestore.Controls.Add(this.labelControl9);
            this.tabRestore.Controls.Add(this.txtRestoreNewDatabaseName);
            this.tabRestore.Controls.Add(this.btnRestoreMove);
            this.tabRestore.Controls.Add(this.labelControl8);
            this.tabRestore.Controls.Add(this.txtRestoreMove);
            this.tabRestore.Controls.Add(this.btnRestoreLoadMachineName);
            this.tabRestore.Controls.Add(this.labelControl4);
            this.tabRestore.Controls.Add(this.txtRestoreServerName);
            this.tabRestore.Controls.Add(this.btnFileLocation);
            this.tabRestore.Controls.Add(this.labelControl5);
            this.tabRestore.Controls.Add(this.txtRestoreFileLocation);
            this.tabRestore.Controls.Add(this.btnRestoreClose);
            this.tabRestore.Controls.Add(this.btnRestore);
            this.tabRestore.Controls.Add(this.btnRestoreVerifyConnection);
            this.tabRestore.Controls.Add(this.labelControl6);
            this.tabRestore.Controls.Add(this.txtRestoreDatabaseName);
            this.tabRestore.Controls.Add(this.labelControl7);
            this.tabRestore.Controls.Add(this.txtRestoreInstanceName);
            this.tabRestore.Name = "tabRestore";
            this.tabRestore.Size = new System.Drawing.Size(477, 219);
            this.tabRestore.Text = "Restore";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(237, 93);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(100, 13);
            this.labelControl9.TabIndex = 35;
            this.labelControl9.Text = "New Database Name";
            // 
            // txtRestoreNewDatabaseName
            // 
            this.txtRestoreNewDatabaseName.Location = new System.Drawing.Point(238, 112);
            this.txtRestoreNewDatabaseName.Name = "txtRestoreNewDatabaseName";
            this.txtRestoreNewDatabaseName.Size = new System.Drawing.Size(188, 20);
            this.txtRestoreNewDatabaseName.TabIndex = 34;
            // 
            // btnRestoreMove
            // 
            this.btnRestoreMove.Location = new System.Drawing.Point(432, 21);
            this.btnRestoreMove.Name = "btnRestoreMove";
            this.btnRestoreMove.Size = new System.Drawing.Size(25, 21);
            this.btnRestoreMove.TabIndex = 33;
            this.btnRestoreMove.Text = "...";
            this.btnRestoreMove.Click += new System.EventHandler(this.btnRestoreMove_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(238, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(69, 13);
            this.labelControl8.TabIndex = 32;
            this.labelControl8.Text = "Move Location";
            // 
            // txtRestoreMove
            // 
            this.txtRestoreMove.Location = new System.Drawing.Point(237, 22);
            this.txtRestoreMove.Name = "txtRestoreMove";
            this.txtRestoreMove.Size = new System.Drawing.Size(189, 20);
            this.txtRestoreMove.TabIndex = 30;
            // 
            // btnRestoreLoadMachineName
            // 
            this.btnRestoreLoadMachineName.Location = new System.Drawing.Point(197, 21);
            this.btnRestoreLoadMachineName.Name = "btnRestoreLoadMachineName";
            this.btnRestoreLoadMachineName.Size = new System.Drawing.Size(26, 21);
            this.btnRestoreLoadMachineName.TabIndex = 29;
            this.btnRestoreLoadMachineName.Text = "...";
            this.btnRestoreLoadMachineName.Click += new System.EventHandler(this.btnRestoreLoadMachineName_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(62, 13);
            this.labelControl4.TabIndex = 28;
            this.labelControl4.Text = "Server Name";
            // 
            // txtRestoreServerName
            // 
            this.txtRestoreServerName.EditValue = "";
            this.txtRestoreServerName.Location = new System.Drawing.Point(11, 22);
            this.txtRestoreServerName.Name = "txtRestoreServerName";
            this.txtRestoreServerName.Size = new System.Drawing.Size(180, 20);
            this.txtRestoreServerName.TabIndex = 17;
            // 
            // btnFileLocation
            // 
            this.btnFileLocation.Location = new System.Drawing.Point(282, 156);
            this.btnFileLocation.Name = "btnFileLocation";
            this.btnFileLocation.Size = new System.Drawing.Size(25, 21);
            this.btnFileLocation.TabIndex = 27;
            this.btnFileLocation.Text = "...";
            this.btnFileLocation.Click += new System.EventHandler(this.btnFileLocation_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 138);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(96, 13);
            this.labelControl5.TabIndex = 26;
            this.labelControl5.Text = "Backup File Location";
            // 
            // txtRestoreFileLocation
            // 
            this.txtRestoreFileLocation.Location = new System.Drawing.Point(11, 157);
            this.txtRestoreFileLocation.Name = "txtRestoreFileLocation";
            this.txtRestoreFileLocation.Size = new System.Drawing.Size(265, 20);
            this.txtRestoreFileLocation.TabIndex = 20;
            // 
            // btnRestoreClose
            // 
            this.btnRestoreClose.Location = new System.Drawing.Point(206, 183);
            this.btnRestoreClose.Name = "btnRestoreClose";
            this.btnRestoreClose.Size = new System.Drawing.Size(70, 23);
            this.btnRestoreClose.TabIndex = 24;
            this.btnRestoreClose.Text = "Exit";
            this.btnRestoreClose.Click += new System.EventHandler(this.btnRestoreClose_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(125, 183);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 23);
            this.btnRestore.TabIndex = 23;
            this.btnRestore.Text = "Restore";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnRestoreVerifyConnection
            // 
            this.btnRestoreVerifyConnection.Location = new System.Drawing.Point(11, 183);
            this.btnRestoreVerifyConnection.Name = "btnRestoreVerifyConnection";
            this.btnRestoreVerifyConnection.Size = new System.Drawing.Size(108, 23);
            this.btnRestoreVerifyConnection.TabIndex = 21;
            this.btnRestoreVerifyConnection.Text = "Verify Connection";
            this.btnRestoreVerifyConnection.Click += new System.EventHandler(this.btnRestoreVerifyConnection_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 93);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(115, 13);
            this.labelControl6.TabIndex = 25;
            this.labelControl6.Text = "Original Database Name";
            // 
            // txtRestoreDatabaseName
            // 
            this.txtRestoreDatabaseName.EditValue = "";
            this.txtRestoreDatabaseName.Location = new System.Drawing.Point(11, 112);
            this.txtRestoreDatabaseName.Name = "txtRestoreDatabaseName";
            this.txtRestoreDatabaseName.Size = new System.Drawing.Size(180, 20);
            this.txtRestoreDatabaseName.TabIndex = 19;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 48);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(94, 13);
            this.labelControl7.TabIndex = 22;
            this.labelControl7.Text = "SQL Instance Name";
            // 
            // txtRestoreInstanceName
            // 
            this.txtRestoreInstanceName.EditValue = "";
            this.txtRestoreInstanceName.Location = new System.Drawing.Point(11, 67);
            this.txtRestoreInstanceName.Name = "txtRestoreInstanceName";
            this.txtRestoreInstanceName.Size = new System.Drawing.Size(180, 20);
            this.txtRestoreInstanceName.TabIndex = 18;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 247);
            this.Controls.Add(this.tabControl);
            this.Name = "Form1";
            this.Text = "Backup/Restore Form";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabBackup.ResumeLayout(false);
            this.tabBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaveLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSQLInstanceName.Properties)).EndInit();
            this.tabRestore.ResumeLayout(false);
            this.tabRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreNewDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreMove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFileLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreInstanceName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabBackup;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.LabelControl lblControl3;
        private DevExpress.XtraEditors.TextEdit txtSaveLocation;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.SimpleButton btnBackup;
        private DevExpress.XtraEditors.SimpleButton btnVerify;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtDatabaseName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtSQLInstanceName;
        private string qrySetSimple = "Alter database [@databaseName] set recovery simple";
        private string qrySetFull = "Alter database [@databaseName] set recovery full";
        private DevExpress.XtraTab.XtraTabPage tabRestore;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtServerName;
        private DevExpress.XtraEditors.SimpleButton btnGetPCName;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnRestoreLoadMachineName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtRestoreServerName;
        private DevExpress.XtraEditors.SimpleButton btnFileLocation;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtRestoreFileLocation;
        private DevExpress.XtraEditors.SimpleButton btnRestoreClose;
        private DevExpress.XtraEditors.SimpleButton btnRestore;
        private DevExpress.XtraEditors.SimpleButton btnRestoreVerifyConnection;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtRestoreDatabaseName;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtRestoreInstanceName;
        private DevExpress.XtraEditors.SimpleButton btnRestoreMove;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtRestoreMove;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtRestoreNewDatabaseName;
    }
}
