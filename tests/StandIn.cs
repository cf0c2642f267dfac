using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using TableBackup.Classes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a new data folder, with the databases Sales and IMS, and
    /// stops it after the tests.
    /// </summary>
    public class StandIn : IDisposable
    {
        public static readonly string Server = Environment.MachineName;
        public const string Instance = "SQLEXPRESS";
        public const string Port = "14330";
        public static readonly string ConnectionString = SettingsEditor.GenerateSqlConnection(Server, Instance, Port, true);
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;

        public StandIn()
        {
            // Four levels up from the test output directory, this path points at the folder that
            // holds stubs.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..");
            _server = Process.Start(new ProcessStartInfo(Path.Combine(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer"),
                string.Format("\"{0}\" {1} {2}", Path.Combine(Folder, "data"), Instance, Port)) { UseShellExecute = false, RedirectStandardOutput = true });
            _server.StandardOutput.ReadLine();
            foreach (string database in new[] { "Sales", "IMS" })
            {
                Scalar("create database " + database);
                Scalar("create table " + database + ".dbo.Orders (Id int, Item nvarchar(50))");
                Scalar("insert into " + database + ".dbo.Orders values (1, 'Apple'), (2, 'Pear')");
            }
            Scalar("create table IMS.dbo.Stock (Item nvarchar(50), Amount int)");
            Scalar("insert into IMS.dbo.Stock values ('Apple', 5)");
            // The view exists so that GetTableNames can be checked to leave views out.
            Scalar("create view IMS.dbo.OrderItems as select Item from Orders");
        }

        /// <summary>
        /// Runs one statement, with @n set to the given value, and returns the first value it reads.
        /// </summary>
        public string Scalar(string sql, string n = null)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand(sql, connection);
                if (n != null) command.Parameters.AddWithValue("@n", n);
                connection.Open();
                // Convert.ToString turns a null scalar, meaning no row, into an empty string.
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        public void Dispose()
        {
            // The server keeps the database files open, so it is stopped before the folder is
            // removed.
            _server.Kill();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}
