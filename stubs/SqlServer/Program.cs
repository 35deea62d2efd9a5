// Stand-in for SQL Server, which can't be had here. A small server on loopback that speaks enough
// TDS 7.4 for SqlClient (PRELOGIN without encryption, LOGIN7, SQL batches, sp_executesql RPCs with
// named parameters, result sets, row counts and errors) and hands every statement on to SQLite
// through Microsoft.Data.Sqlite: each result comes from SQLite running the statement.
// Usage: SqlServer <port> <database file> <schema file>; the schema runs on a new database file.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Reads the port, the database file and the schema file from the arguments, and runs the schema
// only when the database file did not exist before. It then accepts loopback clients forever,
// serving each on its own background thread with a TdsSession. All sessions share the one open
// SqliteConnection, and execute locks it. Statements from different connections therefore run one
// at a time and share one transaction state, unlike SQL Server, where each connection has its own
// session.
bool isNew = !File.Exists(args[1]);
SqliteConnection database = new SqliteConnection("Data Source=" + args[1]);
database.Open();
if (isNew)
{
    using SqliteCommand schema = database.CreateCommand();
    schema.CommandText = TdsSession.ToSqlite(File.ReadAllText(args[2]));
    schema.ExecuteNonQuery();
}
TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(new TdsSession(client, database).Run) { IsBackground = true }.Start();
}

class TdsSession
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    const int PacketSize = 4096;
    static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient client;
    readonly SqliteConnection database;

    public TdsSession(TcpClient client, SqliteConnection database)
    {
        this.client = client;
        this.database = database;
    }

    public void Run()
    {
        using (client)
        {
            Stream stream = client.GetStream();
            try
            {
                for (byte[] message; (message = readMessage(stream, out byte type)) != null;)
                {
                    byte[] reply = type switch
                    {
                        0x12 => preLoginReply(),
                        0x10 => loginReply(),
                        0x01 => execute(Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)), new List<(string, object)>(), false),
                        0x03 => rpcReply(message),
                        0x06 => token(w => writeDone(w, Done, DoneAttention, 0)),
                        _ => errorReply("TDS message type " + type + " is not supported", false),
                    };
                    send(stream, reply);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>Joins a message's packets; null when the client has gone.</summary>
    static byte[] readMessage(Stream stream, out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!readExactly(stream, header))
            {
                return null;
            }
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!readExactly(stream, body))
            {
                return null;
            }
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
    }

    static bool readExactly(Stream stream, byte[] buffer)
    {
        try
        {
            stream.ReadExactly(buffer);
            return true;
        }
        catch (EndOfStreamException)
        {
            return false;
        }
    }

    /// <summary>Sends a reply as tabular-result packets of at most PacketSize bytes.</summary>
    static void send(Stream stream, byte[] reply)
    {
        byte packetId = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(PacketSize - 8, reply.Length - offset);
            bool last = offset + length == reply.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x35, packetId++, 0 });
            stream.Write(reply, offset, length);
            offset += length;
        } while (offset < reply.Length);
        stream.Flush();
    }

    /// <summary>
    /// The reply always declares encryption not supported, whereas SQL Server can negotiate TLS. A
    /// client that requires encryption cannot connect.
    /// </summary>
    static byte[] preLoginReply()
    {
        // VERSION 15.0.2000, ENCRYPTION not supported, INSTOPT, THREADID, MARS off.
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        MemoryStream reply = new MemoryStream();
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        reply.WriteByte(0xFF);
        foreach (byte[] option in options)
        {
            reply.Write(option);
        }
        return reply.ToArray();
    }

    /// <summary>
    /// Accepts every LOGIN7 without reading it, so there is no user or password check and no switch
    /// to the requested database. It always names ReportViewer as the database and fixes the packet
    /// size at 4096, where SQL Server authenticates the login and honours both requests.
    /// </summary>
    static byte[] loginReply()
    {
        return token(w =>
        {
            writeToken(w, 0xAD, t =>
            {
                t.Write((byte)1);
                t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                writeBVarChar(t, "SQL Server stand-in");
                t.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            writeEnvChange(w, 1, "ReportViewer", "master");
            writeToken(w, 0xE3, t =>
            {
                t.Write((byte)7);
                t.Write((byte)collation.Length);
                t.Write(collation);
                t.Write((byte)0);
            });
            writeEnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
            writeDone(w, Done, 0, 0);
        });
    }

    /// <summary>Runs sp_executesql: its statement with the named values after the declarations.</summary>
    byte[] rpcReply(byte[] message)
    {
        try
        {
            int position = BitConverter.ToInt32(message, 0);
            int procId = BitConverter.ToUInt16(message, position);
            if (procId != 0xFFFF || BitConverter.ToUInt16(message, position + 2) != 10)
            {
                return errorReply("Only sp_executesql is supported", true);
            }
            position += 6;
            List<(string, object)> values = new List<(string, object)>();
            while (position < message.Length)
            {
                int nameLength = message[position++] * 2;
                string name = Encoding.Unicode.GetString(message, position, nameLength);
                position += nameLength + 1;
                values.Add((name, readValue(message, ref position)));
            }
            return execute((string)values[0].Item2, values.Skip(2).ToList(), true);
        }
        catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException)
        {
            return errorReply(ex.Message, true);
        }
    }

    static object readValue(byte[] message, ref int position)
    {
        byte type = message[position++];
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    int length = message[position + 1];
                    position += 2 + length;
                    ReadOnlySpan<byte> data = message.AsSpan(position - length, length);
                    if (length == 0)
                    {
                        return null;
                    }
                    return type switch
                    {
                        0x6F => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data)).AddMilliseconds(BitConverter.ToUInt32(data[4..]) * 10 / 3.0).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        0x6D => length == 4 ? BitConverter.ToSingle(data) : BitConverter.ToDouble(data),
                        0x24 => new Guid(data).ToString(),
                        _ => length switch { 1 => data[0], 2 => BitConverter.ToInt16(data), 4 => BitConverter.ToInt32(data), _ => BitConverter.ToInt64(data) },
                    };
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int maxLength = BitConverter.ToUInt16(message, position);
                    position += type == 0xA5 || type == 0xAD ? 2 : 7;
                    byte[] data = maxLength == 0xFFFF ? readPlp(message, ref position) : readShortLength(message, ref position);
                    if (data == null || type == 0xA5 || type == 0xAD)
                    {
                        return data;
                    }
                    return (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1).GetString(data);
                }
            default:
                // Parameter types outside this list, such as decimal, money or datetime2, are
                // refused with an error, whereas SQL Server accepts them.
                throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not supported");
        }
    }

    static byte[] readShortLength(byte[] message, ref int position)
    {
        int length = BitConverter.ToUInt16(message, position);
        position += 2;
        if (length == 0xFFFF)
        {
            return null;
        }
        position += length;
        return message[(position - length)..position];
    }

    static byte[] readPlp(byte[] message, ref int position)
    {
        ulong total = BitConverter.ToUInt64(message, position);
        position += 8;
        if (total == ulong.MaxValue)
        {
            return null;
        }
        MemoryStream data = new MemoryStream();
        for (int chunk; (chunk = BitConverter.ToInt32(message, position)) != 0;)
        {
            data.Write(message, position + 4, chunk);
            position += 4 + chunk;
        }
        position += 4;
        return data.ToArray();
    }

    /// <summary>
    /// The only dialect change from T-SQL: varbinary(max) and nvarchar(max) lose "(max)".
    /// </summary>
    public static string ToSqlite(string sql)
    {
        // Nothing else is translated, so statements SQLite lacks, such as SELECT TOP or GETDATE(),
        // fail here even though SQL Server runs them.
        return Regex.Replace(sql, @"\(\s*max\s*\)", string.Empty, RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Runs the T-SQL text on SQLite and answers with each result set and the row counts, or
    /// with the error.
    /// </summary>
    byte[] execute(string sql, List<(string, object)> values, bool isRpc)
    {
        lock (database)
        {
            try
            {
                return token(w =>
                {
                    using SqliteCommand command = database.CreateCommand();
                    command.CommandText = ToSqlite(sql);
                    foreach ((string name, object value) in values)
                    {
                        command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                    }
                    bool hasResult = false;
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                long rows = writeResult(w, reader);
                                writeDone(w, isRpc ? DoneInProc : Done, (ushort)(DoneCount | DoneMore), rows, 0xC1);
                                hasResult = true;
                            }
                        } while (reader.NextResult());
                        if (!hasResult)
                        {
                            writeDone(w, isRpc ? DoneInProc : Done, (ushort)(DoneCount | DoneMore), Math.Max(reader.RecordsAffected, 0));
                        }
                    }
                    writeEnd(w, isRpc, 0);
                });
            }
            catch (SqliteException ex)
            {
                return errorReply(ex.Message, isRpc);
            }
        }
    }

    static byte[] errorReply(string message, bool isRpc)
    {
        return token(w =>
        {
            writeToken(w, 0xAA, t =>
            {
                // Every error carries number 50000, state 1 and class 16 whatever failed, whereas
                // SQL Server sends the error's own number and severity, so SqlException.Number
                // cannot tell errors apart here.
                t.Write(50000);
                t.Write((byte)1);
                t.Write((byte)16);
                t.Write((ushort)message.Length);
                t.Write(Encoding.Unicode.GetBytes(message));
                writeBVarChar(t, "stand-in");
                writeBVarChar(t, string.Empty);
                t.Write(1);
            });
            writeEnd(w, isRpc, DoneError);
        });
    }

    /// <summary>Ends the reply: a batch's final DONE, or an RPC's return status and DONEPROC.</summary>
    static void writeEnd(BinaryWriter w, bool isRpc, ushort status)
    {
        if (isRpc)
        {
            w.Write((byte)0x79);
            w.Write(0);
        }
        writeDone(w, isRpc ? DoneProc : Done, status, 0);
    }

    /// <summary>
    /// Writes COLMETADATA and the rows. A column's type is that of its first value that isn't
    /// NULL: whole numbers as INTN, reals as FLTN, blobs as varbinary(max), all else nvarchar(max).
    /// </summary>
    static long writeResult(BinaryWriter w, SqliteDataReader reader)
    {
        List<object[]> rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        byte[] types = new byte[reader.FieldCount];
        w.Write((byte)0x81);
        w.Write((ushort)reader.FieldCount);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            object sample = rows.Select(row => row[i]).FirstOrDefault(value => value != DBNull.Value);
            string declared = reader.GetDataTypeName(i).ToLowerInvariant();
            // Columns are reported by their stored value, not their declared type. Integers always
            // go out as 8-byte bigint and text of any size as nvarchar(max), so a client reading
            // an int column gets Int64 here where SQL Server gives Int32.
            types[i] = sample is long || sample == null && declared.Contains("int") ? (byte)0x26
                : sample is double || sample == null && (declared.Contains("float") || declared.Contains("real")) ? (byte)0x6D
                : sample is byte[] || sample == null && (declared.Contains("binary") || declared.Contains("blob")) ? (byte)0xA5
                : (byte)0xE7;
            w.Write(0);
            w.Write((ushort)0x0001);
            w.Write(types[i]);
            if (types[i] == 0x26 || types[i] == 0x6D)
            {
                w.Write((byte)8);
            }
            else
            {
                w.Write((ushort)0xFFFF);
                if (types[i] == 0xE7)
                {
                    w.Write(collation);
                }
            }
            writeBVarChar(w, reader.GetName(i));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                writeValue(w, types[i], row[i]);
            }
        }
        return rows.Count;
    }

    static void writeValue(BinaryWriter w, byte type, object value)
    {
        if (type == 0x26 || type == 0x6D)
        {
            if (value == DBNull.Value)
            {
                w.Write((byte)0);
                return;
            }
            w.Write((byte)8);
            if (type == 0x26)
            {
                w.Write(Convert.ToInt64(value));
            }
            else
            {
                w.Write(Convert.ToDouble(value));
            }
            return;
        }
        if (value == DBNull.Value)
        {
            w.Write(ulong.MaxValue);
            return;
        }
        byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value));
        w.Write((ulong)data.Length);
        if (data.Length > 0)
        {
            w.Write(data.Length);
            w.Write(data);
        }
        w.Write(0);
    }

    static void writeDone(BinaryWriter w, byte token, ushort status, long rows, ushort command = 0)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    static void writeEnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
    {
        writeToken(w, 0xE3, t =>
        {
            t.Write(type);
            writeBVarChar(t, newValue);
            writeBVarChar(t, oldValue);
        });
    }

    static void writeBVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    /// <summary>Writes a token whose body follows its two-byte length.</summary>
    static void writeToken(BinaryWriter w, byte token, Action<BinaryWriter> body)
    {
        byte[] data = TdsSession.token(body);
        w.Write(token);
        w.Write((ushort)data.Length);
        w.Write(data);
    }

    static byte[] token(Action<BinaryWriter> body)
    {
        MemoryStream data = new MemoryStream();
        using (BinaryWriter w = new BinaryWriter(data))
        {
            body(w);
        }
        return data.ToArray();
    }
}
