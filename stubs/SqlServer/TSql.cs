// Stand-in for Microsoft SQL Server: parses the T-SQL the program sends (SELECT/INSERT/UPDATE/DELETE,
// DECLARE/SET/IF/BEGIN..END, CREATE/ALTER TABLE) into a small syntax tree that Translate.cs turns into SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using static System.Globalization.CultureInfo;
using System.Text;

namespace SqlServer;
static class Ext { public static bool Eq(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

public class SqlError : Exception
{
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

enum TK { Unknown, Bit, Int, BigInt, Dec, Float, Date, Str, Bin }

/// <summary>A SQL Server column type (kind plus length / precision / scale).</summary>
class ST
{
    public TK K; public int Len; public int Prec = 18, Scale = 4; public bool Max;
    public ST(TK k) { K = k; }
    public static readonly ST Unknown = new ST(TK.Unknown), Int = new ST(TK.Int), Str = new ST(TK.Str), Date = new ST(TK.Date), Bit = new ST(TK.Bit);
    public bool Numeric => K == TK.Int || K == TK.BigInt || K == TK.Dec || K == TK.Float || K == TK.Bit;
    static readonly TK[] Order = { TK.Unknown, TK.Bin, TK.Str, TK.Bit, TK.Int, TK.BigInt, TK.Dec, TK.Float, TK.Date };
    /// <summary>SQL Server data type precedence: the higher of the two wins.</summary>
    public static ST Merge(ST a, ST b)
    {
        if (a == null || a.K == TK.Unknown) return b ?? Unknown;
        if (b == null || b.K == TK.Unknown) return a;
        if (a.K == b.K) return a.K == TK.Dec && b.Scale > a.Scale ? b : a;
        return Array.IndexOf(Order, a.K) >= Array.IndexOf(Order, b.K) ? a : b;
    }
    public static ST Parse(string name, List<string> args)
    {
        name = name.ToUpperInvariant();
        if (name.StartsWith("T_")) name = name.Substring(2);
        int p = name.IndexOf('(');
        if (p >= 0 && args == null)
        {
            args = new List<string>(name.Substring(p + 1).TrimEnd(')', ' ').Split(','));
            name = name.Substring(0, p).Trim();
        }
        ST t;
        switch (name)
        {
            case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": t = new ST(TK.Int); break;
            case "BIGINT": t = new ST(TK.BigInt); break;
            case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY":
                t = new ST(TK.Dec);
                if (name.EndsWith("MONEY")) t.Scale = 4;
                else if (args != null && args.Count > 0)
                {
                    int.TryParse(args[0].Trim(), out t.Prec);
                    t.Scale = args.Count > 1 && int.TryParse(args[1].Trim(), out var s) ? s : 0;
                }
                else t.Scale = 0;
                break;
            case "FLOAT": case "REAL": case "DOUBLE": t = new ST(TK.Float); break;
            case "DATETIME": case "SMALLDATETIME": case "DATE": case "DATETIME2": case "TIME": t = new ST(TK.Date); break;
            case "BIT": t = new ST(TK.Bit); break;
            case "IMAGE": case "VARBINARY": case "BINARY": case "TIMESTAMP": case "ROWVERSION": case "BLOB": t = new ST(TK.Bin); t.Max = true; break;
            default:
                t = new ST(TK.Str);
                if (args != null && args.Count > 0)
                {
                    if (args[0].Trim().Eq("MAX")) t.Max = true;
                    else int.TryParse(args[0].Trim(), out t.Len);
                }
                if (name == "TEXT" || name == "NTEXT" || name == "XML") t.Max = true;
                break;
        }
        return t;
    }
}

enum K { Id, QId, Str, Num, Param, Op, End }

class Tok
{
    public K K; public string S;
    public bool Is(string kw) => (K == K.Id || K == K.Op) && S.Eq(kw);
    public override string ToString() => S;
}

// ---------------------------------------------------------------- syntax tree
abstract class Expr { }
class Lit : Expr { public object V; }                                   // string, long, decimal or null
class Var : Expr { public string Name; }                                // @name / @@name
class Col : Expr { public string Qual; public string Name; }            // [qual.]name
class Star : Expr { public string Qual; }
class Fn : Expr { public string Name; public List<Expr> Args = new List<Expr>(); public bool Distinct; public bool StarArg; }
class Cast : Expr { public Expr E; public ST T; }
class Case : Expr { public Expr Operand; public List<Expr[]> Whens = new List<Expr[]>(); public Expr Else; }
class Bin : Expr { public string Op; public Expr L, R; }
class Un : Expr { public string Op; public Expr E; }
class IsNull : Expr { public Expr E; public bool Not; }
class In : Expr { public Expr E; public bool Not; public List<Expr> List; public Select Sub; }
class Between : Expr { public Expr E, Lo, Hi; public bool Not; }
class Exists : Expr { public Select Sub; }
class SubQ : Expr { public Select Sub; }

class TableName { public string Db, Table; public override string ToString() => (Db != null ? Db + ".." : "") + Table; }
class Source { public TableName Table; public Select Sub; public string Alias; public string Join; public Expr On; }
class Item { public Expr E; public string Alias; public string AssignVar; }
class Select
{
    public bool Distinct; public Expr Top; public List<Item> Items = new List<Item>(); public List<Source> From = new List<Source>();
    public Expr Where; public List<Expr> GroupBy = new List<Expr>(); public Expr Having;
    public List<Select> Union = new List<Select>(); public List<bool> UnionAll = new List<bool>();
    public List<KeyValuePair<Expr, bool>> OrderBy = new List<KeyValuePair<Expr, bool>>();
}

abstract class Stmt { }
class SelectStmt : Stmt { public Select S; }
class InsertStmt : Stmt { public TableName T; public List<string> Cols; public List<List<Expr>> Rows; public Select S; }
class UpdateStmt : Stmt { public TableName T; public List<KeyValuePair<string, Expr>> Sets = new List<KeyValuePair<string, Expr>>(); public List<Source> From = new List<Source>(); public Expr Where; }
class DeleteStmt : Stmt { public TableName T; public Expr Where; }
class DeclareStmt : Stmt { public List<Tuple<string, ST, Expr>> Vars = new List<Tuple<string, ST, Expr>>(); }
class SetVarStmt : Stmt { public string Name; public Expr E; }
class OptionStmt : Stmt { public string Name; public string Value; }
class IfStmt : Stmt { public Expr Cond; public Stmt Then, Else; }
class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }
class TranStmt : Stmt { public string Kind; }                          // BEGIN, COMMIT, ROLLBACK
class ReturnStmt : Stmt { }
class ColDef { public string Name; public ST T; public string TypeText; public bool NotNull, Identity, Pk, Unique; public Expr Default; }
class CreateTable : Stmt { public TableName T; public List<ColDef> Cols = new List<ColDef>(); public List<string> Pk; }
class AlterAdd : Stmt { public TableName T; public List<ColDef> Cols = new List<ColDef>(); }

// ---------------------------------------------------------------- tokenizer + parser
class Parser
{
    readonly List<Tok> t = new List<Tok>();
    int i;
    static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
        "SELECT","FROM","WHERE","GROUP","ORDER","HAVING","UNION","JOIN","INNER","LEFT","RIGHT","FULL","CROSS","OUTER","ON","AS",
        "INSERT","UPDATE","DELETE","SET","INTO","VALUES","AND","OR","NOT","IS","NULL","LIKE","IN","EXISTS","BETWEEN","CASE","WHEN",
        "THEN","ELSE","END","WITH","DECLARE","IF","BEGIN","COMMIT","ROLLBACK","EXEC","EXECUTE","PRINT","RETURN","CREATE","DROP",
        "ALTER","TRUNCATE","GO","TOP","DISTINCT","BY","ASC","DESC","USE","WHILE","OPTION","FOR" };

    public Parser(string sql)
    {
        int p = 0, n = sql.Length;
        while (p < n)
        {
            char c = sql[p];
            if (char.IsWhiteSpace(c)) { p++; continue; }
            if (c == '-' && p + 1 < n && sql[p + 1] == '-') { while (p < n && sql[p] != '\n') p++; continue; }
            // Block comments end at the first closing marker, so a nested comment ends early here,
            // unlike SQL Server, which lets block comments nest.
            if (c == '/' && p + 1 < n && sql[p + 1] == '*') { int e = sql.IndexOf("*/", p + 2, StringComparison.Ordinal); p = e < 0 ? n : e + 2; continue; }
            int start = p;
            if (c == '\'' || ((c == 'N' || c == 'n') && p + 1 < n && sql[p + 1] == '\''))
            {
                if (c != '\'') p++;
                var sb = new StringBuilder(); p++;
                while (true)
                {
                    if (p >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                    if (sql[p] == '\'') { if (p + 1 < n && sql[p + 1] == '\'') { sb.Append('\''); p += 2; continue; } p++; break; }
                    sb.Append(sql[p++]);
                }
                t.Add(new Tok { K = K.Str, S = sb.ToString() });
            }
            else if (c == '0' && p + 1 < n && (sql[p + 1] == 'x' || sql[p + 1] == 'X'))
            {
                p += 2;
                while (p < n && Uri.IsHexDigit(sql[p])) p++;
                t.Add(new Tok { K = K.Num, S = sql.Substring(start, p - start) });
            }
            else if (char.IsDigit(c) || (c == '.' && p + 1 < n && char.IsDigit(sql[p + 1])))
            {
                while (p < n && (char.IsDigit(sql[p]) || sql[p] == '.')) p++;
                if (p < n && (sql[p] == 'e' || sql[p] == 'E') && p + 1 < n && (char.IsDigit(sql[p + 1]) || sql[p + 1] == '-' || sql[p + 1] == '+')) { p += 2; while (p < n && char.IsDigit(sql[p])) p++; }
                t.Add(new Tok { K = K.Num, S = sql.Substring(start, p - start) });
            }
            else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
            {
                p++;
                while (p < n && (char.IsLetterOrDigit(sql[p]) || sql[p] == '_' || sql[p] == '@' || sql[p] == '#' || sql[p] == '$')) p++;
                t.Add(new Tok { K = c == '@' ? K.Param : K.Id, S = sql.Substring(start, p - start) });
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                // A bracketed identifier ends at the first ']', so a doubled ']]' inside it is not
                // read as a literal bracket, as SQL Server reads it.
                int e = sql.IndexOf(close, p + 1);
                if (e < 0) throw new SqlError(105, "Unclosed quoted identifier.");
                t.Add(new Tok { K = K.QId, S = sql.Substring(p + 1, e - p - 1) });
                p = e + 1;
            }
            else
            {
                string two = p + 1 < n ? sql.Substring(p, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>") { t.Add(new Tok { K = K.Op, S = two }); p += 2; }
                else if ("=<>+-*/%(),.;&|^~".IndexOf(c) >= 0) { t.Add(new Tok { K = K.Op, S = c.ToString() }); p++; }
                else throw new SqlError(102, "Incorrect syntax near '" + c + "'.");
            }
        }
        t.Add(new Tok { K = K.End, S = "" });
    }

    Tok Peek(int k = 0) => t[Math.Min(i + k, t.Count - 1)];
    Tok Next() => t[i < t.Count - 1 ? i++ : i];
    bool Is(string s, int k = 0) => Peek(k).Is(s);
    bool Accept(string s) { if (Is(s)) { i++; return true; } return false; }
    SqlError Err() { var x = Peek(); return new SqlError(102, x.K == K.End ? "Incorrect syntax near the end of the batch." : "Incorrect syntax near '" + x.S + "'."); }
    void Expect(string s) { if (!Accept(s)) throw Err(); }
    bool IsName(int k = 0) { var x = Peek(k); return x.K == K.QId || (x.K == K.Id && !Reserved.Contains(x.S)); }
    string Name() { var x = Peek(); if (x.K == K.QId || x.K == K.Id) { i++; return x.S; } throw Err(); }

    public List<Stmt> ParseBatch()
    {
        var list = new List<Stmt>();
        while (true)
        {
            while (Accept(";")) { }
            if (Peek().K == K.End) return list;
            list.Add(Statement());
        }
    }

    Stmt Statement()
    {
        while (Accept(";")) { }
        var x = Peek();
        if (x.Is("SELECT") || (x.Is("(") && Peek(1).Is("SELECT"))) return new SelectStmt { S = FullSelect() };
        if (x.Is("INSERT")) return Insert();
        if (x.Is("UPDATE")) return Update();
        if (x.Is("DELETE")) return Delete();
        if (x.Is("DECLARE")) return Declare();
        if (x.Is("SET")) return SetStmt();
        if (x.Is("IF"))
        {
            i++; var s = new IfStmt { Cond = Expression() };
            s.Then = Statement();
            while (Accept(";")) { }
            if (Accept("ELSE")) s.Else = Statement();
            return s;
        }
        if (x.Is("BEGIN"))
        {
            i++;
            if (Accept("TRAN") || Accept("TRANSACTION")) { if (IsName()) i++; return new TranStmt { Kind = "BEGIN" }; }
            var b = new Block();
            while (true) { while (Accept(";")) { } if (Accept("END")) break; if (Peek().K == K.End) throw Err(); b.Body.Add(Statement()); }
            return b;
        }
        if (x.Is("COMMIT") || x.Is("ROLLBACK"))
        {
            i++; if (Accept("TRAN") || Accept("TRANSACTION") || Accept("WORK")) { if (IsName()) i++; }
            return new TranStmt { Kind = x.S.ToUpperInvariant() };
        }
        if (x.Is("RETURN")) { i++; return new ReturnStmt(); }
        // PRINT parses its expression and then discards it as an empty block, so no message is
        // produced, unlike SQL Server, which sends the text to the client.
        if (x.Is("PRINT")) { i++; Expression(); return new Block(); }
        if (x.Is("CREATE")) return Create();
        if (x.Is("ALTER"))
        {
            i++; Expect("TABLE"); var a = new AlterAdd { T = Table() }; Expect("ADD");
            a.Cols = List(ColumnDef);
            return a;
        }
        // TRUNCATE TABLE becomes a plain DeleteStmt with no WHERE, so the tree no longer shows it
        // was a truncate; SQL Server's TRUNCATE also reseeds the table's identity column.
        if (x.Is("TRUNCATE")) { i++; Expect("TABLE"); return new DeleteStmt { T = Table() }; }
        // GO is accepted as an empty statement here, whereas SQL Server itself rejects GO: it is
        // only a batch separator for client tools.
        if (x.Is("GO")) { i++; return new Block(); }
        // EXEC always fails with error 2812, so no stored procedure can ever run here, whereas SQL
        // Server executes procedures that exist.
        if (x.Is("EXEC") || x.Is("EXECUTE")) throw new SqlError(2812, "Could not find stored procedure '" + Peek(1).S + "'.");
        // Any other leading word fails with error 102, including WITH for a common table
        // expression, WHILE and DROP, all of which SQL Server accepts.
        throw Err();
    }

    Stmt SetStmt()
    {
        i++;
        if (Peek().K == K.Param)
        {
            string n = Next().S;
            var op = Next().S;
            var e = Expression();
            if (op != "=") e = new Bin { Op = op.Substring(0, 1), L = new Var { Name = n }, R = e };
            return new SetVarStmt { Name = n, E = e };
        }
        string name = Name().ToUpperInvariant();
        var val = new StringBuilder();
        if (name == "TRANSACTION") { Expect("ISOLATION"); Expect("LEVEL"); while (Peek().K == K.Id && !Reserved.Contains(Peek().S) && (Is("READ") || Is("COMMITTED") || Is("UNCOMMITTED") || Is("REPEATABLE") || Is("SERIALIZABLE") || Is("SNAPSHOT"))) i++; }
        else
        {
            if (name == "IDENTITY_INSERT") Table();
            while (Accept(",")) Name();
            var v = Next(); val.Append(v.S);
        }
        return new OptionStmt { Name = name, Value = val.ToString().ToUpperInvariant() };
    }

    Stmt Declare()
    {
        i++; var d = new DeclareStmt();
        do
        {
            if (Peek().K != K.Param) throw Err();
            string n = Next().S; Accept("AS");
            var ty = TypeSpec(out _);
            Expr init = null;
            if (Accept("=")) init = Expression();
            d.Vars.Add(Tuple.Create(n, ty, init));
        } while (Accept(","));
        return d;
    }

    ST TypeSpec(out string text)
    {
        string n = Name();
        var sb = new StringBuilder(n.ToUpperInvariant());
        List<string> args = null;
        if (Is("("))
        {
            i++; args = new List<string>();
            while (!Accept(")")) { var a = Next(); if (a.K == K.End) throw Err(); if (a.S != ",") args.Add(a.S); }
            sb.Append("(").Append(string.Join(",", args)).Append(")");
        }
        text = sb.ToString();
        return ST.Parse(n, args);
    }

    TableName Table()
    {
        var parts = new List<string> { Name() };
        while (Is("."))
        {
            i++;
            if (Is(".")) { parts.Add(""); continue; }
            parts.Add(Name());
        }
        var tn = new TableName { Table = parts[parts.Count - 1] };
        if (parts.Count >= 3) tn.Db = parts[parts.Count - 3];
        return tn;
    }

    Stmt Create()
    {
        i++;
        Expect("TABLE");
        var ct = new CreateTable { T = Table() };
        Expect("(");
        do
        {
            if (Is(")")) break;
            if (Accept("CONSTRAINT")) Name();
            if (Accept("PRIMARY"))
            {
                Expect("KEY"); Accept("CLUSTERED"); Accept("NONCLUSTERED"); Expect("(");
                ct.Pk = new List<string>();
                do { ct.Pk.Add(Name()); if (!Accept("ASC")) Accept("DESC"); } while (Accept(","));
                Expect(")");
            }
            else if (Is("UNIQUE") || Is("FOREIGN") || Is("CHECK")) SkipConstraint();
            else ct.Cols.Add(ColumnDef());
        } while (Accept(","));
        Expect(")");
        return ct;
    }

    /// <summary>Skips tokens up to the next ',' or ')' outside parentheses.</summary>
    void SkipConstraint()
    {
        for (int depth = 0; Peek().K != K.End && !(depth == 0 && (Is(",") || Is(")"))); i++)
            depth += Is("(") ? 1 : Is(")") ? -1 : 0;
    }

    ColDef ColumnDef()
    {
        var c = new ColDef { Name = Name() };
        c.T = TypeSpec(out c.TypeText);
        while (true)
        {
            // Any IDENTITY(seed, increment) arguments are skipped, so only the flag survives,
            // whereas SQL Server starts and steps the column by those values.
            if (Accept("IDENTITY")) { if (Is("(")) SkipParens(); c.Identity = true; }
            else if (Accept("NOT")) { Expect("NULL"); c.NotNull = true; }
            else if (Accept("NULL")) { }
            else if (Accept("PRIMARY")) { Expect("KEY"); Accept("CLUSTERED"); Accept("NONCLUSTERED"); c.Pk = true; }
            else if (Accept("UNIQUE")) c.Unique = true;
            else if (Accept("CONSTRAINT")) Name();
            else if (Accept("DEFAULT")) c.Default = Primary();
            else if (Accept("COLLATE")) Name();
            else if (Is("CHECK") || Is("REFERENCES") || Is("FOREIGN")) { i++; SkipConstraint(); }
            else break;
        }
        return c;
    }

    Stmt Insert()
    {
        i++; Accept("INTO");
        var s = new InsertStmt { T = Table() };
        if (Is("WITH")) SkipHint();
        if (Is("(") && !Is("SELECT", 1)) { i++; s.Cols = List(ColumnName); Expect(")"); }
        if (Accept("VALUES"))
        {
            s.Rows = new List<List<Expr>>();
            do { Expect("("); s.Rows.Add(List(Expression)); Expect(")"); } while (Accept(","));
        }
        else if (Accept("DEFAULT")) { Expect("VALUES"); s.Rows = new List<List<Expr>> { new List<Expr>() }; }
        else s.S = FullSelect();
        return s;
    }

    List<T> List<T>(Func<T> one) { var l = new List<T>(); do l.Add(one()); while (Accept(",")); return l; }

    string ColumnName()
    {
        string n = Name();
        while (Accept(".")) n = Name();
        return n;
    }

    Stmt Update()
    {
        i++;
        var s = new UpdateStmt { T = Table() };
        if (Is("WITH")) SkipHint();
        Expect("SET");
        do
        {
            string c = ColumnName();
            var op = Next().S;
            var e = Expression();
            if (op != "=") e = new Bin { Op = op, L = new Col { Name = c }, R = e };
            s.Sets.Add(new KeyValuePair<string, Expr>(c, e));
        } while (Accept(","));
        if (Accept("FROM")) s.From = Sources();
        if (Accept("WHERE")) s.Where = Expression();
        return s;
    }

    Stmt Delete()
    {
        i++; Accept("FROM");
        var s = new DeleteStmt { T = Table() };
        if (Is("WITH")) SkipHint();
        // Only WHERE can follow the target, so SQL Server's DELETE t FROM t JOIN … form leaves a
        // stray FROM, which then fails as the next statement.
        if (Accept("WHERE")) s.Where = Expression();
        return s;
    }

    void SkipHint() { i++; SkipParens(); }   // WITH (NOLOCK) and other table hints

    public Select FullSelect()
    {
        Select s;
        if (Accept("(")) { s = FullSelect(); Expect(")"); }
        else s = Core();
        while (Is("UNION"))
        {
            i++; bool all = Accept("ALL");
            Select b;
            if (Accept("(")) { b = FullSelect(); Expect(")"); } else b = Core();
            s.Union.Add(b); s.UnionAll.Add(all);
        }
        if (Is("ORDER") && Is("BY", 1))
        {
            i += 2;
            s.OrderBy = List(() => { var e = Expression(); bool desc = Accept("DESC"); if (!desc) Accept("ASC"); return new KeyValuePair<Expr, bool>(e, desc); });
        }
        if (Is("OPTION")) { i++; SkipParens(); }
        return s;
    }

    void SkipParens()
    {
        Expect("(");
        for (int d = 1; d > 0; i++)
            if (Peek().K == K.End) throw Err(); else d += Is("(") ? 1 : Is(")") ? -1 : 0;
    }

    Select Core()
    {
        Expect("SELECT");
        var s = new Select();
        if (Accept("DISTINCT")) s.Distinct = true; else Accept("ALL");
        if (Accept("TOP"))
        {
            if (Accept("(")) { s.Top = Expression(); Expect(")"); }
            else { var n = Next(); s.Top = n.K == K.Param ? (Expr)new Var { Name = n.S } : new Lit { V = long.Parse(n.S, InvariantCulture) }; }
            // TOP … PERCENT is rejected here, while SQL Server returns that percentage of the
            // rows.
            if (Is("PERCENT")) throw new SqlError(102, "TOP PERCENT is not supported by the stand-in.");
        }
        s.Items = List(SelectItem);
        if (Accept("FROM")) s.From = Sources();
        if (Accept("WHERE")) s.Where = Expression();
        if (Is("GROUP") && Is("BY", 1)) { i += 2; s.GroupBy = List(Expression); }
        if (Accept("HAVING")) s.Having = Expression();
        return s;
    }

    Item SelectItem()
    {
        if (Is("*")) { i++; return new Item { E = new Star() }; }
        if (IsName() && Is(".", 1) && Is("*", 2)) { var q = Name(); i += 2; return new Item { E = new Star { Qual = q } }; }
        if (Peek().K == K.Param && Is("=", 1) && !Peek().S.StartsWith("@@")) { var v = Next().S; i++; return new Item { E = Expression(), AssignVar = v }; }
        if ((IsName() || Peek().K == K.Str) && Is("=", 1)) { var a = Next().S; i++; return new Item { E = Expression(), Alias = a }; }
        var it = new Item { E = Expression() };
        if (Accept("AS")) it.Alias = Peek().K == K.Str ? Next().S : Name();
        else if (IsName() || Peek().K == K.Str && !(Peek(1).Is("="))) it.Alias = Next().S;
        return it;
    }

    List<Source> Sources()
    {
        var list = new List<Source> { OneSource() };
        while (true)
        {
            string join = null;
            if (Accept(",")) join = "CROSS";
            else if (Accept("JOIN")) join = "INNER";
            else if (Is("INNER") && Is("JOIN", 1)) { i += 2; join = "INNER"; }
            else if (Is("LEFT") || Is("RIGHT") || Is("FULL"))
            {
                join = Next().S.ToUpperInvariant(); Accept("OUTER"); Expect("JOIN");
            }
            else if (Is("CROSS") && Is("JOIN", 1)) { i += 2; join = "CROSS"; }
            else break;
            var s = OneSource(); s.Join = join;
            if (join != "CROSS" && Accept("ON")) s.On = Expression();
            list.Add(s);
        }
        return list;
    }

    Source OneSource()
    {
        var s = new Source();
        if (Is("(") && Is("SELECT", 1)) { i++; s.Sub = FullSelect(); Expect(")"); }
        else
        {
            s.Table = Table();
            if (Is("(") && Peek(1).Is("NOLOCK")) { i--; SkipHint(); }
        }
        if (Is("WITH") && Is("(", 1)) SkipHint();
        if (Accept("AS")) s.Alias = Name();
        else if (IsName()) s.Alias = Name();
        if (Is("WITH") && Is("(", 1)) SkipHint();
        return s;
    }

    // ------------------------------------------------------------ expressions
    public Expr Expression() => Or();

    Expr Or()
    {
        var e = And();
        while (Accept("OR")) e = new Bin { Op = "OR", L = e, R = And() };
        return e;
    }

    Expr And()
    {
        var e = Not();
        while (Accept("AND")) e = new Bin { Op = "AND", L = e, R = Not() };
        return e;
    }

    Expr Not()
    {
        if (Accept("NOT")) return new Un { Op = "NOT", E = Not() };
        return Comparison();
    }

    Expr Comparison()
    {
        if (Is("EXISTS")) { i++; Expect("("); var sub = FullSelect(); Expect(")"); return new Exists { Sub = sub }; }
        var e = Additive();
        while (true)
        {
            var x = Peek();
            if (x.K == K.Op && (x.S == "=" || x.S == "<>" || x.S == "!=" || x.S == "<" || x.S == ">" || x.S == "<=" || x.S == ">=" || x.S == "!<" || x.S == "!>"))
            {
                i++;
                string op = x.S == "!=" ? "<>" : x.S == "!<" ? ">=" : x.S == "!>" ? "<=" : x.S;
                e = new Bin { Op = op, L = e, R = Additive() };
                continue;
            }
            if (x.Is("IS")) { i++; bool not = Accept("NOT"); Expect("NULL"); e = new IsNull { E = e, Not = not }; continue; }
            bool neg = false;
            if (x.Is("NOT") && (Is("LIKE", 1) || Is("IN", 1) || Is("BETWEEN", 1))) { i++; neg = true; }
            if (Accept("LIKE"))
            {
                e = new Bin { Op = "LIKE", L = e, R = Additive() };
                // The ESCAPE character is parsed and dropped, so wildcard characters after it are
                // not escaped, unlike in SQL Server.
                if (Accept("ESCAPE")) Additive();
                if (neg) e = new Un { Op = "NOT", E = e };
                continue;
            }
            if (Accept("BETWEEN"))
            {
                var lo = Additive(); Expect("AND"); var hi = Additive();
                e = new Between { E = e, Lo = lo, Hi = hi, Not = neg }; continue;
            }
            if (Accept("IN"))
            {
                Expect("(");
                var inn = new In { E = e, Not = neg };
                if (Is("SELECT")) inn.Sub = FullSelect(); else inn.List = List(Expression);
                Expect(")");
                e = inn; continue;
            }
            if (neg) throw Err();
            return e;
        }
    }

    Expr Additive()
    {
        var e = Mult();
        while (Is("+") || Is("-") || Is("&") || Is("|") || Is("^")) { var op = Next().S; e = new Bin { Op = op, L = e, R = Mult() }; }
        return e;
    }

    Expr Mult()
    {
        var e = Unary();
        while (Is("*") || Is("/") || Is("%")) { var op = Next().S; e = new Bin { Op = op, L = e, R = Unary() }; }
        return e;
    }

    Expr Unary()
    {
        if (Is("-") || Is("+") || Is("~"))
        {
            var op = Next().S; var e = Unary();
            if (op == "-" && e is Lit l && l.V is long lv) return new Lit { V = -lv };
            if (op == "-" && e is Lit l2 && l2.V is decimal dv) return new Lit { V = -dv };
            return op == "+" ? e : new Un { Op = op, E = e };
        }
        return Primary();
    }

    Expr Primary()
    {
        var x = Peek();
        switch (x.K)
        {
            case K.Str: i++; return new Lit { V = x.S };
            case K.Num:
                i++;
                if (x.S.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    var hex = x.S.Substring(2); if (hex.Length % 2 == 1) hex = "0" + hex;
                    var bytes = new byte[hex.Length / 2];
                    for (int k = 0; k < bytes.Length; k++) bytes[k] = Convert.ToByte(hex.Substring(k * 2, 2), 16);
                    return new Lit { V = bytes };
                }
                if (x.S.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(x.S, NumberStyles.None, InvariantCulture, out var lv)) return new Lit { V = lv };
                return new Lit { V = decimal.Parse(x.S, NumberStyles.Float, InvariantCulture) };
            case K.Param:
                i++;
                if (x.S.StartsWith("@@") && Is("(")) { i++; Expect(")"); }
                return new Var { Name = x.S };
            case K.End: throw Err();
        }
        if (x.Is("("))
        {
            i++;
            if (Is("SELECT")) { var sub = FullSelect(); Expect(")"); return new SubQ { Sub = sub }; }
            var e = Expression(); Expect(")"); return e;
        }
        if (x.Is("NULL")) { i++; return new Lit { V = null }; }
        if (x.Is("CASE"))
        {
            i++; var c = new Case();
            if (!Is("WHEN")) c.Operand = Expression();
            while (Accept("WHEN")) { var w = Expression(); Expect("THEN"); c.Whens.Add(new[] { w, Expression() }); }
            if (Accept("ELSE")) c.Else = Expression();
            Expect("END");
            return c;
        }
        // TRY_CAST yields the same Cast node as CAST, so the tree cannot tell them apart, whereas
        // SQL Server's TRY_CAST gives NULL instead of an error when the conversion fails.
        if ((x.Is("CAST") || x.Is("TRY_CAST")) && Is("(", 1))
        {
            i += 2; var e = Expression(); Expect("AS"); var ty = TypeSpec(out _); Expect(")");
            return new Cast { E = e, T = ty };
        }
        if ((x.Is("CONVERT") || x.Is("TRY_CONVERT")) && Is("(", 1))
        {
            i += 2; var ty = TypeSpec(out _); Expect(","); var e = Expression();
            // The style argument of CONVERT is parsed and dropped, so date and number formatting
            // styles have no effect, unlike in SQL Server.
            if (Accept(",")) Expression();
            Expect(")");
            return new Cast { E = e, T = ty };
        }
        if (x.K == K.Id && Reserved.Contains(x.S) && !Is("(", 1)) throw Err();
        // name, dotted name or function call
        var parts = new List<string> { Next().S };
        while (Is("."))
        {
            i++;
            if (Is(".")) { parts.Add(""); continue; }
            if (Is("*")) { i++; return new Star { Qual = parts[parts.Count - 1] }; }
            parts.Add(Name());
        }
        if (Is("("))
        {
            i++;
            var f = new Fn { Name = parts[parts.Count - 1].ToUpperInvariant() };
            if (Accept("*")) f.StarArg = true;
            else if (!Is(")"))
            {
                f.Distinct = Accept("DISTINCT");
                f.Args = List(Expression);
            }
            Expect(")");
            // Any function followed by OVER is rejected, whereas SQL Server supports window
            // functions and OVER clauses on aggregates.
            if (Is("OVER")) throw new SqlError(102, "Window functions are not supported by the stand-in.");
            return f;
        }
        return new Col { Name = parts[parts.Count - 1], Qual = parts.Count > 1 ? parts[parts.Count - 2] : null };
    }
}
