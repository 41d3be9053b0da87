// Stand-in for SQL Server: the TDS side. Accepts connections on 127.0.0.1 and answers
// System.Data.SqlClient: pre-login (no encryption), login7, SQL batches, RPC requests
// (sp_executesql, sp_prepexec/sp_execute and named stored procedures), transaction manager
// requests and attention. Each connection has its own SQLite connection (Session) on the file of
// the database it logs in to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class TdsServer
    {
        private readonly TcpListener _listener;
        private readonly string _dbFile;
        public int Port { get; private set; }

        public TdsServer(int port, string dbFile, string schemaFile)
        {
            _dbFile = Path.GetFullPath(dbFile);
            Database.MainFile = _dbFile;
            Database.Prepare(_dbFile, schemaFile);
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            var t = new Thread(AcceptLoop) { IsBackground = true, Name = "tds-accept" };
            t.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch { return; }
                client.NoDelay = true;
                var conn = new TdsConnection(client);
                new Thread(conn.Run) { IsBackground = true, Name = "tds-conn" }.Start();
            }
        }
    }

    internal sealed class TdsConnection
    {
        private const byte PKT_SQLBATCH = 1, PKT_RPC = 3, PKT_REPLY = 4, PKT_ATTENTION = 6, PKT_BULK = 7,
            PKT_TM = 14, PKT_LOGIN7 = 16, PKT_PRELOGIN = 18;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private int _packetSize = 4096;
        private Session _session;
        private string _database = Database.MainName;

        public TdsConnection(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = ReadMessage(out type, out status);
                    if (msg == null)
                        break;
                    // A pooled connection taken again asks for its session to be reset: an
                    // open transaction is rolled back (unless the client says to keep it).
                    if ((status & 0x08) != 0 && _session != null)
                        _session.Reset(new TokenWriter());
                    Handle(type, msg);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception ex)
            {
                Console.Error.WriteLine("stand-in: " + ex);
            }
            finally
            {
                _session?.Dispose();
                try { _client.Close(); } catch { }
            }
        }

        private byte[] ReadMessage(out byte type, out byte status)
        {
            type = 0;
            status = 0;
            bool first = true;
            var ms = new MemoryStream();
            var hdr = new byte[8];
            while (true)
            {
                if (!ReadExact(hdr, 8))
                    return null;
                type = hdr[0];
                if (first) { status = hdr[1]; first = false; }
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                if (!ReadExact(body, body.Length))
                    return null;
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 0x01) != 0)
                    return ms.ToArray();
            }
        }

        private bool ReadExact(byte[] buf, int n)
        {
            int off = 0;
            while (off < n)
            {
                int r = _stream.Read(buf, off, n - off);
                if (r <= 0)
                    return false;
                off += r;
            }
            return true;
        }

        private void Send(byte type, byte[] data)
        {
            int max = _packetSize - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pkt = new byte[n + 8];
                pkt[0] = type;
                pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8);
                pkt[3] = (byte)(n + 8);
                // Bytes 4 and 5 of each header, the SPID, and byte 7, the window, stay zero here,
                // while SQL Server puts the session's id in the SPID of every reply packet.
                pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                _stream.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
            _stream.Flush();
        }

        private void Handle(byte type, byte[] msg)
        {
            switch (type)
            {
                case PKT_PRELOGIN:
                    Send(PKT_REPLY, PreLoginReply());
                    break;
                case PKT_LOGIN7:
                    Send(PKT_REPLY, Login(msg));
                    break;
                case PKT_SQLBATCH:
                    {
                        int pos = SkipAllHeaders(msg);
                        string sql = Encoding.Unicode.GetString(msg, pos, msg.Length - pos);
                        var w = new TokenWriter();
                        _session.ExecuteBatch(sql, null, w, false);
                        ApplyDatabaseChange(w);
                        Send(PKT_REPLY, w.ToArray());
                        break;
                    }
                case PKT_RPC:
                    {
                        var w = new TokenWriter();
                        Rpc(msg, w);
                        Send(PKT_REPLY, w.ToArray());
                        break;
                    }
                case PKT_TM:
                    {
                        var w = new TokenWriter();
                        TransactionRequest(msg, w);
                        Send(PKT_REPLY, w.ToArray());
                        break;
                    }
                case PKT_ATTENTION:
                    {
                        // Each request is handled to its end before the next message is read, so
                        // an attention only gets a DONE with its attention bit, and no running
                        // batch is stopped as SQL Server would stop it.
                        var w = new TokenWriter();
                        w.Done(TokenWriter.TOKEN_DONE, TokenWriter.DONE_ATTN, 0, 0);
                        Send(PKT_REPLY, w.ToArray());
                        break;
                    }
                case PKT_BULK:
                    {
                        var w = new TokenWriter();
                        _session.BulkLoad(msg, w);
                        Send(PKT_REPLY, w.ToArray());
                        break;
                    }
                default:
                    throw new InvalidOperationException("packet type " + type + " not handled");
            }
        }

        private static byte[] PreLoginReply()
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then the terminator.
            var opts = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }),
                new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }),
                new KeyValuePair<byte, byte[]>(3, new byte[0]),
                new KeyValuePair<byte, byte[]>(4, new byte[] { 0 }),
            };
            var ms = new MemoryStream();
            int off = opts.Count * 5 + 1;
            foreach (var o in opts)
            {
                ms.WriteByte(o.Key);
                ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte((byte)(o.Value.Length >> 8)); ms.WriteByte((byte)o.Value.Length);
                off += o.Value.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts)
                ms.Write(o.Value, 0, o.Value.Length);
            return ms.ToArray();
        }

        private byte[] Login(byte[] m)
        {
            // The user name and password in the login record are never read, so any credentials
            // are accepted as long as the database can be opened, whereas SQL Server rejects a
            // login whose credentials it does not accept.
            uint tdsVersion = BitConverter.ToUInt32(m, 4);
            int packetSize = BitConverter.ToInt32(m, 8);
            // Offset/length pairs from byte 36: HostName, UserName, Password, AppName, ServerName,
            // Extension, CltIntName, Language, Database.
            string db = LoginString(m, 36 + 8 * 4);
            if (!string.IsNullOrEmpty(db))
                _database = db;
            var w = new TokenWriter();
            // master has no tables here: its statements are the databases' own (CREATE, RESTORE, ...).
            string file = _database.Equals("master", StringComparison.OrdinalIgnoreCase) ? ":memory:" : Database.FileOf(_database);
            if (file == null || (file != ":memory:" && !File.Exists(file)))
            {
                w.Error(4060, 11, "Cannot open database \"" + _database + "\" requested by the login. The login failed.");
                w.Done(TokenWriter.TOKEN_DONE, TokenWriter.DONE_ERROR, 0, 0);
                return w.ToArray();
            }
            _session = new Session(file, _database);
            if (packetSize >= 512 && packetSize <= 32767)
                _packetSize = packetSize;

            w.EnvChange(1, _database, "master");
            w.EnvChangeBytes(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck(tdsVersion >= 0x74000004 ? 0x74000004u : tdsVersion, "Microsoft SQL Server");
            w.EnvChange(4, _packetSize.ToString(), "4096");
            w.Done(TokenWriter.TOKEN_DONE, 0, 0, 0);
            return w.ToArray();
        }

        private static string LoginString(byte[] m, int at)
        {
            int off = BitConverter.ToUInt16(m, at);
            int len = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, off, len * 2);
        }

        private void ApplyDatabaseChange(TokenWriter w)
        {
            if (_session.NewDatabase != null)
            {
                _database = _session.NewDatabase;
                _session.NewDatabase = null;
            }
        }

        internal static int SkipAllHeaders(byte[] m)
        {
            if (m.Length < 4)
                return 0;
            int total = BitConverter.ToInt32(m, 0);
            // A TDS 7.2+ request starts with ALL_HEADERS; its total length is small and covers
            // at least its own four bytes.
            return total >= 4 && total < m.Length && total <= 1024 ? total : 0;
        }

        private void TransactionRequest(byte[] m, TokenWriter w)
        {
            int pos = SkipAllHeaders(m);
            int req = BitConverter.ToUInt16(m, pos);
            switch (req)
            {
                case 5: // begin
                    _session.Begin(w);
                    break;
                case 7: // commit
                    _session.Commit(w);
                    break;
                case 8: // rollback
                    _session.Rollback(w);
                    break;
                // A save point request gets a plain DONE and no savepoint is made, unlike SQL
                // Server, where a later rollback to that name undoes only the work done after it.
                case 9: // save point
                    break;
                default: // 0..2 get DTC address / propagate / enlist: no distributed transactions here
                    w.Error(8501, 16, "Distributed transactions are not supported by this server");
                    w.Done(TokenWriter.TOKEN_DONE, TokenWriter.DONE_ERROR, 0, 0);
                    return;
            }
            w.Done(TokenWriter.TOKEN_DONE, 0, 0, 0);
        }

        private void Rpc(byte[] m, TokenWriter w)
        {
            var r = new TdsReader(m, SkipAllHeaders(m));
            while (!r.End)
            {
                string name = null;
                int procId = 0;
                int nameLen = r.UInt16();
                if (nameLen == 0xFFFF)
                    procId = r.UInt16();
                else
                    name = r.Chars(nameLen);
                r.UInt16(); // option flags
                var pars = new List<RpcParam>();
                while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                    pars.Add(r.Param());
                _session.ExecuteRpc(procId, name, pars, w);
                if (!r.End)
                    r.Byte(); // batch separator
            }
            if (_session.NewDatabase != null)
                ApplyDatabaseChange(w);
        }
    }

    /// <summary>A parameter of an RPC request, with its value read as a plain CLR value.</summary>
    internal sealed class RpcParam
    {
        public string Name;
        public bool Output;
        public byte TdsType;
        public int MaxLen;
        public byte Precision, Scale;
        public object Value; // null for NULL
    }
}
