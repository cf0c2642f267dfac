using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("stand-in")]
    public class BackupRestoreTests
    {
        private readonly StandIn _standIn;

        public BackupRestoreTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        [Theory]
        [InlineData("btnVerify", "txtServerName", "txtSQLInstanceName")]
        [InlineData("btnRestoreVerifyConnection", "txtRestoreServerName", "txtRestoreInstanceName")]
        public void VerifyConnectionTellsWhetherTheInstanceAnswers(string button, string server, string instance)
        {
            using (var form = Ui.Open())
            {
                Ui.Fill(form, server, StandIn.Server, instance, StandIn.Instance);
                Assert.Equal(new[] { "SUCCESS" }, Ui.Click(form, button));
                Ui.Fill(form, instance, "NOSUCHINSTANCE");
                Assert.Equal(new[] { "FAILED" }, Ui.Click(form, button));
            }
        }

        /// <summary>
        /// The second folder name holds an apostrophe, so that case checks that such a path still
        /// ends in a written backup file.
        /// </summary>
        [Theory]
        [InlineData("backups")]
        [InlineData("Sam's backups")]
        public void BackupWritesTheFileAndLeavesSimpleRecovery(string folder)
        {
            string file = Path.Combine(_standIn.Folder, folder, "Sales.bak");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var form = Ui.Open())
            {
                Ui.Fill(form, "txtServerName", StandIn.Server, "txtSQLInstanceName", StandIn.Instance, "txtDatabaseName", "Sales", "txtSaveLocation", file);
                Assert.Single(Ui.Click(form, "btnBackup"));
            }
            Assert.True(File.Exists(file));
            Assert.Equal("SIMPLE", _standIn.Scalar("select recovery_model_desc from sys.databases where name = @n", "Sales"));
        }

        [Fact]
        public void BackupOfAMissingDatabaseShowsTheErrorAndWritesNothing()
        {
            string file = Path.Combine(_standIn.Folder, "Missing.bak");
            using (var form = Ui.Open())
            {
                Ui.Fill(form, "txtServerName", StandIn.Server, "txtSQLInstanceName", StandIn.Instance, "txtDatabaseName", "Missing", "txtSaveLocation", file);
                SqlException ex = Assert.Throws<SqlException>(() => Ui.Click(form, "btnBackup"));
                Assert.Contains("'Missing' does not exist", ex.Message);
                Assert.Single(Ui.Shown);
            }
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void RestoreMakesANewDatabaseInTheChosenFolder()
        {
            string target = Directory.CreateDirectory(Path.Combine(_standIn.Folder, "restored")).FullName;
            using (var form = Ui.Open())
            {
                Restore(form, "Sales", "SalesCopy");
                Ui.Field<System.Windows.Forms.FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = target;
                Ui.Click(form, "btnRestoreMove");
                Assert.Equal(2, Ui.Click(form, "btnRestore").Count);
            }
            Assert.Equal("2", _standIn.Scalar("select count(*) from SalesCopy.dbo.Orders"));
            Assert.True(File.Exists(Path.Combine(target, "SalesCopy.mdf")));
            Assert.True(File.Exists(Path.Combine(target, "SalesCopy.ldf")));
        }

        [Fact]
        public void RestoreNamingAnotherOriginalDatabaseFails()
        {
            using (var form = Ui.Open())
            {
                Restore(form, "IMS", "IMSCopy");
                Ui.Fill(form, "txtRestoreMove", _standIn.Folder + "/");
                Assert.Throws<SqlException>(() => Ui.Click(form, "btnRestore"));
            }
            // ExecuteScalar gives null when no row matches, and Convert.ToString turns that into
            // an empty string, so "" means IMSCopy was never registered.
            Assert.Equal("", _standIn.Scalar("select name from sys.databases where name = @n", "IMSCopy"));
        }

        /// <summary>
        /// Fills the Restore tab with a backup of Sales, the original name and the new name.
        /// </summary>
        private void Restore(BackupDataOnly.Form1 form, string original, string newName)
        {
            string file = Path.Combine(_standIn.Folder, "Sales-for-restore.bak");
            // The backup is made once and reused by each later call, since the fixture's folder
            // lasts as long as the server.
            if (!File.Exists(file)) _standIn.Scalar("backup database Sales to disk = '" + file + "'");
            Ui.Fill(form, "txtRestoreServerName", StandIn.Server, "txtRestoreInstanceName", StandIn.Instance,
                "txtRestoreDatabaseName", original, "txtRestoreFileLocation", file, "txtRestoreNewDatabaseName", newName);
        }
    }
}
