// Stand-in for Microsoft SQL Server: a TDS 7.4 server on 127.0.0.1 for System.Data.SqlClient (PRELOGIN
// without encryption, LOGIN7 with a SQL login, SQL batches, RPC sp_executesql, transaction-manager requests,
// attention, the reset flag of pooled connections) over the SQLite databases of Engine.cs.
//   mono SqlServer.exe --port N --data DIR [--sql DIR]
//   in process: var s = SqlServer.Server.Start(0, dataDir, sqlDir); ... s.Port ... s.Stop();
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer;

public class Server
{
    TcpListener listener;
    Host host;
    readonly List<TcpClient> clients = new List<TcpClient>();
    volatile bool stopped;
    public int Port { get; private set; }
    public string DataDir => host.DataDir;

    public static int Main(string[] args)
    {
        int port = 1433; string data = null, sql = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--sql") sql = args[i + 1];
        if (data == null) { Console.Error.WriteLine("usage: mono SqlServer.exe --port N --data DIR [--sql DIR]"); return 2; }
        var s = Start(port, data, sql);
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + s.Port + ", data in " + s.DataDir);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    /// <summary>sql/ beside PriveVio.sln, found by walking up from the given folder (default: this assembly's).</summary>
    public static string FindSqlDir(string from = null)
    {
        for (var d = new DirectoryInfo(from ?? Path.GetDirectoryName(typeof(Server).Assembly.Location)); d != null; d = d.Parent)
            if (File.Exists(Path.Combine(d.FullName, "PriveVio.sln"))) return Path.Combine(d.FullName, "sql");
        return null;
    }

    /// <summary>Creates missing databases from sqlDir and listens on 127.0.0.1:port (0 = a free port).</summary>
    public static Server Start(int port, string dataDir, string sqlDir = null)
    {
        var s = new Server { host = new Host(dataDir, sqlDir ?? FindSqlDir()) };
        s.listener = new TcpListener(IPAddress.Loopback, port);
        s.listener.Start();
        s.Port = ((IPEndPoint)s.listener.LocalEndpoint).Port;
        new Thread(s.Accept) { IsBackground = true }.Start();
        return s;
    }

    public void Stop()
    {
        stopped = true;
        try { listener.Stop(); } catch { }
        lock (clients) foreach (var c in clients) try { c.Close(); } catch { }
    }

    void Accept()
    {
        while (!stopped)
        {
            TcpClient c;
            try { c = listener.AcceptTcpClient(); } catch { return; }
            c.NoDelay = true;
            lock (clients) clients.Add(c);
            new Thread(() =>
            {
                try { new Conn(host, c.GetStream()).Run(); }
                catch (Exception e) { if (!stopped && !(e is IOException)) Console.Error.WriteLine("SqlServer stand-in: " + e); }
                finally { lock (clients) clients.Remove(c); c.Close(); }
            }) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: reads TDS messages, answers with token streams.</summary>
class Conn
{
    readonly Host host;
    readonly Stream net;
    Session session;
    int packetSize = 4096;
    long tranId;
    static readonly byte[] None = new byte[0];

    public Conn(Host h, Stream s) { host = h; net = s; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = Read(out byte type, out byte status);
                if (msg == null) return;
                var w = new W();
                if (session != null && (status & 0x18) != 0)
                {   // RESETCONNECTION (0x08) / RESETCONNECTIONSKIPTRAN (0x10) of a pooled connection
                    bool hadTran = session.TranCount > 0;
                    session.Reset((status & 0x10) != 0);
                    if (hadTran && session.TranCount == 0) w.Env(10, None, Desc());
                    w.Env(18, None, None);
                }
                var r = new R(msg, type == 0x12 || type == 0x10 || msg.Length < 4 ? 0 : BitConverter.ToInt32(msg, 0));   // skips ALL_HEADERS
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: if (!Login(msg, w)) { Send(w); return; } break;
                    case 0x01: Run(Encoding.Unicode.GetString(msg, r.P, msg.Length - r.P), null, w, false); break;
                    case 0x03: Rpc(r, w); break;
                    case 0x0E: Tm(r, w); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;   // attention: the request has already been answered in full
                    default: w.Error(50000, "Unsupported TDS packet type " + type + "."); w.Done(0xFD, 2, 0, 0); break;
                }
                Send(w);
            }
        }
        finally { session?.Dispose(); }
    }

    byte[] Read(out byte type, out byte status)
    {
        var ms = new MemoryStream(); type = 0; status = 0;
        var h = new byte[8];
        while (true)
        {
            if (!Fill(h)) return null;
            type = h[0]; status |= h[1];
            var body = new byte[((h[2] << 8) | h[3]) - 8];
            if (!Fill(body)) return null;
            ms.Write(body, 0, body.Length);
            if ((h[1] & 1) != 0) return ms.ToArray();
        }
    }

    bool Fill(byte[] b)
    {
        for (int got = 0, n; got < b.Length; got += n)
            if ((n = net.Read(b, got, b.Length - got)) <= 0) return false;
        return true;
    }

    void Send(W w)
    {
        var data = w.Bytes();
        int max = packetSize - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            // Every outgoing packet carries SPID 0 in bytes 4 and 5, where SQL Server puts the
            // session's id.
            p[0] = 4; p[1] = (byte)(off + n >= data.Length ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
            Buffer.BlockCopy(data, off, p, 8, n);
            net.Write(p, 0, p.Length);
            off += n;
        } while (off < data.Length);
        net.Flush();
    }

    void PreLogin(W w)
    {   // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS = off
        byte[][] opts = { new byte[] { 11, 0, 8, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, None, new byte[] { 0 } };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; off += opts[i].Length, i++)
            w.Raw(new[] { (byte)i, (byte)(off >> 8), (byte)off, (byte)0, (byte)opts[i].Length });
        w.B(0xFF);
        foreach (var o in opts) w.Raw(o);
    }

    bool Login(byte[] m, W w)
    {   // LOGIN7: any SQL login is accepted; the database named in it becomes the connection's default database
        // The user name and password in LOGIN7 are never read, so any credentials succeed, unlike
        // SQL Server, which checks the login. Offsets 68 and 70 hold the database name's offset
        // and its length in characters, and offset 8 holds the requested packet size.
        int o = m[68] | (m[69] << 8), n = m[70] | (m[71] << 8), size = BitConverter.ToInt32(m, 8);
        // With no database named in the login, this stub falls back to DEMO, whereas SQL Server
        // opens the login's default database.
        string db = n > 0 ? Encoding.Unicode.GetString(m, o, n * 2) : "DEMO";
        if (!host.Exists(db))
        {
            w.Error(4060, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
            w.Done(0xFD, 2, 0, 0);
            return false;
        }
        session = new Session(host, db);
        if (size >= 512 && size <= 32767) packetSize = size;
        w.Env(1, session.Db, "master");
        w.Env(7, W.Coll, None);
        w.Env(4, packetSize.ToString(), "4096");
        const string prog = "Microsoft SQL Server";
        w.B(0xAD); w.U16((ushort)(10 + prog.Length * 2));
        w.Raw(new byte[] { 1, 0x74, 0, 0, 4 }); w.BVar(prog); w.Raw(new byte[] { 11, 0, 8, 0x34 });
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    byte[] Desc() => BitConverter.GetBytes(tranId);

    /// <summary>Runs a batch; results, then ERROR for a failed statement, then DONE (DONEPROC for RPC).</summary>
    void Run(string sql, Dictionary<string, (ST T, object V)> parms, W w, bool rpc)
    {
        int before = session.TranCount;
        var results = session.Execute(sql, parms, out var err);
        TranEnv(before, true, w);
        foreach (var r in results)
        {
            if (r.Cols != null)
            {
                w.ColMeta(r.Cols);
                foreach (var row in r.Rows) w.Row(r.Cols, row);
            }
            w.Done(rpc ? (byte)0xFF : (byte)0xFD, 0x11, r.CurCmd, r.Count);
        }
        if (err != null) w.Error(err.Number, err.Message);
        ushort st = (ushort)(err != null ? 2 : 0);
        // For an RPC, the return status (token 0x79) is 0, or -6 after an error, and no
        // RETURNVALUE tokens follow. Output parameters declared in sp_executesql's parameter list
        // therefore get no values back, unlike SQL Server, which returns one token per output
        // parameter.
        if (rpc) { w.B(0x79); w.I32(err != null ? -6 : 0); w.Done(0xFE, st, 0xE0, 0); }
        else w.Done(0xFD, st, 0, 0);
    }

    void TranEnv(int before, bool commit, W w)
    {
        if (before == 0 && session.TranCount > 0) { tranId++; w.Env(8, Desc(), None); }
        else if (before > 0 && session.TranCount == 0) w.Env(commit ? (byte)9 : (byte)10, None, Desc());
    }

    void Tm(R r, W w)
    {   // transaction manager request: 5 begin, 7 commit, 8 rollback, 9 save point (accepted, not kept)
        int kind = r.U16(), before = session.TranCount;
        try
        {
            if (kind == 5 || kind == 7 || kind == 8) session.Tran(kind == 5 ? "BEGIN" : kind == 7 ? "COMMIT" : "ROLLBACK");
            else if (kind != 9) throw new SqlError(50000, "Transaction request " + kind + " is not supported by the stand-in.");
        }
        catch (Exception e) { w.Error((e as SqlError)?.Number ?? 50000, e.Message); w.Done(0xFD, 2, 0, 0); return; }
        TranEnv(before, kind == 7, w);
        w.Done(0xFD, 0, 0, 0);
    }

    void Rpc(R r, W w)
    {
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? "#" + r.U16() : r.Str(nameLen);
        r.U16();
        var parms = new Dictionary<string, (ST T, object V)>(StringComparer.OrdinalIgnoreCase);
        var positional = new List<object>();
        try
        {
            while (!r.End && r.Peek != 0x80 && r.Peek != 0xFF)
            {
                string name = r.Str(r.B()); r.B();
                var v = r.Value(out var t);
                if (positional.Count < 2 && (name.Length == 0 || name == "@stmt" || name == "@params")) positional.Add(v);
                else parms[name.TrimStart('@')] = (t, v);
            }
        }
        catch (Exception e) { w.Error(8016, "The incoming RPC request could not be read: " + e.Message); w.Done(0xFE, 2, 0, 0); return; }
        // Only sp_executesql is run, whether given by name or by its well-known id 10. Any other
        // procedure, including the sp_prepare family that SqlClient uses for prepared commands,
        // gets error 2812 here, whereas SQL Server would run it.
        if (proc != "#10" && !proc.Eq("sp_executesql"))
        { w.Error(2812, "Could not find stored procedure '" + proc + "'."); w.Done(0xFE, 2, 0, 0); return; }
        Run(positional.Count > 0 ? positional[0] as string ?? "" : "", parms, w, true);
    }
}

/// <summary>Reads TDS request data (little-endian).</summary>
class R
{
    readonly byte[] m; public int P;
    public R(byte[] b, int p) { m = b; P = p; }
    public bool End => P >= m.Length;
    public byte Peek => m[P];
    public byte B() => m[P++];
    public int U16() { P += 2; return m[P - 2] | (m[P - 1] << 8); }
    public int I32() { P += 4; return BitConverter.ToInt32(m, P - 4); }
    public byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(m, P, b, 0, n); P += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    byte[] Plp()
    {
        if (BitConverter.ToInt64(m, P) == -1) { P += 8; return null; }
        P += 8;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Take(n), 0, n);
        return ms.ToArray();
    }

    /// <summary>TYPE_INFO and value of one RPC parameter (the nullable types SqlClient sends).</summary>
    public object Value(out ST t)
    {
        byte type = B();
        switch (type)
        {
            case 0x26:  // INTN
                {
                    B(); int n = B(); t = n == 8 ? new ST(TK.BigInt) : ST.Int;
                    var b = Take(n);
                    if (n == 0) return null;
                    return n == 8 ? BitConverter.ToInt64(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : n == 2 ? BitConverter.ToInt16(b, 0) : (object)(int)b[0];
                }
            case 0x68: B(); t = ST.Bit; return B() == 0 ? null : (object)(B() != 0);   // BITN
            case 0x6D:  // FLTN
                {
                    B(); int n = B(); t = new ST(TK.Float); var b = Take(n);
                    if (n == 0) return null;
                    return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                }
            case 0x6A: case 0x6C:  // DECIMALN, NUMERICN
                {
                    B(); byte prec = B(), scale = B(); t = new ST(TK.Dec) { Prec = prec, Scale = scale };
                    int n = B(); if (n == 0) return null;
                    bool pos = B() == 1; var b = new byte[16]; Buffer.BlockCopy(Take(n - 1), 0, b, 0, Math.Min(16, n - 1));
                    return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !pos, scale);
                }
            case 0x6E:  // MONEYN
                {
                    B(); int n = B(); t = new ST(TK.Dec);
                    if (n == 0) return null;
                    return (n == 4 ? I32() : ((long)I32() << 32) | (uint)I32()) / 10000m;
                }
            case 0x6F:  // DATETIMN
                {
                    B(); int n = B(); t = ST.Date;
                    if (n == 0) return null;
                    if (n == 4) return Funcs.Base.AddDays(U16()).AddMinutes(U16());
                    return Funcs.Base.AddDays(I32()).AddMilliseconds(Math.Round((uint)I32() * 10.0 / 3.0));
                }
            case 0x28: case 0x29: case 0x2A: case 0x2B:  // DATE, TIME, DATETIME2, DATETIMEOFFSET (as given, offset ignored)
                {
                    int scale = type == 0x28 ? 0 : B(); t = ST.Date;
                    int n = B(); if (n == 0) return null;
                    var b = Take(n); int tl = type == 0x28 ? 0 : scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0; for (int i = tl - 1; i >= 0; i--) units = (units << 8) | b[i];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    if (type == 0x29) return Funcs.Base + time;
                    return new DateTime(1, 1, 1).AddDays(b[tl] | (b[tl + 1] << 8) | (b[tl + 2] << 16)) + time;
                }
            case 0x24: B(); t = ST.Str; return B() == 0 ? null : new Guid(Take(16)).ToString();   // GUID
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:  // (N)VARCHAR, (N)CHAR, VARBINARY, BINARY
                {
                    int max = U16();
                    bool chars = type != 0xA5 && type != 0xAD;
                    if (chars) Take(5);
                    t = chars ? new ST(TK.Str) { Len = max } : new ST(TK.Bin) { Max = true };
                    int n = max == 0xFFFF ? 0 : U16();
                    var data = max == 0xFFFF ? Plp() : n == 0xFFFF ? null : Take(n);
                    return data == null || !chars ? data : Text(data, type == 0xE7 || type == 0xEF);
                }
            case 0x63: case 0x23: case 0x22:  // NTEXT, TEXT, IMAGE
                {
                    I32(); if (type != 0x22) Take(5);
                    t = type == 0x22 ? new ST(TK.Bin) { Max = true } : new ST(TK.Str) { Max = true };
                    int n = I32(); if (n == -1) return null;
                    return type == 0x22 ? Take(n) : Text(Take(n), type == 0x63);
                }
        }
        throw new Exception("parameter type 0x" + type.ToString("X2") + " is not supported");
    }

    static object Text(byte[] b, bool unicode) => unicode ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(1252).GetString(b);
}

/// <summary>Writes TDS response tokens.</summary>
class W
{
    readonly MemoryStream ms = new MemoryStream();
    public static readonly byte[] Coll = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
    public byte[] Bytes() => ms.ToArray();
    public void B(byte b) => ms.WriteByte(b);
    public void Raw(byte[] b) => ms.Write(b, 0, b.Length);
    public void U16(ushort v) { B((byte)v); B((byte)(v >> 8)); }
    public void I32(int v) => Raw(BitConverter.GetBytes(v));
    public void I64(long v) => Raw(BitConverter.GetBytes(v));
    public void BVar(string s) { if (s.Length > 255) s = s.Substring(0, 255); B((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void Env(byte type, string nv, string ov) { B(0xE3); U16((ushort)(3 + (nv.Length + ov.Length) * 2)); B(type); BVar(nv); BVar(ov); }
    public void Env(byte type, byte[] nv, byte[] ov) { B(0xE3); U16((ushort)(3 + nv.Length + ov.Length)); B(type); B((byte)nv.Length); Raw(nv); B((byte)ov.Length); Raw(ov); }

    public void Done(byte token, ushort status, ushort cmd, long count)
    {
        if (count < 0) { count = 0; status = (ushort)(status & ~0x10); }
        B(token); U16(status); U16(cmd); I64(count);
    }

    public void Error(int number, string msg)
    {
        if (msg.Length > 2000) msg = msg.Substring(0, 2000);
        const string srv = "SQLSTANDIN";
        B(0xAA); U16((ushort)(14 + (msg.Length + srv.Length) * 2));
        I32(number); B(1); B(16); U16((ushort)msg.Length); Raw(Encoding.Unicode.GetBytes(msg)); BVar(srv); BVar(""); I32(1);
    }

    public void ColMeta(List<ColInfo> cols)
    {
        B(0x81); U16((ushort)cols.Count);
        foreach (var c in cols)
        {
            // Every column is sent as nullable, decimals always with precision 38, dates always as
            // 8-byte datetime, and text as nvarchar(4000) or nvarchar(max). SQL Server reports
            // each column's declared type, length and nullability, so the schema SqlClient sees
            // here differs from it. Example: a date column arrives as a DateTime with time 00:00.
            I32(0); U16(0x0009);   // user type, flags: nullable
            switch (c.T.K)
            {
                case TK.Int: Raw(new byte[] { 0x26, 4 }); break;
                case TK.BigInt: Raw(new byte[] { 0x26, 8 }); break;
                case TK.Dec: Raw(new byte[] { 0x6A, 17, 38, (byte)Math.Min(c.T.Scale, 28) }); break;
                case TK.Float: Raw(new byte[] { 0x6D, 8 }); break;
                case TK.Bit: Raw(new byte[] { 0x68, 1 }); break;
                case TK.Date: Raw(new byte[] { 0x6F, 8 }); break;
                case TK.Bin: B(0xA5); U16(0xFFFF); break;
                default: B(0xE7); U16(c.T.Max ? (ushort)0xFFFF : (ushort)8000); Raw(Coll); break;
            }
            BVar(c.Name);
        }
    }

    public void Row(List<ColInfo> cols, object[] row)
    {
        B(0xD1);
        for (int k = 0; k < cols.Count; k++)
        {
            var t = cols[k].T; var v = row[k];
            if (v is DBNull) v = null;
            if (v == null && t.K != TK.Bin && t.K != TK.Str && t.K != TK.Unknown) { B(0); continue; }
            switch (t.K)
            {
                case TK.Int: B(4); I32((int)v); break;
                case TK.BigInt: B(8); I64((long)v); break;
                case TK.Float: B(8); Raw(BitConverter.GetBytes((double)v)); break;
                case TK.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
                case TK.Date:
                    var d = (DateTime)v; B(8);
                    I32((int)Math.Floor((d.Date - Funcs.Base).TotalDays)); I32((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case TK.Dec:
                    int scale = Math.Min(t.Scale, 28);
                    decimal m = Math.Round((decimal)v, scale), mag = Math.Abs(m);
                    for (int i = 0; i < scale; i++) mag *= 10;
                    var bits = decimal.GetBits(decimal.Truncate(mag));
                    B(17); B(m < 0 ? (byte)0 : (byte)1); I32(bits[0]); I32(bits[1]); I32(bits[2]); I32(0);
                    break;
                case TK.Bin: Plp((byte[])v); break;
                default:
                    var s = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                    if (t.Max) Plp(s);
                    else if (s == null) U16(0xFFFF);
                    else { U16((ushort)s.Length); Raw(s); }
                    break;
            }
        }
    }

    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Raw(b); }
        I32(0);
    }
}
