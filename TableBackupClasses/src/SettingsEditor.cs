/*
 * Reads and writes appSettings entries in the executable's configuration file and builds a SQL
 * Server connection string. ReadSetting and WriteSetting each reload the configuration into the
 * shared _config field first, so every call sees the file as last saved.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace TableBackup.Classes
{
    public static class SettingsEditor
    {
        private static Configuration _config = null;

        private static void LoadSettings()
        {
            _config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public static string GenerateSqlConnection(string computerName, string instanceName, string port, bool usePassword)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            // For computer PC1, instance SQLEXPRESS and port 1433, the data source becomes
            // PC1\SQLEXPRESS,1433; a null or empty port leaves out the comma part.
            sb.DataSource = string.Format("{0}\\{1}{2}", computerName, instanceName, !string.IsNullOrEmpty(port) ? string.Format(",{0}", port) : string.Empty);
            sb.IntegratedSecurity = true;
            sb.InitialCatalog = "IMS";

            return sb.ToString();
        }
        
        public static string ReadSetting(string name)
        {
            LoadSettings();

            KeyValueConfigurationElement element = _config.AppSettings.Settings[name];

            if (element == null) return string.Empty;
            else return _config.AppSettings.Settings[name].Value;
        }

        public static void WriteSetting(string name, string value)
        {
            LoadSettings();

            KeyValueConfigurationElement element = _config.AppSettings.Settings[name];

            if (element == null) _config.AppSettings.Settings.Add(new KeyValueConfigurationElement(name, value));
            else _config.AppSettings.Settings[name].Value = value;

            // Modified mode writes back only the changed settings.
            _config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
