/*
 * Runs the library from the command line, end to end. The connection string is built from the
 * settings read back after they are written, not straight from args, so it checks that the values
 * survive storage. Each IMS table is then exported to the folder, cleared, and imported again from
 * folder/<table>.dat, which is the file name BackupTable writes.
 */
using System;
using System.IO;
using TableBackup.Classes;

namespace TableBackup.Example
{
    /// <summary>
    /// Runs TableBackup.Classes as its users would: saves the server settings, reads them back,
    /// lists the databases and the IMS tables, then exports, clears and imports each table.
    /// Usage: TableBackupExample computer instance port exportFolder
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            SettingsEditor.WriteSetting(Constants.ElementComputerName, args[0]);
            SettingsEditor.WriteSetting(Constants.ElementInstanceName, args[1]);
            SettingsEditor.WriteSetting(Constants.ElementPort, args[2]);
            SettingsEditor.WriteSetting(Constants.ElementPath, args[3]);

            string connectionString = SettingsEditor.GenerateSqlConnection(SettingsEditor.ReadSetting(Constants.ElementComputerName),
                SettingsEditor.ReadSetting(Constants.ElementInstanceName), SettingsEditor.ReadSetting(Constants.ElementPort), false);
            string path = SettingsEditor.ReadSetting(Constants.ElementPath);
            Console.WriteLine("Connection: " + connectionString);

            Console.WriteLine("Databases: " + string.Join(", ", SqlMethods.GetDatabaseNames(SqlMethods.CreateConnection(connectionString))));
            // The table list is read once, before any table is touched, so the loop works over a
            // fixed set.
            var tables = SqlMethods.GetTableNames("IMS", SqlMethods.CreateConnection(connectionString));
            Console.WriteLine("IMS tables: " + string.Join(", ", tables));

            foreach (string table in tables)
            {
                Console.WriteLine("Exporting " + table + " to " + path);
                BackupMethods.BackupTable(table, "IMS", path, connectionString);
                Console.WriteLine("Clearing " + table);
                // Clearing comes before the import because the import inserts rows; without it the
                // table would end up with each exported row twice.
                BackupMethods.ClearTable(table, "IMS", connectionString);
                Console.WriteLine("Importing " + table);
                BackupMethods.ImportTable(table, "IMS", Path.Combine(path, table + ".dat"), connectionString);
            }
        }
    }
}
