using System.IO;
using System.Linq;
using TableBackup.Classes;
using Xunit;

namespace Tests
{
    [Collection("stand-in")]
    public class TableBackupTests
    {
        private readonly StandIn _standIn;

        public TableBackupTests(StandIn standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void GetDatabaseNamesListsTheDatabases()
        {
            var names = SqlMethods.GetDatabaseNames(SqlMethods.CreateConnection(StandIn.ConnectionString));
            Assert.Contains("master", names);
            Assert.Contains("IMS", names);
        }

        [Fact]
        public void GetTableNamesListsBaseTablesAndNoView()
        {
            var names = SqlMethods.GetTableNames("IMS", SqlMethods.CreateConnection(StandIn.ConnectionString));
            // OrderItems, the view StandIn creates, must be absent; only the base tables count.
            Assert.Equal(new[] { "Orders", "Stock" }, names.OrderBy(n => n));
        }

        [Fact]
        public void OpenSqlConnectionReturnsFalseWhenNoServerAnswers()
        {
            bool opened = true;
            // Nothing listens on port 1, and the two-second timeout keeps the failed attempt
            // short.
            string nobody = SettingsEditor.GenerateSqlConnection(StandIn.Server, StandIn.Instance, "1", true) + ";Connect Timeout=2";
            Ui.Boxes(() => opened = SqlMethods.OpenSqlConnection(SqlMethods.CreateConnection(nobody)));
            Assert.False(opened);
            Assert.Equal(2, Ui.Shown.Count);
        }

        [Fact]
        public void ClearTableEmptiesTheTable()
        {
            BackupMethods.ClearTable("Stock", "IMS", StandIn.ConnectionString);
            Assert.Equal("0", _standIn.Scalar("select count(*) from IMS.dbo.Stock"));
        }

        [Fact]
        public void BackupTableThenImportTableBringsTheRowsBack()
        {
            string folder = Directory.CreateDirectory(Path.Combine(_standIn.Folder, "export")).FullName;
            BackupMethods.BackupTable("Orders", "Sales", folder, StandIn.ConnectionString);
            string file = Path.Combine(folder, "Orders.dat");
            Assert.True(File.Exists(file));
            BackupMethods.ClearTable("Orders", "Sales", StandIn.ConnectionString);
            BackupMethods.ImportTable("Orders", "Sales", file, StandIn.ConnectionString);
            Assert.Equal("1 Apple, 2 Pear", _standIn.Scalar("select group_concat(Row, ', ') from (select Id || ' ' || Item as Row from Sales.dbo.Orders order by Id)"));
            // A missing table must yield exactly one item from Ui.Boxes rather than an exception.
            Assert.Single(Ui.Boxes(() => BackupMethods.BackupTable("Missing", "Sales", folder, StandIn.ConnectionString)));
        }
    }
}
