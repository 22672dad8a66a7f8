// Stand-in for Microsoft SQL Server, for tests and local runs only - not a server for real use.
// Listens on 127.0.0.1 and speaks just enough TDS (MS-TDS, 7.2 and later token layouts, no encryption)
// for System.Data.SqlClient to log in, run SQL batches through SqlDataAdapter and close. Batches run on
// a SQLite file; every column comes back as NVARCHAR(MAX), NULLs kept; a failing statement comes back
// as an ERROR token carrying SQLite's message on one line.
// Usage: mono SqlServerStandIn.exe PORT path/to/file.sqlite
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Accepts TDS connections and serves each on its own thread.
    /// </summary>
    public static class Program
    {
        /// <summary>SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, flags, sort id 52 (code page 1252).</summary>
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private static string databaseFile;

        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: mono SqlServerStandIn.exe PORT path/to/file.sqlite");
                return 2;
            }
            databaseFile = args[1];
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, database {1}", port, databaseFile);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers the messages of one connection until the client closes it.
        /// </summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var db = new SqliteConnection("Data Source=" + databaseFile))
            {
                try
                {
                    db.Open();
                    uint tdsVersion = 0x74000004;
                    int packetSize = 4096;
                    byte type, status;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type, out status)) != null)
                    {
                        var buffer = new MemoryStream();
                        var w = new BinaryWriter(buffer);
                        if ((status & 0x18) != 0)
                        {
                            // RESETCONNECTION / RESETCONNECTIONSKIPTRAN: acknowledge before the answer.
                            EnvChange(w, 18, null, null);
                        }
                        switch (type)
                        {
                            case 0x12: // PRELOGIN
                                PreLogin(w);
                                break;
                            case 0x10: // LOGIN7
                                tdsVersion = BitConverter.ToUInt32(message, 4);
                                packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(message, 8)));
                                Login(w, tdsVersion, packetSize, LoginString(message, 68));
                                break;
                            case 0x01: // SQL batch: ALL_HEADERS (7.2+), then the UCS-2 text
                                int skip = tdsVersion >= 0x72000000 ? BitConverter.ToInt32(message, 0) : 0;
                                Batch(w, buffer, db, Encoding.Unicode.GetString(message, skip, message.Length - skip));
                                break;
                            case 0x06: // ATTENTION: nothing runs asynchronously, so just acknowledge it
                                Done(w, 0x20, 0);
                                break;
                            default:
                                Error(w, "The SQL Server stand-in does not support TDS message type 0x" + type.ToString("X2") + ".");
                                break;
                        }
                        Send(stream, buffer.ToArray(), packetSize);
                    }
                }
                catch (IOException)
                {
                    // Client went away.
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Reads packets up to the one marked end-of-message; null when the client has closed.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type, out byte status)
        {
            var payload = new MemoryStream();
            type = status = 0;
            var header = new byte[8];
            do
            {
                if (!ReadFully(stream, header, 8))
                {
                    return null;
                }
                if (payload.Length == 0)
                {
                    type = header[0];
                    status = header[1];
                }
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, body, body.Length))
                {
                    return null;
                }
                payload.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return payload.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] data, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(data, read, count - read)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends a reply as tabular-result packets no bigger than the agreed packet size.
        /// </summary>
        private static void Send(Stream stream, byte[] data, int packetSize)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int n = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + n == data.Length;
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < data.Length);
        }

        /// <summary>
        /// PRELOGIN answer: version, encryption not supported, instance matched, no MARS.
        /// </summary>
        private static void PreLogin(BinaryWriter w)
        {
            byte[] options = { 0x00, 6, 0x01, 1, 0x02, 1, 0x04, 1 };
            int offset = options.Length / 2 * 5 + 1;
            for (int i = 0; i < options.Length; i += 2)
            {
                w.Write(new byte[] { options[i], (byte)(offset >> 8), (byte)offset, 0, options[i + 1] });
                offset += options[i + 1];
            }
            w.Write((byte)0xFF);
            w.Write(new byte[] { 16, 0, 0, 0, 0, 0 }); // VERSION 16.0.0.0
            w.Write((byte)0x02); // ENCRYPT_NOT_SUP
            w.Write((byte)0x00); // INSTOPT: instance matched
            w.Write((byte)0x00); // MARS off
        }

        /// <summary>
        /// LOGIN7 answer: database, collation and packet size ENVCHANGEs, LOGINACK in the client's TDS version, DONE.
        /// </summary>
        private static void Login(BinaryWriter w, uint tdsVersion, int packetSize, string database)
        {
            EnvChange(w, 1, database, "master");
            EnvChange(w, 7, null, null);
            EnvChange(w, 4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            Token(w, 0xAD, b =>
            {
                b.Write((byte)1); // SQL_TSQL
                b.Write(new[] { (byte)(tdsVersion >> 24), (byte)(tdsVersion >> 16), (byte)(tdsVersion >> 8), (byte)tdsVersion });
                BVarChar(b, "SqlServerStandIn");
                b.Write(new byte[] { 16, 0, 0, 0 });
            });
            Done(w, 0, 0);
        }

        /// <summary>
        /// Runs a batch on SQLite: per result set COLMETADATA (all NVARCHAR(MAX)), ROWs and a DONE with the count;
        /// on failure only an ERROR token and DONE with the error bit.
        /// </summary>
        private static void Batch(BinaryWriter w, MemoryStream buffer, SqliteConnection db, string sql)
        {
            long start = buffer.Position;
            try
            {
                using (var command = new SqliteCommand(sql, db))
                using (var reader = command.ExecuteReader())
                {
                    for (bool more = true; more; )
                    {
                        long count = reader.FieldCount == 0 ? reader.RecordsAffected : 0;
                        if (reader.FieldCount > 0)
                        {
                            w.Write((byte)0x81);
                            w.Write((ushort)reader.FieldCount);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                w.Write(0u); // UserType
                                w.Write((ushort)0x0001); // nullable
                                w.Write((byte)0xE7); // NVARCHAR
                                w.Write((ushort)0xFFFF); // MAX, values sent as PLP
                                w.Write(Collation);
                                BVarChar(w, reader.GetName(i));
                            }
                            for (; reader.Read(); count++)
                            {
                                w.Write((byte)0xD1);
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    if (reader.IsDBNull(i))
                                    {
                                        w.Write(ulong.MaxValue); // PLP NULL
                                        continue;
                                    }
                                    var value = reader.GetValue(i);
                                    var bytes = Encoding.Unicode.GetBytes(value is DateTime
                                        ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture)
                                        : Convert.ToString(value, CultureInfo.InvariantCulture));
                                    w.Write((ulong)bytes.Length);
                                    if (bytes.Length > 0)
                                    {
                                        w.Write(bytes.Length);
                                        w.Write(bytes);
                                    }
                                    w.Write(0); // PLP terminator
                                }
                            }
                        }
                        more = reader.NextResult();
                        Done(w, (ushort)((more ? 0x01 : 0) | (count >= 0 ? 0x10 : 0)), Math.Max(count, 0));
                    }
                }
            }
            catch (Exception e)
            {
                buffer.SetLength(start);
                Error(w, e.Message);
            }
        }

        /// <summary>
        /// ERROR token (severity 16, so SqlClient throws SqlException) followed by DONE with the error bit.
        /// </summary>
        private static void Error(BinaryWriter w, string message)
        {
            // SQL Server's messages are one line; SQLite's may have several.
            message = string.Join(" ", message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            Token(w, 0xAA, b =>
            {
                b.Write(50000); // number
                b.Write((byte)1); // state
                b.Write((byte)16); // class
                b.Write((ushort)message.Length);
                b.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(b, "SqlServerStandIn");
                BVarChar(b, "");
                b.Write(1); // line
            });
            Done(w, 0x02, 0);
        }

        /// <summary>
        /// ENVCHANGE; type 7 (collation) sends <see cref="Collation"/>, type 18 (reset ack) has empty values.
        /// </summary>
        private static void EnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
        {
            Token(w, 0xE3, b =>
            {
                b.Write(type);
                if (type == 7)
                {
                    b.Write((byte)Collation.Length);
                    b.Write(Collation);
                    b.Write((byte)0);
                }
                else if (type == 18)
                {
                    b.Write((byte)0);
                    b.Write((byte)0);
                }
                else
                {
                    BVarChar(b, newValue);
                    BVarChar(b, oldValue);
                }
            });
        }

        private static void Done(BinaryWriter w, ushort status, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0xC1); // CurCmd: SELECT
            w.Write(count);
        }

        /// <summary>
        /// Writes a token with a USHORT length ahead of its body.
        /// </summary>
        private static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            var data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }

        private static void BVarChar(BinaryWriter w, string value)
        {
            w.Write((byte)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// Reads a LOGIN7 string from its offset/length pair at the given position.
        /// </summary>
        private static string LoginString(byte[] login, int position)
        {
            return Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, position), 2 * BitConverter.ToUInt16(login, position + 2));
        }
    }
}
