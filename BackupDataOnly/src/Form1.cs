/*
 * Runs SQL Server backup and restore jobs from a two-tab form, building each connection string
 * from the server, instance and database boxes of the tab in use. Backup and restore fill their
 * SQL templates by plain text substitution in InsertParameters, which rewrites the command text
 * from the command's own parameter list before it runs. Backup runs three commands in sequence on
 * one connection, opening and closing it around each, while restore runs one. The browse and
 * machine-name buttons only fill text boxes that these handlers read later.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace BackupDataOnly
{
    public partial class Form1 : Form
    {
        private string qryBackup = "Backup database [@databaseName] filegroup = 'PRIMARY' to disk = '@saveLocation'";
        private string qryRestore = "Restore database [@newDatabaseName] from disk = '@fileLocation' with move '@databaseName' to '@moveLocation@newDatabaseName.mdf', move '@databaseName_log' to '@moveLocation@newDatabaseName.ldf'";
        /// <summary>
        /// Placeholders are server, instance and database, so PC1, SQLEXPRESS and Sales give
        /// Server=PC1\SQLEXPRESS;Database=Sales.
        /// </summary>
        private string connString = "Server={0}\\{1};Database={2}; Trusted_Connection=Yes;initial catalog=master;";

        public Form1()
        {
            InitializeComponent();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            string connectionString = string.Format(connString, txtServerName.Text, txtSQLInstanceName.Text, txtDatabaseName.Text);
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    // set to full
                    SqlCommand cmd = new SqlCommand(qrySetFull, con);
                    cmd.Parameters.AddWithValue("@databaseName", txtDatabaseName.Text);
                    cmd = InsertParameters(cmd);
                    // Zero removes the command timeout, so a long backup waits until the server
                    // finishes.
                    cmd.CommandTimeout = 0;
                    // The connection is opened only for this command and closed after it; the
                    // using block still disposes it if a command throws while it is open.
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();

                    // backup
                    cmd = new SqlCommand(qryBackup, con);
                    cmd.Parameters.AddWithValue("@databaseName", txtDatabaseName.Text);
                    cmd.Parameters.AddWithValue("@saveLocation", txtSaveLocation.Text);
                    cmd = InsertParameters(cmd);
                    cmd.CommandTimeout = 0;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();

                    // set to simple
                    cmd = new SqlCommand(qrySetSimple, con);
                    // Reached only when both earlier commands succeed; an exception in either
                    // skips this step and leaves the database in full recovery.
                    cmd.Parameters.AddWithValue("@databaseName", txtDatabaseName.Text);
                    cmd = InsertParameters(cmd);
                    cmd.CommandTimeout = 0;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    MessageBox.Show("Backup Complete!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                // After the message the exception is rethrown, so it still propagates out of the
                // click handler.
                throw;
            }
        }

        /// <summary>
        /// Substitutes each parameter's value straight into the command text, in the order the
        /// parameters were added, and returns the same command object with its text rewritten.
        /// </summary>
        private SqlCommand InsertParameters(SqlCommand command)
        {
            string output = command.CommandText;
            foreach (SqlParameter p in command.Parameters)
            {
                string value = p.Value.ToString();
                // Bracketed occurrences go first so a name inside [ ] has its closing brackets
                // doubled: a]b becomes [a]]b].
                output = output.Replace("[" + p.ParameterName + "]", "[" + value.Replace("]", "]]") + "]");
                // Remaining occurrences sit inside quotes, so single quotes are doubled: O'Neil
                // becomes O''Neil. Matching is on the raw name, so it also hits any longer token
                // that starts with it.
                output = output.Replace(p.ParameterName, value.Replace("'", "''"));
            }
         
            command.CommandText = output;
            return command;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The filter string is a description and a pattern separated by a bar.
            saveFileDialog1.Filter = "SQL Backup Files | *.bak";
            saveFileDialog1.Title = "Save a SQL Backup File";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSaveLocation.Text = saveFileDialog1.FileName;
            }
        }

        private void btnRestoreClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRestoreVerifyConnection_Click(object sender, EventArgs e)
        {
            // Built the same way as in the restore handler, so a success here means that
            // connection string opens too.
            string connectionString = string.Format(connString, txtRestoreServerName.Text, txtRestoreInstanceName.Text, txtRestoreDatabaseName.Text);
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                try
                {
                    con.Open();
                    MessageBox.Show("Connection successful!","SUCCESS");
                }
                catch (Exception)
                {
                    // The exception is discarded, so the message gives no reason for the failure.
                    MessageBox.Show("Connection failed!", "FAILED");
                }
            }
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            string connectionString = string.Format(connString, txtServerName.Text, txtSQLInstanceName.Text, txtDatabaseName.Text);
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                try
                {
                    con.Open();
                    MessageBox.Show("Connection successful!", "SUCCESS");
                }
                catch (Exception)
                {
                    MessageBox.Show("Connection failed!", "FAILED");
                }
            }
        }

        private void btnRestoreLoadMachineName_Click(object sender, EventArgs e)
        {
            // Environment.MachineName is the name of the computer running this form, so this only
            // suits a server on the same machine.
            txtRestoreServerName.Text = Environment.MachineName;
        }

        private void btnGetPCName_Click(object sender, EventArgs e)
        {
            txtServerName.Text = Environment.MachineName;
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            string connectionString = string.Format(connString, txtRestoreServerName.Text, txtRestoreInstanceName.Text, txtRestoreDatabaseName.Text);
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    // restore
                    SqlCommand cmd = new SqlCommand(qryRestore, con);
                    cmd.Parameters.AddWithValue("@databaseName", txtRestoreDatabaseName.Text);
                    cmd.Parameters.AddWithValue("@fileLocation", txtRestoreFileLocation.Text);
                    cmd.Parameters.AddWithValue("@moveLocation", txtRestoreMove.Text);
                    cmd.Parameters.AddWithValue("@newDatabaseName", txtRestoreNewDatabaseName.Text);
                    cmd = InsertParameters(cmd);
                    // Shows the final substituted command; the restore does not start until this
                    // box is dismissed.
                    MessageBox.Show(cmd.CommandText);
                    cmd.CommandTimeout = 0;
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                    MessageBox.Show("Restore Complete!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
        }

        private void btnFileLocation_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "SQL Backup Files | *.bak";
            openFileDialog1.Title = "Load a SQL Backup File";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtRestoreFileLocation.Text = openFileDialog1.FileName;
            }
        }

        private void btnRestoreMove_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Load a SQL Backup File";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The restore query joins the new name straight to this folder, so it ends in a separator.
                txtRestoreMove.Text = folderBrowserDialog1.SelectedPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            }
        }
    }
}
