using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace TableBackup.Classes
{
    /// <summary>
    /// Clears, exports and imports one table, using a direct DELETE and the external bcp tool.
    /// </summary>
    public static class BackupMethods
    {
        public static void ClearTable(string tableName, string databaseName, string connectionString)
        {
            SqlConnection lcConn = new SqlConnection();
            SqlCommand cmd = new SqlCommand();

            try
            {
                lcConn.ConnectionString = connectionString;
                cmd.Connection = lcConn;
                // Both names are bracket-quoted because they are built into the statement text.
                cmd.CommandText = string.Format("DELETE FROM {0}.dbo.{1}", SqlMethods.QuoteName(databaseName), SqlMethods.QuoteName(tableName));
                // A timeout of zero lets the delete run without limit on large tables.
                cmd.CommandTimeout = 0;

                lcConn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                lcConn.Close();
            }
        }

        public static void ImportTable(string tableName, string databaseName, string file, string connectionString)
        {
            SqlConnectionStringBuilder Constr = new SqlConnectionStringBuilder(connectionString);
            // Arguments are passed to bcp as one string, so double quotes are removed to keep names
            // and file paths from ending the quoted argument early, and the names are bracket-quoted.
            // -T uses Windows authentication and -N uses native format.
            string query = string.Format("\"{0}.dbo.{1}\" IN \"{2}\" -S {3} -T -N", SqlMethods.QuoteName(RemoveQuotes(databaseName)), SqlMethods.QuoteName(RemoveQuotes(tableName)), RemoveQuotes(file), RemoveQuotes(Constr.DataSource));

            PerformOperation(query);
        }

        public static void BackupTable(string tableName, string databaseName, string path, string connectionString)
        {
            SqlConnectionStringBuilder Constr = new SqlConnectionStringBuilder(connectionString);
            // The export file is named after the table, for example Orders becomes
            // "<path>\Orders.dat".
            string query = string.Format("\"{0}.dbo.{1}\" OUT \"{2}\\{3}.dat\" -S {4} -T -N", SqlMethods.QuoteName(RemoveQuotes(databaseName)), SqlMethods.QuoteName(RemoveQuotes(tableName)), RemoveQuotes(path), RemoveQuotes(tableName), RemoveQuotes(Constr.DataSource));

            PerformOperation(query);
        }

        private static string RemoveQuotes(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("\"", string.Empty);
        }

        /// <summary>
        /// Blocks until bcp exits; a failed copy shows its exit code, its output is not read.
        /// </summary>
        private static void PerformOperation(string query)
        {
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = "bcp.exe"; //Place BCP.exe in the environmert path
                    p.StartInfo.Arguments = query;
                    p.Start();
                    p.WaitForExit();
                    if (p.ExitCode != 0) MessageBox.Show(string.Format("bcp failed with exit code {0}.", p.ExitCode));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
