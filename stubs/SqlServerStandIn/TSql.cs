// Stand-in for SQL Server: turns the T-SQL that LINQ to SQL sends into SQLite, statement by statement.
// The database's own routines are the database's code, which the project does not hold, so here a scalar
// function answers NULL, a table-valued function gives no rows (exposing the columns the query reads from
// it) and a stored procedure does nothing and returns 0, leaving output parameters as they are.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class TSql
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Regex Token = new Regex(@"\s+|(N?'(?:[^']|'')*'|\[[^\]]*\]|@@?\w+|\d+(?:\.\d+)?(?:[eE][-+]?\d+)?|\w+|<>|!=|<=|>=|\|\||.)", RegexOptions.Compiled);
        static readonly string[] TextFunctions = { "SUBSTRING", "LTRIM", "RTRIM", "UPPER", "LOWER", "REPLACE" };

        internal static List<string> Translate(string sql, StandInParameters parameters, StandInConnection connection)
        {
            var tokens = Token.Matches(sql).Cast<Match>().Where(m => m.Groups[1].Success)
                .Select(m => m.Value.StartsWith("N'") ? m.Value.Substring(1) : m.Value).ToList();
            for (int i = tokens.Count - 2; i >= 0; i--)
                if (In(tokens[i], "[dbo]", "dbo") && tokens[i + 1] == ".") tokens.RemoveRange(i, 2);
            var result = new List<string>();
            foreach (var s in Statements(tokens))
            {
                string a = s[0].ToUpperInvariant(), b = s.Count > 1 ? s[1].ToUpperInvariant() : "";
                if (a == "CREATE" || a == "ALTER" || a == "DROP") connection.TextColumns = null;
                if (a == "CREATE" && b == "DATABASE") connection.Created = true;
                // SET options, CREATE DATABASE, CREATE SCHEMA and any ALTER naming FOREIGN are
                // skipped, so foreign keys are never created or enforced here as SQL Server would.
                if (a == "SET" || a == "CREATE" && (b == "DATABASE" || b == "SCHEMA") || a == "ALTER" && s.Any(x => Is(x, "FOREIGN")))
                    continue;
                if (a == "CREATE" && b == "TABLE")
                    result.AddRange(CreateTable(s));
                else if (a == "EXEC" || a == "EXECUTE")
                {
                    if (s.Count > 2 && s[1].StartsWith("@") && s[2] == "=") parameters.Find(s[1]).Value = 0;
                    result.Add("SELECT NULL WHERE 0");
                }
                else
                    result.Add(Join(Rewrite(s, parameters, connection)));
            }
            return result;
        }

        // A batch's statements, split where a statement keyword stands outside parentheses.
        static IEnumerable<List<string>> Statements(List<string> tokens)
        {
            var current = new List<string>();
            int depth = 0;
            foreach (var t in tokens)
            {
                if (depth == 0 && current.Count > 0 && StartsStatement(t.ToUpperInvariant(), current)) { yield return current; current = new List<string>(); }
                depth += t == "(" ? 1 : t == ")" ? -1 : 0;
                current.Add(t);
            }
            if (current.Count > 0) yield return current;
        }

        static bool StartsStatement(string t, List<string> current)
        {
            var previous = current[current.Count - 1].ToUpperInvariant();
            switch (t)
            {
                case "SELECT": return previous != "UNION" && previous != "ALL" && previous != "EXCEPT" && previous != "INTERSECT";
                case "UPDATE": case "DELETE": return previous != "ON";
                case "SET": return !(Is(current[0], "UPDATE") && !current.Any(x => Is(x, "SET")));
                case "INSERT": case "CREATE": case "ALTER": case "DROP": case "EXEC": case "EXECUTE": case "DECLARE": return true;
                default: return false;
            }
        }

        static IEnumerable<string> CreateTable(List<string> s)
        {
            string table = s[2];
            var items = Split(s, 3, Close(s, 3));
            var pk = items.FirstOrDefault(x => Is(x[0], "CONSTRAINT") && x.Any(y => Is(y, "PRIMARY")))?.Where(y => y.StartsWith("[")).Skip(1).ToList();
            var defs = new List<string>();
            var versions = new List<string>();
            bool keyInline = false;
            foreach (var c in items.Where(x => !Is(x[0], "CONSTRAINT")))
            {
                string type = c[1].ToLowerInvariant(), decl;
                var rest = c.Skip(c.Count > 2 && c[2] == "(" ? Close(c, 2) + 1 : 2).ToList();
                int identity = rest.FindIndex(x => Is(x, "IDENTITY"));
                // IDENTITY and its seed and increment are dropped. Below, a lone integer primary
                // key becomes AUTOINCREMENT whether or not it was IDENTITY, while SQL Server
                // generates values only for IDENTITY columns and honours the seed and increment.
                if (identity >= 0) rest.RemoveRange(identity, identity + 1 < rest.Count && rest[identity + 1] == "(" ? Close(rest, identity + 1) - identity + 1 : 1);
                // SQL Server's rowversion is an eight-byte counter that grows with every change in
                // the database. Here it is eight random bytes, renewed by the trigger after each
                // update, so a new value shows a change but values do not order changes.
                if (type == "rowversion" || type == "timestamp") { decl = "BLOB NOT NULL DEFAULT (randomblob(8))"; rest.Clear(); versions.Add(c[0]); }
                else if (pk != null && pk.Count == 1 && pk[0] == c[0] && (type == "int" || type == "bigint" || type == "smallint" || type == "tinyint"))
                { decl = "INTEGER PRIMARY KEY AUTOINCREMENT"; keyInline = true; }
                else decl = SqliteType(type);
                defs.Add(c[0] + " " + decl + " " + Join(rest));
            }
            if (pk != null && !keyInline) defs.Add("PRIMARY KEY (" + string.Join(", ", pk) + ")");
            yield return "CREATE TABLE " + table + " (" + string.Join(", ", defs) + ")";
            foreach (var v in versions)
                yield return $"CREATE TRIGGER [{table.Trim('[', ']')}_{v.Trim('[', ']')}] AFTER UPDATE ON {table} BEGIN UPDATE {table} SET {v} = randomblob(8) WHERE rowid = NEW.rowid; END";
        }

        // Declared types that keep SQLite's own storage (INTEGER, FLOAT, TEXT, BLOB), so values come back raw.
        // LINQ to SQL names every column in an INSERT but those the database fills itself (IsDbGenerated),
        // so the default only reaches those: the database's code computing them is not here, they read 0.
        static string SqliteType(string type)
        {
            switch (type)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "INTEGER DEFAULT 0";
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real": return "FLOAT DEFAULT 0";
                case "binary": case "varbinary": case "image": return "BLOB";
                // Lengths such as nvarchar(10) are not kept, so over-long text is stored whole
                // where SQL Server refuses it. NOCASE folds only ASCII letters, while SQL Server's
                // case-insensitive collations fold others too.
                default: return "TEXT COLLATE NOCASE";
            }
        }

        static List<string> Rewrite(List<string> s, StandInParameters parameters, StandInConnection connection)
        {
            var t = new List<string>(s);
            // routines: a bracketed name called like a function
            for (int i = 0; i < t.Count - 1; i++)
            {
                if (!t[i].StartsWith("[") || t[i + 1] != "(" || i > 0 && (t[i - 1] == "." || In(t[i - 1], "INTO", "TABLE", "REFERENCES"))) continue;
                int e = Close(t, i + 1);
                var replacement = new List<string> { "NULL" };
                if (i > 0 && In(t[i - 1], "FROM", "JOIN", "APPLY"))
                {
                    string alias = t[e + 2];
                    var columns = Enumerable.Range(0, t.Count - 2).Where(k => t[k] == alias && t[k + 1] == ".").Select(k => t[k + 2]).Distinct().DefaultIfEmpty("[_]").ToList();
                    replacement = new List<string> { "(", "SELECT", string.Join(", ", columns.Select(x => "NULL AS " + x)), "WHERE", "0", ")" };
                }
                t.RemoveRange(i, e - i + 1);
                t.InsertRange(i, replacement);
            }
            // CROSS APPLY / OUTER APPLY: SQLite has joins only
            for (int i = 0; i < t.Count - 2; i++)
            {
                if (!Is(t[i + 1], "APPLY")) continue;
                if (t[i + 2] == "(" && Lateral(t, i)) { i = -1; continue; }
                if (Is(t[i], "OUTER")) t.InsertRange((t[i + 2] == "(" ? Close(t, i + 2) : i + 2) + 3, new[] { "ON", "1" });
                t[i] = Is(t[i], "OUTER") ? "LEFT" : "CROSS";
                t[i + 1] = "JOIN";
            }
            // SELECT TOP (n) ... becomes SELECT ... LIMIT (n) at the end of that SELECT
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!Is(t[i], "TOP") || i + 1 >= t.Count || t[i + 1] != "(") continue;
                int e = Close(t, i + 1), depth = 0, j;
                var limit = t.GetRange(i + 1, e - i);
                t.RemoveRange(i, e - i + 1);
                for (j = i; j < t.Count; j++)
                {
                    if (t[j] == "(") depth++;
                    else if (t[j] == ")" && depth-- == 0) break;
                    else if (depth == 0 && In(t[j], "UNION", "EXCEPT", "INTERSECT")) break;
                }
                t.InsertRange(j, new[] { "LIMIT" }.Concat(limit));
            }
            // string concatenation: '+' next to a text operand becomes '||'
            for (bool changed = true; changed;)
            {
                changed = false;
                for (int i = 1; i < t.Count - 1; i++)
                    if (t[i] == "+" && (IsText(t, i - 1, false, parameters, connection) || IsText(t, i + 1, true, parameters, connection))) { t[i] = "||"; changed = true; }
            }
            for (int i = 0; i < t.Count; i++)
            {
                string u = t[i].ToUpperInvariant();
                bool call = i + 1 < t.Count && t[i + 1] == "(";
                // SQL Server's @@ROWCOUNT also counts rows a SELECT returned, but changes() counts
                // only rows changed by the last INSERT, UPDATE or DELETE. @@DATEFIRST is fixed at
                // 7, the us_english default, whatever SET DATEFIRST asked.
                if (u == "@@ROWCOUNT") t[i] = "changes()";
                else if (u == "@@IDENTITY") t[i] = "last_insert_rowid()";
                else if (u == "@@DATEFIRST") t[i] = "7";
                else if (!call) continue;
                else if (u == "SCOPE_IDENTITY") t[i] = "last_insert_rowid";
                else if (u == "ISNULL") t[i] = "IFNULL";
                else if (u == "COUNT_BIG") t[i] = "COUNT";
                else if (u == "DATEADD" || u == "DATEPART" || u == "DATEDIFF") t[i + 2] = "'" + t[i + 2] + "'";
                else if (u == "CONVERT")
                {
                    int comma = Split(t, i + 1, Close(t, i + 1))[0].Count + i + 2;
                    string type = string.Concat(t.GetRange(i + 2, comma - i - 2));
                    t.RemoveRange(i + 2, comma - i - 2);
                    t.Insert(i + 2, "'" + type + "'");
                    t[i] = "TSQL_CONVERT";
                }
                else if (u == "CAST")
                {
                    int e = Close(t, i + 1), k = CastAs(t, i + 1, e);
                    var value = t.GetRange(i + 2, k - i - 2);
                    string type = string.Concat(t.GetRange(k + 1, e - k - 1));
                    t.RemoveRange(i, e - i + 1);
                    t.InsertRange(i, new[] { "TSQL_CONVERT", "(", "'" + type + "'", "," }.Concat(value).Concat(new[] { ")" }));
                }
            }
            return t;
        }

        // An applied subquery that names a table beside it, which no SQLite subquery in FROM may do. One
        // reading one table under its own WHERE joins it ON that WHERE; under OUTER APPLY any other (LINQ to
        // SQL's TOP (1) row) becomes a scalar subquery at each use of its columns, where naming is allowed.
        static bool Lateral(List<string> t, int i)
        {
            int close = Close(t, i + 2);
            var s = t.GetRange(i + 3, close - i - 3);
            string a = t[close + 2];
            var own = s.Where((x, k) => k > 0 && Is(s[k - 1], "AS")).ToList();
            if (!s.Where((x, k) => x.StartsWith("[") && k + 1 < s.Count && s[k + 1] == ".").Any(x => !own.Contains(x))) return false;
            bool outer = Is(t[i], "OUTER");
            int from = s.FindIndex(x => Is(x, "FROM"));
            if (from > 0 && from + 4 < s.Count && Is(s[from + 4], "WHERE") && !s.Take(from).Any(x => Is(x, "TOP")) && !s.Skip(from).Any(x => Is(x, "SELECT")))
            {
                string x = s[from + 3];
                t.RemoveRange(i, close + 3 - i);
                t.InsertRange(i, new[] { outer ? "LEFT" : "INNER", "JOIN", "(" }.Concat(s.Take(from)).Concat(new[] { ",", x, ".", "*" })
                    .Concat(s.GetRange(from, 4)).Concat(new[] { ")", "AS", a, "ON" }).Concat(s.Skip(from + 5).Select(y => y == x ? a : y)));
                return true;
            }
            if (!outer) return false;
            var sub = t.GetRange(i + 2, close - i + 1);
            t.RemoveRange(i, close + 3 - i);
            for (int k = t.Count - 3; k >= 0; k--)
            {
                if (t[k] != a || t[k + 1] != ".") continue;
                var use = new List<string> { "(", "SELECT", a, ".", t[k + 2], "FROM" };
                use.AddRange(sub);
                use.Add(")");
                int b = k - 1;
                for (int d = 0; b > 0 && (d > 0 || !In(t[b], "SELECT", "FROM", "WHERE", "BY", "ON", "WHEN", "(")); b--) d += t[b] == ")" ? 1 : t[b] == "(" ? -1 : 0;
                if (Is(t[b], "SELECT") && k + 3 < t.Count && (t[k + 3] == "," || Is(t[k + 3], "FROM"))) use.AddRange(new[] { "AS", t[k + 2] });
                t.RemoveRange(k, 3);
                t.InsertRange(k, use);
            }
            return true;
        }

        // Whether the operand next to a '+' is text: a string literal or parameter, a text column, a
        // conversion to a character type, a string function, or a group already joined with '||'.
        static bool IsText(List<string> t, int k, bool right, StandInParameters parameters, StandInConnection connection)
        {
            string x = t[k];
            if (x.StartsWith("'")) return true;
            if (x.StartsWith("@")) return parameters.Find(x)?.Value is string || parameters.Find(x)?.Value is char;
            if (x.StartsWith("[")) return connection.TextColumns.Contains((right && k + 2 < t.Count && t[k + 1] == "." ? t[k + 2] : x).Trim('[', ']'));
            int open, close;
            if (!right && x == ")") { close = k; open = Open(t, k); }
            else if (right && x == "(") { open = k; close = Close(t, k); }
            else if (right && k + 1 < t.Count && t[k + 1] == "(") { open = k + 1; close = Close(t, k + 1); }
            else return false;
            string function = open > 0 ? t[open - 1].ToUpperInvariant() : "";
            if (function == "CONVERT" || function == "CAST") return Regex.IsMatch(t[function == "CAST" ? CastAs(t, open, close) + 1 : open + 1], "(?i)char|text");
            return TextFunctions.Contains(function) || t.GetRange(open, close - open).Contains("||");
        }

        // The AS of CAST(value AS type), outside the value's own parentheses.
        static int CastAs(List<string> t, int open, int close)
        {
            for (int k = open + 1, depth = 0; k < close; k++)
                if (depth == 0 && Is(t[k], "AS")) return k;
                else depth += t[k] == "(" ? 1 : t[k] == ")" ? -1 : 0;
            return close;
        }

        static List<List<string>> Split(List<string> t, int open, int close)
        {
            var items = new List<List<string>> { new List<string>() };
            int depth = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (depth == 0 && t[i] == ",") { items.Add(new List<string>()); continue; }
                depth += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
                items[items.Count - 1].Add(t[i]);
            }
            return items;
        }

        static int Close(List<string> t, int open)
        {
            for (int i = open, depth = 0; i < t.Count; i++)
                if (t[i] == "(") depth++;
                else if (t[i] == ")" && --depth == 0) return i;
            throw new InvalidOperationException("Unbalanced parentheses in: " + Join(t));
        }

        static int Open(List<string> t, int close)
        {
            for (int i = close, depth = 0; i >= 0; i--)
                if (t[i] == ")") depth++;
                else if (t[i] == "(" && --depth == 0) return i;
            throw new InvalidOperationException("Unbalanced parentheses in: " + Join(t));
        }

        static bool Is(string token, string word) => string.Equals(token, word, StringComparison.OrdinalIgnoreCase);
        static bool In(string token, params string[] words) => words.Any(w => Is(token, w));
        static string Join(List<string> t)
        {
            var sql = new StringBuilder();
            for (int i = 0; i < t.Count; i++) sql.Append(i == 0 || t[i] == "." || t[i - 1] == "." ? "" : " ").Append(t[i]);
            return sql.ToString();
        }

        // Values as SQLite keeps them: dates as sortable text, GUIDs as text, booleans and enums as integers.
        internal static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                // Dates keep only milliseconds, so a datetime2 or SYSDATETIME value loses its
                // finer ticks, and datetime values are not rounded to SQL Server's steps of 1/300
                // second.
                case DateTime d: return d.ToString(DateFormat, Inv);
                case DateTimeOffset o: return o.DateTime.ToString(DateFormat, Inv);
                case Guid g: return g.ToString();
                // Decimal and money become double, so sums and comparisons use binary floating
                // point and are not exact as SQL Server's decimal is.
                case decimal m: return (double)m;
                case char c: return c.ToString();
                case Enum e: return Convert.ToInt64(e, Inv);
                default: return v;
            }
        }

        internal static DateTime? ToDateTime(object v) =>
            v is string s ? DateTime.Parse(s, Inv) : v is DateTime d ? d : (DateTime?)null;

        internal static void RegisterFunctions()
        {
            foreach (var type in typeof(TSql).GetNestedTypes(System.Reflection.BindingFlags.NonPublic).Where(x => x.IsSubclassOf(typeof(SqliteFunction))))
                SqliteFunction.RegisterFunction(type);
        }

        abstract class Function : SqliteFunction
        {
            public override object Invoke(object[] args) => args.Any(a => a == null || a is DBNull) ? null : ToSqlite(Call(args));
            protected abstract object Call(object[] args);
        }

        [SqliteFunction(Name = "TSQL_CONVERT", Arguments = -1)]
        sealed class ConvertFunction : Function
        {
            protected override object Call(object[] a)
            {
                string type = Regex.Match((string)a[0], @"^\w+").Value.ToLowerInvariant();
                object v = a[1];
                switch (type)
                {
                    // Integer conversion goes through double. A fraction is cut off, as in SQL
                    // Server, but a bigint beyond 2^53 loses its low digits, where SQL Server
                    // stays exact.
                    case "int": case "bigint": case "smallint": case "tinyint": return (long)Convert.ToDouble(v, Inv);
                    case "bit": return Convert.ToDouble(v, Inv) != 0;
                    case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real": return Convert.ToDouble(v, Inv);
                    case "date": return ToDateTime(v)?.Date;
                    case "datetime": case "datetime2": case "smalldatetime": return ToDateTime(v);
                    case "uniqueidentifier": return v is byte[] b ? new Guid(b) : new Guid((string)v);
                    // A length in the type is ignored: TSQL_CONVERT('varchar(3)', 'abcdef') gives
                    // 'abcdef', where SQL Server's CONVERT(varchar(3), 'abcdef') gives 'abc'.
                    default: return type.Contains("char") || type.Contains("text") ? Convert.ToString(v, Inv) : v;
                }
            }
        }

        // DATEADD(part, n, date), DATEPART(part, date), DATEDIFF(part, start, end): the part is quoted by Rewrite.
        [SqliteFunction(Name = "DATEADD", Arguments = 3)]
        sealed class DateAddFunction : Function
        {
            protected override object Call(object[] a)
            {
                var d = ToDateTime(a[2]).Value;
                int n = Convert.ToInt32(a[1], Inv);
                switch (Part(a[0]))
                {
                    case "year": return d.AddYears(n);
                    case "quarter": return d.AddMonths(3 * n);
                    case "month": return d.AddMonths(n);
                    case "week": return d.AddDays(7 * n);
                    case "hour": return d.AddHours(n);
                    case "minute": return d.AddMinutes(n);
                    case "second": return d.AddSeconds(n);
                    case "millisecond": return d.AddMilliseconds(n);
                    // Any other part adds days. SQL Server also adds days for dayofyear and
                    // weekday, but it adds microseconds or nanoseconds for those parts and rejects
                    // unknown names, which add days here.
                    default: return d.AddDays(n);
                }
            }
        }

        [SqliteFunction(Name = "DATEPART", Arguments = 2)]
        sealed class DatePartFunction : Function
        {
            protected override object Call(object[] a)
            {
                var d = ToDateTime(a[1]).Value;
                switch (Part(a[0]))
                {
                    case "year": return d.Year;
                    case "quarter": return (d.Month + 2) / 3;
                    case "month": return d.Month;
                    case "dayofyear": return d.DayOfYear;
                    // Weeks start on Sunday and week 1 holds January 1, as SQL Server counts with
                    // DATEFIRST 7, and other DATEFIRST settings are not followed. For 2023-01-08,
                    // with January 1 a Sunday: (8 + 0 - 1) / 7 + 1 = 2.
                    case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                    case "weekday": return (int)d.DayOfWeek + 1;
                    case "hour": return d.Hour;
                    case "minute": return d.Minute;
                    case "second": return d.Second;
                    case "millisecond": return d.Millisecond;
                    // Unknown parts, such as iso_week, give the day of the month, where SQL Server
                    // rejects them or, for iso_week, gives the ISO week number.
                    default: return d.Day;
                }
            }
        }

        [SqliteFunction(Name = "DATEDIFF", Arguments = 3)]
        sealed class DateDiffFunction : Function
        {
            protected override object Call(object[] a)
            {
                DateTime s = ToDateTime(a[1]).Value, e = ToDateTime(a[2]).Value;
                long Boundaries(long unit) => e.Ticks / unit - s.Ticks / unit;
                switch (Part(a[0]))
                {
                    case "year": return e.Year - s.Year;
                    case "quarter": return e.Year * 4 + (e.Month - 1) / 3 - s.Year * 4 - (s.Month - 1) / 3;
                    case "month": return e.Year * 12 + e.Month - s.Year * 12 - s.Month;
                    case "week": return (e.Ticks / TimeSpan.TicksPerDay + 1) / 7 - (s.Ticks / TimeSpan.TicksPerDay + 1) / 7;
                    case "hour": return Boundaries(TimeSpan.TicksPerHour);
                    case "minute": return Boundaries(TimeSpan.TicksPerMinute);
                    case "second": return Boundaries(TimeSpan.TicksPerSecond);
                    case "millisecond": return Boundaries(TimeSpan.TicksPerMillisecond);
                    // Any other part counts day boundaries; SQL Server counts microsecond or
                    // nanosecond boundaries for those parts and rejects unknown names.
                    default: return Boundaries(TimeSpan.TicksPerDay);
                }
            }
        }

        static string Part(object part)
        {
            switch (((string)part).ToLowerInvariant())
            {
                case "yy": case "yyyy": return "year";
                case "qq": case "q": return "quarter";
                case "mm": case "m": return "month";
                case "dy": case "y": return "dayofyear";
                case "wk": case "ww": return "week";
                case "dw": case "w": return "weekday";
                case "hh": return "hour";
                case "mi": case "n": return "minute";
                case "ss": case "s": return "second";
                case "ms": return "millisecond";
                default: return ((string)part).ToLowerInvariant();
            }
        }

        [SqliteFunction(Name = "GETDATE", Arguments = 0)]
        sealed class GetDateFunction : Function { protected override object Call(object[] a) => DateTime.Now; }

        [SqliteFunction(Name = "SYSDATETIME", Arguments = 0)]
        sealed class SysDateTimeFunction : Function { protected override object Call(object[] a) => DateTime.Now; }

        [SqliteFunction(Name = "GETUTCDATE", Arguments = 0)]
        sealed class GetUtcDateFunction : Function { protected override object Call(object[] a) => DateTime.UtcNow; }

        [SqliteFunction(Name = "NEWID", Arguments = 0)]
        sealed class NewIdFunction : Function { protected override object Call(object[] a) => Guid.NewGuid(); }

        [SqliteFunction(Name = "LEN", Arguments = 1)]
        sealed class LenFunction : Function { protected override object Call(object[] a) => Convert.ToString(a[0], Inv).TrimEnd(' ').Length; }

        // DATALENGTH in bytes, as NVarChar keeps text (two bytes a character)
        [SqliteFunction(Name = "DATALENGTH", Arguments = 1)]
        sealed class DataLengthFunction : Function { protected override object Call(object[] a) => a[0] is byte[] b ? b.Length : 2 * Convert.ToString(a[0], Inv).Length; }

        // REPLACE(text, find, with): finds case-insensitively, like SQL Server's default collation.
        [SqliteFunction(Name = "REPLACE", Arguments = 3)]
        sealed class ReplaceFunction : Function
        {
            protected override object Call(object[] a)
            {
                string text = Convert.ToString(a[0], Inv), find = Convert.ToString(a[1], Inv);
                return find.Length == 0 ? text : Regex.Replace(text, Regex.Escape(find), Convert.ToString(a[2], Inv).Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
        }

        // CHARINDEX(find, text[, start]): 1-based, 0 when not found, case-insensitive like SQL Server's default collation.
        [SqliteFunction(Name = "CHARINDEX", Arguments = -1)]
        sealed class CharIndexFunction : Function
        {
            protected override object Call(object[] a)
            {
                string find = Convert.ToString(a[0], Inv), text = Convert.ToString(a[1], Inv);
                int start = a.Length > 2 ? Math.Max(0, Convert.ToInt32(a[2], Inv) - 1) : 0;
                return start > text.Length ? 0 : text.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1;
            }
        }
    }
}
