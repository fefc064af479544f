// Stand-in for Microsoft SQL Server: the databases (one SQLite file per database in the data folder,
// created from sql/<DB>.sql and sql/<DB>.*.sql when missing) and the sessions that run T-SQL batches on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using static System.Globalization.CultureInfo;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer;
class StmtResult { public List<ColInfo> Cols; public List<object[]> Rows; public long Count = -1; public byte CurCmd; }

class Host
{
    public readonly string DataDir, SqlDir;
    public readonly Catalog Cat = new Catalog();

    public Host(string dataDir, string sqlDir)
    {
        DataDir = Path.GetFullPath(dataDir); SqlDir = sqlDir;
        Directory.CreateDirectory(DataDir);
        Funcs.Register();
        if (SqlDir != null && Directory.Exists(SqlDir))
            foreach (var f in Directory.GetFiles(SqlDir, "*.sql").Select(Path.GetFileNameWithoutExtension).Where(n => !n.Contains('.')).OrderBy(n => n, StringComparer.Ordinal))
                if (!File.Exists(DbPath(f))) Create(f.ToUpperInvariant());
        foreach (var db in Databases())
            using (var c = Open(db, false)) Cat.Load(db, c, "main");
    }

    public string DbPath(string db) => Path.Combine(DataDir, db.ToUpperInvariant() + ".db");
    public IEnumerable<string> Databases() => Directory.GetFiles(DataDir, "*.db").Select(f => Path.GetFileNameWithoutExtension(f).ToUpperInvariant());
    public bool Exists(string db) => File.Exists(DbPath(db));

    public SqliteConnection Open(string db, bool attach = true)
    {
        // WAL: readers and a writer at once; Mono's Open() would otherwise switch the file back to DELETE mode
        var c = new SqliteConnection("Data Source=" + DbPath(db) + ";Journal Mode=Wal;Default Timeout=15");
        c.Open();
        Exec(c, "PRAGMA busy_timeout=15000");
        if (attach)
            foreach (var other in Databases().Where(d => !d.Eq(db)))
                Exec(c, "ATTACH DATABASE '" + DbPath(other).Replace("'", "''") + "' AS \"" + other + "\"");
        return c;
    }

    static void Exec(SqliteConnection c, string sql) { using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); } }

    /// <summary>Builds a missing database from sql/DB.sql and then every sql/DB.*.sql in ordinal name order.</summary>
    void Create(string db)
    {
        var files = new List<string> { Path.Combine(SqlDir, db + ".sql") };
        files.AddRange(Directory.GetFiles(SqlDir, db + ".*.sql").Where(f => Path.GetFileName(f).Length > db.Length + 5)
            .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal));
        try
        {
            using (var s = new Session(this, db))
            {
                foreach (var f in files)
                    foreach (var batch in Regex.Split(File.ReadAllText(f), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        if (batch.Trim().Length == 0) continue;
                        s.Execute(batch, null, out var err);
                        if (err != null) throw new Exception(Path.GetFileName(f) + ": " + err.Message);
                    }
                s.NormalizeDates();
            }
        }
        catch
        {
            foreach (var suffix in new[] { "", "-wal", "-shm" }) try { File.Delete(DbPath(db) + suffix); } catch { }
            throw;
        }
    }
}

class Session : IDisposable
{
    readonly Host host;
    public readonly string Db;
    public SqliteConnection Conn;
    public int TranCount;
    bool fmtOnly;
    readonly Dictionary<string, (ST T, object V)> vars = new Dictionary<string, (ST T, object V)>(StringComparer.OrdinalIgnoreCase);

    public Session(Host h, string db) { host = h; Db = db.ToUpperInvariant(); Conn = h.Open(Db); if (!h.Cat.Dbs.ContainsKey(Db)) h.Cat.Load(Db, Conn, "main"); }

    public void Dispose() { try { Conn?.Dispose(); } catch { } Conn = null; }

    /// <summary>Pooled connection reset: roll back, forget variables and options.</summary>
    public void Reset(bool keepTran)
    {
        if (!keepTran && TranCount > 0) Tran("ROLLBACK");
        // Only FMTONLY is put back here. SQL Server's connection reset also restores the other SET
        // options and the isolation level to their defaults, but this session keeps no such state.
        // Variables need no reset because Execute clears them at the start of every batch.
        fmtOnly = false;
    }

    public void Tran(string kind)
    {
        switch (kind)
        {
            case "BEGIN": if (TranCount++ == 0) Raw("BEGIN"); break;
            case "COMMIT":
                if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                if (--TranCount == 0) Raw("COMMIT");
                break;
            default:
                if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                TranCount = 0; Raw("ROLLBACK");
                break;
        }
    }

    void Raw(string sql) { using (var cmd = Conn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); } }

    /// <summary>Runs a batch; 'parms' are the RPC parameters (name without '@'). Results up to a failing statement are returned.</summary>
    public List<StmtResult> Execute(string sql, Dictionary<string, (ST T, object V)> parms, out SqlError error)
    {
        var results = new List<StmtResult>();
        error = null;
        vars.Clear();
        if (parms != null) foreach (var p in parms) vars[p.Key] = p.Value;
        try
        {
            var stmts = new Parser(sql).ParseBatch();
            foreach (var s in stmts) if (!Run(s, results)) break;
        }
        catch (SqlError e) { error = e; }
        catch (SqliteException e) { error = Translate(e); }
        catch (Exception e) { error = new SqlError(50000, e.InnerException?.Message ?? e.Message); }
        return results;
    }

    static SqlError Translate(SqliteException e)
    {
        var m = e.Message;
        int nl = m.LastIndexOf('\n'); if (nl >= 0) m = m.Substring(nl + 1).Trim();
        var x = Regex.Match(m, "no such table: (?:\\w+\\.)?(\\S+)");
        if (x.Success) return new SqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.");
        x = Regex.Match(m, "no such column: (\\S+)");
        if (x.Success) return new SqlError(207, "Invalid column name '" + x.Groups[1].Value + "'.");
        if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. (" + m + ")");
        if (m.Contains("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column. (" + m + ")");
        if (m.Contains("locked") || m.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded.");
        return new SqlError(50000, m);
    }

    ST VarType(string name) => vars.TryGetValue(name.TrimStart('@'), out var v) ? v.T : null;

    Emitter Em() => new Emitter(host.Cat, Db, VarType);

    bool Run(Stmt s, List<StmtResult> results)
    {
        switch (s)
        {
            case Block b:
                foreach (var x in b.Body) if (!Run(x, results)) return false;
                return true;
            case IfStmt i:
                {
                    var em = Em();
                    var cond = "SELECT CASE WHEN " + em.E(i.Cond, new Scope(), out _) + " THEN 1 ELSE 0 END";
                    bool yes = Convert.ToInt64(Query(cond, em, out _)[0][0]) == 1;
                    var next = yes ? i.Then : i.Else;
                    return next == null || Run(next, results);
                }
            case ReturnStmt _: return false;
            case DeclareStmt d:
                foreach (var v in d.Vars)
                    vars[v.Item1.TrimStart('@')] = (v.Item2, v.Item3 == null ? null : Scalar(v.Item3, v.Item2));
                return true;
            case SetVarStmt sv:
                {
                    var t = VarType(sv.Name) ?? throw new SqlError(137, "Must declare the scalar variable \"" + sv.Name + "\".");
                    vars[sv.Name.TrimStart('@')] = (t, Scalar(sv.E, t));
                    return true;
                }
            case OptionStmt o:
                if (o.Name == "FMTONLY") fmtOnly = o.Value == "ON";
                return true;
            case TranStmt tr: Tran(tr.Kind); return true;
            case SelectStmt ss: SelectRun(ss.S, results); return true;
        }
        if (fmtOnly) return true;
        var e = Em();
        string sql; byte cmd = 0;
        switch (s)
        {
            case InsertStmt ins: sql = e.Insert(ins); cmd = 0xC3; break;
            case UpdateStmt up: sql = e.Update(up); cmd = 0xC5; break;
            case DeleteStmt del: sql = e.Delete(del); cmd = 0xC4; break;
            case CreateTable ct:
                Exec(e.CreateTable(ct), e);
                Reload(ct.T.Db);
                return true;
            case AlterAdd aa:
                foreach (var c in aa.Cols) Exec("ALTER TABLE " + e.TableSql(aa.T) + " ADD COLUMN " + e.ColSql(c), e);
                Reload(aa.T.Db);
                return true;
            // Any statement kind this switch does not name fails here with error 102 and stops the
            // batch, where SQL Server would run it. Results of earlier statements still reach the
            // client, because Execute returns them along with the error.
            default: throw new SqlError(102, "Unsupported statement.");
        }
        results.Add(new StmtResult { Count = Exec(sql, e), CurCmd = cmd });
        return true;
    }

    void Reload(string db)
    {
        db = string.IsNullOrEmpty(db) ? Db : db.ToUpperInvariant();
        host.Cat.Load(db, Conn, db == Db ? "main" : "\"" + db + "\"");
    }

    SqliteCommand Cmd(string sql, Emitter e)
    {
        var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var n in e.UsedVars)
            cmd.Parameters.AddWithValue(Emitter.VarParam(n), Funcs.ToSqlite(vars[n].V));
        return cmd;
    }

    int Exec(string sql, Emitter e) { using (var cmd = Cmd(sql, e)) return cmd.ExecuteNonQuery(); }

    List<object[]> Query(string sql, Emitter e, out List<string> decl)
    {
        var rows = new List<object[]>();
        using (var cmd = Cmd(sql, e))
        using (var r = cmd.ExecuteReader())
        {
            decl = Enumerable.Range(0, r.FieldCount).Select(k => r.GetDataTypeName(k)).ToList();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int k = 0; k < row.Length; k++) row[k] = r.GetValue(k);
                rows.Add(row);
            }
        }
        return rows;
    }

    object Scalar(Expr x, ST t)
    {
        var em = Em();
        var rows = Query("SELECT " + em.E(x, new Scope(), out _), em, out _);
        return Funcs.ToNet(rows[0][0], t);
    }

    void SelectRun(Select s, List<StmtResult> results)
    {
        var em = Em();
        var sql = em.Select(s, null, out var cols);
        // A SELECT counts as an assignment only when every item assigns a variable. When only some
        // items assign, SQL Server raises error 141, but this stub runs the statement as an
        // ordinary query and the assigning items' variables keep their old values.
        var assign = s.Items.Count > 0 && s.Items.All(it => it.AssignVar != null);
        if (fmtOnly && !assign) sql = "SELECT * FROM (" + sql + ") LIMIT 0";
        var rows = Query(sql, em, out var decl);
        if (assign)
        {
            foreach (var row in rows)
                for (int k = 0; k < s.Items.Count; k++)
                {
                    var name = s.Items[k].AssignVar.TrimStart('@');
                    var t = VarType(name) ?? throw new SqlError(137, "Must declare the scalar variable \"@" + name + "\".");
                    vars[name] = (t, Funcs.ToNet(row[k], t));
                }
            return;
        }
        int n = decl.Count;
        var outCols = new List<ColInfo>();
        for (int k = 0; k < n; k++)
        {
            var c = k < cols.Count && cols.Count == n ? cols[k] : new ColInfo { Name = "", T = ST.Unknown };
            var t = c.T;
            if (t.K == TK.Unknown && !string.IsNullOrEmpty(decl[k]) && (decl[k].StartsWith("T_") || decl[k] == "INTEGER")) t = ST.Parse(decl[k], null);
            if (t.K == TK.Unknown)
            {
                var v = rows.Select(r => r[k]).FirstOrDefault(x => x != null && !(x is DBNull));
                t = v is long l ? (l > int.MaxValue || l < int.MinValue ? new ST(TK.BigInt) : ST.Int) : v is double ? new ST(TK.Dec) : v is byte[] ? new ST(TK.Bin) { Max = true } : ST.Str;
            }
            if (t.K == TK.Str && !t.Max && rows.Any(r => r[k] is string sv && sv.Length > 4000)) t = new ST(TK.Str) { Max = true };
            outCols.Add(new ColInfo { Name = c.Name, T = t });
        }
        foreach (var row in rows)
            for (int k = 0; k < n; k++) row[k] = Funcs.ToNet(row[k], outCols[k].T);
        results.Add(new StmtResult { Cols = outCols, Rows = rows, Count = rows.Count, CurCmd = 0xC1 });
    }

    /// <summary>After loading sql/ files: dates written as plain literals get the one stored form 'yyyy-MM-dd HH:mm:ss.fff'.</summary>
    public void NormalizeDates()
    {
        foreach (var tb in host.Cat.Dbs[Db])
            foreach (var c in tb.Value.Where(c => c.T.K == TK.Date))
                Raw("UPDATE main.\"" + tb.Key + "\" SET \"" + c.Name + "\" = TDATE(\"" + c.Name + "\") WHERE \"" + c.Name + "\" IS NOT NULL");
    }

}

// ---------------------------------------------------------------- SQLite functions
[SqliteFunction(Name = "TRCI", FuncType = FunctionType.Collation)]
class TrCi : SqliteFunction { public override int Compare(string a, string b) => string.CompareOrdinal(Funcs.Fold(a), Funcs.Fold(b)); }

[SqliteFunction(Name = "like", Arguments = 2)]
class LikeFn : SqliteFunction
{
    static readonly Dictionary<string, Regex> cache = new Dictionary<string, Regex>();
    public override object Invoke(object[] a)
    {
        if (a.Any(x => x == null || x is DBNull)) return null;
        string pat = Funcs.Fold(Funcs.Str(a[0]), false), s = Funcs.Fold(Funcs.Str(a[1]), false);
        Regex re;
        lock (cache)
            if (!cache.TryGetValue(pat, out re))
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pat.Length; i++)
                {
                    char c = pat[i];
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[')
                    {
                        int e = pat.IndexOf(']', i + 1);
                        if (e < 0) { sb.Append("\\["); continue; }
                        var set = pat.Substring(i + 1, e - i - 1);
                        sb.Append('[').Append(set.StartsWith("^") ? "^" + Regex.Escape(set.Substring(1)) : Regex.Escape(set)).Append(']');
                        i = e;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                cache[pat] = re = new Regex(sb.Append('$').ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
        return re.IsMatch(s) ? 1L : 0L;
    }
}

/// <summary>A scalar function; NULL in any argument gives NULL.</summary>
abstract class SqlFn : SqliteFunction
{
    public override object Invoke(object[] a) => a.Any(x => x == null || x is DBNull) ? null : F(a[0], a.Length > 1 ? a[1] : null);
    protected abstract object F(object v, object w);
    protected static int N(object v) => (int)Convert.ToInt64(Funcs.Num(v), InvariantCulture);
}

[SqliteFunction(Name = "TNUM", Arguments = 1)] class TNum : SqlFn { protected override object F(object v, object w) => Funcs.Num(v); }
[SqliteFunction(Name = "TDATE", Arguments = 1)] class TDate : SqlFn { protected override object F(object v, object w) => Funcs.ToDate(v); }
[SqliteFunction(Name = "TBIT", Arguments = 1)] class TBit : SqlFn { protected override object F(object v, object w) => (bool)Funcs.ToNet(v, ST.Bit) ? 1L : 0L; }
[SqliteFunction(Name = "TSTR", Arguments = 1)] class TStr : SqlFn { protected override object F(object v, object w) => Funcs.Str(v); }
[SqliteFunction(Name = "TLEN", Arguments = 1)] class TLen : SqlFn { protected override object F(object v, object w) => (long)Funcs.Str(v).TrimEnd(' ').Length; }
[SqliteFunction(Name = "TUPPER", Arguments = 1)] class TUpper : SqlFn { protected override object F(object v, object w) => Funcs.Str(v).ToUpperInvariant(); }
[SqliteFunction(Name = "TLOWER", Arguments = 1)] class TLower : SqlFn { protected override object F(object v, object w) => Funcs.Str(v).ToLowerInvariant(); }
[SqliteFunction(Name = "TREPLICATE", Arguments = 2)]
class TReplicate : SqlFn { protected override object F(object v, object w) => N(w) < 0 ? null : string.Concat(Enumerable.Repeat(Funcs.Str(v), N(w))); }
/// <summary>
/// A negative length gives an empty string here, since Math.Max clamps it to 0, whereas SQL
/// Server's RIGHT raises an invalid-length error (536). A length past the end returns the whole
/// string, as in SQL Server. Example: TRIGHT('abc', 2) takes Substring(1) and gives 'bc'.
/// </summary>
[SqliteFunction(Name = "TRIGHT", Arguments = 2)]
class TRight : SqlFn { protected override object F(object v, object w) { var s = Funcs.Str(v); return s.Substring(s.Length - Math.Min(s.Length, Math.Max(0, N(w)))); } }

/// <summary>
/// dbo.TRK, the company database's own scalar function, used on columns of the foreign ERP stock table
/// TBLSTSABIT (Q12, Q14, Q38). Its name ("Türkçe") and its callers say what it does: it turns a value of that
/// table into clean Turkish text: converted to nvarchar, Turkish letters that the foreign program stored in
/// the Latin-1 code page (Ý Þ Ð ý þ ð) put back as İ Ş Ğ ı ş ğ, and leading/trailing spaces trimmed, so that
/// DBO.TRK(STOK_KODU)=@Stkkod and DBO.TRK(SATIS_FIAT1) (read as text) work.
/// </summary>
[SqliteFunction(Name = "TRK", Arguments = 1)]
class Trk : SqlFn
{
    protected override object F(object v, object w) =>
        Funcs.Str(v).Replace('Ý', 'İ').Replace('Þ', 'Ş').Replace('Ð', 'Ğ').Replace('ý', 'ı').Replace('þ', 'ş').Replace('ð', 'ğ').Trim();
}

static class Funcs
{
    public const string Epoch = "1900-01-01 00:00:00.000";
    public const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";
    static bool registered;
    public static readonly DateTime Base = new DateTime(1900, 1, 1);

    public static void Register()
    {
        lock (typeof(Funcs))
        {
            if (registered) return;
            foreach (var t in typeof(Funcs).Assembly.GetTypes())
                if (!t.IsAbstract && typeof(SqliteFunction).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(SqliteFunctionAttribute), false).Length > 0)
                    SqliteFunction.RegisterFunction(t);
            registered = true;
        }
    }

    /// <summary>Case-insensitive form used by comparisons (SQL Server's _CI_ collation): upper-cased, Turkish
    /// dotted/dotless i treated as I, trailing spaces ignored.</summary>
    public static string Fold(string s, bool trim = true)
    {
        if (s == null) return null;
        var u = s.ToUpperInvariant().Replace('İ', 'I').Replace('ı', 'I');
        return trim ? u.TrimEnd(' ') : u;
    }

    public static string Str(object v)
    {
        switch (v)
        {
            case null: return null;
            case DBNull _: return null;
            case string s: return s;
            case double d: return d.ToString("0.###############", InvariantCulture);
            case decimal m: return m.ToString(InvariantCulture);
            case byte[] b: return Encoding.UTF8.GetString(b);
            case DateTime t: return t.ToString(DateFmt, InvariantCulture);
            case bool bo: return bo ? "1" : "0";
            default: return Convert.ToString(v, InvariantCulture);
        }
    }

    /// <summary>SQL Server's conversion of a value to a number: '' is 0, '15' is 15, 'abc' fails.</summary>
    public static object Num(object v)
    {
        if (v is long || v is double) return v;
        if (v is bool b) return b ? 1L : 0L;
        if (v is int || v is short || v is byte) return Convert.ToInt64(v);
        if (v is decimal m) return (double)m;
        var s = Str(v)?.Trim();
        if (s == null) return null;
        if (s.Length == 0) return 0L;
        if (long.TryParse(s, NumberStyles.AllowLeadingSign, InvariantCulture, out var l)) return l;
        if (double.TryParse(s, NumberStyles.Float, InvariantCulture, out var d)) return d;
        throw new SqlError(245, "Conversion failed when converting the nvarchar value '" + s + "' to data type int.");
    }

    /// <summary>
    /// Strings are read only in these fixed layouts, whatever SET DATEFORMAT or SET LANGUAGE say,
    /// although SQL Server consults them for ambiguous forms. Anything else, such as a month name,
    /// fails with error 241 even where SQL Server would accept it. dd.MM.yyyy is always read day
    /// first.
    /// </summary>
    static readonly string[] DateFormats = { DateFmt, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyyMMdd HH:mm:ss", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.f", "yyyy-MM-dd HH:mm:ss.fffffff" };

    public static DateTime ParseDate(object v)
    {
        if (v is DateTime dt) return dt;
        if (v is long || v is double) return Base.AddDays(Convert.ToDouble(v, InvariantCulture));
        var s = Str(v).Trim();
        if (s.Length == 0) return Base;
        if (DateTime.TryParseExact(s, DateFormats, InvariantCulture, DateTimeStyles.None, out var r)) return r;
        throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
    }

    public static string ToDate(object v) => ParseDate(v).ToString(DateFmt, InvariantCulture);

    /// <summary>A .NET value into the form kept in SQLite.</summary>
    public static object ToSqlite(object v)
    {
        switch (v)
        {
            case null: return DBNull.Value;
            case DateTime t: return t.ToString(DateFmt, InvariantCulture);
            case bool b: return b ? 1L : 0L;
            case decimal m: return (double)m;
            case Guid g: return g.ToString();
            default: return v;
        }
    }

    /// <summary>A SQLite value as the .NET value of the SQL Server column type (int, decimal, string, DateTime, bool, byte[]).</summary>
    public static object ToNet(object v, ST t)
    {
        if (v == null || v is DBNull) return t == null ? null : (object)DBNull.Value;
        try
        {
            switch (t.K)
            {
                // Converting text with a fraction to int truncates here: '1.9' becomes the double
                // 1.9 in Num and then 1. SQL Server instead fails a varchar-to-int conversion of
                // '1.9' with error 245; from a float, both truncate. A value outside the int range
                // throws OverflowException, which the catch below turns into error 245.
                case TK.Int: return Convert.ToInt32(Math.Truncate(Convert.ToDouble(Num(v), InvariantCulture)));
                case TK.BigInt: return Convert.ToInt64(Math.Truncate(Convert.ToDouble(Num(v), InvariantCulture)));
                case TK.Dec:
                    var n = Num(v);
                    return n is long l ? (decimal)l : Math.Round((decimal)(double)n, Math.Min(t.Scale, 15));
                case TK.Float: return Convert.ToDouble(Num(v), InvariantCulture);
                case TK.Bit:
                    if (v is string bs && (bs.Trim().Eq("true") || bs.Trim().Eq("false")))
                        return bs.Trim().Eq("true");
                    return Convert.ToDouble(Num(v), InvariantCulture) != 0;
                case TK.Date: return ParseDate(v);
                case TK.Bin: return v is byte[] ? v : Encoding.UTF8.GetBytes(Str(v));
                default: return v is byte[] ? (object)BitConverter.ToString((byte[])v).Replace("-", "") : Str(v);
            }
        }
        catch (SqlError) { throw; }
        catch (Exception)
        {
            throw new SqlError(245, "Conversion failed when converting the value '" + Str(v) + "' to data type " + t.K.ToString().ToLowerInvariant() + ".");
        }
    }
}
