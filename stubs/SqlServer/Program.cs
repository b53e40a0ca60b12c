// Stand-in for Microsoft SQL Server, which these machines can't have: a small TDS listener on
// 127.0.0.1 that takes what the site's SqlClient sends (SQL batches and sp_executesql calls with
// NVARCHAR parameters) and hands the SQL to SQLite. Usage: SqlServer PORT DATABASE-FILE SCHEMA-FILE;
// a new database file is created from the schema file.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Listens on the loopback address for TDS messages, runs each SQL batch or RPC through one SQLite
// connection shared by all sessions and locked per statement, and writes the answers back as TDS
// tokens; unlike SQL Server, it accepts only NVARCHAR parameters and sends every result column as
// NVARCHAR(MAX) text.
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string dbFile = args.Length > 1 ? args[1] : "Identifying.db";
bool isNew = !File.Exists(dbFile);
var db = new SqliteConnection("Data Source=" + dbFile);
db.Open();
if (isNew && args.Length > 2)
{
    using var create = db.CreateCommand();
    create.CommandText = File.ReadAllText(args[2]);
    create.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => new Session(client.GetStream(), db).Run());
}

class Session(NetworkStream net, SqliteConnection db)
{
    // Chinese_PRC_CI_AS: LCID 0x0804 with its sort flags, code page 936 on the client side
    static readonly byte[] Collation = [0x04, 0x08, 0xD0, 0x00, 0x00];
    readonly MemoryStream reply = new();

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, msg) = ReadMessage();
                if (type == 0x12) PreLogin();
                else if (type == 0x10) Login();
                else if (type == 0x01) Execute(Encoding.Unicode.GetString(msg[AllHeaders(msg)..]), []);
                else if (type == 0x03) Rpc(msg);
                Send();
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally { net.Dispose(); }
    }

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        byte status;
        do
        {
            net.ReadExactly(header);
            status = header[1];
            var part = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(part);
            body.Write(part);
        } while ((status & 0x01) == 0);
        return (header[0], body.ToArray());
    }

    static int AllHeaders(byte[] msg) => BitConverter.ToInt32(msg, 0);

    void PreLogin()
    {
        // VERSION (offset 11, 6 bytes), ENCRYPTION (offset 17, 1 byte): 2, encryption not supported
        reply.Write([0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2]);
    }

    void Login()
    {
        var env = new MemoryStream();
        env.WriteByte(7);
        env.WriteByte((byte)Collation.Length);
        env.Write(Collation);
        env.WriteByte(0);
        Token(0xE3, env.ToArray());
        var ack = new MemoryStream();
        ack.Write([1, 0x74, 0, 0, 4]);
        BVarChar(ack, "SqlServer stand-in");
        ack.Write([11, 0, 0, 0]);
        Token(0xAD, ack.ToArray());
        Done(0, 0, 0);
    }

    void Rpc(byte[] msg)
    {
        // The procedure id is skipped unread, so every RPC is run as sp_executesql, whereas SQL
        // Server runs whichever procedure the id or name gives.
        int pos = AllHeaders(msg) + 2 + 2 + 2; // 0xFFFF, procedure id (10: sp_executesql), option flags
        string sql = null;
        var values = new Dictionary<string, object>();
        for (int n = 0; pos < msg.Length; n++)
        {
            string name = Encoding.Unicode.GetString(msg, pos + 1, msg[pos] * 2);
            pos += 1 + msg[pos] * 2 + 1;
            if (msg[pos] != 0xE7) throw new NotSupportedException("parameter type 0x" + msg[pos].ToString("X2"));
            bool plp = BitConverter.ToUInt16(msg, pos + 1) == 0xFFFF;
            pos += 1 + 2 + 5;
            object value = plp ? ReadPlp(msg, ref pos) : ReadShort(msg, ref pos);
            // The second parameter, sp_executesql's list of parameter declarations, is read and
            // dropped, so declared types are never checked as SQL Server checks them.
            if (n == 0) sql = (string)value;
            else if (n > 1) values[name] = value;
        }
        Execute(sql, values);
    }

    static object ReadShort(byte[] msg, ref int pos)
    {
        int len = BitConverter.ToUInt16(msg, pos);
        pos += 2;
        if (len == 0xFFFF) return DBNull.Value;
        pos += len;
        return Encoding.Unicode.GetString(msg, pos - len, len);
    }

    static object ReadPlp(byte[] msg, ref int pos)
    {
        ulong total = BitConverter.ToUInt64(msg, pos);
        pos += 8;
        if (total == ulong.MaxValue) return DBNull.Value;
        var text = new MemoryStream();
        for (int chunk; (chunk = BitConverter.ToInt32(msg, pos)) != 0; pos += chunk) text.Write(msg, pos += 4, chunk);
        pos += 4;
        return Encoding.Unicode.GetString(text.ToArray());
    }

    void Execute(string sql, Dictionary<string, object> values)
    {
        // T-SQL's "select top 1 ..." is SQLite's "select ... limit 1"
        sql = Regex.Replace(sql, @"^\s*select\s+top\s+1\s+(.*)$", "select $1 limit 1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        try
        {
            lock (db)
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = sql;
                foreach (var (name, value) in values) cmd.Parameters.AddWithValue(name, value);
                using var reader = cmd.ExecuteReader();
                if (reader.FieldCount == 0)
                {
                    Done(0x10, 0xC5, reader.RecordsAffected);
                    return;
                }
                var meta = new MemoryStream();
                meta.Write(BitConverter.GetBytes((ushort)reader.FieldCount));
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    meta.Write([0, 0, 0, 0, 0x01, 0x00, 0xE7, 0xFF, 0xFF]); // user type, nullable, NVARCHAR(MAX)
                    meta.Write(Collation);
                    BVarChar(meta, reader.GetName(i));
                }
                reply.WriteByte(0x81);
                reply.Write(meta.ToArray());
                int rows = 0;
                for (; reader.Read(); rows++)
                {
                    reply.WriteByte(0xD1);
                    for (int i = 0; i < reader.FieldCount; i++) WritePlp(reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i)));
                }
                Done(0x10, 0xC1, rows);
            }
        }
        catch (SqliteException e)
        {
            var error = new MemoryStream();
            // Every SQLite failure goes out as error 50000 with severity 16 and state 1, whereas
            // SQL Server reports the number and severity of the actual error.
            error.Write(BitConverter.GetBytes(50000));
            error.Write([1, 16]);
            error.Write(BitConverter.GetBytes((ushort)e.Message.Length));
            error.Write(Encoding.Unicode.GetBytes(e.Message));
            BVarChar(error, "SqlServer stand-in");
            BVarChar(error, "");
            error.Write(BitConverter.GetBytes(1));
            Token(0xAA, error.ToArray());
            Done(0x02, 0, 0);
        }
    }

    void WritePlp(string value)
    {
        if (value == null) { reply.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
        var bytes = Encoding.Unicode.GetBytes(value);
        reply.Write(BitConverter.GetBytes((ulong)bytes.Length));
        if (bytes.Length > 0) { reply.Write(BitConverter.GetBytes(bytes.Length)); reply.Write(bytes); }
        reply.Write(BitConverter.GetBytes(0));
    }

    static void BVarChar(Stream s, string text)
    {
        s.WriteByte((byte)text.Length);
        s.Write(Encoding.Unicode.GetBytes(text));
    }

    void Token(byte token, byte[] data)
    {
        reply.WriteByte(token);
        reply.Write(BitConverter.GetBytes((ushort)data.Length));
        reply.Write(data);
    }

    void Done(ushort status, ushort command, long rows)
    {
        reply.WriteByte(0xFD);
        reply.Write(BitConverter.GetBytes(status));
        reply.Write(BitConverter.GetBytes(command));
        reply.Write(BitConverter.GetBytes(rows));
    }

    // answers go out as type-4 packets of at most 4096 bytes
    void Send()
    {
        var data = reply.ToArray();
        reply.SetLength(0);
        byte packetId = 1;
        for (int pos = 0; pos < data.Length || pos == 0; pos += 4088)
        {
            int len = Math.Min(4088, data.Length - pos);
            bool last = pos + len >= data.Length;
            net.Write([4, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, packetId++, 0]);
            net.Write(data, pos, len);
            if (last) break;
        }
    }
}
