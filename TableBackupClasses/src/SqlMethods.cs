/*
 * Wraps SqlConnection handling and the catalog queries that list a server's databases and tables.
 * OpenSqlConnection opens only a closed connection and reports failures in message boxes instead
 * of throwing. GetTableNames and GetDatabaseNames open the caller's connection, fill a DataTable,
 * close the connection in a finally block and return one string per result row. QuoteName
 * bracket-quotes identifiers that are spliced into query text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TableBackup.Classes
{
    public static class SqlMethods
    {
        public static SqlConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        public static bool OpenSqlConnection(SqlConnection connection)
        {
            try
            {
                // Opening only when Closed avoids the exception Open throws on a connection that
                // is already open; an open connection returns true unchanged.
                if (connection.State == ConnectionState.Closed) connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Connection Failed.");
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        public static void CloseSqlConnection(SqlConnection connection)
        {
            if (connection.State == ConnectionState.Open) connection.Close();
        }

        internal static string QuoteName(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            // Each closing bracket is doubled so that it cannot end the quoted identifier, so a]b
            // becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }

        public static List<string> GetTableNames(string databaseName,  SqlConnection connection)
        {
            DataTable tables = new DataTable();
            List<string> items = new List<string>();

            // The quoted database name forms a three-part name, so tables come from that database
            // whatever the connection's catalog; the filter drops views.
            string query = string.Format("select * from {0}.information_schema.TABLES where TABLE_TYPE = 'BASE TABLE'", QuoteName(databaseName));

            OpenSqlConnection(connection);
            using (SqlCommand cmd = new SqlCommand(query, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                try
                {
                    adapter.Fill(tables);
                }
                finally
                {
                    // The connection is closed again even when Fill throws.
                    CloseSqlConnection(connection);
                }
            }

            foreach (DataRow row in tables.Rows)
            {
                items.Add(row["TABLE_NAME"].ToString());
            }

            return items;
        }

        public static List<string> GetDatabaseNames(SqlConnection connection)
        {
            DataTable tables = new DataTable();
            List<string> items = new List<string>();

            // sys.databases lists every database on the server, including system databases such as
            // master.
            string query = "select name from sys.databases";

            OpenSqlConnection(connection);
            using (SqlCommand cmd = new SqlCommand(query, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                try
                {
                    adapter.Fill(tables);
                }
                finally
                {
                    CloseSqlConnection(connection);
                }
            }

            foreach (DataRow row in tables.Rows)
            {
                items.Add(row["name"].ToString());
            }

            return items;
        }
    }
}
