// Stand-in for SQL Server's dialect: turns the T-SQL forms the suite's given SQL uses and MariaDB
// lacks into MariaDB's: [names], TOP n, GETDATE(), ISNULL(), LEN(), NEWID(), SCOPE_IDENTITY(),
// WITH (NOLOCK), dbo., statements one a line without ';', and IF [NOT] EXISTS (...) statement.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServer
{
    public static class TSql
    {
        private enum Kind { Word, Quoted, Str, Var, Space, Comment, Sym }

        private sealed class Tok
        {
            public Kind Kind;
            public string Text;
            public Tok(Kind kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) => Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            public override string ToString() => Text;
        }

        private static List<Tok> Lex(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    list.Add(new Tok(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    list.Add(new Tok(Kind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    list.Add(new Tok(Kind.Comment, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < n && sql[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    string s = sql.Substring(start, i - start);
                    if (s[0] != '\'') s = s.Substring(1);
                    // T-SQL strings know no backslash escapes; MariaDB's do.
                    list.Add(new Tok(Kind.Str, s.Replace("\\", "\\\\")));
                }
                else if (c == '[')
                {
                    // The name ends at the first ']', so a doubled ']]' inside brackets, which SQL
                    // Server reads as one ']', ends the name here instead.
                    int end = sql.IndexOf(']', i + 1);
                    i = end < 0 ? n : end + 1;
                    string name = sql.Substring(start + 1, Math.Max(0, i - start - 2));
                    list.Add(new Tok(Kind.Quoted, "`" + name.Replace("`", "``") + "`"));
                }
                else if (c == '@')
                {
                    i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#')) i++;
                    list.Add(new Tok(Kind.Var, sql.Substring(start, i - start)));
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#')) i++;
                    list.Add(new Tok(Kind.Word, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    list.Add(new Tok(Kind.Sym, c.ToString()));
                }
            }
            return list;
        }

        private static int NextSignificant(List<Tok> t, int i)
        {
            while (i < t.Count && (t[i].Kind == Kind.Space || t[i].Kind == Kind.Comment)) i++;
            return i;
        }

        private static int PrevSignificant(List<Tok> t, int i)
        {
            while (i >= 0 && (t[i].Kind == Kind.Space || t[i].Kind == Kind.Comment)) i--;
            return i;
        }

        /// <summary>Index of the ')' closing the '(' at index open; t.Count when unbalanced.</summary>
        private static int Closing(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Kind != Kind.Sym) continue;
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")" && --depth == 0) return i;
            }
            return t.Count;
        }

        /// <summary>
        /// A name is swapped only when a '(' follows it. LEN becomes CHAR_LENGTH, which counts the
        /// trailing spaces that SQL Server's LEN leaves out. GETDATE and SYSDATETIME become NOW,
        /// which without a precision argument gives whole seconds where SQL Server gives fractions.
        /// </summary>
        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "GETDATE", "NOW" },
            { "GETUTCDATE", "UTC_TIMESTAMP" },
            { "SYSDATETIME", "NOW" },
            { "ISNULL", "IFNULL" },
            { "LEN", "CHAR_LENGTH" },
            { "NEWID", "UUID" },
            { "SCOPE_IDENTITY", "LAST_INSERT_ID" },
        };

        /// <summary>
        /// A statement is split only at these words. A SELECT or SET on its own line stays part of
        /// the statement before it, though SQL Server would take it as a new statement.
        /// </summary>
        private static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "UPDATE", "INSERT", "DELETE", "IF", "ALTER", "CREATE", "DROP", "TRUNCATE", "EXEC", "EXECUTE", "DECLARE",
        };

        /// <summary>The T-SQL text in MariaDB's dialect.</summary>
        public static string Translate(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql)) return sql;
            List<Tok> t = Lex(sql);

            // Names and functions.
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Kind == Kind.Var && k.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                {
                    k.Kind = Kind.Word; k.Text = "LAST_INSERT_ID()";
                }
                else if (k.Kind == Kind.Word && Functions.TryGetValue(k.Text, out string f))
                {
                    int j = NextSignificant(t, i + 1);
                    if (j < t.Count && t[j].Text == "(") k.Text = f;
                }
                else if ((k.Kind == Kind.Word || k.Kind == Kind.Quoted) && (k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) || k.Text == "`dbo`")
                         && i + 1 < t.Count && t[i + 1].Text == ".")
                {
                    t.RemoveRange(i, 2); i--;
                }
                else if (k.Is("WITH"))
                {
                    // Table hints: WITH (NOLOCK), WITH (ROWLOCK), ...
                    int j = NextSignificant(t, i + 1);
                    int h = NextSignificant(t, j + 1);
                    // Only these five hints are removed; any other table hint, such as WITH
                    // (TABLOCK), reaches MariaDB as written.
                    if (j < t.Count && t[j].Text == "(" && h < t.Count && t[h].Kind == Kind.Word &&
                        (t[h].Is("NOLOCK") || t[h].Is("ROWLOCK") || t[h].Is("UPDLOCK") || t[h].Is("READUNCOMMITTED") || t[h].Is("HOLDLOCK")))
                    {
                        int close = Closing(t, j);
                        t.RemoveRange(i, Math.Min(close, t.Count - 1) - i + 1); i--;
                    }
                }
            }

            // Statements one a line without ';' (the T-SQL batch form): a ';' before each new one.
            {
                int depth = 0;
                bool seenStatement = false;
                for (int i = 0; i < t.Count; i++)
                {
                    Tok k = t[i];
                    if (k.Kind == Kind.Sym && k.Text == "(") depth++;
                    else if (k.Kind == Kind.Sym && k.Text == ")") depth--;
                    else if (k.Kind == Kind.Sym && k.Text == ";") seenStatement = false;
                    else if (k.Kind == Kind.Word && depth == 0)
                    {
                        // Only a newline before the word splits here, so two statements on one
                        // line without ';' stay joined, unlike in SQL Server.
                        if (seenStatement && StatementStarts.Contains(k.Text) && i > 0 && t[i - 1].Kind == Kind.Space && t[i - 1].Text.Contains("\n")
                            && !IsIfBody(t, i))
                        {
                            t.Insert(i, new Tok(Kind.Sym, ";"));
                            i++;
                        }
                        seenStatement = true;
                    }
                }
            }

            // Statements, each translated alone.
            var statements = new List<List<Tok>>();
            var current = new List<Tok>();
            {
                int depth = 0;
                foreach (Tok k in t)
                {
                    if (k.Kind == Kind.Sym && k.Text == "(") depth++;
                    else if (k.Kind == Kind.Sym && k.Text == ")") depth--;
                    if (depth == 0 && k.Kind == Kind.Sym && k.Text == ";")
                    {
                        statements.Add(current);
                        current = new List<Tok>();
                        continue;
                    }
                    current.Add(k);
                }
                statements.Add(current);
            }

            var sb = new StringBuilder();
            for (int s = 0; s < statements.Count; s++)
            {
                List<Tok> st = statements[s];
                Top(st);
                string text = Join(If(st));
                if (s > 0) sb.Append(';');
                sb.Append(text);
            }
            return sb.ToString();
        }

        /// <summary>True when the word at i is the statement of an IF condition just before it (IF EXISTS(...) UPDATE ...).</summary>
        private static bool IsIfBody(List<Tok> t, int i)
        {
            int p = PrevSignificant(t, i - 1);
            if (p < 0 || t[p].Text != ")") return false;
            // Walk back to the '(' and see whether IF [NOT] EXISTS stands before it.
            int depth = 0;
            for (int j = p; j >= 0; j--)
            {
                if (t[j].Text == ")") depth++;
                else if (t[j].Text == "(" && --depth == 0)
                {
                    int e = PrevSignificant(t, j - 1);
                    if (e >= 0 && t[e].Is("EXISTS"))
                    {
                        int q = PrevSignificant(t, e - 1);
                        if (q >= 0 && t[q].Is("NOT")) q = PrevSignificant(t, q - 1);
                        return q >= 0 && t[q].Is("IF");
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>SELECT [DISTINCT] TOP n / TOP (n) ... becomes SELECT ... LIMIT n, at each query level.</summary>
        private static void Top(List<Tok> t)
        {
            // Pending limits by parenthesis depth.
            var pending = new Dictionary<int, string>();
            var opens = new Stack<int>();
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Kind == Kind.Sym && k.Text == "(") { depth++; opens.Push(i); continue; }
                if (k.Kind == Kind.Sym && k.Text == ")")
                {
                    int open = opens.Count > 0 ? opens.Pop() : -1;
                    if (pending.TryGetValue(depth, out string lim))
                    {
                        t.Insert(i, new Tok(Kind.Word, " LIMIT " + lim));
                        pending.Remove(depth);
                        i++;
                        // MariaDB takes no LIMIT in an IN / ANY / ALL / SOME subquery: it goes into a derived table.
                        int before = PrevSignificant(t, open - 1);
                        if (open >= 0 && before >= 0 && (t[before].Is("IN") || t[before].Is("ANY") || t[before].Is("ALL") || t[before].Is("SOME")))
                        {
                            t.Insert(i, new Tok(Kind.Word, ") AS top_subquery"));
                            t.Insert(open + 1, new Tok(Kind.Word, "SELECT * FROM ("));
                            i += 2;
                        }
                    }
                    depth--;
                    continue;
                }
                if (!k.Is("SELECT")) continue;
                int j = NextSignificant(t, i + 1);
                if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j = NextSignificant(t, j + 1);
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                int v = NextSignificant(t, j + 1);
                string count;
                int end;
                if (v < t.Count && t[v].Text == "(")
                {
                    int close = Closing(t, v);
                    var inner = new StringBuilder();
                    for (int x = v + 1; x < close && x < t.Count; x++) inner.Append(t[x].Text);
                    count = inner.ToString().Trim();
                    end = close;
                }
                else if (v < t.Count)
                {
                    count = t[v].Text;
                    end = v;
                }
                else continue;
                int w = NextSignificant(t, end + 1);
                // TOP n PERCENT is left as written, so MariaDB gets the T-SQL form.
                if (w < t.Count && t[w].Is("PERCENT")) continue;
                t.RemoveRange(j, end - j + 1);
                pending[depth] = count;
            }
            if (pending.TryGetValue(0, out string top))
            {
                int last = PrevSignificant(t, t.Count - 1);
                t.Insert(last + 1, new Tok(Kind.Word, " LIMIT " + top));
            }
        }

        /// <summary>IF [NOT] EXISTS (...) statement becomes a compound statement MariaDB runs outside procedures.</summary>
        private static List<Tok> If(List<Tok> t)
        {
            int i = NextSignificant(t, 0);
            // Only IF [NOT] EXISTS (...) at the start of a statement is converted. An IF with any
            // other condition, which SQL Server accepts, passes through unchanged.
            if (i >= t.Count || !t[i].Is("IF")) return t;
            int j = NextSignificant(t, i + 1);
            if (j < t.Count && t[j].Is("NOT")) j = NextSignificant(t, j + 1);
            if (j >= t.Count || !t[j].Is("EXISTS")) return t;
            int open = NextSignificant(t, j + 1);
            if (open >= t.Count || t[open].Text != "(") return t;
            int close = Closing(t, open);
            if (close >= t.Count) return t;
            var result = new List<Tok> { new Tok(Kind.Word, "BEGIN NOT ATOMIC ") };
            for (int x = i; x <= close; x++) result.Add(t[x]);
            result.Add(new Tok(Kind.Word, " THEN"));
            for (int x = close + 1; x < t.Count; x++) result.Add(t[x]);
            result.Add(new Tok(Kind.Word, "; END IF; END"));
            return result;
        }

        private static string Join(List<Tok> t)
        {
            var sb = new StringBuilder();
            foreach (Tok k in t) sb.Append(k.Text);
            return sb.ToString();
        }
    }
}
