// Stand-in for SQL Server (RecruitingDB): a TDS listener on 127.0.0.1 that hands each statement to SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Data.Sqlite;

class Program
{
    const RegexOptions I = RegexOptions.IgnoreCase;
    static string db;

    static void Main(string[] args)
    {
        var cs = XDocument.Load(Path.Combine(args[0], "web.config")).Descendants("add")
            .First(e => (string)e.Attribute("name") == "RecruitingDBConnectionString").Attribute("connectionString").Value;
        int port = int.Parse(Regex.Match(cs, @"Data Source=[^;,]*,\s*(\d+)", I).Groups[1].Value);
        bool fresh = !File.Exists(args[1]);
        db = new SqliteConnectionStringBuilder { DataSource = args[1], Pooling = false }.ToString();
        using (var c = Open())
        {
            var sql = "PRAGMA journal_mode=WAL;";
            if (fresh)
            {
                sql += Translate(Regex.Replace(File.ReadAllText(Path.Combine(args[0], "App_Data", "RecruitingDB.sql")), @"^\s*GO\s*$", "", RegexOptions.Multiline | I));
            }
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    public static SqliteConnection Open()
    {
        var c = new SqliteConnection(db);
        c.Open();
        return c;
    }

    // T-SQL as LINQ to SQL and the schema script write it, made SQLite's.
    public static string Translate(string sql)
    {
        sql = sql.Replace("[dbo].", "");
        sql = Regex.Replace(sql, @"INT IDENTITY\(1,\s*1\) NOT NULL PRIMARY KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
        sql = Regex.Replace(sql, @"\(MAX\)", " MAX", I);
        return Regex.Replace(sql, @"\s*SELECT CONVERT\(Int,\s*SCOPE_IDENTITY\(\)\)", ";SELECT last_insert_rowid()", I);
    }

    public static IEnumerable<string> Statements(string sql)
    {
        foreach (var s in Regex.Split(Translate(sql), @";(?=(?:[^']*'[^']*')*[^']*$)").Where(s => s.Trim() != ""))
        {
            var m = Regex.Match(s, @"\bTOP \((\S+?)\)", I);
            yield return m.Success ? s.Remove(m.Index, m.Length) + " LIMIT " + m.Groups[1].Value : s;
        }
    }
}

class Session
{
    static readonly DateTime Base = new DateTime(1900, 1, 1);
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient client;
    readonly NetworkStream ns;
    readonly SqliteConnection db = Program.Open();
    BinaryWriter w;
    bool inTx;
    long txId;

    public Session(TcpClient client)
    {
        this.client = client;
        this.client.NoDelay = true;
        this.ns = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, reset, r) = Read();
                if (reset && inTx)
                {
                    Sql("ROLLBACK");
                }
                w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                if (type == 0x12)
                {
                    // PRELOGIN: VERSION 11.0.3000, ENCRYPTION not supported.
                    w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0x0B, 0xB8, 0, 0, 2 });
                }
                else if (type == 0x10)
                {
                    // The login packet is never read: any user, password and database are answered
                    // as a successful login, while SQL Server checks them and refuses a bad login
                    // with an error.
                    EnvChange(7, Collation, new byte[0]);
                    var name = "SQL Server stand-in";
                    w.Write((byte)0xAD);
                    w.Write((ushort)(10 + name.Length * 2));
                    w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)name.Length });
                    w.Write(name.ToCharArray());
                    w.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
                    Done(0xFD, 0, 0, 0);
                }
                else
                {
                    r.BaseStream.Position = r.ReadInt32(); // ALL_HEADERS
                    if (type == 0x01)
                    {
                        Exec(new string(r.ReadChars((int)(r.BaseStream.Length - r.BaseStream.Position) / 2)), new Dictionary<string, object>(), false);
                    }
                    else if (type == 0x03)
                    {
                        Rpc(r);
                    }
                    else if (type == 0x0E)
                    {
                        // Only the request kind is read, so the isolation level a begin request
                        // carries is ignored and every transaction is SQLite's BEGIN IMMEDIATE;
                        // SQL Server applies the requested level.
                        Transaction(r.ReadUInt16());
                    }
                    else
                    {
                        Done(0xFD, 0, 0, 0);
                    }
                }
                Send(((MemoryStream)w.BaseStream).ToArray());
            }
        }
        catch (Exception)
        {
            // The client went away (or sent what this stand-in can't read): drop the connection.
        }
        finally
        {
            client.Close();
            db.Dispose();
        }
    }

    (int, bool, BinaryReader) Read()
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        bool reset = false;
        do
        {
            ns.ReadExactly(h);
            reset |= (h[1] & 0x08) != 0;
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            ns.ReadExactly(b);
            ms.Write(b);
        }
        while ((h[1] & 0x01) == 0);
        ms.Position = 0;
        return (h[0], reset, new BinaryReader(ms, Encoding.Unicode));
    }

    void Send(byte[] data)
    {
        var ms = new MemoryStream();
        byte id = 1;
        int o = 0;
        do
        {
            int n = Math.Min(4088, data.Length - o);
            ms.Write(new byte[] { 0x04, (byte)(o + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            ms.Write(data, o, n);
            o += n;
        }
        while (o < data.Length);
        ns.Write(ms.ToArray());
    }

    void Sql(string sql)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
        inTx = sql.StartsWith("BEGIN");
    }

    void Transaction(int kind)
    {
        var d = BitConverter.GetBytes(txId);
        try
        {
            if (kind == 5)
            {
                Sql("BEGIN IMMEDIATE");
                EnvChange(8, BitConverter.GetBytes(++txId), new byte[0]);
            }
            else if (kind == 7 || kind == 8)
            {
                Sql(kind == 7 ? "COMMIT" : "ROLLBACK");
                // As measured with Mono's client: commit answered with type 10, rollback with 9.
                EnvChange(kind == 7 ? 10 : 9, new byte[0], d);
            }
            // Any other kind, such as a savepoint request, changes nothing yet still gets a
            // success DONE; SQL Server carries it out.
            Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            Fail(e);
        }
    }

    void Rpc(BinaryReader r)
    {
        int len = r.ReadUInt16();
        r.ReadBytes(len == 0xFFFF ? 2 : len * 2); // proc id 10 (sp_executesql) or its name
        r.ReadUInt16();
        var values = new List<KeyValuePair<string, object>>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            var name = new string(r.ReadChars(r.ReadByte()));
            r.ReadByte();
            values.Add(new KeyValuePair<string, object>(name, Value(r)));
        }
        // Whatever procedure is named, the request is run as sp_executesql would run it: the first
        // value is the statement, the second (the declarations) is dropped, and the rest bind by
        // name. SQL Server runs the named procedure.
        Exec((string)values[0].Value, values.Skip(2).ToDictionary(p => p.Key, p => p.Value), true);
    }

    object Value(BinaryReader r)
    {
        byte t = r.ReadByte();
        if (t == 0xE7 || t == 0xA7 || t == 0xEF || t == 0xAF)
        {
            int max = r.ReadUInt16();
            // The collation is skipped, so non-Unicode strings are read as Latin-1 whatever code
            // page it names; SQL Server decodes them by the collation.
            r.ReadBytes(5);
            byte[] b;
            if (max == 0xFFFF)
            {
                if (r.ReadUInt64() == ulong.MaxValue)
                {
                    return DBNull.Value;
                }
                var ms = new MemoryStream();
                for (int n; (n = r.ReadInt32()) != 0; )
                {
                    ms.Write(r.ReadBytes(n));
                }
                b = ms.ToArray();
            }
            else
            {
                int n = r.ReadUInt16();
                if (n == 0xFFFF)
                {
                    return DBNull.Value;
                }
                b = r.ReadBytes(n);
            }
            return (t == 0xE7 || t == 0xEF ? Encoding.Unicode : Encoding.Latin1).GetString(b);
        }
        r.ReadByte();
        int size = r.ReadByte();
        if (size == 0)
        {
            return DBNull.Value;
        }
        var v = r.ReadBytes(size);
        if (t == 0x6F)
        {
            return Base.AddDays(BitConverter.ToInt32(v, 0)).AddTicks(BitConverter.ToUInt32(v, 4) * 100000L / 3).ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        return size == 1 ? v[0] : size == 2 ? BitConverter.ToInt16(v) : size == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v);
    }

    void Exec(string text, Dictionary<string, object> ps, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        var list = Program.Statements(text).ToList();
        for (int i = 0; i < list.Count; i++)
        {
            int more = rpc || i < list.Count - 1 ? 1 : 0;
            var ms = (MemoryStream)w.BaseStream;
            long at = ms.Length;
            try
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = list[i];
                foreach (var p in ps)
                {
                    cmd.Parameters.AddWithValue(p.Key, p.Value);
                }
                using var rd = cmd.ExecuteReader();
                if (rd.FieldCount > 0)
                {
                    Done(done, more | 0x10, 0xC1, Rows(rd));
                }
                else
                {
                    int cur = Regex.Match(list[i], @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant() switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
                    Done(done, more | (cur == 0 ? 0 : 0x10), cur, Math.Max(0, rd.RecordsAffected));
                }
            }
            catch (Exception e)
            {
                ms.SetLength(at); // drop a half-written result set
                Fail(e);
                return;
            }
        }
        if (rpc)
        {
            w.Write((byte)0x79);
            w.Write(0);
            Done(0xFE, 0, 0, 0);
        }
    }

    // COLMETADATA and ROWs with SQL Server's types: i int, b bit, d datetime, s nvarchar(4000), m nvarchar(max).
    int Rows(SqliteDataReader rd)
    {
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var v = new object[rd.FieldCount];
            rd.GetValues(v);
            rows.Add(v);
        }
        int n = rd.FieldCount;
        var k = new char[n];
        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int c = 0; c < n; c++)
        {
            var decl = rd.GetDataTypeName(c).ToUpperInvariant();
            var first = rows.Select(x => x[c]).FirstOrDefault(x => !(x is DBNull));
            // Types come from SQLite's declared type and the first non-null value, so they can
            // differ from SQL Server's: a REAL or decimal column is sent as nvarchar(max) text,
            // while SQL Server sends a numeric type.
            k[c] = decl.Contains("BIT") ? 'b' : decl.Contains("DATE") ? 'd' : decl.Contains("MAX") ? 'm'
                : decl.Contains("CHAR") ? 's' : decl.Contains("INT") || first is long ? 'i' : first == null ? 's' : 'm';
            w.Write(0);
            w.Write((ushort)1); // nullable
            switch (k[c])
            {
                case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                case 'b': w.Write(new byte[] { 0x68, 1 }); break;
                case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                default: w.Write((byte)0xE7); w.Write((ushort)(k[c] == 'm' ? 0xFFFF : 8000)); w.Write(Collation); break;
            }
            var name = rd.GetName(c);
            w.Write((byte)name.Length);
            w.Write(name.ToCharArray());
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int c = 0; c < n; c++)
            {
                var v = row[c];
                bool nul = v is DBNull;
                byte[] b = nul || k[c] != 's' && k[c] != 'm' ? null : Encoding.Unicode.GetBytes(Convert.ToString(v));
                switch (k[c])
                {
                    case 'i':
                        w.Write((byte)(nul ? 0 : 4));
                        if (!nul) w.Write(Convert.ToInt32(v));
                        break;
                    case 'b':
                        w.Write((byte)(nul ? 0 : 1));
                        if (!nul) w.Write((byte)(Convert.ToInt64(v) != 0 ? 1 : 0));
                        break;
                    case 'd':
                        w.Write((byte)(nul ? 0 : 8));
                        if (!nul)
                        {
                            var t = DateTime.Parse(Convert.ToString(v));
                            w.Write((t.Date - Base).Days);
                            w.Write((uint)Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0));
                        }
                        break;
                    case 's':
                        w.Write((ushort)(nul ? 0xFFFF : b.Length));
                        if (!nul) w.Write(b);
                        break;
                    default:
                        w.Write(nul ? ulong.MaxValue : (ulong)b.Length);
                        if (!nul && b.Length > 0)
                        {
                            w.Write(b.Length);
                            w.Write(b);
                        }
                        if (!nul) w.Write(0);
                        break;
                }
            }
        }
        return rows.Count;
    }

    void EnvChange(int type, byte[] now, byte[] old)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + now.Length + old.Length));
        w.Write((byte)type);
        w.Write((byte)now.Length);
        w.Write(now);
        w.Write((byte)old.Length);
        w.Write(old);
    }

    void Done(byte token, int status, int cur, long count)
    {
        w.Write(token);
        w.Write((ushort)status);
        w.Write((ushort)cur);
        w.Write(count);
    }

    // ERROR (class 16) then a final DONE with the error bit: the client throws SqlException.
    void Fail(Exception e)
    {
        var msg = e.Message.Length > 2000 ? e.Message.Substring(0, 2000) : e.Message;
        Console.Error.WriteLine("SQL error: " + msg);
        w.Write((byte)0xAA);
        w.Write((ushort)(14 + msg.Length * 2));
        // Every failure goes out as number 50000, class 16, with SQLite's message; SQL Server
        // sends each error's own number and severity.
        w.Write(50000);
        w.Write(new byte[] { 1, 16 });
        w.Write((ushort)msg.Length);
        w.Write(msg.ToCharArray());
        w.Write(new byte[] { 0, 0, 0, 0, 0, 0 });
        Done(0xFD, 0x02, 0, 0);
    }
}
