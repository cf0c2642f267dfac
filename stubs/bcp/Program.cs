// Stand-in for SQL Server's bcp tool, which can't be had here. It takes the arguments
// TableBackup.Classes.BackupMethods gives: <database>.dbo.<table> OUT|IN <file> -S <server> -T -N
// OUT writes every row of the table to the file, IN inserts the rows of such a file. The file
// format is this stand-in's own, not bcp's native format. The script bcp.exe beside it runs it.
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Bcp
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                string table = args[0], file = args[2];
                // Mono drops the backslash of computer\instance,port, so only the port is used, on this machine.
                string server = args[Array.IndexOf(args, "-S") + 1];
                if (!server.Contains(",")) throw new ArgumentException("The server " + server + " has no port: the bcp stand-in needs computer\\instance,port.");
                var connection = new SqlConnectionStringBuilder { DataSource = "127.0.0.1" + server.Substring(server.LastIndexOf(',')), IntegratedSecurity = true };
                using (var con = new SqlConnection(connection.ToString()))
                {
                    con.Open();
                    int rows = 0;
                    if (args[1].Equals("OUT", StringComparison.OrdinalIgnoreCase))
                    {
                        using (var reader = new SqlCommand("select * from " + table, con).ExecuteReader())
                        using (var writer = new BinaryWriter(File.Create(file)))
                        {
                            writer.Write(reader.FieldCount);
                            for (; reader.Read(); rows++)
                            {
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    writer.Write(reader.IsDBNull(i));
                                    if (!reader.IsDBNull(i)) writer.Write(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                                }
                            }
                        }
                    }
                    else if (args[1].Equals("IN", StringComparison.OrdinalIgnoreCase))
                    {
                        using (var reader = new BinaryReader(File.OpenRead(file)))
                        {
                            int columns = reader.ReadInt32();
                            var insert = new SqlCommand(string.Format("insert into {0} values ({1})", table, string.Join(", ", Enumerable.Range(0, columns).Select(i => "@p" + i))), con);
                            for (; reader.BaseStream.Position < reader.BaseStream.Length; rows++)
                            {
                                insert.Parameters.Clear();
                                for (int i = 0; i < columns; i++) insert.Parameters.AddWithValue("@p" + i, reader.ReadBoolean() ? (object)DBNull.Value : reader.ReadString());
                                insert.ExecuteNonQuery();
                            }
                        }
                    }
                    else throw new ArgumentException("Copy direction must be IN or OUT, not " + args[1] + ".");
                    Console.WriteLine(rows + " rows copied.");
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
