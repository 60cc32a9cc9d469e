// The SQL side of the SQL Server stand-in: loads the T-SQL schema files into SQLite, rewrites the T-SQL spellings
// the project's SQL uses, and runs batches and stored procedures statement by statement.
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// A result column (or parameter) type: K = i int, b bit, d decimal(P,S), t datetime, s nvarchar(Len).
class Col { public string Name = ""; public char K = 's'; public int Len = 4000; public byte P, S; public bool Null = true, Ident; }

// What one statement gave: a result set (Cols, Rows) or a rows-affected count (Cmd = TDS CurCmd of the DML).
class Outcome { public Col[] Cols; public List<object[]> Rows; public ushort Cmd; public int Count; }

// One TDS session's SQLite connection and state.
class Ctx { public SqliteConnection C; public bool NoCount, InTx; public long RowCount; }

class Proc { public string Body = ""; public List<(string N, Col T, bool Def, object DefV)> Ps = new(); }

static class Db
{
    public const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const RegexOptions IS = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    static string connStr = "";
    static readonly List<PosixSignalRegistration> signals = new();
    public static readonly Dictionary<string, Proc> Procs = new(StringComparer.OrdinalIgnoreCase);

    public static Dictionary<string, object> Vars() => new(StringComparer.OrdinalIgnoreCase);

    public static SqliteConnection Open() { var c = new SqliteConnection(connStr); c.Open(); return c; }

    // Creates a fresh database file and runs the schema files (batches separated by GO lines) in name order.
    // Tables keep their declared types in the SQLite type name (decimal(28,10) -> decimal_28_10_real, which SQLite stores as REAL;
    // nvarchar(50) -> nvarchar_50, compared case-insensitively), so result columns go out with their SQL Server type.
    // Identities become INTEGER PRIMARY KEY AUTOINCREMENT (type name "INTEGER" marks them).
    public static void Load(IEnumerable<string> paths)
    {
        var path = Path.Combine(Path.GetTempPath(), $"sqlserver-standin-{Environment.ProcessId}.db");
        var files = new[] { path, path + "-wal", path + "-shm" };
        foreach (var f in files) File.Delete(f);
        foreach (var sig in new[] { PosixSignal.SIGTERM, PosixSignal.SIGINT })  // the database goes when the stand-in is stopped
            signals.Add(PosixSignalRegistration.Create(sig, _ => { foreach (var f in files) File.Delete(f); }));
        connStr = $"Data Source={path};Pooling=False";
        var x = new Ctx { C = Open() };
        Exec(x, "PRAGMA journal_mode=WAL");
        foreach (var file in paths.SelectMany(p => Directory.Exists(p) ? Directory.GetFiles(p, "*.sql").OrderBy(f => f, StringComparer.Ordinal).ToArray() : new[] { p }))
            foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                var s = Regex.Replace(batch, @"('(?:[^']|'')*')|--[^\n]*", m => m.Groups[1].Value).Trim();
                var m = Regex.Match(s, @"^CREATE\s+PROC(?:EDURE)?\s+(?:dbo\.)?(\w+)(.*?)\bAS\s+(?:BEGIN\b(.*)\bEND|(.*))$", IS);
                if (m.Success) AddProc(x, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value + m.Groups[4].Value);
                else if (Regex.IsMatch(s, @"^CREATE\s+TABLE", IS))
                {
                    s = Regex.Replace(Tr(s), @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", IS);
                    s = Regex.Replace(s, @"\bdecimal\s*\(\s*(\d+)\s*,\s*(\d+)\s*\)", "decimal_$1_$2_real", IS);
                    Exec(x, Regex.Replace(s, @"\bnvarchar\s*\(\s*(\w+)\s*\)", "nvarchar_$1 COLLATE NOCASE", IS));
                }
                else if (Regex.IsMatch(s, @"^CREATE\s+VIEW", IS)) Exec(x, Tr(s));
                else if (s != "") foreach (var _ in Run(x, s, Vars())) { }
            }
        x.C.Dispose();
    }

    static void AddProc(Ctx x, string name, string pars, string body)
    {
        var p = new Proc { Body = body };
        foreach (Match m in Regex.Matches(pars, @"@(\w+)\s+(\w+(?:\s*\([^)]*\))?)\s*(?:=\s*([^,\s]+))?", IS))
            p.Ps.Add((m.Groups[1].Value, TypeOf(m.Groups[2].Value), m.Groups[3].Success, m.Groups[3].Success ? Scalar(x, "SELECT " + m.Groups[3].Value, new()) : null));
        Procs[name] = p;
    }

    // Type from a declared type name: "int", "INTEGER" (identity), "bit", "datetime", "nvarchar_50", "decimal_28_10_real",
    // or the T-SQL spellings "nvarchar(50)", "decimal(28,10)". Null when the name is none of these (an expression column).
    public static Col TypeOf(string decl)
    {
        var p = Regex.Split((decl ?? "").ToLowerInvariant(), "[^a-z0-9]+");
        int N(int i, int d) => p.Length > i && int.TryParse(p[i], out var v) ? v : d;
        return p[0] switch
        {
            "int" or "integer" => new Col { K = 'i', Len = 4 },
            "bit" => new Col { K = 'b' },
            "decimal" => new Col { K = 'd', P = (byte)N(1, 18), S = (byte)N(2, 0) },
            "datetime" => new Col { K = 't' },
            "nvarchar" => new Col { K = 's', Len = Math.Min(N(1, 4000), 4000) },
            _ => null
        };
    }

    // Columns of a table as SqlBulkCopy's metadata query sees them.
    public static Col[] Meta(Ctx x, string table)
    {
        var cols = new List<Col>();
        using var c = Cmd(x, "SELECT name, type, \"notnull\", pk FROM pragma_table_info(@t)", new() { ["t"] = table });
        using var r = c.ExecuteReader();
        while (r.Read())
        {
            var col = TypeOf(r.GetString(1));
            col.Name = r.GetString(0); col.Ident = r.GetString(1) == "INTEGER" && r.GetInt64(3) > 0; col.Null = r.GetInt64(2) == 0 && !col.Ident;
            cols.Add(col);
        }
        if (cols.Count == 0) throw new Exception($"Invalid object name '{table}'.");
        return cols.ToArray();
    }

    // T-SQL spellings -> SQLite: N'..' strings, date literals, @names (case-insensitive), @@ROWCOUNT, (nolock), dbo., isnull, getdate(), SCOPE_IDENTITY().
    public static string Tr(string s) => Regex.Replace(s,
        @"(\bN)?'((?:[^']|'')*)'|@@rowcount\b|@(\w+)|\(\s*nolock\s*\)|(?:\[dbo\]|\bdbo)\s*\.|\bisnull\s*\(|\bgetdate\s*\(\s*\)|\bscope_identity\s*\(\s*\)", m =>
        {
            var v = m.Value.ToLowerInvariant();
            if (v.EndsWith('\'')) return IsDate(m.Groups[2].Value, out var d) ? $"'{d.ToString(DateFmt, Inv)}'" : m.Value.Substring(m.Groups[1].Length);
            if (v.StartsWith("@@")) return "@__rowcount";
            if (v.StartsWith('@')) return v;
            if (v.StartsWith('(')) return " ";
            if (v.StartsWith("isnull")) return "ifnull(";
            if (v.StartsWith("getdate")) return "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
            if (v.StartsWith("scope")) return "last_insert_rowid()";
            return "";
        }, IS);

    static bool IsDate(string s, out DateTime d)
    {
        d = default;
        return Regex.IsMatch(s, @"^\d{4}[-/]\d{1,2}[-/]\d{1,2}(?:[ T]\d{1,2}:\d{2}(?::\d{2}(?:\.\d+)?)?)?$") && DateTime.TryParse(s, Inv, DateTimeStyles.None, out d);
    }

    // Splits T-SQL into statements: at ';' and at SELECT/INSERT/UPDATE/DELETE/SET on paren level 0 (an UPDATE keeps its first SET).
    static IEnumerable<string> Split(string sql)
    {
        int depth = 0, start = 0; string first = null; bool set = false;
        foreach (Match t in Regex.Matches(sql, @"'(?:[^']|'')*'|\[[^\]]*\]|[\w@]+|\S"))
        {
            var w = t.Value.ToLowerInvariant();
            if (w == "(") depth++;
            else if (w == ")") depth--;
            else if (depth == 0 && (w == ";" || w is "select" or "insert" or "update" or "delete" or "set"))
            {
                if (w == "set" && first == "update" && !set) { set = true; continue; }
                if (first != null) yield return sql[start..t.Index].Trim();
                first = w == ";" ? null : w; set = false; start = w == ";" ? t.Index + 1 : t.Index;
            }
            else first ??= w;
        }
        if (first != null) yield return sql[start..].Trim();
    }

    // Runs T-SQL statement by statement with the variables bound; SET @v = expr assigns, SET NOCOUNT switches counts.
    public static IEnumerable<Outcome> Run(Ctx x, string sql, Dictionary<string, object> vars)
    {
        foreach (var st in Split(sql))
        {
            var m = Regex.Match(st, @"^SET\s+(?:NOCOUNT\s+(ON|OFF)|@(\w+)\s*=(.*)|.*)$", IS);
            if (m.Success)
            {
                if (m.Groups[1].Success) x.NoCount = m.Groups[1].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
                else if (m.Groups[2].Success) vars[m.Groups[2].Value] = Scalar(x, "SELECT " + m.Groups[3].Value, vars);
                continue;
            }
            using var c = Cmd(x, st, vars);
            using var r = c.ExecuteReader();
            if (r.FieldCount == 0)
            {
                x.RowCount = r.RecordsAffected;
                var w = st.Split(' ', '\t', '\r', '\n')[0].ToLowerInvariant();
                yield return new Outcome { Cmd = (ushort)(w == "insert" ? 0xC3 : w == "delete" ? 0xC4 : w == "update" ? 0xC5 : 0), Count = r.RecordsAffected };
                continue;
            }
            var cols = new Col[r.FieldCount];
            var decl = Enumerable.Range(0, r.FieldCount).Select(i => TypeOf(r.GetDataTypeName(i))).ToArray();
            var rows = new List<object[]>();
            while (r.Read())
            {
                var a = new object[r.FieldCount];
                for (int i = 0; i < a.Length; i++) a[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                rows.Add(a);
            }
            for (int i = 0; i < cols.Length; i++)
            {
                // An expression column takes its type from its values: integers int, reals decimal (the schema has no floats), else nvarchar.
                var v = rows.Select(a => a[i]).FirstOrDefault(o => o != null);
                cols[i] = decl[i] ?? (v is long ? new Col { K = 'i', Len = rows.All(a => a[i] is null or >= (long)int.MinValue and <= (long)int.MaxValue) ? 4 : 8 }
                    : v is double ? new Col { K = 'd', P = 28, S = 10 } : new Col());
                cols[i].Name = r.GetName(i);
            }
            x.RowCount = rows.Count;
            yield return new Outcome { Cols = cols, Rows = rows };
        }
    }

    public static object Scalar(Ctx x, string sql, Dictionary<string, object> vars)
    {
        using var c = Cmd(x, sql, vars);
        var v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    public static void Exec(Ctx x, string sql, Dictionary<string, object> vars = null) { using var c = Cmd(x, sql, vars ?? new()); c.ExecuteNonQuery(); }

    static SqliteCommand Cmd(Ctx x, string sql, Dictionary<string, object> vars)
    {
        var c = x.C.CreateCommand();
        c.CommandText = Tr(sql);
        foreach (var kv in vars) c.Parameters.AddWithValue("@" + kv.Key.ToLowerInvariant(), Bind(kv.Value));
        c.Parameters.AddWithValue("@__rowcount", x.RowCount);
        return c;
    }

    // SqlBulkCopy rows: a NULL leaves the column to its default.
    public static void BulkInsert(Ctx x, string table, string[] names, List<object[]> rows)
    {
        foreach (var row in rows)
        {
            var idx = Enumerable.Range(0, names.Length).Where(i => row[i] != null).ToList();
            var vars = idx.ToDictionary(i => "p" + i, i => row[i]);
            Exec(x, $"INSERT INTO [{table}] ({string.Join(",", idx.Select(i => $"[{names[i]}]"))}) VALUES ({string.Join(",", idx.Select(i => "@p" + i))})", vars);
        }
    }

    // Values as SQLite stores them: datetime as sortable text, decimal as real, bit as 0/1; 'yyyy/MM/dd' strings become datetimes.
    static object Bind(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => d.ToString(DateFmt, Inv),
        decimal m => (double)m,
        bool b => b ? 1L : 0L,
        string s when IsDate(s, out var d) => d.ToString(DateFmt, Inv),
        _ => v
    };

    // A procedure argument converted to the parameter's declared type (SQL Server's implicit conversions, decimal -> datetime included).
    public static object Coerce(object v, Col t) => v == null ? null : t.K switch
    {
        't' => v is DateTime ? v : v is string s ? DateTime.Parse(s, Inv) : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)),
        'i' => Convert.ToInt64(v, Inv),
        'b' => Convert.ToDecimal(v, Inv) != 0 ? 1L : 0L,
        'd' => Convert.ToDecimal(v, Inv),
        's' => Convert.ToString(v, Inv),
        _ => v
    };
}
