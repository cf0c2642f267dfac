/*
 * Checks SettingsEditor without a server: the latest write wins, an unknown key reads as an empty
 * string, and the generated connection string is parsed with SqlConnectionStringBuilder so each
 * part can be checked.
 */
using System.Data.SqlClient;
using TableBackup.Classes;
using Xunit;

namespace Tests
{
    public class SettingsEditorTests
    {
        [Fact]
        public void WriteSettingThenReadSettingGivesTheLastValueBack()
        {
            SettingsEditor.WriteSetting(Constants.ElementPath, "/first");
            Assert.Equal("/first", SettingsEditor.ReadSetting(Constants.ElementPath));
            SettingsEditor.WriteSetting(Constants.ElementPath, "/second");
            Assert.Equal("/second", SettingsEditor.ReadSetting(Constants.ElementPath));
        }

        [Fact]
        public void ReadSettingOfAKeyNeverWrittenIsEmpty()
        {
            Assert.Equal(string.Empty, SettingsEditor.ReadSetting("NeverWritten"));
        }

        /// <summary>
        /// An empty port leaves the data source as computer\instance with no comma, so SqlClient
        /// then has to ask the Browser service for the port.
        /// </summary>
        [Theory]
        [InlineData("14330", @"PC01\SQLEXPRESS,14330")]
        [InlineData("", @"PC01\SQLEXPRESS")]
        public void GenerateSqlConnectionUsesWindowsSignInAndIms(string port, string dataSource)
        {
            var connection = new SqlConnectionStringBuilder(SettingsEditor.GenerateSqlConnection("PC01", "SQLEXPRESS", port, false));
            Assert.Equal(dataSource, connection.DataSource);
            Assert.True(connection.IntegratedSecurity);
            Assert.Equal("IMS", connection.InitialCatalog);
        }
    }
}
