// Stand-in for SQL Server with the shop database: SQL Server cannot run here. A TDS 7.4 server on
// TCP (127.0.0.1:1433 by default) that answers what Mono's managed SqlClient sends: PRELOGIN (no
// encryption), LOGIN7 (any login is accepted as given), SQL batches, RPC calls (stored procedures
// and sp_executesql) and the transaction-manager requests. The SQL work is handed to SQLite: text
// runs as written, and each stored procedure is a SQLite body kept in the Procedures table of
// schema.sql, using the same @names as its parameters (one the caller leaves out is NULL). A body
// may end with "RETURN <expr>", whose value becomes the procedure's return status (0 otherwise).
// SQLite errors go back as SQL Server errors (number 50000), an unknown procedure as error 2812.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace StandIns
{
    public class SqlServer
    {
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General_CI_AS
        private readonly TcpListener listener;
        private readonly string connectionString;

        /// <summary>
        /// dbFile is created from schema.sql (beside this program) when it does not exist yet.
        /// </summary>
        public SqlServer(int port, string dbFile)
        {
            connectionString = "Data Source=" + dbFile;
            if (!File.Exists(dbFile))
            {
                using (var conn = new SqliteConnection(connectionString))
                {
                    conn.Open();
                    new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), conn).ExecuteNonQuery();
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Session(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }   // Stop
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        private void Session(TcpClient client)
        {
            using (client)
            using (var conn = new SqliteConnection(connectionString))
            {
                conn.Open();
                new SqliteCommand("PRAGMA busy_timeout = 5000", conn).ExecuteNonQuery();
                Stream stream = client.GetStream();
                try
                {
                    byte type;
                    byte[] payload;
                    while ((payload = ReadMessage(stream, out type)) != null)
                    {
                        var output = new Tokens();
                        switch (type)
                        {
                            case 0x12: output.PreLogin(); break;
                            // Any LOGIN7 message gets a login acknowledgement without its user,
                            // password or database being read, so every login succeeds in this
                            // stub. SQL Server checks the credentials and answers a failed login
                            // with an error instead of an acknowledgement.
                            case 0x10: output.LoginAck(); break;
                            case 0x01: Batch(conn, payload, output); break;
                            case 0x03: Rpc(conn, payload, output); break;
                            case 0x0E: TransactionManager(conn, payload, output); break;
                            // An attention is acknowledged at once, and nothing is cancelled,
                            // because each request has already run to its end before the next
                            // message is read. SQL Server stops the request that is running.
                            case 0x06: output.Done(0xFD, 0x20, 0, 0); break;   // attention
                            default: output.Error(50000, "Unsupported TDS packet type " + type); output.Done(0xFD, 0x02, 0, 0); break;
                        }
                        WriteMessage(stream, output.ToArray());
                    }
                }
                catch (IOException) { }
            }
        }

        #region Packets
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(stream, header)) return null;
                type = header[0];
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, body)) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) <= 0) return false;
            return true;
        }

        private static void WriteMessage(Stream stream, byte[] data)
        {
            byte id = 1;
            for (int offset = 0; offset < data.Length || offset == 0; offset += PacketSize - 8)
            {
                int length = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + length >= data.Length;
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                // Bytes 4 and 5 of every response header stay zero in this stub, whereas SQL
                // Server puts the session's SPID there.
                packet[6] = id++;
                Array.Copy(data, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                if (last) break;
            }
        }
        #endregion

        #region Requests
        private void Batch(SqliteConnection conn, byte[] payload, Tokens output)
        {
            int headers = BitConverter.ToInt32(payload, 0);
            string sql = Encoding.Unicode.GetString(payload, headers, payload.Length - headers);
            Run(conn, sql, new List<Param>(), output, 0xFD, false);
        }

        private void Rpc(SqliteConnection conn, byte[] payload, Tokens output)
        {
            var r = new BinaryReader(new MemoryStream(payload), Encoding.Unicode);
            r.BaseStream.Position = r.ReadInt32();
            int nameLength = r.ReadUInt16();
            // Of the procedures called by id, only sp_executesql is recognised here. Any other id
            // becomes the name "?" and is looked up in Procedures like an ordinary name, while SQL
            // Server runs its other built-in procedures, such as sp_prepare.
            string name = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : new string(r.ReadChars(nameLength));
            r.ReadUInt16();   // option flags
            var parameters = new List<Param>();
            try
            {
                while (r.BaseStream.Position < r.BaseStream.Length && payload[r.BaseStream.Position] < 0x80)
                    parameters.Add(Param.Read(r));
            }
            catch (NotSupportedException ex)
            {
                output.Error(50000, ex.Message);
                output.Done(0xFE, 0x02, 0, 0);
                return;
            }

            string body;
            if (name == "sp_executesql")
            {
                body = (string)parameters[0].Value;
                parameters.RemoveRange(0, Math.Min(2, parameters.Count));
                Run(conn, body, parameters, output, 0xFE, true);
                return;
            }
            name = name.Split('.').Last().Trim('[', ']');
            using (var cmd = new SqliteCommand("SELECT Body FROM Procedures WHERE Name = @Name", conn))
            {
                cmd.Parameters.AddWithValue("@Name", name);
                body = cmd.ExecuteScalar() as string;
            }
            if (body == null)
            {
                output.Error(2812, "Could not find stored procedure '" + name + "'.");
                output.Done(0xFE, 0x02, 0, 0);
                return;
            }
            // A parameter the caller leaves out is NULL, as for procedure parameters declared "= NULL".
            foreach (string missing in Regex.Matches(body, @"@\w+").Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase)
                         .Where(n => !parameters.Any(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase))).ToList())
                parameters.Add(new Param { Name = missing, Value = DBNull.Value });
            Run(conn, body, parameters, output, 0xFE, true);
        }

        private void TransactionManager(SqliteConnection conn, byte[] payload, Tokens output)
        {
            int headers = BitConverter.ToInt32(payload, 0);
            int request = BitConverter.ToUInt16(payload, headers);
            // The descriptor is always 1. Only begin, commit and rollback do anything; any other
            // request just gets a DONE, and the isolation level and transaction name in the
            // payload are ignored. SQL Server hands out a new descriptor for each transaction.
            var descriptor = BitConverter.GetBytes(1L);
            switch (request)
            {
                case 5:
                    new SqliteCommand("BEGIN", conn).ExecuteNonQuery();
                    output.EnvChange(8, descriptor, new byte[0]);
                    break;
                case 7:
                    new SqliteCommand("COMMIT", conn).ExecuteNonQuery();
                    output.EnvChange(9, new byte[0], descriptor);
                    break;
                case 8:
                    new SqliteCommand("ROLLBACK", conn).ExecuteNonQuery();
                    output.EnvChange(10, new byte[0], descriptor);
                    break;
            }
            output.Done(0xFD, 0, 0, 0);
        }

        /// <summary>
        /// Runs the SQL on SQLite and writes its result sets, row counts, return status and output
        /// parameters. done is 0xFD for a batch, 0xFE for a procedure.
        /// </summary>
        private static void Run(SqliteConnection conn, string sql, List<Param> parameters, Tokens output, byte done, bool procedure)
        {
            byte inner = procedure ? (byte)0xFF : (byte)0xFD;
            int status = 0;
            object[] lastRow = null;
            string[] lastColumns = null;
            try
            {
                Match ret = Regex.Match(sql, @"^(.*?);?\s*\bRETURN\s+([^;]+?);?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                string returnExpression = ret.Success ? ret.Groups[2].Value : null;
                if (ret.Success) sql = ret.Groups[1].Value;
                int changes;
                using (var cmd = Command(conn, sql, parameters))
                using (var reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        var rows = new List<object[]>();
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        lastColumns = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                        lastRow = rows.LastOrDefault();
                        output.ResultSet(lastColumns, Enumerable.Range(0, reader.FieldCount).Select(reader.GetFieldType).ToArray(), rows);
                        output.Done(inner, 0x11, 0xC1, rows.Count);
                    } while (reader.NextResult());
                    changes = reader.RecordsAffected;
                }
                // A single row count for the whole command follows all the result sets, where SQL
                // Server reports each statement's count with that statement.
                if (changes >= 0) output.Done(inner, 0x11, 0xC5, changes);
                if (returnExpression != null)
                    using (var cmd = Command(conn, "SELECT " + returnExpression, parameters))
                        status = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (SqliteException ex)
            {
                output.Error(50000, ex.Message);
                output.Done(done, 0x02, 0, 0);
                return;
            }
            if (procedure)
            {
                output.ReturnStatus(status);
                for (int i = 0; i < parameters.Count; i++)
                {
                    if (!parameters[i].Output) continue;
                    // An output parameter takes the same-named column of the last row of the last
                    // result set, for example column Id for @Id; failing that, it gets back the
                    // value the caller sent. In SQL Server it holds whatever the procedure last
                    // assigned to it.
                    int column = lastColumns == null ? -1 : Array.IndexOf(lastColumns, parameters[i].Name.TrimStart('@'));
                    output.ReturnValue(i, parameters[i].Name, column >= 0 && lastRow != null ? lastRow[column] : parameters[i].Value);
                }
            }
            output.Done(done, 0, 0, 0);
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, List<Param> parameters)
        {
            var cmd = new SqliteCommand(sql, conn);
            foreach (Param p in parameters.Where(p => Regex.IsMatch(sql, Regex.Escape(p.Name) + @"\b", RegexOptions.IgnoreCase)))
                cmd.Parameters.AddWithValue(p.Name, p.Value);
            return cmd;
        }
        #endregion

        #region Param
        private class Param
        {
            public string Name;
            public bool Output;
            public object Value;

            public static Param Read(BinaryReader r)
            {
                var p = new Param { Name = new string(r.ReadChars(r.ReadByte())) };
                p.Output = (r.ReadByte() & 0x01) != 0;
                byte type = r.ReadByte();
                switch (type)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:   // INTN BITN FLTN MONEYN DATETIMN GUID
                        {
                            r.ReadByte();
                            byte[] b = r.ReadBytes(r.ReadByte());
                            p.Value = b.Length == 0 ? DBNull.Value : Fixed(type, b);
                            break;
                        }
                    case 0x6A: case 0x6C:   // DECIMALN NUMERICN
                        {
                            r.ReadByte(); r.ReadByte();
                            byte scale = r.ReadByte();
                            byte[] b = r.ReadBytes(r.ReadByte());
                            if (b.Length == 0) { p.Value = DBNull.Value; break; }
                            var m = new byte[16];
                            Array.Copy(b, 1, m, 0, b.Length - 1);
                            p.Value = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), b[0] == 0, scale);
                            break;
                        }
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF:   // NVARCHAR NCHAR VARCHAR CHAR
                        {
                            int max = r.ReadUInt16();
                            r.ReadBytes(5);
                            byte[] b = max == 0xFFFF ? Plp(r) : Short(r);
                            p.Value = b == null ? (object)DBNull.Value : (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(b);
                            break;
                        }
                    case 0xA5: case 0xAD:   // VARBINARY BINARY
                        {
                            int max = r.ReadUInt16();
                            p.Value = (object)(max == 0xFFFF ? Plp(r) : Short(r)) ?? DBNull.Value;
                            break;
                        }
                    default:
                        throw new NotSupportedException("Unsupported parameter type 0x" + type.ToString("X2") + " for " + p.Name);
                }
                return p;
            }

            private static byte[] Short(BinaryReader r)
            {
                int length = r.ReadUInt16();
                return length == 0xFFFF ? null : r.ReadBytes(length);
            }

            private static byte[] Plp(BinaryReader r)
            {
                if (r.ReadUInt64() == ulong.MaxValue) return null;
                var data = new MemoryStream();
                for (int chunk; (chunk = r.ReadInt32()) > 0;)
                    data.Write(r.ReadBytes(chunk), 0, chunk);
                return data.ToArray();
            }

            private static object Fixed(byte type, byte[] b)
            {
                switch (type)
                {
                    case 0x26: return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                    case 0x68: return b[0] != 0;
                    case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                    case 0x6E: return b.Length == 4 ? BitConverter.ToInt32(b, 0) / 10000m : (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                    case 0x6F:
                        return b.Length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
                    default: return new Guid(b);
                }
            }
        }
        #endregion

        #region Tokens
        /// <summary>
        /// The tokens of one response message.
        /// </summary>
        private class Tokens
        {
            private readonly MemoryStream data = new MemoryStream();
            private readonly BinaryWriter w;

            public Tokens() { w = new BinaryWriter(data, Encoding.Unicode); }

            public byte[] ToArray() { return data.ToArray(); }

            private void BVarChar(string s) { w.Write((byte)s.Length); w.Write(s.ToCharArray()); }

            private void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(s.ToCharArray()); }

            public void PreLogin()
            {
                // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data.
                byte[][] options = { new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    w.Write((byte)i);
                    w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                    w.Write((byte)0); w.Write((byte)options[i].Length);
                    offset += options[i].Length;
                }
                w.Write((byte)0xFF);
                foreach (byte[] option in options) w.Write(option);
            }

            public void LoginAck()
            {
                // The database is always reported as master and the packet size as 4096, whatever
                // the login asked for. SQL Server switches to the requested database and settles
                // the packet size from the client's request.
                EnvChange(1, "master", "master");
                EnvChange(7, Collation, new byte[0]);
                EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
                const string server = "Microsoft SQL Server";
                w.Write((byte)0xAD);
                w.Write((ushort)(1 + 4 + 1 + server.Length * 2 + 4));
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(server);
                w.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
                Done(0xFD, 0, 0, 0);
            }

            private void EnvChange(byte type, string newValue, string oldValue)
            {
                w.Write((byte)0xE3);
                w.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
                w.Write(type);
                BVarChar(newValue);
                BVarChar(oldValue);
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                w.Write((byte)0xE3);
                w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
                w.Write(type);
                w.Write((byte)newValue.Length); w.Write(newValue);
                w.Write((byte)oldValue.Length); w.Write(oldValue);
            }

            public void Done(byte token, ushort status, ushort command, long count)
            {
                w.Write(token);
                w.Write(status);
                w.Write(command);
                w.Write(count);
            }

            public void Error(int number, string message)
            {
                const string server = "StandIns";
                w.Write((byte)0xAA);
                w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
                w.Write(number);
                w.Write((byte)1);
                w.Write((byte)16);
                UsVarChar(message);
                BVarChar(server);
                BVarChar("");
                w.Write(1);
            }

            public void ReturnStatus(int status) { w.Write((byte)0x79); w.Write(status); }

            public void ReturnValue(int ordinal, string name, object value)
            {
                w.Write((byte)0xAC);
                w.Write((ushort)ordinal);
                BVarChar(name);
                w.Write((byte)0x01);
                Type type = value == null || value is DBNull ? typeof(string) : value.GetType();
                TypeInfo(type);
                Value(type, value);
            }

            public void ResultSet(string[] names, Type[] declared, List<object[]> rows)
            {
                // The first value in a column decides its type; the declared type when all are null.
                var types = names.Select((n, i) => rows.Select(row => row[i]).FirstOrDefault(v => !(v is DBNull))?.GetType() ?? declared[i]).ToArray();
                w.Write((byte)0x81);
                w.Write((ushort)names.Length);
                for (int i = 0; i < names.Length; i++)
                {
                    w.Write(0u);
                    w.Write((ushort)0x0001);   // nullable
                    TypeInfo(types[i]);
                    BVarChar(names[i]);
                }
                foreach (object[] row in rows)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < row.Length; i++) Value(types[i], row[i]);
                }
            }

            private static char Kind(Type type)
            {
                if (type == typeof(long) || type == typeof(ulong) || type == typeof(uint)) return 'L';
                if (type == typeof(int) || type == typeof(short) || type == typeof(byte) || type == typeof(ushort) || type == typeof(sbyte)) return 'I';
                if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return 'F';
                if (type == typeof(bool)) return 'B';
                if (type == typeof(DateTime)) return 'D';
                if (type == typeof(byte[])) return 'X';
                return 'S';
            }

            private void TypeInfo(Type type)
            {
                switch (Kind(type))
                {
                    case 'L': w.Write((byte)0x26); w.Write((byte)8); break;
                    case 'I': w.Write((byte)0x26); w.Write((byte)4); break;
                    // Decimal values go out as an 8-byte float, so a client reads a double. SQL
                    // Server sends decimal columns as decimal, with their precision and scale.
                    case 'F': w.Write((byte)0x6D); w.Write((byte)8); break;
                    case 'B': w.Write((byte)0x68); w.Write((byte)1); break;
                    case 'D': w.Write((byte)0x6F); w.Write((byte)8); break;
                    case 'X': w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
                    // Every text column and output value goes out as nvarchar(max) with one fixed
                    // collation, whatever its declared length or its varchar type. SQL Server
                    // keeps the declared type and length.
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                }
            }

            private void Value(Type type, object value)
            {
                char kind = Kind(type);
                if (value == null || value is DBNull)
                {
                    if (kind == 'X' || kind == 'S') w.Write(ulong.MaxValue);
                    else w.Write((byte)0);
                    return;
                }
                switch (kind)
                {
                    case 'L': w.Write((byte)8); w.Write(Convert.ToInt64(value)); break;
                    case 'I': w.Write((byte)4); w.Write(Convert.ToInt32(value)); break;
                    case 'F': w.Write((byte)8); w.Write(Convert.ToDouble(value)); break;
                    case 'B': w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(value) ? 1 : 0)); break;
                    case 'D':
                        {
                            TimeSpan since = Convert.ToDateTime(value) - new DateTime(1900, 1, 1);
                            w.Write((byte)8);
                            w.Write((int)Math.Floor(since.TotalDays));
                            w.Write((uint)Math.Round((since.TotalMilliseconds - Math.Floor(since.TotalDays) * 86400000) * 0.3));
                            break;
                        }
                    default:
                        {
                            byte[] b = kind == 'X' ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value));
                            w.Write((ulong)b.Length);
                            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                            w.Write(0);
                            break;
                        }
                }
            }
        }
        #endregion
    }
}
