// Stand-in for Microsoft SQL Server: turns the parsed T-SQL into SQLite SQL. Names resolve through the
// catalog (DB..TABLE, dbo.TABLE, unqualified = login database), column types drive SQL Server's implicit
// conversions ('15' = int column, '' = 0, '' = 1900-01-01), '+' between strings becomes '||', TOP n becomes
// LIMIT n, text comparisons use the case-insensitive collation TRCI.
using System;
using System.Collections.Generic;
using System.Globalization;
using static System.Globalization.CultureInfo;
using System.Linq;
using System.Text;

namespace SqlServer;
/// <summary>
/// Translates parsed T-SQL into SQLite SQL. Catalog reads the tables and column types back from the
/// SQLite databases, and Emitter resolves names through it while carrying a SQL Server type for
/// every expression, so that conversions and collations can be chosen where values meet.
/// </summary>
class ColInfo { public string Name; public ST T; }

/// <summary>Tables and column types of every database, read back from the SQLite files.</summary>
class Catalog
{
    public readonly Dictionary<string, Dictionary<string, List<ColInfo>>> Dbs =
        new Dictionary<string, Dictionary<string, List<ColInfo>>>(StringComparer.OrdinalIgnoreCase);

    public List<ColInfo> Find(string db, string table)
    {
        lock (Dbs)
        {
            if (db != null && Dbs.TryGetValue(db, out var d) && d.TryGetValue(table, out var cols)) return cols;
            return null;
        }
    }

    public void Load(string db, Mono.Data.Sqlite.SqliteConnection c, string schema)
    {
        var tables = new Dictionary<string, List<ColInfo>>(StringComparer.OrdinalIgnoreCase);
        var names = new List<string>();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "SELECT name FROM " + schema + ".sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%'";
            using (var r = cmd.ExecuteReader()) while (r.Read()) names.Add(r.GetString(0));
            foreach (var n in names)
            {
                var cols = new List<ColInfo>();
                cmd.CommandText = "PRAGMA " + schema + ".table_info(\"" + n + "\")";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) cols.Add(new ColInfo { Name = r.GetString(1), T = ST.Parse(r.IsDBNull(2) ? "" : r.GetString(2), null) });
                tables[n] = cols;
            }
        }
        lock (Dbs) Dbs[db] = tables;
    }
}

class Scope
{
    public Scope Parent;
    public List<(string A, List<ColInfo> C)> Srcs = new List<(string A, List<ColInfo> C)>();
    public HashSet<string> Aliases;        // select-list aliases, for ORDER BY
    public bool NoQualify;
}

class Emitter
{
    readonly Catalog cat;
    readonly string defaultDb;
    readonly Func<string, ST> varType;
    public readonly HashSet<string> UsedVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public Emitter(Catalog c, string db, Func<string, ST> vt) { cat = c; defaultDb = db; varType = vt; }

    public static string VarParam(string name) => "@V_" + name.TrimStart('@').ToUpperInvariant();

    public string Schema(TableName t) =>
        t.Db == null || t.Db.Length == 0 || t.Db.Eq(defaultDb) ? "main" : Quote(t.Db.ToUpperInvariant());

    public List<ColInfo> Columns(TableName t)
    {
        var cols = cat.Find(t.Db == null || t.Db.Length == 0 ? defaultDb : t.Db, t.Table);
        // An unqualified table that is missing from the login database is looked up in every
        // loaded database here, while SQL Server fails with error 208.
        if (cols == null && (t.Db == null || t.Db.Length == 0))
            lock (cat.Dbs) cols = cat.Dbs.Values.Select(d => d.TryGetValue(t.Table, out var c) ? c : null).FirstOrDefault(c => c != null);
        if (cols == null)
        {
            if (t.Db != null && t.Db.Length > 0 && cat.Find(t.Db, t.Table) == null && !cat.Dbs.ContainsKey(t.Db))
                throw new SqlError(911, "Database '" + t.Db + "' does not exist. Make sure that the name is entered correctly.");
            throw new SqlError(208, "Invalid object name '" + t + "'.");
        }
        return cols;
    }

    public string TableSql(TableName t) => Schema(t) + "." + Quote(t.Table.ToUpperInvariant());
    public static string Quote(string n) => "\"" + n.Replace("\"", "\"\"") + "\"";

    // ------------------------------------------------------------ statements
    /// <summary>Emits a SELECT; 'cols' gets the result columns (name and SQL Server type) where they can be told.</summary>
    public string Select(Select s, Scope outer, out List<ColInfo> cols)
    {
        if (s.Union.Count == 0)
            return Core(s, outer, out cols, null, true);
        var all = new List<Select> { s };
        all.AddRange(s.Union);
        // column types of a UNION follow SQL Server's type precedence over all branches
        var branchCols = all.Select(b => { Core(b, outer, out var c, null, false); return c; }).ToList();
        cols = branchCols[0].Select(c => new ColInfo { Name = c.Name, T = c.T }).ToList();
        foreach (var bc in branchCols.Skip(1))
            for (int k = 0; k < cols.Count && k < bc.Count; k++) cols[k].T = ST.Merge(cols[k].T, bc[k].T);
        var sb = new StringBuilder();
        for (int b = 0; b < all.Count; b++)
        {
            if (b > 0) sb.Append(s.UnionAll[b - 1] ? " UNION ALL " : " UNION ");
            var part = Core(all[b], outer, out _, cols, false);
            sb.Append(all[b].Top != null ? "SELECT * FROM (" + part + ")" : part);
        }
        sb.Append(OrderLimit(s, outer, cols, null));
        return sb.ToString();
    }

    string OrderLimit(Select s, Scope sc, List<ColInfo> cols, Expr top)
    {
        var sb = new StringBuilder();
        if (s.OrderBy.Count > 0)
        {
            var osc = new Scope { Parent = sc?.Parent, Srcs = sc?.Srcs ?? new List<(string A, List<ColInfo> C)>(), Aliases = new HashSet<string>(cols.Where(c => c.Name != null).Select(c => c.Name), StringComparer.OrdinalIgnoreCase) };
            sb.Append(" ORDER BY ");
            sb.Append(string.Join(", ", s.OrderBy.Select(o =>
            {
                if (o.Key is Lit l && l.V is long) return l.V + (o.Value ? " DESC" : "");
                return E(o.Key, osc, out _) + (o.Value ? " DESC" : "");
            })));
        }
        if (top != null) sb.Append(" LIMIT ").Append(E(top, sc, out _));
        return sb.ToString();
    }

    string Core(Select s, Scope outer, out List<ColInfo> cols, List<ColInfo> unionTypes, bool withOrder)
    {
        var sc = new Scope { Parent = outer };
        var from = From(s.From, sc, outer);
        cols = new List<ColInfo>();
        var items = new List<string>();
        foreach (var it in s.Items)
        {
            if (it.E is Star st)
            {
                bool found = false;
                foreach (var src in sc.Srcs)
                    if (st.Qual == null || src.A.Eq(st.Qual))
                    {
                        found = true;
                        foreach (var c in src.C)
                        {
                            cols.Add(new ColInfo { Name = c.Name, T = c.T });
                            items.Add(Quote(src.A) + "." + Quote(c.Name) + " AS " + Quote(c.Name));
                        }
                    }
                if (!found) throw new SqlError(107, "The column prefix '" + st.Qual + "' does not match with a table name or alias name used in the query.");
                continue;
            }
            var expr = it.E;
            int pos = cols.Count;
            if (unionTypes != null && pos < unionTypes.Count && expr is Lit lit && lit.V is string sv && sv.Trim().Length == 0)
            {   // '' unioned with a number or a date: SQL Server converts it to 0 / 1900-01-01
                var ut = unionTypes[pos].T;
                if (ut.Numeric) expr = new Lit { V = 0L };
                else if (ut.K == TK.Date) expr = new Lit { V = Funcs.Epoch };
            }
            string sql = E(expr, sc, out var t);
            string name = it.Alias ?? (it.E is Col cc ? cc.Name : "");
            cols.Add(new ColInfo { Name = name, T = t });
            items.Add(sql + (name.Length > 0 ? " AS " + Quote(name) : " AS " + Quote("$" + pos)));
        }
        var sb = new StringBuilder("SELECT ");
        if (s.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", items));
        if (from != null) sb.Append(" FROM ").Append(from);
        if (s.Where != null) sb.Append(" WHERE ").Append(Cond(s.Where, sc));
        if (s.GroupBy.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy.Select(g => E(g, sc, out _))));
        if (s.Having != null) sb.Append(" HAVING ").Append(Cond(s.Having, sc));
        if (withOrder) sb.Append(OrderLimit(s, sc, cols, s.Top));
        else if (s.Top != null) sb.Append(" LIMIT ").Append(E(s.Top, sc, out _));
        return sb.ToString();
    }

    string From(List<Source> srcs, Scope sc, Scope outer)
    {
        if (srcs.Count == 0) return null;
        var sb = new StringBuilder();
        foreach (var s in srcs)
        {
            string alias; List<ColInfo> cols; string sql;
            if (s.Sub != null)
            {
                sql = "(" + Select(s.Sub, outer, out cols) + ")";
                alias = s.Alias ?? "_sub" + sc.Srcs.Count;
            }
            else
            {
                cols = Columns(s.Table);
                sql = TableSql(s.Table);
                alias = s.Alias ?? s.Table.Table;
            }
            sc.Srcs.Add((alias, cols));
            if (s.Join != null) sb.Append(s.Join == "CROSS" ? " CROSS JOIN " : s.Join == "INNER" ? " INNER JOIN " : " " + s.Join + " JOIN ");
            sb.Append(sql).Append(" AS ").Append(Quote(alias));
            if (s.On != null) sb.Append(" ON ").Append(Cond(s.On, sc));
        }
        return sb.ToString();
    }

    public string Insert(InsertStmt s)
    {
        var cols = Columns(s.T);
        var target = s.Cols ?? cols.Select(c => c.Name).ToList();
        var types = target.Select(n => cols.FirstOrDefault(c => c.Name.Eq(n))
            ?? throw new SqlError(207, "Invalid column name '" + n + "'.")).ToList();
        var sb = new StringBuilder("INSERT INTO ").Append(TableSql(s.T));
        if (s.Rows != null && s.Rows.Count == 1 && s.Rows[0].Count == 0) return sb.Append(" DEFAULT VALUES").ToString();
        sb.Append(" (").Append(string.Join(", ", types.Select(c => Quote(c.Name)))).Append(") ");
        var sc = new Scope();
        if (s.Rows != null)
        {
            sb.Append("VALUES ");
            sb.Append(string.Join(", ", s.Rows.Select(r =>
            {
                // Any mismatch between the number of columns and values raises error 110 in this
                // stub, while SQL Server raises 109 when the INSERT names more columns than
                // values.
                if (r.Count != types.Count) throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause.");
                return "(" + string.Join(", ", r.Select((e, k) => Coerce(E(e, sc, out var t), t, types[k].T))) + ")";
            })));
        }
        else sb.Append(Select(s.S, null, out _));
        return sb.ToString();
    }

    public string Update(UpdateStmt s)
    {
        var cols = Columns(s.T);
        var sc = new Scope { NoQualify = s.From.Count == 0 };
        sc.Srcs.Add((s.T.Table, cols));
        var sb = new StringBuilder("UPDATE ").Append(TableSql(s.T)).Append(" SET ");
        var from = s.From.Count > 0 ? From(s.From.Where(f => f.Table == null || !f.Table.Table.Eq(s.T.Table) || f.Alias != null).ToList(), sc, null) : null;
        sb.Append(string.Join(", ", s.Sets.Select(kv =>
        {
            var c = cols.FirstOrDefault(x => x.Name.Eq(kv.Key)) ?? throw new SqlError(207, "Invalid column name '" + kv.Key + "'.");
            return Quote(c.Name) + " = " + Coerce(E(kv.Value, sc, out var t), t, c.T);
        })));
        if (!string.IsNullOrEmpty(from)) sb.Append(" FROM ").Append(from);
        if (s.Where != null) sb.Append(" WHERE ").Append(Cond(s.Where, sc));
        return sb.ToString();
    }

    public string Delete(DeleteStmt s)
    {
        var cols = Columns(s.T);
        var sc = new Scope { NoQualify = true };
        sc.Srcs.Add((s.T.Table, cols));
        return "DELETE FROM " + TableSql(s.T) + (s.Where != null ? " WHERE " + Cond(s.Where, sc) : "");
    }

    public string CreateTable(CreateTable s)
    {
        var defs = new List<string>();
        // An IDENTITY column becomes the table's primary key here, while SQL Server does not make
        // identity columns keys or unique.
        foreach (var c in s.Cols)
            defs.Add(c.Identity ? Quote(c.Name.ToUpperInvariant()) + " INTEGER PRIMARY KEY AUTOINCREMENT"
                : ColSql(c) + (c.NotNull ? " NOT NULL" : "") + (c.Pk && s.Pk == null ? " PRIMARY KEY" : "") + (c.Unique ? " UNIQUE" : ""));
        if (s.Pk != null && !s.Cols.Any(c => c.Identity && s.Pk.Count == 1 && s.Pk[0].Eq(c.Name)))
            defs.Add("PRIMARY KEY (" + string.Join(", ", s.Pk.Select(p => Quote(p.ToUpperInvariant()))) + ")");
        return "CREATE TABLE " + TableSql(s.T) + " (" + string.Join(", ", defs) + ")";
    }

    string DefaultSql(ColDef c)
    {
        var e = c.Default;
        while (e is Un u && u.Op == "(") e = u.E;
        if (e is Lit l)
        {
            object v = l.V;
            if (v is string s && c.T.K == TK.Date) v = Funcs.ToDate(s);
            else if (v is string s2 && c.T.Numeric) v = Funcs.Num(s2);
            return Literal(v);
        }
        if (e is Fn f && (f.Name == "GETDATE" || f.Name == "SYSDATETIME")) return "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
        // Any default other than a literal, GETDATE or SYSDATETIME is stored as NULL in this stub,
        // while SQL Server evaluates the declared default expression.
        return "NULL";
    }

    /// <summary>A column as SQLite keeps it: the SQL Server type behind "T_" (read back by the catalog), text case-insensitive.</summary>
    public string ColSql(ColDef c) => Quote(c.Name.ToUpperInvariant()) + " T_" + c.TypeText + (c.T.K == TK.Str ? " COLLATE TRCI" : "") + (c.Default != null ? " DEFAULT " + DefaultSql(c) : "");

    // ------------------------------------------------------------ expressions
    static string Literal(object v)
    {
        switch (v)
        {
            case null: return "NULL";
            case string s: return "'" + s.Replace("'", "''") + "'";
            case long l: return l.ToString(InvariantCulture);
            case decimal d: return d.ToString(InvariantCulture);
            case double db: return db.ToString("R", InvariantCulture);
            case byte[] b: return "X'" + BitConverter.ToString(b).Replace("-", "") + "'";
            default: return Convert.ToString(v, InvariantCulture);
        }
    }

    /// <summary>Converts a value to a column's type the way SQL Server does on INSERT/UPDATE.</summary>
    static string Coerce(string sql, ST from, ST to)
    {
        if (to.K == TK.Date && from.K != TK.Date) return "TDATE(" + sql + ")";
        if (to.K == TK.Bit && from.K != TK.Bit) return "TBIT(" + sql + ")";
        return to.Numeric && (from.K == TK.Str || from.K == TK.Unknown) ? "TNUM(" + sql + ")" : sql;
    }

    string Cond(Expr e, Scope sc) => E(e, sc, out _);

    public string E(Expr e, Scope sc, out ST t)
    {
        switch (e)
        {
            case Lit l:
                t = l.V == null ? ST.Unknown : l.V is string ? ST.Str : l.V is long ? ST.Int : l.V is byte[] ? new ST(TK.Bin) { Max = true } : new ST(TK.Dec) { Scale = Math.Max(0, (int)((decimal.GetBits((decimal)l.V)[3] >> 16) & 0xFF)) };
                if (l.V is long lv && (lv > int.MaxValue || lv < int.MinValue)) t = new ST(TK.BigInt);
                return Literal(l.V);
            case Var v:
                {
                    var n = v.Name.ToUpperInvariant();
                    if (n == "@@IDENTITY") { t = new ST(TK.Dec) { Prec = 38, Scale = 0 }; return "last_insert_rowid()"; }
                    // changes() counts only the rows modified by the last INSERT, UPDATE or
                    // DELETE, while SQL Server's @@ROWCOUNT also counts the rows returned by a
                    // SELECT.
                    if (n == "@@ROWCOUNT") { t = ST.Int; return "changes()"; }
                    t = varType(v.Name) ?? throw new SqlError(137, "Must declare the scalar variable \"" + v.Name + "\".");
                    UsedVars.Add(v.Name.TrimStart('@'));
                    return VarParam(v.Name);
                }
            case Col c: return Column(c, sc, out t);
            case Star _: t = ST.Unknown; return "*";
            case SubQ q:
                {
                    var sql = Select(q.Sub, sc, out var cols);
                    t = cols.Count > 0 ? cols[0].T : ST.Unknown;
                    return "(" + sql + ")";
                }
            case Exists x: t = ST.Bit; return "EXISTS (" + Select(x.Sub, sc, out _) + ")";
            case Cast c: return CastSql(E(c.E, sc, out _), c.T, out t);
            case Case c:
                {
                    var sb = new StringBuilder("CASE");
                    ST ot = ST.Unknown;
                    if (c.Operand != null) sb.Append(' ').Append(E(c.Operand, sc, out ot));
                    ST rt = ST.Unknown;
                    var parts = new List<string>();
                    foreach (var w in c.Whens)
                    {
                        string ws = c.Operand != null ? Compare("=", c.Operand, w[0], sc, true) : Cond(w[0], sc);
                        string ts = E(w[1], sc, out var tt); rt = ST.Merge(rt, tt);
                        sb.Append(" WHEN ").Append(ws).Append(" THEN ").Append(ts);
                    }
                    if (c.Else != null) { var es = E(c.Else, sc, out var et); rt = ST.Merge(rt, et); sb.Append(" ELSE ").Append(es); }
                    t = rt;
                    return sb.Append(" END").ToString();
                }
            case Un u:
                {
                    var s = E(u.E, sc, out t);
                    if (u.Op == "NOT") { t = ST.Bit; return "(NOT " + s + ")"; }
                    return "(" + u.Op + s + ")";
                }
            case IsNull n: t = ST.Bit; return "(" + E(n.E, sc, out _) + (n.Not ? " IS NOT NULL)" : " IS NULL)");
            case Between b:
                {
                    t = ST.Bit;
                    return "(" + (b.Not ? "NOT " : "") + "(" + Compare(">=", b.E, b.Lo, sc, false) + " AND " + Compare("<=", b.E, b.Hi, sc, false) + "))";
                }
            case In n:
                {
                    t = ST.Bit;
                    var ls = E(n.E, sc, out var lt);
                    string list;
                    if (n.Sub != null) list = Select(n.Sub, sc, out _);
                    else list = string.Join(", ", n.List.Select(x => { var s = E(x, sc, out var xt); return Adjust(s, xt, lt); }));
                    if (lt.K == TK.Str) ls += " COLLATE TRCI";
                    return "(" + ls + (n.Not ? " NOT IN (" : " IN (") + list + "))";
                }
            case Bin b: return BinSql(b, sc, out t);
            case Fn f: return FnSql(f, sc, out t);
        }
        throw new SqlError(102, "Unsupported expression.");
    }

    /// <summary>The other side of a comparison, converted the way SQL Server converts it to this side's type.</summary>
    static string Adjust(string s, ST t, ST other)
    {
        if (other.Numeric && t.K == TK.Str) return "TNUM(" + s + ")";
        if (other.K == TK.Date && t.K == TK.Str) return "TDATE(" + s + ")";
        return s;
    }

    string Compare(string op, Expr l, Expr r, Scope sc, bool parens)
    {
        var ls = E(l, sc, out var lt);
        var rs = E(r, sc, out var rt);
        ls = Adjust(ls, lt, rt); rs = Adjust(rs, rt, lt);
        if ((lt.K == TK.Str || rt.K == TK.Str) && !lt.Numeric && !rt.Numeric && lt.K != TK.Date && rt.K != TK.Date) rs = "(" + rs + ") COLLATE TRCI";
        return "(" + ls + " " + op + " " + rs + ")";
    }

    string BinSql(Bin b, Scope sc, out ST t)
    {
        switch (b.Op)
        {
            case "AND": case "OR": t = ST.Bit; return "(" + Cond(b.L, sc) + " " + b.Op + " " + Cond(b.R, sc) + ")";
            case "=": case "<>": case "<": case ">": case "<=": case ">=": t = ST.Bit; return Compare(b.Op, b.L, b.R, sc, true);
            case "LIKE": t = ST.Bit; return "(" + E(b.L, sc, out _) + " LIKE " + E(b.R, sc, out _) + ")";
        }
        var ls = E(b.L, sc, out var lt);
        var rs = E(b.R, sc, out var rt);
        if (b.Op == "+" && (lt.K == TK.Str || rt.K == TK.Str) && !lt.Numeric && !rt.Numeric && lt.K != TK.Date && rt.K != TK.Date)
        {
            t = lt.K == TK.Str ? lt : rt;
            return "(" + ls + " || " + rs + ")";
        }
        if (lt.Numeric && rt.K == TK.Str) rs = "TNUM(" + rs + ")";
        if (rt.Numeric && lt.K == TK.Str) ls = "TNUM(" + ls + ")";
        t = ST.Merge(lt, rt);
        if (t.K == TK.Str) t = ST.Int;
        // Integer division truncates as in SQL Server, but a zero divisor gives NULL in SQLite
        // instead of SQL Server's divide-by-zero error. Decimal division on the next line runs in
        // floating point, not in SQL Server's exact decimal arithmetic.
        if (b.Op == "/" && (t.K == TK.Int || t.K == TK.BigInt)) return "(" + ls + " / " + rs + ")";
        if (b.Op == "/" && t.K == TK.Dec) return "(CAST(" + ls + " AS REAL) / " + rs + ")";
        return "(" + ls + " " + b.Op + " " + rs + ")";
    }

    static string CastSql(string s, ST to, out ST t)
    {
        t = to;
        switch (to.K)
        {
            case TK.Str: return "TSTR(" + s + ")";
            // There is no range check. A value beyond int's range is kept, while SQL Server raises
            // an arithmetic overflow. The decimal cast rounds to the scale but ignores the
            // precision.
            case TK.Int: case TK.BigInt: return "CAST(TNUM(" + s + ") AS INTEGER)";
            case TK.Dec: return "ROUND(TNUM(" + s + "), " + to.Scale + ")";
            case TK.Float: return "CAST(TNUM(" + s + ") AS REAL)";
            case TK.Bit: return "TBIT(" + s + ")";
            case TK.Date: return "TDATE(" + s + ")";
            case TK.Bin: return "CAST(" + s + " AS BLOB)";
        }
        return s;
    }

    string FnSql(Fn f, Scope sc, out ST t)
    {
        var types = new List<ST>();
        var args = f.Args.Select(a => { var s = E(a, sc, out var at); types.Add(at); return s; }).ToList();
        string A(int k) => k < args.Count ? args[k] : "NULL";
        ST T0 = types.Count > 0 ? types[0] : ST.Unknown;
        switch (f.Name)
        {
            case "COUNT":
                t = ST.Int;
                return "COUNT(" + (f.StarArg ? "*" : (f.Distinct ? "DISTINCT " : "") + A(0)) + ")";
            // SQLite's AVG returns a fractional average over integers, while SQL Server truncates
            // it to an integer. The reported type still follows the argument.
            case "SUM": case "MAX": case "MIN": case "AVG":
                t = T0;
                return f.Name + "(" + (f.Distinct ? "DISTINCT " : "") + A(0) + ")";
            case "ISNULL": t = ST.Merge(T0, T0.K == TK.Unknown ? types[1] : T0); return "IFNULL(" + A(0) + ", " + Adjust(A(1), types[1], T0) + ")";
            case "COALESCE": t = types.Aggregate(ST.Unknown, ST.Merge); return "COALESCE(" + string.Join(", ", args) + ")";
            case "NULLIF": t = T0; return "NULLIF(" + A(0) + ", " + A(1) + ")";
            case "LEN": t = ST.Int; return "TLEN(" + A(0) + ")";
            case "REPLICATE": t = ST.Str; return "TREPLICATE(" + A(0) + ", " + A(1) + ")";
            case "LTRIM": case "RTRIM": t = ST.Str; return f.Name + "(TSTR(" + A(0) + "))";
            case "TRIM": t = ST.Str; return "trim(TSTR(" + A(0) + "))";
            case "UPPER": t = ST.Str; return "TUPPER(" + A(0) + ")";
            case "LOWER": t = ST.Str; return "TLOWER(" + A(0) + ")";
            case "SUBSTRING": t = ST.Str; return "substr(TSTR(" + A(0) + "), " + A(1) + ", " + A(2) + ")";
            case "LEFT": t = ST.Str; return "substr(TSTR(" + A(0) + "), 1, " + A(1) + ")";
            case "RIGHT": t = ST.Str; return "TRIGHT(" + A(0) + ", " + A(1) + ")";
            // SQLite's replace and instr compare case-sensitively, while SQL Server's REPLACE and
            // CHARINDEX follow the input's collation. The optional start position of CHARINDEX is
            // also dropped.
            case "REPLACE": t = ST.Str; return "replace(TSTR(" + A(0) + "), " + A(1) + ", " + A(2) + ")";
            case "CHARINDEX": t = ST.Int; return "instr(TSTR(" + A(1) + "), " + A(0) + ")";
            case "TRK": t = ST.Str; return "TRK(" + A(0) + ")";
            // ROUND's optional third argument, which makes SQL Server truncate instead of round,
            // is ignored.
            case "ABS": case "ROUND": t = T0; return f.Name + "(" + string.Join(", ", args.Take(2)) + ")";
            case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": t = ST.Date; return "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
            case "YEAR": t = ST.Int; return "CAST(strftime('%Y', TDATE(" + A(0) + ")) AS INTEGER)";
            case "MONTH": t = ST.Int; return "CAST(strftime('%m', TDATE(" + A(0) + ")) AS INTEGER)";
            case "DAY": t = ST.Int; return "CAST(strftime('%d', TDATE(" + A(0) + ")) AS INTEGER)";
            // IDENT_CURRENT ignores its table argument and gives the connection's last inserted
            // rowid, while SQL Server returns the last identity value of the named table from any
            // session.
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": t = new ST(TK.Dec) { Prec = 38, Scale = 0 }; return "last_insert_rowid()";
        }
        throw new SqlError(195, "'" + f.Name + "' is not a recognized built-in function name.");
    }

    string Column(Col c, Scope sc, out ST t)
    {
        for (var s = sc; s != null; s = s.Parent)
        {
            if (c.Qual == null && s.Aliases != null && s.Aliases.Contains(c.Name)) { t = ST.Unknown; return Quote(c.Name); }
            foreach (var src in s.Srcs)
            {
                if (c.Qual != null && !src.A.Eq(c.Qual)) continue;
                var col = src.C.FirstOrDefault(x => x.Name.Eq(c.Name));
                if (col == null) continue;
                t = col.T;
                return s.NoQualify ? Quote(col.Name) : Quote(src.A) + "." + Quote(col.Name);
            }
        }
        throw new SqlError(207, "Invalid column name '" + c.Name + "'.");
    }
}
