// Stand-in for Microsoft SQL Server, for this project's tests and example only: not SQL Server.
// It listens for TDS on 127.0.0.1 at the given port, builds a fresh SQLite database from the schema files
// (002_RepaymentsDatabaseAccessLayer/sql) and answers what the data access layer's System.Data.SqlClient sends:
// prelogin and login without encryption, SQL batches, RPC (sp_executesql and the schema's procedures, output parameters),
// transaction requests, and SqlBulkCopy (its metadata query, insert bulk, the bulk rows). The work is done in SQLite.
// Usage: dotnet run --project stubs/SqlServer -- <port> <schema-folder> [more .sql files or folders] [-v]
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

static class Program
{
    public static bool Verbose;

    static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("usage: SqlServerStandIn <port> <schema-folder> [more .sql files or folders] [-v]"); return 2; }
        Verbose = args.Contains("-v");
        Db.Load(args.Skip(1).Where(a => a != "-v"));
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{args[0]}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

// One client connection: reads TDS messages and writes the answers.
class Session
{
    readonly TcpClient client;
    readonly NetworkStream ns;
    Ctx x;
    long tranId;
    string bulkTable;

    public Session(TcpClient c) { client = c; ns = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = Receive();
                if (data == null) break;
                if ((status & 0x08) != 0 && x != null) { Rollback(); x.NoCount = false; }  // reset connection (pooled reuse)
                var w = new Wr();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(w, data); break;
                    case 0x01: Batch(w, data); break;
                    case 0x03: Rpc(w, new Rd(data)); break;
                    case 0x0E: Tm(w, new Rd(data)); break;
                    case 0x07: Bulk(w, new Rd(data)); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                    default: throw new IOException($"TDS message type {type} not supported");
                }
                Send(w.Bytes());
            }
        }
        catch (Exception e) { Log(e.Message); }  // the connection ends; the stand-in goes on
        finally { if (x != null) { Rollback(); x.C.Dispose(); } client.Close(); }
    }

    (byte, byte, byte[]) Receive()
    {
        var ms = new MemoryStream();
        byte type = 0, status = 0, last;
        var h = new byte[8];
        do
        {
            if (!Fill(h)) return (0, 0, null);
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(body)) return (0, 0, null);
            if (ms.Length == 0) { type = h[0]; status = h[1]; }
            ms.Write(body);
            last = h[1];
        } while ((last & 1) == 0);
        return (type, status, ms.ToArray());
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r) if ((r = ns.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    // Tabular-result message in packets of at most 4096 bytes.
    void Send(byte[] data)
    {
        byte id = 1;
        for (int off = 0; ; off += 4088)
        {
            int n = Math.Min(4088, data.Length - off);
            bool end = off + n >= data.Length;
            ns.Write(new byte[] { 4, (byte)(end ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            ns.Write(data, off, n);
            if (end) break;
        }
    }

    static void PreLogin(Wr w)
    {
        // VERSION (6 bytes), ENCRYPTION = not supported, INSTOPT, THREADID (empty), MARS = off.
        byte[] opts = { 0, 1, 2, 3, 4 }, lens = { 6, 1, 1, 0, 1 };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++) { w.Write(opts[i]); w.Write((byte)(off >> 8)); w.Write((byte)off); w.Write((byte)0); w.Write(lens[i]); off += lens[i]; }
        w.Write((byte)0xFF);
        w.Write(new byte[] { 12, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
    }

    void Login(Wr w, byte[] d)
    {
        // Any login is accepted, unlike SQL Server, which authenticates it. The login packet's
        // user, password and database are not read: only the client's TDS version is taken, and it
        // is echoed back in the login acknowledgement. The database change always reports
        // Repayments. Each session gets its own connection to the one SQLite database.
        x = new Ctx { C = Db.Open() };
        uint ver = BitConverter.ToUInt32(d, 4);
        w.Tok(0xE3, t => { t.Write((byte)1); t.B("Repayments"); t.B("master"); });
        w.Tok(0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Wr.Coll); t.Write((byte)0); });
        w.Tok(0xAD, t => { t.Write((byte)1); t.Write(new[] { (byte)(ver >> 24), (byte)(ver >> 16), (byte)(ver >> 8), (byte)ver }); t.B("SQL Server stand-in"); t.Write(new byte[] { 12, 0, 0x07, 0xD0 }); });
        w.Done(0xFD, 0, 0, 0);
    }

    void Log(string s) { if (Program.Verbose) Console.WriteLine(s.Length > 300 ? s[..300] + "..." : s); }

    void Batch(Wr w, byte[] d)
    {
        var r = new Rd(d);
        r.SkipHeaders();
        var sql = r.Str((d.Length - r.P) / 2);
        Log("batch: " + sql);
        try
        {
            var m = Regex.Match(sql, @"^\s*select @@trancount; SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var b = Regex.Match(sql, @"^\s*insert bulk (.+?) \(", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                // SqlBulkCopy's metadata query: @@trancount, the table's columns (no rows), one collation row per column.
                var cols = Db.Meta(x, Name(m.Groups[1].Value));
                w.Result(new Outcome { Cols = new[] { new Col { K = 'i', Len = 4 } }, Rows = new() { new object[] { x.InTx ? 1L : 0L } } }, 0xFD);
                w.Result(new Outcome { Cols = cols, Rows = new() }, 0xFD);
                var cc = new[] { new Col { Name = "colid", K = 'i', Len = 4 }, new Col { Name = "name", Len = 128 }, new Col { Name = "tds_collation" }, new Col { Name = "collation" } };
                w.Result(new Outcome { Cols = cc, Rows = cols.Select((c, i) => new object[] { (long)i + 1, c.Name, null, null }).ToList() }, 0xFD);
            }
            else if (b.Success) bulkTable = Name(b.Groups[1].Value);
            else foreach (var o in Db.Run(x, sql, Db.Vars())) w.Result(o, 0xFD, x.NoCount);
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { w.Error(e.Message); w.Done(0xFD, 2, 0, 0); }
    }

    static string Name(string s) => Regex.Replace(s.Trim(), @"^(?:\[?dbo\]?\.)|[\[\]]", "", RegexOptions.IgnoreCase);

    // RPC: sp_executesql (text, declarations, arguments) or a schema procedure by name; several may come in one request.
    void Rpc(Wr w, Rd r)
    {
        r.SkipHeaders();
        while (!r.End)
        {
            try
            {
                int nl = r.U16();
                string name = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nl);
                r.U16();
                var ps = new List<(string N, byte St, Col T, object V)>();
                while (!r.End && r.B[r.P] != 0x80 && r.B[r.P] != 0xFF)
                {
                    var pn = r.Str(r.U8()); var st = r.U8(); var ti = r.TypeInfo();
                    ps.Add((pn, st, Wr.ColOf(ti), r.Value(ti)));
                }
                if (!r.End) r.U8();
                Log($"rpc: {name} {string.Join(", ", ps.Select(p => $"{p.N}={p.V}"))}");
                var vars = Db.Vars();
                Proc proc = null;
                if (name == "sp_executesql")
                {
                    // The declarations string, the second parameter, is not parsed. SQL Server
                    // checks each argument against it, but here the arguments are bound by name as
                    // sent, and output parameters are left out of the bindings.
                    foreach (var p in ps.Skip(2).Where(p => (p.St & 2) == 0)) vars[p.N.TrimStart('@')] = p.V;
                    foreach (var o in Db.Run(x, (string)ps[0].V, vars)) w.Result(o, 0xFF, x.NoCount);
                }
                else
                {
                    if (!Db.Procs.TryGetValue(Name(name), out proc)) throw new Exception($"Could not find stored procedure '{name}'.");
                    var given = ps.Where(p => (p.St & 2) == 0).ToDictionary(p => p.N.TrimStart('@'), p => p.V, StringComparer.OrdinalIgnoreCase);
                    var extra = given.Keys.FirstOrDefault(n => !proc.Ps.Any(d => d.N.Equals(n, StringComparison.OrdinalIgnoreCase)));
                    if (extra != null) throw new Exception($"@{extra} is not a parameter for procedure {name}.");
                    foreach (var d in proc.Ps)
                        vars[d.N] = given.TryGetValue(d.N, out var v) ? Db.Coerce(v, d.T)
                            : d.Def ? d.DefV : throw new Exception($"Procedure or function '{name}' expects parameter '@{d.N}', which was not supplied.");
                    bool nocount = x.NoCount;
                    try { foreach (var o in Db.Run(x, proc.Body, vars)) w.Result(o, 0xFF, x.NoCount); }
                    finally { x.NoCount = nocount; }
                }
                w.Write((byte)0x79); w.Write(0);  // RETURNSTATUS 0, then the output parameters with the procedure's declared types
                for (int i = 0; i < ps.Count; i++)
                    if ((ps[i].St & 1) != 0)
                    {
                        var n = ps[i].N.TrimStart('@');
                        w.ReturnValue(i, ps[i].N, proc?.Ps.FirstOrDefault(d => d.N.Equals(n, StringComparison.OrdinalIgnoreCase)).T ?? ps[i].T, vars.GetValueOrDefault(n));
                    }
                w.Done(0xFE, r.End ? 0 : 1, 0, 0);
            }
            catch (Exception e) { w.Error(e.Message); w.Done(0xFE, 2, 0, 0); return; }
        }
    }

    // Transaction manager requests: begin (any isolation level), commit, rollback.
    void Tm(Wr w, Rd r)
    {
        r.SkipHeaders();
        int t = r.U16();
        Log("tm: " + t);
        try
        {
            if (t == 5)
            {
                Db.Exec(x, "BEGIN IMMEDIATE"); x.InTx = true;  // transactions of different sessions take turns (no snapshot write conflicts)
                w.Tok(0xE3, e => { e.Write((byte)8); e.Write((byte)8); e.Write(++tranId); e.Write((byte)0); });
            }
            else if (t == 7 || t == 8)
            {
                if (t == 7) { Db.Exec(x, "COMMIT"); x.InTx = false; } else Rollback();
                w.Tok(0xE3, e => { e.Write((byte)(t == 7 ? 9 : 10)); e.Write((byte)0); e.Write((byte)8); e.Write(tranId); });
            }
            else throw new Exception($"Transaction request {t} not supported.");
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { w.Error(e.Message); w.Done(0xFD, 2, 0, 0); }
    }

    /// <summary>
    /// Only a transaction opened by this session's begin request is undone. Each session's TDS
    /// transaction id comes from its own counter.
    /// </summary>
    void Rollback() { if (x.InTx) { x.InTx = false; Db.Exec(x, "ROLLBACK"); } }

    // Bulk load: COLMETADATA, ROW tokens, DONE; rows go into the table named by the preceding insert bulk.
    void Bulk(Wr w, Rd r)
    {
        try
        {
            if (r.U8() != 0x81) throw new Exception("Bulk load without COLMETADATA.");
            var tis = new (byte, int, byte, byte)[r.U16()];
            var names = new string[tis.Length];
            for (int i = 0; i < tis.Length; i++) { r.P += 6; tis[i] = r.TypeInfo(); names[i] = r.Str(r.U8()); }
            var rows = new List<object[]>();
            while (r.U8() == 0xD1) rows.Add(tis.Select(r.Value).ToArray());
            Log($"bulk: {bulkTable} {rows.Count} rows");
            Db.BulkInsert(x, bulkTable, names, rows);
            w.Done(0xFD, 0x10, 0, rows.Count);
        }
        catch (Exception e) { w.Error(e.Message); w.Done(0xFD, 2, 0, 0); }
    }
}
