// A stand-in for SQL Server that speaks TDS and hands statements to MariaDB.
// This file holds the TDS wire format: packets, the tokens the stand-in sends, and the parameter
// values it reads (MS-TDS, the part that SqlClient uses against a SQL Server 2008).
using System.Data.SqlTypes;
using System.Net.Sockets;
using System.Text;

namespace ObraLio.SqlServerStub;

static class Tds
{
    public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Login7 = 0x10,
        TransactionManager = 0x0E, PreLogin = 0x12;
    public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
    // LCID 1033, case-insensitive, sort id 52 (SQL_Latin1_General_CP1_CI_AS).
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
}

/// Reads whole messages (one or more packets) from a TDS client and sends replies in packets.
sealed class TdsStream
{
    readonly NetworkStream stream;
    public int PacketSize = 4096;
    public ushort Spid;

    public TdsStream(NetworkStream stream) => this.stream = stream;

    /// The next message: its packet type and its payload; null at end of stream.
    public (byte Type, byte[] Data)? Read()
    {
        var data = new MemoryStream();
        var header = new byte[8];
        byte type = 0;
        for (bool first = true; ; first = false)
        {
            // A stream that ends partway through a message gives null, just as a clean end does,
            // so the partial message is dropped.
            if (!ReadExactly(header)) return null;
            if (first) type = header[0];
            int length = header[2] << 8 | header[3];
            var body = new byte[length - 8];
            if (!ReadExactly(body)) return null;
            data.Write(body);
            // Only the end-of-message bit of the status byte is read; the reset-connection bit
            // that SQL Server honours is ignored, so session state is never reset.
            if ((header[1] & 0x01) != 0) return (type, data.ToArray());
        }
    }

    bool ReadExactly(byte[] buf)
    {
        try { stream.ReadExactly(buf); return true; }
        catch (EndOfStreamException) { return false; }
    }

    public void Send(byte type, byte[] payload)
    {
        int max = PacketSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int n = Math.Min(max, payload.Length - offset);
            bool last = offset + n == payload.Length;
            var packet = new byte[n + 8];
            packet[0] = type; packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8);
            packet[4] = (byte)(Spid >> 8); packet[5] = (byte)Spid; packet[6] = packetId++;
            Buffer.BlockCopy(payload, offset, packet, 8, n);
            stream.Write(packet);
            offset += n;
        } while (offset < payload.Length);
    }
}

/// Builds a reply: a stream of tokens, little-endian.
sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    readonly BinaryWriter w;
    public TokenWriter() => w = new BinaryWriter(ms, Encoding.Unicode);
    public BinaryWriter W => w;
    public byte[] ToArray() => ms.ToArray();

    public void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    /// DONE, DONEPROC or DONEINPROC; curCmd is 0xC1 after a SELECT, 0xC3/0xC4/0xC5 after INSERT/DELETE/UPDATE.
    public void Done(byte token, ushort status, long count, ushort curCmd = 0)
    {
        w.Write(token); w.Write(status); w.Write(curCmd); w.Write(count);
    }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue, bool varChar = false)
    {
        // B_VARCHAR values count characters, B_VARBYTE values bytes.
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write((byte)(varChar ? newValue.Length / 2 : newValue.Length)); w.Write(newValue);
        w.Write((byte)(varChar ? oldValue.Length / 2 : oldValue.Length)); w.Write(oldValue);
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        EnvChange(type, Encoding.Unicode.GetBytes(newValue), Encoding.Unicode.GetBytes(oldValue), true);

    public void Error(int number, string message, byte cls = 16)
    {
        if (message.Length > 4000) message = message[..4000];
        const string server = "ObraLio";
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // State and line number are always 1 and the procedure name is empty, and the server name
        // is fixed, where SQL Server reports real values.
        w.Write(number); w.Write((byte)1); w.Write(cls);
        USVarChar(message); BVarChar(server); BVarChar(""); w.Write(1);
    }

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });   // TDS 7.4
        BVarChar(prog);
        // The reported version is 10.0, that of SQL Server 2008, while the TDS version sent above
        // is 7.4.
        w.Write(new byte[] { 10, 0, 0, 0 });              // server version 10.00.0000 (SQL Server 2008)
    }
}

/// Reads the fields of a request message.
sealed class TdsReader
{
    readonly BinaryReader r;
    public TdsReader(byte[] data) => r = new BinaryReader(new MemoryStream(data));
    public BinaryReader R => r;
    public bool AtEnd => r.BaseStream.Position >= r.BaseStream.Length;
    public int PeekByte() { int b = r.BaseStream.ReadByte(); r.BaseStream.Position--; return b; }

    public void SkipAllHeaders()
    {
        long start = r.BaseStream.Position;
        uint total = r.ReadUInt32();
        r.BaseStream.Position = start + total;
    }

    public string Unicode(int chars) => Encoding.Unicode.GetString(r.ReadBytes(chars * 2));
    public string BVarChar() => Unicode(r.ReadByte());
    public string Rest() => Encoding.Unicode.GetString(r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position)));

    /// One RPC parameter value after its TYPE_INFO; DBNull for NULL.
    public object ReadValue()
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:   // INTN, BITN, FLTN, DATETIMN, GUIDN
            {
                r.ReadByte();                                          // max length
                int len = r.ReadByte();
                if (len == 0) return DBNull.Value;
                return type switch
                {
                    0x26 => len switch { 1 => (object)(int)r.ReadByte(), 2 => (int)r.ReadInt16(), 4 => r.ReadInt32(), _ => r.ReadInt64() },
                    0x68 => r.ReadByte() != 0,
                    0x6D => len == 4 ? (double)r.ReadSingle() : r.ReadDouble(),
                    0x6F => len == 4
                        ? new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
                        : new SqlDateTime(r.ReadInt32(), r.ReadInt32()).Value,
                    _ => new Guid(r.ReadBytes(16)),
                };
            }
            case 0xE7: case 0xEF:                                      // NVARCHAR, NCHAR
            {
                ushort max = r.ReadUInt16();
                r.ReadBytes(5);                                        // collation
                byte[] bytes;
                if (max == 0xFFFF) bytes = ReadPlp();
                else
                {
                    ushort len = r.ReadUInt16();
                    bytes = len == 0xFFFF ? null : r.ReadBytes(len);
                }
                return bytes == null ? DBNull.Value : Encoding.Unicode.GetString(bytes);
            }
            default:
                // Any other type, such as a decimal, a fixed-length int or varbinary, is rejected
                // here, though SQL Server accepts it.
                throw new NotSupportedException($"parameter type 0x{type:X2} is not supported by the stand-in");
        }
    }

    byte[] ReadPlp()
    {
        ulong total = r.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint chunk; (chunk = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)chunk));
        return ms.ToArray();
    }
}
