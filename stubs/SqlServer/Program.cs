// Stand-in for SQL Server, which can't be had here; not the real server. It listens on 127.0.0.1
// and speaks just enough TDS for System.Data.SqlClient: PRELOGIN, LOGIN7 and RPC (a stored-procedure
// call). Each call runs `select * from <procedure>(@p::jsonb)` on PostgreSQL 15 through Npgsql, with
// the call's parameters as one JSON object, and every refcursor the function returns goes back as one
// result set of NVARCHAR columns. A PostgreSQL error goes back as an ERROR token (a SqlException).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Npgsql;

var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")));
int port = (int)settings["Port"];
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client, (string)settings["PostgreSQL"]).Run());
}

class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string postgres;
    NpgsqlConnection db;
    int packetSize = 4096;
    byte[] msg;
    int pos;

    public Session(TcpClient client, string postgres)
    {
        this.client = client;
        stream = client.GetStream();
        this.postgres = postgres;
    }

    public void Run()
    {
        try
        {
            int type;
            while ((type = ReadMessage()) >= 0)
            {
                if (type == 0x12) Send(PreLoginReply());
                else if (type == 0x10) Login();
                else if (type == 0x03) Rpc();
                else if (type == 0x06) Send(Done(0xFD, 0x0020));
                else Send(Error($"TDS message type {type} is not supported by the stand-in", 0xFD));
            }
        }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Dispose(); }
    }

    // Reads one message, whatever number of packets it spans; -1 at the end of the stream.
    int ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        int type;
        do
        {
            if (!ReadExactly(header)) return -1;
            type = header[0];
            var data = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadExactly(data)) return -1;
            body.Write(data);
        } while ((header[1] & 0x01) == 0);
        msg = body.ToArray();
        pos = 0;
        return type;
    }

    bool ReadExactly(byte[] buffer)
    {
        try { stream.ReadExactly(buffer); return true; }
        catch (EndOfStreamException) { return false; }
    }

    void Send(byte[] payload)
    {
        int chunk = packetSize - 8;
        byte id = 1;
        for (int off = 0; off == 0 || off < payload.Length; off += chunk)
        {
            int n = Math.Min(chunk, payload.Length - off);
            bool last = off + n >= payload.Length;
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = id++;
            Array.Copy(payload, off, packet, 8, n);
            stream.Write(packet);
        }
    }

    static byte[] PreLoginReply()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; terminator; then their data.
        var options = new (byte token, byte[] data)[]
        {
            (0x00, new byte[] { 13, 0, 0x0F, 0xA0, 0, 0 }),
            (0x01, new byte[] { 0x02 }),
            (0x02, new byte[] { 0x00 }),
            (0x03, new byte[0]),
            (0x04, new byte[] { 0x00 }),
        };
        var head = new MemoryStream();
        var data = new MemoryStream();
        int offset = options.Length * 5 + 1;
        foreach (var (token, bytes) in options)
        {
            int at = offset + (int)data.Length;
            head.Write(new byte[] { token, (byte)(at >> 8), (byte)at, 0, (byte)bytes.Length });
            data.Write(bytes);
        }
        head.WriteByte(0xFF);
        data.WriteTo(head);
        return head.ToArray();
    }

    void Login()
    {
        // Only the packet size and the database name are read from the login; the user name and
        // password are never checked, so any credentials open a session, where SQL Server would
        // reject wrong ones.
        packetSize = BitConverter.ToInt32(msg, 8);
        string database = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
        try
        {
            db = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(postgres) { Database = database }.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            db = null;
            Send(Error($"Cannot open database \"{database}\" requested by the login. {e.Message}", 0xFD, 4060));
            return;
        }
        var w = new Writer();
        w.EnvChange(1, w.BVarchar(database), w.BVarchar("master"));
        w.EnvChange(7, new byte[] { (byte)Collation.Length }.Concat(Collation).ToArray(), new byte[] { 0 });
        w.EnvChange(4, w.BVarchar(packetSize.ToString()), w.BVarchar("4096"));
        var ack = new Writer();
        ack.Byte(0x01);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.Bytes(ack.BVarchar("SqlServer stand-in"));
        ack.Bytes(new byte[] { 13, 0, 0x0F, 0xA0 });
        w.Byte(0xAD);
        w.UShort(ack.Length);
        w.Bytes(ack.ToArray());
        w.Bytes(Done(0xFD, 0));
        Send(w.ToArray());
    }

    void Rpc()
    {
        pos = (int)BitConverter.ToUInt32(msg, 0); // skip ALL_HEADERS
        int nameLength = UShort();
        if (nameLength == 0xFFFF) { Send(Error("Calls by procedure id are not supported by the stand-in", 0xFE)); return; }
        string procedure = Chars(nameLength);
        pos += 2; // option flags
        var args = new JsonObject();
        while (pos < msg.Length && msg[pos] != 0xFF && msg[pos] != 0xFE && msg[pos] != 0x80)
        {
            string name = Chars(msg[pos++]);
            byte status = msg[pos++];
            JsonNode value = TypedValue();
            if ((status & 0x02) == 0) args[name.TrimStart('@')] = value;
        }
        // A schema-qualified name such as dbo.name fails this check and gets error 2812 here,
        // while SQL Server would run it.
        if (!Identifier.IsMatch(procedure)) { Send(Error($"Could not find stored procedure '{procedure}'.", 0xFE, 2812)); return; }
        var w = new Writer();
        using var tx = db.BeginTransaction();
        try
        {
            var cursors = new List<string>();
            using (var call = new NpgsqlCommand($"select * from {procedure}(@p::jsonb)", db, tx))
            {
                call.Parameters.AddWithValue("p", args.ToJsonString());
                using var r = call.ExecuteReader();
                while (r.Read()) cursors.Add(r.GetString(0));
            }
            foreach (var cursor in cursors)
            {
                using var fetch = new NpgsqlCommand($"fetch all from \"{cursor.Replace("\"", "\"\"")}\"", db, tx);
                using var r = fetch.ExecuteReader();
                w.Byte(0x81);
                w.UShort(r.FieldCount);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    w.Bytes(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0xFF, 0xFF });
                    w.Bytes(Collation);
                    w.Bytes(w.BVarchar(r.GetName(i)));
                }
                long rows = 0;
                while (r.Read())
                {
                    rows++;
                    w.Byte(0xD1);
                    for (int i = 0; i < r.FieldCount; i++)
                        w.Plp(r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture));
                }
                w.Bytes(Done(0xFF, 0x0011, 0xC1, rows));
            }
            tx.Commit();
        }
        catch (PostgresException e)
        {
            tx.Rollback();
            Send(Error(e.MessageText, 0xFE));
            return;
        }
        w.Byte(0x79);
        w.Int(0);
        w.Bytes(Done(0xFE, 0));
        Send(w.ToArray());
    }

    // One value of an RPC parameter or of a table-valued parameter's column: TYPE_INFO, then the data.
    JsonNode TypedValue()
    {
        byte type = msg[pos++];
        if (type == 0xF3) return Table();
        var info = TypeInfo(type);
        return Value(info);
    }

    (byte type, int max, byte scale) TypeInfo(byte type)
    {
        switch (type)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
                int max = UShort();
                pos += 5; // collation
                return (type, max, 0);
            case 0x26: case 0x68: case 0x6D: // INTN, BITN, FLTN
                return (type, msg[pos++], 0);
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                pos += 3; // length, precision, scale
                return (type, msg[pos - 3], msg[pos - 1]);
            default:
                throw new NotSupportedException($"TDS data type 0x{type:X2} is not supported by the stand-in");
        }
    }

    JsonNode Value((byte type, int max, byte scale) info)
    {
        switch (info.type)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                byte[] bytes;
                if (info.max == 0xFFFF) bytes = PlpBytes();
                else
                {
                    int n = UShort();
                    if (n == 0xFFFF) return null;
                    bytes = msg[pos..(pos + n)];
                    pos += n;
                }
                if (bytes == null) return null;
                return info.type == 0xE7 || info.type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            default:
                int length = msg[pos++];
                if (length == 0) return null;
                var data = msg[pos..(pos + length)];
                pos += length;
                if (info.type == 0x68) return data[0] != 0;
                if (info.type == 0x6D) return length == 4 ? BitConverter.ToSingle(data) : BitConverter.ToDouble(data);
                if (info.type == 0x26)
                    return length switch { 1 => data[0], 2 => BitConverter.ToInt16(data), 4 => BitConverter.ToInt32(data), _ => BitConverter.ToInt64(data) };
                var magnitude = new System.Numerics.BigInteger(data[1..], isUnsigned: true);
                decimal d = (decimal)magnitude / (decimal)Math.Pow(10, info.scale);
                return data[0] == 1 ? d : -d;
        }
    }

    byte[] PlpBytes()
    {
        ulong total = BitConverter.ToUInt64(msg, pos);
        pos += 8;
        if (total == ulong.MaxValue) return null;
        var bytes = new MemoryStream();
        int chunk;
        while ((chunk = (int)BitConverter.ToUInt32(msg, pos)) != 0)
        {
            bytes.Write(msg, pos + 4, chunk);
            pos += 4 + chunk;
        }
        pos += 4;
        return bytes.ToArray();
    }

    // A table-valued parameter: an array of rows, each an array of its values in column order.
    JsonNode Table()
    {
        for (int i = 0; i < 3; i++) pos += 1 + msg[pos] * 2; // database, schema and type names
        int count = UShort();
        var columns = new List<(byte, int, byte)>();
        if (count != 0xFFFF)
            for (int i = 0; i < count; i++)
            {
                pos += 6; // user type, flags
                columns.Add(TypeInfo(msg[pos++]));
                pos += 1 + msg[pos] * 2; // column name
            }
        while (msg[pos] != 0x00) pos += 3 + (msg[pos] == 0x10 ? 3 : 2) * BitConverter.ToUInt16(msg, pos + 1); // ORDER_UNIQUE, COLUMN_ORDERING
        pos++;
        var rows = new JsonArray();
        while (msg[pos++] == 0x01)
        {
            var row = new JsonArray();
            foreach (var column in columns) row.Add(Value(column));
            rows.Add(row);
        }
        return rows;
    }

    int UShort()
    {
        pos += 2;
        return BitConverter.ToUInt16(msg, pos - 2);
    }

    string Chars(int count)
    {
        pos += count * 2;
        return Encoding.Unicode.GetString(msg, pos - count * 2, count * 2);
    }

    static byte[] Done(byte token, int status, int command = 0, long rows = 0)
    {
        var w = new Writer();
        w.Byte(token);
        w.UShort(status);
        w.UShort(command);
        w.Bytes(BitConverter.GetBytes(rows));
        return w.ToArray();
    }

    static byte[] Error(string message, byte doneToken, int number = 50000)
    {
        var e = new Writer();
        e.Int(number);
        e.Byte(1);  // state
        e.Byte(16); // class: an error the caller gets as a SqlException
        e.UShort(message.Length);
        e.Bytes(Encoding.Unicode.GetBytes(message));
        e.Bytes(e.BVarchar("SqlServer stand-in"));
        e.Bytes(e.BVarchar(""));
        e.Int(1);
        var w = new Writer();
        w.Byte(0xAA);
        w.UShort(e.Length);
        w.Bytes(e.ToArray());
        w.Bytes(Done(doneToken, 0x0002));
        return w.ToArray();
    }
}

class Writer
{
    readonly MemoryStream s = new MemoryStream();
    public int Length => (int)s.Length;
    public byte[] ToArray() => s.ToArray();
    public void Byte(byte b) => s.WriteByte(b);
    public void Bytes(byte[] b) => s.Write(b);
    public void UShort(int v) => s.Write(BitConverter.GetBytes((ushort)v));
    public void Int(int v) => s.Write(BitConverter.GetBytes(v));

    public byte[] BVarchar(string text) => new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3);
        UShort(1 + newValue.Length + oldValue.Length);
        Byte(type);
        Bytes(newValue);
        Bytes(oldValue);
    }

    public void Plp(string text)
    {
        if (text == null) { s.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
        var bytes = Encoding.Unicode.GetBytes(text);
        s.Write(BitConverter.GetBytes((ulong)bytes.Length));
        if (bytes.Length > 0) { Int(bytes.Length); Bytes(bytes); }
        Int(0);
    }
}
