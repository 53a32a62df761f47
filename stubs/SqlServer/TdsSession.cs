// A stand-in for SQL Server that speaks TDS and hands statements to MariaDB.
// This file serves one client connection: login, batches, sp_executesql calls and transactions,
// each run on the connection's own MariaDB connection.
using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace ObraLio.SqlServerStub;

sealed class TdsSession
{
    enum Kind { Guid, Bit, Int4, Int8, Float, DateTime, NVarChar, NVarCharMax }
    sealed record Column(string Name, Kind Kind);
    /// One result of a statement: a result set (Columns set) or a DONE count (Counted says whether it is valid).
    sealed record Result(List<Column> Columns, List<object[]> Rows, long Count, ushort CurCmd, bool Counted);

    static int lastId;
    readonly TcpClient client;
    readonly string mariaDb;
    readonly int id = Interlocked.Increment(ref lastId);
    TdsStream tds;
    MySqlConnection db;
    long transaction;   // descriptor of the open transaction, 0 if none

    public TdsSession(TcpClient client, string mariaDb) { this.client = client; this.mariaDb = mariaDb; }

    void Log(string text) => Console.WriteLine($"[{id}] {text}");

    public void Run()
    {
        try
        {
            tds = new TdsStream(client.GetStream()) { Spid = (ushort)(50 + id % 30000) };
            while (tds.Read() is var (type, data))
            {
                switch (type)
                {
                    case Tds.PreLogin: PreLogin(); break;
                    case Tds.Login7: Login(data); break;
                    case Tds.SqlBatch:
                    {
                        var rd = new TdsReader(data);
                        rd.SkipAllHeaders();
                        Execute(rd.Rest(), new List<(string, object)>(), rpc: false);
                        break;
                    }
                    case Tds.Rpc: Rpc(data); break;
                    case Tds.TransactionManager: TransactionRequest(data); break;
                    default:
                        Log($"unsupported message type 0x{type:X2}");
                        SendError(50000, $"The stand-in does not support TDS message type 0x{type:X2}.", false);
                        break;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException) { }
        catch (Exception e) { Log("connection failed: " + e); }
        finally
        {
            db?.Dispose();
            client.Dispose();
            Log("closed");
        }
    }

    void PreLogin()
    {
        // Options VERSION, ENCRYPTION (not supported: no TLS), INSTOPT, THREADID, MARS; then their data.
        byte[][] values = { new byte[] { 10, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        var ms = new MemoryStream();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            ms.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)values[i].Length });
            offset += values[i].Length;
        }
        ms.WriteByte(0xFF);
        foreach (var v in values) ms.Write(v);
        tds.Send(Tds.Reply, ms.ToArray());
    }

    /// <summary>
    /// The Login7 record is read only for its packet size and user name; the password is never
    /// read, so any login succeeds once MariaDB opens, whereas SQL Server checks the credentials
    /// and refuses wrong ones.
    /// </summary>
    void Login(byte[] data)
    {
        var rd = new TdsReader(data);
        rd.R.BaseStream.Position = 8;
        int packetSize = rd.R.ReadInt32();
        rd.R.BaseStream.Position = 40;
        int userAt = rd.R.ReadUInt16(), userLen = rd.R.ReadUInt16();
        rd.R.BaseStream.Position = userAt;
        string user = rd.Unicode(userLen);
        var database = new MySqlConnectionStringBuilder(mariaDb).Database;
        try
        {
            // As in SQL Server, a backslash is an ordinary character, in LIKE patterns too.
            db = new MySqlConnection(new MySqlConnectionStringBuilder(mariaDb) { NoBackslashEscapes = true }.ConnectionString);
            db.Open();
            using var mode = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')", db);
            mode.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            Log("login failed, MariaDB not reachable: " + e.Message);
            SendError(18456, "Login failed: the stand-in cannot reach MariaDB: " + e.Message, false, 14);
            return;
        }
        if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
        Log($"login as '{user}', packet size {packetSize}");
        var w = new TokenWriter();
        // The database reported is the one in the MariaDB connection string; the database the
        // client names in its login record is ignored, while SQL Server switches to the requested
        // one.
        w.EnvChange(1, database, "master");
        w.EnvChange(7, Tds.Collation, Array.Empty<byte>());
        w.EnvChange(4, packetSize.ToString(), tds.PacketSize.ToString());
        w.LoginAck();
        w.Done(Tds.TokDone, 0, 0);
        tds.Send(Tds.Reply, w.ToArray());
        tds.PacketSize = packetSize;
    }

    void Rpc(byte[] data)
    {
        var rd = new TdsReader(data);
        rd.SkipAllHeaders();
        ushort nameLen = rd.R.ReadUInt16();
        string proc = nameLen == 0xFFFF ? (rd.R.ReadUInt16() == 10 ? "sp_executesql" : "(procedure id)") : rd.Unicode(nameLen);
        rd.R.ReadUInt16();   // option flags
        var args = new List<(string Name, object Value)>();
        try
        {
            while (!rd.AtEnd && rd.PeekByte() is not (0x80 or 0xFF or 0xFE))
            {
                string name = rd.BVarChar();
                rd.R.ReadByte();   // status
                args.Add((name, rd.ReadValue()));
            }
        }
        catch (NotSupportedException e)
        {
            Log("RPC not understood: " + e.Message);
            SendError(50000, e.Message, true);
            return;
        }
        // Only sp_executesql runs; any other procedure, named or by id, is refused with error
        // 2812, whereas SQL Server executes it.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count < 1 || args[0].Value is not string sql)
        {
            Log($"unsupported RPC: {proc}");
            SendError(2812, $"The stand-in runs only sp_executesql, not the procedure '{proc}'.", true);
            return;
        }
        // Skip(2) drops the statement and the parameter declaration string; the remaining values
        // are bound to MariaDB by name only, so the declared types that SQL Server would apply are
        // ignored.
        Execute(sql, args.Skip(2).ToList(), rpc: true);
    }

    void TransactionRequest(byte[] data)
    {
        var rd = new TdsReader(data);
        rd.SkipAllHeaders();
        ushort request = rd.R.ReadUInt16();
        var w = new TokenWriter();
        try
        {
            switch (request)
            {
                case 5:   // begin
                    Exec("START TRANSACTION");
                    transaction = DateTime.UtcNow.Ticks;
                    w.EnvChange(8, BitConverter.GetBytes(transaction), Array.Empty<byte>());
                    break;
                case 7:   // commit
                case 8:   // rollback
                    Exec(request == 7 ? "COMMIT" : "ROLLBACK");
                    w.EnvChange((byte)(request == 7 ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(transaction));
                    transaction = 0;
                    break;
                // Only begin, commit and rollback are handled; other transaction manager requests
                // get error 50000 here, though SQL Server answers them.
                default:
                    Log($"unsupported transaction request {request}");
                    w.Error(50000, $"The stand-in does not support transaction manager request {request}.");
                    w.Done(Tds.TokDone, Tds.DoneError, 0);
                    tds.Send(Tds.Reply, w.ToArray());
                    return;
            }
            w.Done(Tds.TokDone, 0, 0);
        }
        catch (MySqlException e)
        {
            Log("error: " + e.Message);
            w = new TokenWriter();
            w.Error(e.Number, e.Message);
            w.Done(Tds.TokDone, Tds.DoneError, 0);
        }
        tds.Send(Tds.Reply, w.ToArray());
    }

    void Exec(string sql)
    {
        Log("  -> " + sql);
        using var cmd = new MySqlCommand(sql, db);
        cmd.ExecuteNonQuery();
    }

    void SendError(int number, string message, bool rpc, byte cls = 16)
    {
        var w = new TokenWriter();
        w.Error(number, message, cls);
        w.Done(rpc ? Tds.TokDoneProc : Tds.TokDone, Tds.DoneError, 0);
        tds.Send(Tds.Reply, w.ToArray());
    }

    /// Runs a batch (or the statement of sp_executesql) and sends all of its results back.
    void Execute(string tsql, List<(string Name, object Value)> args, bool rpc)
    {
        Log("T-SQL: " + tsql.ReplaceLineEndings(" ") + string.Concat(args.Select(a => $" {a.Name}={Show(a.Value)}")));
        var results = new List<Result>();
        Exception error = null;
        try
        {
            foreach (var stmt in SqlRewriter.Rewrite(tsql))
            {
                Log("  -> " + stmt.ReplaceLineEndings(" "));
                results.AddRange(Run(stmt, args));
            }
        }
        catch (Exception e)
        {
            error = e;
        }

        var w = new TokenWriter();
        byte doneToken = rpc ? Tds.TokDoneInProc : Tds.TokDone;
        try
        {
            for (int i = 0; i < results.Count; i++)
            {
                var r = results[i];
                if (r.Columns != null) WriteResultSet(w, r.Columns, r.Rows);
                bool more = rpc || error != null || i < results.Count - 1;
                w.Done(doneToken, (ushort)((more ? Tds.DoneMore : 0) | (r.Counted ? Tds.DoneCount : 0)), r.Count, r.CurCmd);
            }
        }
        catch (Exception e)
        {
            error = e;
            w = new TokenWriter();
        }
        if (error != null)
        {
            Log("error: " + error.Message);
            // Error numbers are MariaDB's own codes, or 50000, not the numbers SQL Server would
            // raise for the same failure.
            w.Error(error is MySqlException me ? me.Number : 50000, error.Message);
        }
        if (rpc)
        {
            w.W.Write((byte)0x79); w.W.Write(0);   // RETURNSTATUS 0
            w.Done(Tds.TokDoneProc, error != null ? Tds.DoneError : (ushort)0, 0);
        }
        else if (error != null || results.Count == 0)
            w.Done(Tds.TokDone, error != null ? Tds.DoneError : (ushort)0, 0);
        tds.Send(Tds.Reply, w.ToArray());
    }

    static string Show(object v) => v switch
    {
        DBNull => "NULL",
        string s => "'" + (s.Length > 80 ? s[..80] + "…" : s) + "'",
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
    };

    List<Result> Run(string stmt, List<(string Name, object Value)> args)
    {
        using var cmd = new MySqlCommand(stmt, db);
        foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, value);
        using var reader = cmd.ExecuteReader();
        var results = new List<Result>();
        do
        {
            if (reader.FieldCount == 0)
            {
                string verb = stmt.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
                ushort curCmd = verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
                results.Add(new Result(null, null, curCmd != 0 ? reader.RecordsAffected : 0, curCmd, curCmd != 0));
                continue;
            }
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            var columns = Enumerable.Range(0, reader.FieldCount)
                .Select(i => new Column(reader.GetName(i), KindOf(reader.GetFieldType(i), rows.Select(r => r[i]))))
                .ToList();
            results.Add(new Result(columns, rows, rows.Count, 0xC1, true));
        } while (reader.NextResult());
        return results;
    }

    static Kind KindOf(Type t, IEnumerable<object> values)
    {
        if (t == typeof(Guid)) return Kind.Guid;
        if (t == typeof(bool)) return Kind.Bit;
        if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int)
            || t == typeof(uint) || t == typeof(long) || t == typeof(ulong))
            return values.All(v => v is DBNull || Convert.ToDecimal(v) is >= int.MinValue and <= int.MaxValue) ? Kind.Int4 : Kind.Int8;
        // Decimal columns are sent as 8-byte floats, while SQL Server sends them as decimal or
        // numeric values.
        if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) return Kind.Float;
        if (t == typeof(DateTime)) return Kind.DateTime;
        return values.Any(v => v is not DBNull && Convert.ToString(v)!.Length > 4000) ? Kind.NVarCharMax : Kind.NVarChar;
    }

    static void WriteResultSet(TokenWriter w, List<Column> columns, List<object[]> rows)
    {
        var b = w.W;
        b.Write((byte)0x81);
        b.Write((ushort)columns.Count);
        foreach (var c in columns)
        {
            b.Write(0u);                 // user type
            b.Write((ushort)0x0001);     // flags: nullable
            switch (c.Kind)
            {
                case Kind.Guid: b.Write((byte)0x24); b.Write((byte)16); break;
                case Kind.Bit: b.Write((byte)0x68); b.Write((byte)1); break;
                case Kind.Int4: b.Write((byte)0x26); b.Write((byte)4); break;
                case Kind.Int8: b.Write((byte)0x26); b.Write((byte)8); break;
                case Kind.Float: b.Write((byte)0x6D); b.Write((byte)8); break;
                case Kind.DateTime: b.Write((byte)0x6F); b.Write((byte)8); break;
                case Kind.NVarChar: b.Write((byte)0xE7); b.Write((ushort)8000); b.Write(Tds.Collation); break;
                case Kind.NVarCharMax: b.Write((byte)0xE7); b.Write((ushort)0xFFFF); b.Write(Tds.Collation); break;
            }
            w.BVarChar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
        foreach (var row in rows)
        {
            b.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++) WriteValue(b, columns[i].Kind, row[i]);
        }
    }

    static void WriteValue(BinaryWriter b, Kind kind, object v)
    {
        bool isNull = v is DBNull or null;
        switch (kind)
        {
            case Kind.NVarChar:
                if (isNull) { b.Write((ushort)0xFFFF); return; }
                var bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)!);
                b.Write((ushort)bytes.Length); b.Write(bytes);
                return;
            case Kind.NVarCharMax:
                if (isNull) { b.Write(ulong.MaxValue); return; }
                var plp = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)!);
                b.Write((ulong)plp.Length);
                if (plp.Length > 0) { b.Write((uint)plp.Length); b.Write(plp); }
                b.Write(0u);
                return;
        }
        if (isNull) { b.Write((byte)0); return; }
        switch (kind)
        {
            case Kind.Guid: b.Write((byte)16); b.Write(((Guid)v).ToByteArray()); break;
            case Kind.Bit: b.Write((byte)1); b.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
            case Kind.Int4: b.Write((byte)4); b.Write(Convert.ToInt32(v)); break;
            case Kind.Int8: b.Write((byte)8); b.Write(Convert.ToInt64(v)); break;
            case Kind.Float: b.Write((byte)8); b.Write(Convert.ToDouble(v)); break;
            case Kind.DateTime:
                var d = new SqlDateTime((DateTime)v);
                b.Write((byte)8); b.Write(d.DayTicks); b.Write(d.TimeTicks);
                break;
        }
    }
}
