// Stand-in for SQL Server: turns a T-SQL batch into statements that SQLite runs. It splits the
// batch into statements (T-SQL needs no ';' between them), keeps IF/ELSE, BEGIN/END, DECLARE,
// SET/SELECT @var and transaction statements for the session to run, and rewrites the T-SQL
// forms that 002 uses: [names], dbo., N'..', 0x.. literals, TOP n, GETDATE(), SCOPE_IDENTITY(),
// @@IDENTITY, @@ROWCOUNT, ISNULL, LEN, CONVERT/CAST, INSERT/DELETE without INTO/FROM,
// OUTPUT INSERTED/DELETED, STUFF((SELECT ',' + x ... FOR XML PATH('')),1,1,'') and CREATE TABLE
// types (IDENTITY, (max), case-insensitive text). CREATE/DROP/BACKUP/RESTORE DATABASE are kept for
// the session to carry out on the files, DBCC SHRINKDATABASE becomes VACUUM, and sys.database_files
// is the session's view of its file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TK { Word, Quoted, Str, Num, Blob, Var, Op, LParen, RParen, Comma, Semi, Dot, Raw }

    internal sealed class Tok
    {
        public TK Kind;
        public string Text;
        public Tok(TK k, string t) { Kind = k; Text = t; }
        public bool Is(string word) => (Kind == TK.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public string Name => Kind == TK.Quoted || Kind == TK.Word ? Text : null;
        public override string ToString() => Text;
    }

    internal abstract class Stmt { }

    internal sealed class SqlStmt : Stmt
    {
        public string Sql;
        public int CurCmd;
        public string Table;
        public List<string> AssignVars;
        public Dictionary<int, string> HintByIndex = new Dictionary<int, string>();
        public Dictionary<string, string> HintByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> TableColumns; // CREATE TABLE: column -> T-SQL type
        public HashSet<string> IdentityColumns;
    }

    internal sealed class IfStmt : Stmt { public string CondSql; public List<Stmt> Then = new List<Stmt>(), Else = new List<Stmt>(); }
    internal sealed class DeclareStmt : Stmt { public List<KeyValuePair<string, string>> Vars = new List<KeyValuePair<string, string>>(); }
    internal sealed class TranStmt : Stmt { public string Kind; }
    internal sealed class UseStmt : Stmt { public string Database; }
    internal sealed class ReturnStmt : Stmt { }
    internal sealed class NoopStmt : Stmt { public bool? FmtOnly; }
    internal sealed class ExecStmt : Stmt { public string Name; public List<KeyValuePair<string, string>> Args = new List<KeyValuePair<string, string>>(); }
    internal sealed class BulkStmt : Stmt { public string Table; }
    /// <summary>CREATE, DROP, BACKUP or RESTORE DATABASE: the name as written or the SQL of its value, and the backup file's.</summary>
    internal sealed class DatabaseStmt : Stmt { public string Kind, Name, NameSql, FileSql; public bool Replace, IfExists; }

    internal static class Translator
    {
        private const string Now = "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
        private const string UtcNow = "(strftime('%Y-%m-%d %H:%M:%f','now'))";

        private static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "INSERT", "UPDATE", "DELETE", "DECLARE", "IF", "ELSE", "BEGIN", "END", "COMMIT", "ROLLBACK", "RETURN",
            "PRINT", "USE", "TRUNCATE", "CREATE", "DROP", "ALTER", "WHILE", "EXEC", "EXECUTE", "SET", "SELECT",
            "BACKUP", "RESTORE", "DBCC",
        };

        #region tokens
        public static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                // A block comment ends at the first closing mark here, while SQL Server lets block
                // comments nest, so the tail of a nested comment stays in the token stream.
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder("'");
                    i++;
                    while (i < n)
                    {
                        if (s[i] == '\'' && i + 1 < n && s[i + 1] == '\'') { sb.Append("''"); i += 2; continue; }
                        if (s[i] == '\'') { i++; break; }
                        sb.Append(s[i++]);
                    }
                    sb.Append('\'');
                    list.Add(new Tok(TK.Str, sb.ToString()));
                    continue;
                }
                if (c == '[')
                {
                    // A bracketed name ends at the first ']': SQL Server reads ']]' inside
                    // brackets as one ']', which this tokenizer does not.
                    int e = s.IndexOf(']', i);
                    if (e < 0) e = n;
                    list.Add(new Tok(TK.Quoted, s.Substring(i + 1, e - i - 1)));
                    i = e + 1;
                    continue;
                }
                if (c == '"')
                {
                    int e = s.IndexOf('"', i + 1);
                    if (e < 0) e = n;
                    list.Add(new Tok(TK.Quoted, s.Substring(i + 1, e - i - 1)));
                    i = e + 1;
                    continue;
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int st = i + 2; i = st;
                    while (i < n && Uri.IsHexDigit(s[i])) i++;
                    string hex = s.Substring(st, i - st);
                    if (hex.Length % 2 == 1) hex = "0" + hex;
                    list.Add(new Tok(TK.Blob, "X'" + hex + "'"));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok(TK.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@')
                {
                    int st = i; i++;
                    if (i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++;
                    list.Add(new Tok(TK.Var, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int st = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++;
                    list.Add(new Tok(TK.Word, s.Substring(st, i - st)));
                    continue;
                }
                switch (c)
                {
                    case '(': list.Add(new Tok(TK.LParen, "(")); i++; continue;
                    case ')': list.Add(new Tok(TK.RParen, ")")); i++; continue;
                    case ',': list.Add(new Tok(TK.Comma, ",")); i++; continue;
                    case ';': list.Add(new Tok(TK.Semi, ";")); i++; continue;
                    case '.': list.Add(new Tok(TK.Dot, ".")); i++; continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : null;
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "+=" || two == "-=")
                {
                    list.Add(new Tok(TK.Op, two)); i += 2; continue;
                }
                list.Add(new Tok(TK.Op, c.ToString()));
                i++;
            }
            return list;
        }

        public static string Join(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                bool space = prev != null && t.Kind != TK.Dot && prev.Kind != TK.Dot && prev.Kind != TK.LParen && t.Kind != TK.RParen && t.Kind != TK.Comma;
                if (prev != null && t.Kind == TK.LParen && prev.Kind == TK.Word && !Starters.Contains(prev.Text) && !IsKeywordBeforeParen(prev.Text))
                    space = false;
                if (space) sb.Append(' ');
                sb.Append(t.Kind == TK.Quoted ? "\"" + t.Text + "\"" : t.Text);
                prev = t;
            }
            return sb.ToString();
        }

        private static bool IsKeywordBeforeParen(string w)
        {
            switch (w.ToUpperInvariant())
            {
                case "IN": case "EXISTS": case "AS": case "ON": case "AND": case "OR": case "NOT": case "VALUES": case "FROM": case "JOIN": case "WHERE": case "THEN": case "ELSE": case "WHEN": case "KEY":
                    return true;
            }
            return false;
        }
        #endregion

        #region statements
        [ThreadStatic] private static Dictionary<string, string> _declared;

        public static List<Stmt> Parse(string batch)
        {
            var toks = Tokenize(batch);
            _declared = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int pos = 0;
            var list = new List<Stmt>();
            while (pos < toks.Count)
            {
                var s = ParseStatement(toks, ref pos);
                if (s != null) list.Add(s);
            }
            return list;
        }

        private static Stmt ParseStatement(List<Tok> t, ref int pos)
        {
            while (pos < t.Count && t[pos].Kind == TK.Semi) pos++;
            if (pos >= t.Count) return null;
            var first = t[pos];
            if (first.Is("IF"))
            {
                pos++;
                int st = pos, depth = 0;
                while (pos < t.Count)
                {
                    var x = t[pos];
                    if (x.Kind == TK.LParen) depth++;
                    else if (x.Kind == TK.RParen) depth--;
                    else if (depth == 0 && x.Kind == TK.Word && Starters.Contains(x.Text) && pos > st) break;
                    pos++;
                }
                var ifs = new IfStmt { CondSql = "SELECT CASE WHEN " + Join(Transform(t.GetRange(st, pos - st))) + " THEN 1 ELSE 0 END" };
                ParseBody(t, ref pos, ifs.Then);
                while (pos < t.Count && t[pos].Kind == TK.Semi) pos++;
                if (pos < t.Count && t[pos].Is("ELSE"))
                {
                    pos++;
                    ParseBody(t, ref pos, ifs.Else);
                }
                return ifs;
            }
            if (first.Is("BEGIN") && pos + 1 < t.Count && (t[pos + 1].Is("TRAN") || t[pos + 1].Is("TRANSACTION")))
            {
                pos += 2;
                SkipName(t, ref pos);
                return new TranStmt { Kind = "BEGIN" };
            }
            if (first.Is("COMMIT") || first.Is("ROLLBACK"))
            {
                pos++;
                if (pos < t.Count && (t[pos].Is("TRAN") || t[pos].Is("TRANSACTION") || t[pos].Is("WORK"))) pos++;
                SkipName(t, ref pos);
                return new TranStmt { Kind = first.Text.ToUpperInvariant() };
            }
            if (first.Is("BEGIN"))
            {
                var block = new List<Stmt>();
                ParseBody(t, ref pos, block);
                return block.Count == 1 ? block[0] : new IfStmt { CondSql = null, Then = block };
            }
            if (first.Is("DECLARE"))
            {
                pos++;
                var d = new DeclareStmt();
                while (pos < t.Count && t[pos].Kind == TK.Var)
                {
                    string name = t[pos++].Text;
                    int st = pos, depth = 0;
                    if (pos < t.Count && t[pos].Is("AS")) { pos++; st = pos; }
                    if (pos < t.Count) _declared[name] = t[pos].Text + (pos + 1 < t.Count && t[pos + 1].Kind == TK.LParen ? Join(t.GetRange(pos + 1, CloseParen(t, pos + 1) - pos)) : "");
                    string init = null;
                    while (pos < t.Count)
                    {
                        var x = t[pos];
                        if (x.Kind == TK.LParen) depth++;
                        else if (x.Kind == TK.RParen) depth--;
                        else if (depth == 0 && (x.Kind == TK.Comma || x.Kind == TK.Semi || (x.Kind == TK.Word && Starters.Contains(x.Text)))) break;
                        else if (depth == 0 && x.Kind == TK.Op && x.Text == "=")
                        {
                            int es = ++pos;
                            pos = StatementEnd(t, pos, "SELECT", true);
                            init = "SELECT " + Join(Transform(t.GetRange(es, pos - es)));
                            break;
                        }
                        pos++;
                    }
                    d.Vars.Add(new KeyValuePair<string, string>(name, init));
                    if (pos < t.Count && t[pos].Kind == TK.Comma) pos++;
                }
                return d;
            }
            if (first.Is("SET"))
            {
                pos++;
                if (pos < t.Count && t[pos].Kind == TK.Var)
                {
                    string name = t[pos++].Text;
                    pos++; // =
                    int es = pos;
                    pos = StatementEnd(t, pos, "SELECT", true);
                    return new SqlStmt { Sql = "SELECT " + Join(Transform(t.GetRange(es, pos - es))), AssignVars = new List<string> { name }, CurCmd = 0xC1 };
                }
                var noop = new NoopStmt(); // SET NOCOUNT ON, SET DATEFORMAT ..., ...
                // Of the SET options only FMTONLY's value is kept; NOCOUNT, DATEFORMAT and the
                // rest change nothing here, whereas SQL Server applies them to the session.
                if (pos + 1 < t.Count && t[pos].Is("FMTONLY")) noop.FmtOnly = t[pos + 1].Is("ON");
                pos = StatementEnd(t, pos, "SET", false);
                return noop;
            }
            if (first.Is("USE"))
            {
                pos++;
                var u = new UseStmt { Database = t[pos++].Text };
                return u;
            }
            if (first.Is("RETURN")) { pos++; return new ReturnStmt(); }
            if (first.Is("EXEC") || first.Is("EXECUTE"))
            {
                // EXEC [db.schema.]name [@p =] value, ...: a procedure of the schema or sp_tablecollations_100.
                int st = ++pos;
                pos = StatementEnd(t, pos, "EXEC", false);
                var call = t.GetRange(st, pos - st);
                int k = 0;
                while (k < call.Count && (call[k].Kind == TK.Dot || (k + 1 < call.Count && call[k + 1].Kind == TK.Dot))) k++;
                var ex = new ExecStmt { Name = call[k].Name };
                foreach (var a in SplitList(call, k + 1))
                {
                    if (a.Count >= 2 && a[0].Kind == TK.Var && a[1].Kind == TK.Op && a[1].Text == "=")
                        ex.Args.Add(new KeyValuePair<string, string>(a[0].Text, "SELECT " + Join(Transform(a.GetRange(2, a.Count - 2).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList()))));
                    else if (a.Count > 0)
                        ex.Args.Add(new KeyValuePair<string, string>(null, "SELECT " + Join(Transform(a.Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList()))));
                }
                return ex;
            }
            if (first.Is("INSERT") && pos + 1 < t.Count && t[pos + 1].Is("BULK"))
            {
                int st = pos + 2;
                pos = StatementEnd(t, pos + 1, "INSERT BULK", false);
                int k = st;
                while (k + 1 < t.Count && t[k + 1].Kind == TK.Dot) k += 2;
                return new BulkStmt { Table = t[k].Name };
            }
            if (pos + 1 < t.Count && t[pos + 1].Is("DATABASE") && (first.Is("CREATE") || first.Is("DROP") || first.Is("BACKUP") || first.Is("RESTORE")))
            {
                // CREATE DATABASE name | DROP DATABASE [IF EXISTS] name | BACKUP DATABASE name TO DISK = file [WITH ...]
                // | RESTORE DATABASE name FROM DISK = file [WITH REPLACE, MOVE ...]
                int st = pos + 2;
                pos = StatementEnd(t, st + 1, first.Text, false);
                var call = t.GetRange(st, pos - st);
                var d = new DatabaseStmt { Kind = first.Text.ToUpperInvariant() };
                int k = 0;
                if (d.Kind == "DROP" && call.Count > 2 && call[0].Is("IF") && call[1].Is("EXISTS")) { d.IfExists = true; k = 2; }
                if (call[k].Kind == TK.Word || call[k].Kind == TK.Quoted) d.Name = call[k].Text;
                else d.NameSql = "SELECT " + Join(Transform(new List<Tok> { call[k] }));
                int disk = call.FindIndex(x => x.Is("DISK"));
                if (disk > 0) d.FileSql = "SELECT " + Join(Transform(new List<Tok> { call[disk + 2] }));
                d.Replace = call.Any(x => x.Is("REPLACE"));
                return d;
            }
            if (first.Is("DBCC") && pos + 1 < t.Count && t[pos + 1].Is("SHRINKDATABASE"))
            {
                // DBCC SHRINKDATABASE (...): the file rewritten without its free pages.
                pos = StatementEnd(t, pos + 1, "DBCC", false);
                return new IfStmt { Then = { new SqlStmt { Sql = "VACUUM" }, new SqlStmt { Sql = "PRAGMA wal_checkpoint(TRUNCATE)" } } };
            }
            // PRINT sends no message here, unlike SQL Server, which returns the printed text to
            // the client as an informational message.
            if (first.Is("PRINT")) { pos = StatementEnd(t, pos + 1, "PRINT", false); return new NoopStmt(); }
            if (first.Is("END") || first.Is("ELSE")) { pos++; return null; }

            int start = pos;
            pos = StatementEnd(t, pos + 1, first.Text, false);
            return TranslateStatement(t.GetRange(start, pos - start));
        }

        private static void SkipName(List<Tok> t, ref int pos)
        {
            if (pos < t.Count && (t[pos].Kind == TK.Word || t[pos].Kind == TK.Var) && !Starters.Contains(t[pos].Text)) pos++;
        }

        private static void ParseBody(List<Tok> t, ref int pos, List<Stmt> into)
        {
            while (pos < t.Count && t[pos].Kind == TK.Semi) pos++;
            if (pos < t.Count && t[pos].Is("BEGIN") && !(pos + 1 < t.Count && (t[pos + 1].Is("TRAN") || t[pos + 1].Is("TRANSACTION"))))
            {
                pos++;
                while (pos < t.Count)
                {
                    while (pos < t.Count && t[pos].Kind == TK.Semi) pos++;
                    if (pos >= t.Count) break;
                    if (t[pos].Is("END")) { pos++; break; }
                    var s = ParseStatement(t, ref pos);
                    if (s != null) into.Add(s);
                }
                return;
            }
            var one = ParseStatement(t, ref pos);
            if (one != null) into.Add(one);
        }

        /// <summary>The index after the statement that starts with keyword first (its first token is before pos).</summary>
        private static int StatementEnd(List<Tok> t, int pos, string first, bool expression)
        {
            int depth = 0, caseDepth = 0;
            bool seenSet = false, seenValues = false, seenSelect = first.Equals("SELECT", StringComparison.OrdinalIgnoreCase) || expression;
            bool isCreate = first.Equals("CREATE", StringComparison.OrdinalIgnoreCase) || first.Equals("WITH", StringComparison.OrdinalIgnoreCase);
            for (; pos < t.Count; pos++)
            {
                var x = t[pos];
                if (x.Kind == TK.LParen) { depth++; continue; }
                if (x.Kind == TK.RParen) { depth--; continue; }
                if (depth > 0) continue;
                if (x.Kind == TK.Semi) return pos;
                if (x.Kind != TK.Word) continue;
                if (x.Is("CASE")) { caseDepth++; continue; }
                if (caseDepth > 0 && x.Is("END")) { caseDepth--; continue; }
                if (caseDepth > 0 && x.Is("ELSE")) continue;
                if (x.Is("VALUES")) { seenValues = true; continue; }
                if (!Starters.Contains(x.Text)) continue;
                if (x.Is("SET") && first.Equals("UPDATE", StringComparison.OrdinalIgnoreCase) && !seenSet) { seenSet = true; continue; }
                if (x.Is("SELECT"))
                {
                    var prev = t[pos - 1];
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Kind == TK.LParen) continue;
                    if (first.Equals("INSERT", StringComparison.OrdinalIgnoreCase) && !seenValues && !seenSelect) { seenSelect = true; continue; }
                    if (isCreate && !seenSelect) { seenSelect = true; continue; }
                }
                if (isCreate && !x.Is("CREATE") && !x.Is("DROP") && !x.Is("INSERT") && !x.Is("SELECT") && !x.Is("UPDATE") && !x.Is("DELETE")) continue;
                return pos;
            }
            return pos;
        }
        #endregion

        #region rewriting
        private static SqlStmt TranslateStatement(List<Tok> t)
        {
            var s = new SqlStmt();
            var first = t[0];
            if (first.Is("CREATE") && t.Count > 2 && t[1].Is("TABLE"))
                return CreateTable(t);
            int select = IndexOfWord(t, "SELECT", 1);
            if (first.Is("CREATE") && t.Count > 3 && t[1].Is("VIEW") && select > 0)
            {
                // A view's CAST/CONVERT columns keep their T-SQL types, as a table's columns do.
                var view = new SqlStmt();
                SelectList(t.GetRange(select, t.Count - select), view);
                SkipDbo(t, 2);
                s.Table = t[2].Name;
                s.TableColumns = view.HintByName;
                s.IdentityColumns = new HashSet<string>();
            }
            else if (first.Is("SELECT"))
            {
                s.CurCmd = 0xC1;
                SelectList(t, s);
                s.Table = FromTable(t);
            }
            else if (first.Is("INSERT"))
            {
                s.CurCmd = 0xC3;
                int p = 1;
                if (!t[p].Is("INTO")) t.Insert(p, new Tok(TK.Word, "INTO"));
                p++;
                SkipDbo(t, p);
                s.Table = t[p].Name;
                Output(t, "INSERTED");
            }
            else if (first.Is("DELETE"))
            {
                s.CurCmd = 0xC4;
                if (!t[1].Is("FROM"))
                {
                    int from = IndexOfWord(t, "FROM", 1);
                    if (from > 0 && JoinDelete(t, from, out var rewritten))
                        t = rewritten;
                    else
                        t.Insert(1, new Tok(TK.Word, "FROM"));
                }
                SkipDbo(t, 2);
                s.Table = t[2].Name;
                Output(t, "DELETED");
            }
            else if (first.Is("UPDATE"))
            {
                s.CurCmd = 0xC5;
                SkipDbo(t, 1);
                s.Table = t[1].Name;
                Output(t, "INSERTED");
            }
            else if (first.Is("TRUNCATE"))
            {
                s.CurCmd = 0xC4;
                // Unlike SQL Server's TRUNCATE TABLE, a DELETE in SQLite does not reset an
                // AUTOINCREMENT counter, so new identity values go on after the highest one given
                // before.
                t = new List<Tok> { new Tok(TK.Word, "DELETE"), new Tok(TK.Word, "FROM"), t[t.Count - 1] };
            }
            s.Sql = Join(Transform(t));
            return s;
        }

        private static void SkipDbo(List<Tok> t, int p)
        {
            if (p + 1 < t.Count && t[p].Name != null && t[p].Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[p + 1].Kind == TK.Dot)
                t.RemoveRange(p, 2);
        }

        private static int IndexOfWord(List<Tok> t, string w, int from)
        {
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
                else if (depth == 0 && t[i].Is(w)) return i;
            }
            return -1;
        }

        /// <summary>OUTPUT INSERTED.*/DELETED.* (or a column list) becomes RETURNING at the end.</summary>
        private static void Output(List<Tok> t, string prefix)
        {
            int o = IndexOfWord(t, "OUTPUT", 1);
            if (o < 0) return;
            int e = o + 1;
            var ret = new List<Tok> { new Tok(TK.Word, "RETURNING") };
            while (e < t.Count)
            {
                if (e + 2 < t.Count && (t[e].Is("INSERTED") || t[e].Is("DELETED")) && t[e + 1].Kind == TK.Dot)
                {
                    ret.Add(t[e + 2]);
                    e += 3;
                    if (e < t.Count && t[e].Kind == TK.Comma) { ret.Add(t[e]); e++; continue; }
                }
                break;
            }
            t.RemoveRange(o, e - o);
            t.AddRange(ret);
        }

        /// <summary>
        /// DELETE a [OUTPUT ...] FROM tbl a INNER JOIN src b ON ... [WHERE ...]
        /// becomes DELETE FROM tbl WHERE rowid IN (SELECT a.rowid FROM tbl a INNER JOIN src b ON ... [WHERE ...]) [OUTPUT ...].
        /// </summary>
        private static bool JoinDelete(List<Tok> t, int from, out List<Tok> result)
        {
            result = null;
            string target = t[1].Name;
            int p = from + 1;
            SkipDbo(t, p);
            if (target == null || p >= t.Count) return false;
            Tok table = t[p];
            Tok alias = p + 1 < t.Count && (t[p + 1].Kind == TK.Word || t[p + 1].Kind == TK.Quoted) && !IsClauseWord(t[p + 1]) ? t[p + 1] : null;
            if (!string.Equals(target, table.Name, StringComparison.OrdinalIgnoreCase) && !(alias != null && string.Equals(target, alias.Name, StringComparison.OrdinalIgnoreCase)))
                return false;
            var outp = t.GetRange(2, from - 2);
            var r = new List<Tok> { new Tok(TK.Word, "DELETE"), new Tok(TK.Word, "FROM"), table, new Tok(TK.Word, "WHERE"), new Tok(TK.Word, "rowid"), new Tok(TK.Word, "IN"), new Tok(TK.LParen, "("), new Tok(TK.Word, "SELECT"), new Tok(TK.Quoted, target), new Tok(TK.Dot, "."), new Tok(TK.Word, "rowid") };
            r.AddRange(t.GetRange(from, t.Count - from));
            r.Add(new Tok(TK.RParen, ")"));
            r.AddRange(outp);
            result = r;
            return true;
        }

        private static bool IsClauseWord(Tok x)
        {
            return x.Is("INNER") || x.Is("LEFT") || x.Is("RIGHT") || x.Is("JOIN") || x.Is("WHERE") || x.Is("ON") || x.Is("CROSS") || x.Is("OUTER") || x.Is("OUTPUT");
        }

        private static string FromTable(List<Tok> t)
        {
            int f = IndexOfWord(t, "FROM", 1);
            if (f < 0 || f + 1 >= t.Count) return null;
            int p = f + 1;
            if (p + 2 < t.Count && t[p].Name != null && t[p].Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[p + 1].Kind == TK.Dot) p += 2;
            return t[p].Name;
        }

        /// <summary>Reads the outer select list: type hints of CAST/CONVERT items and @var = targets.</summary>
        private static void SelectList(List<Tok> t, SqlStmt s)
        {
            int p = 1;
            if (p < t.Count && (t[p].Is("DISTINCT") || t[p].Is("ALL"))) p++;
            if (p < t.Count && t[p].Is("TOP")) { p++; if (t[p].Kind == TK.LParen) p = CloseParen(t, p) + 1; else p++; }
            int end = IndexOfWord(t, "FROM", p);
            if (end < 0) end = t.Count;
            var items = new List<KeyValuePair<int, int>>();
            int st = p, depth = 0;
            for (int i = p; i <= end; i++)
            {
                if (i == end || (depth == 0 && t[i].Kind == TK.Comma)) { items.Add(new KeyValuePair<int, int>(st, i)); st = i + 1; continue; }
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
            }
            bool star = false;
            for (int k = items.Count - 1; k >= 0; k--)
            {
                int a = items[k].Key, b = items[k].Value;
                if (b - a >= 2 && t[a].Kind == TK.Var && t[a + 1].Kind == TK.Op && t[a + 1].Text == "=")
                {
                    if (s.AssignVars == null) s.AssignVars = new List<string>();
                    s.AssignVars.Insert(0, t[a].Text);
                    t.RemoveRange(a, 2);
                }
            }
            // recompute after removals
            items.Clear(); st = p; depth = 0;
            end = IndexOfWord(t, "FROM", p); if (end < 0) end = t.Count;
            for (int i = p; i <= end; i++)
            {
                if (i == end || (depth == 0 && t[i].Kind == TK.Comma)) { items.Add(new KeyValuePair<int, int>(st, i)); st = i + 1; continue; }
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
            }
            for (int k = 0; k < items.Count; k++)
            {
                int a = items[k].Key, b = items[k].Value;
                if (b <= a) continue;
                if (t[b - 1].Kind == TK.Op && t[b - 1].Text == "*") star = true;
                string type = null;
                if (t[a].Is("CAST") && t[a + 1].Kind == TK.LParen)
                {
                    int close = CloseParen(t, a + 1);
                    int asPos = LastWordAtDepth(t, a + 2, close, "AS");
                    if (asPos > 0) type = Join(t.GetRange(asPos + 1, close - asPos - 1));
                }
                else if (t[a].Is("CONVERT") && t[a + 1].Kind == TK.LParen)
                {
                    int close = CloseParen(t, a + 1);
                    var args = SplitArgs(t, a + 1, close);
                    type = Join(args[0]);
                }
                else if (t[a].Is("COUNT") && b - a >= 3 && t[a + 1].Kind == TK.LParen) type = "int";
                else if ((t[a].Is("MAX") || t[a].Is("MIN")) && b - a >= 4 && t[a + 1].Kind == TK.LParen && t[a + 3].Kind == TK.RParen) type = Database.TypeOf(FromTable(t), t[a + 2].Name, out _);
                else if (t[a].Kind == TK.Var && _declared != null) _declared.TryGetValue(t[a].Text, out type);
                if (type == null) continue;
                string alias = null;
                if (b - a >= 2 && t[b - 2].Is("AS")) alias = t[b - 1].Name;
                else if (t[b - 1].Kind == TK.Word || t[b - 1].Kind == TK.Quoted) alias = t[b - 1].Name;
                if (alias != null) s.HintByName[alias] = type;
                if (!star) s.HintByIndex[k] = type;
            }
        }

        private static int LastWordAtDepth(List<Tok> t, int from, int to, string w)
        {
            int depth = 0, found = -1;
            for (int i = from; i < to; i++)
            {
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
                else if (depth == 0 && t[i].Is(w)) found = i;
            }
            return found;
        }

        private static int CloseParen(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        private static List<List<Tok>> SplitList(List<Tok> t, int from)
        {
            var list = new List<List<Tok>>();
            int depth = 0, st = from;
            for (int i = from; i <= t.Count; i++)
            {
                if (i == t.Count || (depth == 0 && t[i].Kind == TK.Comma)) { if (i > st) list.Add(t.GetRange(st, i - st)); st = i + 1; continue; }
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
            }
            return list;
        }

        private static List<List<Tok>> SplitArgs(List<Tok> t, int open, int close)
        {
            var args = new List<List<Tok>>();
            int depth = 0, st = open + 1;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].Kind == TK.LParen) depth++;
                else if (t[i].Kind == TK.RParen) depth--;
                else if (depth == 0 && t[i].Kind == TK.Comma) { args.Add(t.GetRange(st, i - st)); st = i + 1; }
            }
            args.Add(t.GetRange(st, close - st));
            return args;
        }

        private static string SqliteCastType(string tsqlType)
        {
            var c = Column.FromSqlType("", tsqlType);
            switch (c.Kind)
            {
                case ColKind.Int: case ColKind.Bit: return "INTEGER";
                case ColKind.Float: return "REAL";
                case ColKind.Decimal: return c.Scale == 0 || tsqlType.Replace(" ", "").EndsWith(",0)") ? "INTEGER" : "REAL";
                case ColKind.Binary: return "BLOB";
                default: return "TEXT";
            }
        }

        /// <summary>Rewrites the T-SQL forms of a token list into SQLite's.</summary>
        public static List<Tok> Transform(List<Tok> t)
        {
            var o = new List<Tok>();
            var limits = new List<KeyValuePair<int, string>>(); // depth -> LIMIT n
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                Tok next = i + 1 < t.Count ? t[i + 1] : null;
                if (x.Name != null && x.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next != null && next.Kind == TK.Dot) { i++; continue; }
                if (x.Is("sys") && next != null && next.Kind == TK.Dot && i + 2 < t.Count && t[i + 2].Is("database_files"))
                { o.Add(new Tok(TK.Raw, "__standin_database_files")); i += 2; continue; }
                if (x.Kind == TK.LParen) { depth++; o.Add(x); continue; }
                if (x.Kind == TK.RParen)
                {
                    for (int k = limits.Count - 1; k >= 0; k--)
                        if (limits[k].Key == depth) { o.Add(new Tok(TK.Raw, "LIMIT " + limits[k].Value)); limits.RemoveAt(k); }
                    depth--;
                    o.Add(x);
                    continue;
                }
                // @@IDENTITY and SCOPE_IDENTITY() both become last_insert_rowid(), so they give
                // the same value here, while in SQL Server @@IDENTITY also sees rows inserted by
                // triggers outside the current scope.
                if (x.Kind == TK.Var && (x.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)))
                { o.Add(new Tok(TK.Raw, "last_insert_rowid()")); continue; }
                // SQLite's changes() counts only rows written by the last INSERT, UPDATE or
                // DELETE, whereas SQL Server's @@ROWCOUNT also counts the rows a SELECT returned.
                if (x.Kind == TK.Var && x.Text.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase))
                { o.Add(new Tok(TK.Raw, "changes()")); continue; }
                // @@TRANCOUNT is always 0 in this stub, even inside a transaction, unlike SQL
                // Server, which gives the number of transactions open on the session.
                if (x.Kind == TK.Var && x.Text.Equals("@@TRANCOUNT", StringComparison.OrdinalIgnoreCase))
                { o.Add(new Tok(TK.Raw, "0")); continue; }
                if (x.Kind != TK.Word) { o.Add(x); continue; }
                bool call = next != null && next.Kind == TK.LParen;
                string u = x.Text.ToUpperInvariant();
                if (call && (u == "GETDATE" || u == "GETUTCDATE" || u == "SYSDATETIME" || u == "SCOPE_IDENTITY"))
                {
                    int close = CloseParen(t, i + 1);
                    o.Add(new Tok(TK.Raw, u == "SCOPE_IDENTITY" ? "last_insert_rowid()" : u == "GETUTCDATE" ? UtcNow : Now));
                    i = close;
                    continue;
                }
                if (call && u == "ISNULL") { o.Add(new Tok(TK.Word, "IFNULL")); continue; }
                if (call && u == "SPLITARRAYIDS")
                {
                    // The schema's table function: the ids of a comma separated list, as ArrayID.
                    int close = CloseParen(t, i + 1);
                    string arg = Join(Transform(t.GetRange(i + 2, close - i - 2)));
                    o.Add(new Tok(TK.Raw, "(SELECT CAST(value AS INTEGER) AS ArrayID FROM json_each('[' || " + arg + " || ']'))"));
                    i = close;
                    continue;
                }
                // SQLite's LENGTH counts trailing spaces, which SQL Server's LEN leaves out, so
                // 'ab  ' gives 4 here and 2 there.
                if (call && u == "LEN") { o.Add(new Tok(TK.Word, "LENGTH")); continue; }
                if (call && (u == "CONVERT" || u == "CAST"))
                {
                    int close = CloseParen(t, i + 1);
                    string type;
                    List<Tok> expr;
                    string style = null;
                    if (u == "CONVERT")
                    {
                        var args = SplitArgs(t, i + 1, close);
                        type = Join(args[0]);
                        expr = Transform(args[1]);
                        if (args.Count > 2) style = Join(args[2]).Trim();
                    }
                    else
                    {
                        int asPos = LastWordAtDepth(t, i + 2, close, "AS");
                        type = Join(t.GetRange(asPos + 1, close - asPos - 1));
                        expr = Transform(t.GetRange(i + 2, asPos - i - 2));
                    }
                    o.AddRange(Convert(type, expr, style));
                    i = close;
                    continue;
                }
                if (call && u == "STUFF" && Stuff(t, i, o, out int stuffEnd)) { i = stuffEnd; continue; }
                if (u == "TOP" && o.Count > 0 && (o[o.Count - 1].Is("SELECT") || o[o.Count - 1].Is("DISTINCT") || o[o.Count - 1].Is("ALL")))
                {
                    string n;
                    if (next.Kind == TK.LParen) { int close = CloseParen(t, i + 1); n = Join(Transform(t.GetRange(i + 2, close - i - 2))); i = close; }
                    else { n = next.Text; i++; }
                    limits.Add(new KeyValuePair<int, string>(depth, n));
                    continue;
                }
                o.Add(x);
            }
            foreach (var l in limits.Where(l => l.Key == 0))
                o.Add(new Tok(TK.Raw, "LIMIT " + l.Value));
            return o;
        }

        private static IEnumerable<Tok> Convert(string type, List<Tok> expr, string style)
        {
            var c = Column.FromSqlType("", type);
            string e = Join(expr);
            switch (c.Kind)
            {
                case ColKind.DateTime:
                    if (type.Trim().Equals("date", StringComparison.OrdinalIgnoreCase))
                        return new[] { new Tok(TK.Raw, "substr(" + e + ",1,10)") };
                    return new[] { new Tok(TK.Raw, "(" + e + ")") };
                case ColKind.String:
                    switch (style)
                    {
                        case "108": case "8": return new[] { new Tok(TK.Raw, "substr(" + e + ",12,8)") };
                        case "120": case "20": return new[] { new Tok(TK.Raw, "substr(" + e + ",1,19)") };
                        case "121": case "21": case "126": return new[] { new Tok(TK.Raw, "(" + e + ")") };
                        case "23": return new[] { new Tok(TK.Raw, "substr(" + e + ",1,10)") };
                        case "112": return new[] { new Tok(TK.Raw, "replace(substr(" + e + ",1,10),'-','')") };
                    }
                    // A style not in this list is ignored and the value is cast to text as it is
                    // stored, where SQL Server would format it by that style.
                    return new[] { new Tok(TK.Raw, "CAST(" + e + " AS TEXT)") };
                case ColKind.Bit:
                    return new[] { new Tok(TK.Raw, "(CAST(" + e + " AS REAL) <> 0)") };
                default:
                    return new[] { new Tok(TK.Raw, "CAST(" + e + " AS " + SqliteCastType(type) + ")") };
            }
        }

        /// <summary>STUFF((SELECT 'sep' + x FROM ... FOR XML PATH('')), 1, n, '') as group_concat.</summary>
        private static bool Stuff(List<Tok> t, int i, List<Tok> o, out int end)
        {
            end = CloseParen(t, i + 1);
            var args = SplitArgs(t, i + 1, end);
            if (args.Count != 4 || args[0].Count < 4 || args[0][0].Kind != TK.LParen || !args[0][1].Is("SELECT")) return false;
            var sub = args[0].GetRange(2, args[0].Count - 3);
            int forPos = IndexOfWord(sub, "FOR", 0);
            int fromPos = IndexOfWord(sub, "FROM", 0);
            if (forPos < 0 || fromPos < 0 || sub[0].Kind != TK.Str || !(sub[1].Kind == TK.Op && sub[1].Text == "+")) return false;
            string sep = sub[0].Text;
            var value = Transform(sub.GetRange(2, fromPos - 2));
            var rest = Transform(sub.GetRange(fromPos, forPos - fromPos));
            // The start and length arguments of STUFF are not read: group_concat puts no separator
            // before its first value, which matches only the usual STUFF(..., 1, length of the
            // separator, ''); characters such as & and < are also not escaped as FOR XML PATH
            // escapes them in SQL Server.
            o.Add(new Tok(TK.Raw, "(SELECT group_concat(" + Join(value) + ", " + sep + ") " + Join(rest) + ")"));
            return true;
        }

        /// <summary>CREATE TABLE in T-SQL types: keeps the type names (they tell the result types), turns
        /// IDENTITY columns into SQLite's INTEGER PRIMARY KEY AUTOINCREMENT, drops (max), and makes text
        /// compare without case as SQL Server's default collation does.</summary>
        private static SqlStmt CreateTable(List<Tok> t)
        {
            int p = 2;
            SkipDbo(t, p);
            string table = t[p].Name;
            int open = p + 1;
            int close = CloseParen(t, open);
            var s = new SqlStmt { Table = table, CurCmd = 0, TableColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), IdentityColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase) };
            var defs = SplitArgs(t, open, close);
            var outDefs = new List<string>();
            string identity = null;
            foreach (var d in defs)
            {
                if (d.Count == 0) continue;
                if (d[0].Is("PRIMARY") || d[0].Is("CONSTRAINT") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN"))
                {
                    outDefs.Add(Join(d.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED"))));
                    continue;
                }
                string col = d[0].Name;
                int k = 1;
                var typeToks = new List<Tok> { d[k++] };
                if (k < d.Count && d[k].Kind == TK.LParen) { int c2 = CloseParen(d, k); typeToks.AddRange(d.GetRange(k, c2 - k + 1)); k = c2 + 1; }
                string type = Join(typeToks);
                s.TableColumns[col] = type;
                var rest = d.GetRange(k, d.Count - k);
                int idp = rest.FindIndex(x => x.Is("IDENTITY"));
                // The seed and increment of IDENTITY are not read: the column becomes INTEGER
                // whatever its declared type and counts up from 1 by 1 as SQLite's AUTOINCREMENT
                // does, where SQL Server follows the given seed and step.
                if (idp >= 0)
                {
                    identity = col;
                    s.IdentityColumns.Add(col);
                    outDefs.Add("\"" + col + "\" INTEGER PRIMARY KEY AUTOINCREMENT");
                    continue;
                }
                string sqliteType = type.Replace("(max)", "").Replace("(MAX)", "");
                var ck = Column.FromSqlType("", type).Kind;
                var restT = Transform(rest.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList());
                string restS = Join(restT);
                // SQLite's NOCASE folds only the ASCII letters A to Z, so accented and other
                // non-ASCII letters still compare with case here, unlike SQL Server's default
                // case-insensitive collation.
                outDefs.Add("\"" + col + "\" " + sqliteType + (ck == ColKind.String ? " COLLATE NOCASE" : "") + (restS.Length > 0 ? " " + restS : ""));
            }
            if (identity != null)
            {
                // A table PRIMARY KEY on the identity column is already given by the column.
                outDefs.RemoveAll(x => x.StartsWith("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) && x.IndexOf(identity, StringComparison.OrdinalIgnoreCase) > 0 && x.Count(ch => ch == ',') == 0);
            }
            s.Sql = "CREATE TABLE \"" + table + "\" (" + string.Join(", ", outDefs) + ")";
            return s;
        }
        #endregion
    }
}
