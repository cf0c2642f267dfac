// Stand-in for Microsoft SQL Server and its Browser service, which can't be had here: a small
// server that speaks enough TDS for the framework's SqlClient, accepts every login, and keeps each
// database in a SQLite file. Start: SqlServer <data folder> <instance name> <tcp port>
// The database statements (CREATE, ALTER, BACKUP and RESTORE DATABASE) are run here; all other
// SQL runs in SQLite, with ".dbo" dropped from three-part names.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Every session uses the one SQLite connection, and Run locks it, so statements from separate
// connections run one after another, where SQL Server runs sessions side by side.
var data = Path.GetFullPath(args[0]);
var instance = args[1];
var port = int.Parse(args[2]);
Directory.CreateDirectory(data);
var db = new SqliteConnection("Data Source=" + Path.Combine(data, "master.mdf"));
db.Open();
Sql("create table if not exists databases (name text collate nocase primary key, recovery_model_desc text, data_file text, log_file text)");
Sql("insert or ignore into databases values ('master', 'SIMPLE', $d, $l)", ("$d", Path.Combine(data, "master.mdf")), ("$l", Path.Combine(data, "master_log.ldf")));
File.AppendAllText(Path.Combine(data, "master_log.ldf"), "");
using (var attached = db.CreateCommand())
{
    attached.CommandText = "select name, data_file from databases where name <> 'master'";
    using var r = attached.ExecuteReader();
    foreach (var (name, file) in r.Cast<System.Data.IDataRecord>().Select(x => (x.GetString(0), x.GetString(1))).ToList())
        Sql("attach database $f as $n", ("$f", file), ("$n", name));
}

const string Name = @"(?:\[(?<n>(?:[^\]]|\]\])*)\]|(?<n>\w+))";
const string Text = @"'(?<t>(?:[^']|'')*)'";
const string End = @"\s*;?\s*$";
var options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
var create = new Regex($@"^\s*create\s+database\s+{Name}{End}", options);
var alter = new Regex($@"^\s*alter\s+database\s+{Name}\s+set\s+recovery\s+(?<r>full|simple){End}", options);
var backup = new Regex($@"^\s*backup\s+database\s+{Name}(?<fg>\s+filegroup\s*=\s*{Text})?\s+to\s+disk\s*=\s*{Text}{End}", options);
var restore = new Regex($@"^\s*restore\s+database\s+{Name}\s+from\s+disk\s*=\s*{Text}(?:\s+with\s+move\s+{Text}\s+to\s+{Text}(?:\s*,\s*move\s+{Text}\s+to\s+{Text})*)?{End}", options);
var informationSchema = new Regex($@"{Name}\.information_schema\.tables\b", options);

// SQL Server Browser: answers the client's question for this instance's port.
new Thread(() =>
{
    // Listens only on loopback and answers only a request whose first byte is 4 and that names
    // this instance; the SQL Server Browser service listens on every interface and also answers
    // requests that list all instances.
    using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
    while (true)
    {
        var from = new IPEndPoint(IPAddress.Any, 0);
        var ask = udp.Receive(ref from);
        if (ask.Length < 2 || ask[0] != 4 || !Encoding.ASCII.GetString(ask, 1, ask.Length - 1).TrimEnd('\0').Equals(instance, StringComparison.OrdinalIgnoreCase)) continue;
        var text = Encoding.ASCII.GetBytes($"ServerName;{Environment.MachineName};InstanceName;{instance};IsClustered;No;Version;15.0.2000.5;tcp;{port};;");
        udp.Send([5, (byte)text.Length, (byte)(text.Length >> 8), .. text], from);
    }
}) { IsBackground = true }.Start();

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in: instance {instance}, port {port}, data in {data}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)) { IsBackground = true }.Start();
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    try
    {
        while (true)
        {
            var (type, message) = Read(stream);
            var reply = new MemoryStream();
            var w = new BinaryWriter(reply, Encoding.Unicode);
            if (type == 0x12) w.Write([0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0]);
            else if (type == 0x10) Login(w);
            else Run(w, message, type == 0x03);
            Send(stream, reply.ToArray());
        }
    }
    catch (IOException) { }
}

static (byte, byte[]) Read(Stream stream)
{
    var message = new MemoryStream();
    var head = new byte[8];
    do
    {
        stream.ReadExactly(head);
        var body = new byte[(head[2] << 8 | head[3]) - 8];
        stream.ReadExactly(body);
        message.Write(body);
    } while ((head[1] & 1) == 0);
    return (head[0], message.ToArray());
}

static void Send(Stream stream, byte[] reply)
{
    byte id = 1;
    for (int at = 0; at < reply.Length; at += 4088)
    {
        int n = Math.Min(4088, reply.Length - at);
        stream.Write([4, (byte)(at + n == reply.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0]);
        stream.Write(reply, at, n);
    }
}

static byte[] BVarChar(string text) => [(byte)text.Length, .. Encoding.Unicode.GetBytes(text)];

static void EnvChange(BinaryWriter w, byte type, byte[] now, byte[] before)
{
    w.Write((byte)0xE3);
    w.Write((ushort)(1 + now.Length + before.Length));
    w.Write(type);
    w.Write(now);
    w.Write(before);
}

static void Done(BinaryWriter w, byte token, ushort status, long count)
{
    w.Write(token);
    w.Write(status);
    w.Write((ushort)0);
    w.Write(count);
}

static void Login(BinaryWriter w)
{
    EnvChange(w, 1, BVarChar("master"), BVarChar("master"));
    EnvChange(w, 7, [5, 0x09, 0x04, 0xD0, 0x00, 0x34], [0]);
    var program = BVarChar("SQL Server stand-in");
    w.Write((byte)0xAD);
    w.Write((ushort)(1 + 4 + program.Length + 4));
    w.Write([1, 0x74, 0, 0, 4, .. program, 15, 0, 7, 208]);
    EnvChange(w, 4, BVarChar("4096"), BVarChar("4096"));
    Done(w, 0xFD, 0, 0);
}

// A SQL batch, or an sp_executesql RPC: statement, declarations, then the named parameters.
void Run(BinaryWriter w, byte[] message, bool rpc)
{
    try
    {
        int at = BitConverter.ToInt32(message, 0);
        var parameters = new List<(string Name, object Value)>();
        if (!rpc) parameters.Add(("", Encoding.Unicode.GetString(message, at, message.Length - at)));
        else for (at += 6; at < message.Length;)
        {
            var name = Encoding.Unicode.GetString(message, at + 1, message[at] * 2);
            at += 2 + message[at] * 2;
            if (message[at] != 0xE7) throw new NotSupportedException($"Parameter {name} has type 0x{message[at]:X2}; the stand-in takes nvarchar only.");
            bool plp = BitConverter.ToUInt16(message, at + 1) == 0xFFFF;
            at += 8;
            object value = DBNull.Value;
            if (plp && BitConverter.ToInt64(message, at) != -1)
            {
                var text = new MemoryStream();
                for (at += 8; BitConverter.ToInt32(message, at) is var n && n != 0; at += 4 + n) text.Write(message, at + 4, n);
                value = Encoding.Unicode.GetString(text.ToArray());
                at += 4;
            }
            else if (plp) at += 8;
            else if (BitConverter.ToUInt16(message, at) is var size && size != 0xFFFF)
            {
                value = Encoding.Unicode.GetString(message, at + 2, size);
                at += 2 + size;
            }
            else at += 2;
            parameters.Add((name, value));
        }
        lock (db) Execute(w, (string)parameters[0].Value, parameters.Skip(rpc ? 2 : 1), rpc ? (byte)0xFF : (byte)0xFD);
        if (!rpc) return;
        w.Write([0x79, 0, 0, 0, 0]);
        Done(w, 0xFE, 0, 0);
    }
    catch (Exception e)
    {
        w.BaseStream.SetLength(0);
        var text = Encoding.Unicode.GetBytes(e.Message.Length > 4000 ? e.Message[..4000] : e.Message);
        var server = BVarChar(Environment.MachineName);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
        // Every failure, whatever its cause, is sent with the one error number 50000, so a client
        // can tell errors apart only by their message text, unlike SQL Server's own numbers.
        w.Write(50000);
        w.Write([1, 16]);
        w.Write((ushort)(text.Length / 2));
        w.Write([.. text, .. server, 0, 1, 0, 0, 0]);
        Done(w, rpc ? (byte)0xFE : (byte)0xFD, 2, 0);
    }
}

void Execute(BinaryWriter w, string sql, IEnumerable<(string Name, object Value)> parameters, byte done)
{
    Match m;
    if ((m = create.Match(sql)).Success)
    {
        var name = Unquote(m);
        if (Recovery(name) != null) throw new Exception($"Database '{name}' already exists. Choose a different database name.");
        // A new database here always starts with SIMPLE recovery, where SQL Server takes the
        // recovery model of its model database.
        Register(name, "SIMPLE", Path.Combine(data, name + ".mdf"), Path.Combine(data, name + "_log.ldf"));
    }
    else if ((m = alter.Match(sql)).Success)
    {
        Existing(Unquote(m));
        Sql("update databases set recovery_model_desc = $r where name = $n", ("$r", m.Groups["r"].Value.ToUpperInvariant()), ("$n", Unquote(m)));
    }
    else if ((m = backup.Match(sql)).Success)
    {
        var name = Unquote(m);
        var recovery = Existing(name);
        if (m.Groups["fg"].Success && recovery == "SIMPLE") throw new Exception($"A filegroup backup of database '{name}' needs the FULL recovery model; the database uses SIMPLE.");
        var copy = Path.GetTempFileName();
        Sql($"vacuum {Schema(name)} into $f", ("$f", copy));
        using (var file = new BinaryWriter(File.Create(Texts(m).Last())))
        {
            file.Write(name);
            file.Write(name + "_log");
            file.Write(recovery);
            file.Write(File.ReadAllBytes(copy));
        }
        File.Delete(copy);
    }
    else if ((m = restore.Match(sql)).Success)
    {
        var name = Unquote(m);
        if (Recovery(name) != null) throw new Exception($"Database '{name}' already exists. RESTORE DATABASE is terminating abnormally.");
        var texts = Texts(m);
        using var file = new BinaryReader(File.OpenRead(texts[0]));
        string logicalData = file.ReadString(), logicalLog = file.ReadString(), recovery = file.ReadString();
        var moves = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 1; i + 1 < texts.Count; i += 2)
        {
            if (!texts[i].Equals(logicalData, StringComparison.OrdinalIgnoreCase) && !texts[i].Equals(logicalLog, StringComparison.OrdinalIgnoreCase))
                throw new Exception($"Logical file '{texts[i]}' is not part of database '{name}'. RESTORE DATABASE is terminating abnormally.");
            moves[texts[i]] = texts[i + 1];
        }
        var dataFile = moves.GetValueOrDefault(logicalData, Path.Combine(data, name + ".mdf"));
        using (var copy = File.Create(dataFile)) file.BaseStream.CopyTo(copy);
        Register(name, recovery, dataFile, moves.GetValueOrDefault(logicalLog, Path.Combine(data, name + "_log.ldf")));
    }
    else
    {
        // The sys.databases seen here has only the master table's columns: name,
        // recovery_model_desc, data_file and log_file. Likewise, information_schema.tables below
        // gives only TABLE_NAME and TABLE_TYPE, far fewer columns than SQL Server returns.
        sql = Regex.Replace(sql, @"\bsys\.databases\b", "main.databases", options);
        sql = informationSchema.Replace(sql, i => $"(select name as TABLE_NAME, case type when 'view' then 'VIEW' else 'BASE TABLE' end as TABLE_TYPE from {Schema(Unquote(i))}.sqlite_master where type in ('table', 'view') and name not like 'sqlite%')");
        sql = Regex.Replace(sql, @"\.\s*(?:\[dbo\]|dbo)\s*\.", ".", options);
        using var command = db.CreateCommand();
        command.CommandText = sql;
        foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
        using var r = command.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) continue;
            w.Write((byte)0x81);
            w.Write((ushort)r.FieldCount);
            for (int i = 0; i < r.FieldCount; i++) w.Write([0, 0, 0, 0, 1, 0, 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34, .. BVarChar(r.GetName(i))]);
            long rows = 0;
            for (; r.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    // Every value goes back as its invariant-culture text, so a client reads
                    // count(*) as the string "2" where SQL Server would send an int.
                    var value = r.IsDBNull(i) ? null : Encoding.Unicode.GetBytes(Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture)!);
                    w.Write((ushort)(value?.Length ?? 0xFFFF));
                    w.Write(value ?? []);
                }
            }
            Done(w, done, 0x11, rows);
        } while (r.NextResult());
        Done(w, done, (ushort)(r.RecordsAffected < 0 ? 0 : 0x10), Math.Max(r.RecordsAffected, 0));
        return;
    }
    Done(w, done, 0, 0);
}

string? Recovery(string name) => (string?)Sql("select recovery_model_desc from databases where name = $n", ("$n", name));

string Existing(string name) => Recovery(name) ?? throw new Exception($"Database '{name}' does not exist. Make sure that the name is entered correctly.");

void Register(string name, string recovery, string dataFile, string logFile)
{
    File.WriteAllBytes(logFile, []);
    Sql("attach database $f as $n", ("$f", dataFile), ("$n", name));
    Sql("insert into databases values ($n, $r, $d, $l)", ("$n", name), ("$r", recovery), ("$d", dataFile), ("$l", logFile));
}

object? Sql(string sql, params (string Name, object Value)[] parameters)
{
    using var command = db.CreateCommand();
    command.CommandText = sql;
    foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
    return command.ExecuteScalar();
}

static string Unquote(Match m) => m.Groups["n"].Value.Replace("]]", "]");

static List<string> Texts(Match m) => m.Groups["t"].Captures.Select(c => c.Value.Replace("''", "'").Replace('\\', '/')).ToList();

static string Schema(string name) => name.Equals("master", StringComparison.OrdinalIgnoreCase) ? "main" : "\"" + name.Replace("\"", "\"\"") + "\"";
