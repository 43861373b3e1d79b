// Stand-in for the Access engine (ACE 12.0 / Jet 4.0 OLE DB provider): the Access SQL dialect,
// stored values and ACE's result types, translated to and from SQLite (see README.md, "Stand-ins").
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Access SQL から SQLite への書き換えと、値・結果の型の変換。
    /// </summary>
    internal static class AccessSql
    {
        /// <summary>
        /// The one text form of a stored date/time. NOW(), Date(), bound DateTime values and
        /// '#…#' texts all become this, so equal times compare equal and order as text.
        /// </summary>
        internal const string StoredDateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Declared column types of the schema and the .NET type ACE gives for each.</summary>
        private static readonly Dictionary<string, Type> DeclaredTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "TEXT", typeof(string) },
            { "INT", typeof(int) },
            { "INTEGER", typeof(int) },
            { "SMALLINT", typeof(short) },
            { "CURRENCY", typeof(decimal) },
            { "DATETIME", typeof(DateTime) },
            { "BIT", typeof(bool) },
        };

        /// <summary>
        /// Access SQL を SQLite の SQL に書き換える（文字列リテラルと [名前] の中は触らない）。
        /// NOW() / now → the current local time, Date() → today 00:00:00, Format(x,'yyyy/mm/dd')
        /// → strftime, Format(x,'@@/@@') → a character mask, @@IDENTITY → last_insert_rowid(),
        /// SELECT TOP n → LIMIT n, &amp; → ||. Counts the '?' marks.
        /// </summary>
        internal static string Rewrite(string sql, out int marks)
        {
            marks = 0;
            string limit = null;
            string result = Rewrite(sql ?? "", DateTime.Now, ref marks, ref limit);
            // SQLite LIMIT stops at exactly n rows, while Access TOP n also returns the rows tied
            // with the last one on the ORDER BY; here the n is appended after the whole rewritten
            // statement.
            return limit == null ? result : result.TrimEnd() + " LIMIT " + limit;
        }

        private static string Rewrite(string sql, DateTime now, ref int marks, ref string limit)
        {
            StringBuilder sb = new StringBuilder(sql.Length + 16);
            string lastWord = "";
            int i = 0;
            while (i < sql.Length)
            {
                char ch = sql[i];
                if (ch == '\'' || ch == '"' || ch == '[')
                {
                    // Double-quoted text is copied unchanged; Access reads "…" as a string
                    // literal, but SQLite first reads it as a column name and takes it as text
                    // only when no such column exists.
                    int end = SkipQuoted(sql, i);
                    sb.Append(sql, i, end - i);
                    i = end;
                }
                else if (ch == '?')
                {
                    marks++;
                    sb.Append(ch);
                    i++;
                }
                else if (ch == '&')
                {
                    // Access & treats Null as an empty string, while SQLite || gives NULL when
                    // either side is NULL.
                    sb.Append("||");
                    i++;
                }
                else if (string.Compare(sql, i, "@@IDENTITY", 0, 10, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    sb.Append("last_insert_rowid()");
                    i += 10;
                }
                else if (char.IsLetter(ch) || ch == '_')
                {
                    int start = i;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) { i++; }
                    string word = sql.Substring(start, i - start);
                    string upper = word.ToUpperInvariant();
                    int open = SkipSpaces(sql, i);
                    bool call = open < sql.Length && sql[open] == '(';
                    int afterEmptyCall = call ? SkipSpaces(sql, open + 1) : -1;
                    bool emptyCall = call && afterEmptyCall < sql.Length && sql[afterEmptyCall] == ')';
                    if (start > 0 && sql[start - 1] == '.')
                    {
                        // table.column: never a function
                        sb.Append(word);
                    }
                    else if ((upper == "NOW" && (!call || emptyCall)) || (upper == "DATE" && emptyCall))
                    {
                        DateTime value = upper == "NOW" ? now : now.Date;
                        // The value becomes quoted text, so Access-style date arithmetic such as
                        // Date() + 1 does not yield a date here.
                        sb.Append('\'').Append(value.ToString(StoredDateFormat, CultureInfo.InvariantCulture)).Append('\'');
                        if (emptyCall) { i = afterEmptyCall + 1; }
                    }
                    else if (upper == "FORMAT" && call)
                    {
                        int close = MatchParen(sql, open);
                        sb.Append(RewriteFormat(sql.Substring(open + 1, close - open - 1), now, ref marks, ref limit));
                        i = close + 1;
                    }
                    else if (upper == "TOP" && (lastWord == "SELECT" || lastWord == "DISTINCT"))
                    {
                        int digits = SkipSpaces(sql, i);
                        int end = digits;
                        while (end < sql.Length && char.IsDigit(sql[end])) { end++; }
                        limit = sql.Substring(digits, end - digits);
                        i = end;
                    }
                    else
                    {
                        sb.Append(word);
                        lastWord = upper;
                    }
                }
                else
                {
                    sb.Append(ch);
                    i++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Format(expr, 'mask'): '@' masks fill from the right like Access (text shorter than the
        /// mask is padded with spaces); date masks use yyyy, mm (month), dd, hh, nn, ss.
        /// </summary>
        private static string RewriteFormat(string args, DateTime now, ref int marks, ref string limit)
        {
            int comma = LastTopLevelComma(args);
            string mask = comma < 0 ? "" : args.Substring(comma + 1).Trim();
            if (mask.Length < 2 || mask[0] != '\'' || mask[mask.Length - 1] != '\'')
            {
                throw new OleDbException("Unsupported Format expression: Format(" + args + ")", OleDbException.Fail, null);
            }
            mask = mask.Substring(1, mask.Length - 2).Replace("''", "'");
            string expr = Rewrite(args.Substring(0, comma), now, ref marks, ref limit);

            StringBuilder sb = new StringBuilder();
            if (mask.IndexOf('@') >= 0)
            {
                int width = mask.Split('@').Length - 1;
                string padded = string.Format("substr('{0}' || ({1}), -{2})", new string(' ', width), expr, width);
                int position = 1;
                List<string> parts = new List<string>();
                for (int i = 0; i < mask.Length;)
                {
                    int end = i;
                    bool placeholder = mask[i] == '@';
                    while (end < mask.Length && (mask[end] == '@') == placeholder) { end++; }
                    if (placeholder)
                    {
                        parts.Add(string.Format("substr({0}, {1}, {2})", padded, position, end - i));
                        position += end - i;
                    }
                    else
                    {
                        parts.Add(Quote(mask.Substring(i, end - i)));
                    }
                    i = end;
                }
                return "(" + string.Join(" || ", parts) + ")";
            }

            string[,] tokens = { { "yyyy", "%Y" }, { "mm", "%m" }, { "dd", "%d" }, { "hh", "%H" }, { "nn", "%M" }, { "ss", "%S" } };
            for (int i = 0; i < mask.Length;)
            {
                int t = 0;
                while (t < tokens.GetLength(0) && string.Compare(mask, i, tokens[t, 0], 0, tokens[t, 0].Length, StringComparison.OrdinalIgnoreCase) != 0) { t++; }
                if (t < tokens.GetLength(0))
                {
                    sb.Append(tokens[t, 1]);
                    i += tokens[t, 0].Length;
                }
                else if (char.IsLetter(mask[i]))
                {
                    // Access also accepts other Format masks such as m, d or mmm; here any letter
                    // outside the six tokens above fails instead.
                    throw new OleDbException("Unsupported Format mask: '" + mask + "'", OleDbException.Fail, null);
                }
                else
                {
                    sb.Append(mask[i] == '%' ? "%%" : mask[i].ToString());
                    i++;
                }
            }
            return string.Format("strftime({0}, {1})", Quote(sb.ToString()), expr);
        }

        private static string Quote(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }

        /// <summary>Index just past a '…', "…" or […] starting at start ('' and "" stay inside).</summary>
        private static int SkipQuoted(string sql, int start)
        {
            char close = sql[start] == '[' ? ']' : sql[start];
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (close != ']' && i + 1 < sql.Length && sql[i + 1] == close) { i += 2; continue; }
                    return i + 1;
                }
                i++;
            }
            return sql.Length;
        }

        private static int SkipSpaces(string sql, int i)
        {
            while (i < sql.Length && char.IsWhiteSpace(sql[i])) { i++; }
            return i;
        }

        /// <summary>Index of the ')' that closes the '(' at open.</summary>
        private static int MatchParen(string sql, int open)
        {
            int depth = 0;
            for (int i = open; i < sql.Length;)
            {
                char ch = sql[i];
                if (ch == '\'' || ch == '"' || ch == '[') { i = SkipQuoted(sql, i); continue; }
                if (ch == '(') { depth++; }
                if (ch == ')' && --depth == 0) { return i; }
                i++;
            }
            throw new OleDbException("Missing ) in the SQL statement.", OleDbException.Fail, null);
        }

        private static int LastTopLevelComma(string args)
        {
            int depth = 0;
            int found = -1;
            for (int i = 0; i < args.Length;)
            {
                char ch = args[i];
                if (ch == '\'' || ch == '"' || ch == '[') { i = SkipQuoted(args, i); continue; }
                if (ch == '(') { depth++; }
                if (ch == ')') { depth--; }
                if (ch == ',' && depth == 0) { found = i; }
                i++;
            }
            return found;
        }

        /// <summary>
        /// パラメータの値を SQLite に渡す値にする。Yes/No → 1/0; dates (DateTime, or text such
        /// as "yyyy/MM/dd HH:mm:ss" for DbType.DateTime) → StoredDateFormat; whole numbers →
        /// Int64; other Currency → double. Text stays text.
        /// </summary>
        internal static object ToStored(OleDbParameter parameter)
        {
            object value = parameter.Value;
            if (value == null || value == DBNull.Value) { return DBNull.Value; }
            // Access stores a Yes/No True as -1; this stub stores 1, which the BIT column type
            // turns back into true when read.
            if (value is bool) { return (bool)value ? 1L : 0L; }
            if (value is DateTime) { return ((DateTime)value).ToString(StoredDateFormat, CultureInfo.InvariantCulture); }
            if (parameter.DbType == DbType.DateTime && value is string)
            {
                string text = ((string)value).Trim();
                DateTime date;
                if (DateTime.TryParseExact(text, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    return date.ToString(StoredDateFormat, CultureInfo.InvariantCulture);
                }
                throw new OleDbException("Data type mismatch in criteria expression.", OleDbException.CantConvertValue, null);
            }
            if (value is decimal)
            {
                decimal money = (decimal)value;
                if (money == decimal.Truncate(money) && money >= long.MinValue && money <= long.MaxValue) { return (long)money; }
                // Access Currency is an exact fixed-point value; here a fractional amount is
                // stored as a binary double rather than exactly.
                return (double)money;
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    return Convert.ToInt64(value);
                case TypeCode.Single:
                    return Convert.ToDouble(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// 結果を全部読み、ACE の型の列を持つ DataTable にする。Columns with a declared type
        /// get that type's .NET type (DeclaredTypes); expressions are typed from their values:
        /// whole numbers → Int32 (Int64 if too big), text all in StoredDateFormat → DateTime,
        /// other text → String, reals → Double.
        /// </summary>
        internal static DataTable ReadTable(SqliteDataReader reader)
        {
            int count = reader.FieldCount;
            Type[] types = new Type[count];
            DataTable table = new DataTable();
            for (int i = 0; i < count; i++)
            {
                DeclaredTypes.TryGetValue(reader.GetDataTypeName(i) ?? "", out types[i]);
            }

            // All rows are read into memory before anything is returned, unlike OleDbDataReader,
            // which hands rows out as they are read.
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[count];
                reader.GetValues(values);
                rows.Add(values);
            }

            for (int i = 0; i < count; i++)
            {
                Type type = types[i] ?? TypeFromValues(rows, i);
                // SQLite names a column taken from a parenthesised join "name:N" when the join has
                // two columns of that name (M_Bank.Bank_CD beside M_Account.Bank_CD); ACE gives "name".
                string name = System.Text.RegularExpressions.Regex.Replace(reader.GetName(i), @":\d+$", "");
                string unique = name;
                for (int n = 1; table.Columns.Contains(unique); n++) { unique = name + n; }
                table.Columns.Add(unique, type);
                foreach (object[] values in rows)
                {
                    if (values[i] != DBNull.Value && type != typeof(object) && values[i].GetType() != type)
                    {
                        values[i] = type == typeof(DateTime)
                            ? DateTime.ParseExact((string)values[i], StoredDateFormat, CultureInfo.InvariantCulture)
                            : Convert.ChangeType(values[i], type, CultureInfo.InvariantCulture);
                    }
                }
            }

            table.BeginLoadData();
            foreach (object[] values in rows) { table.LoadDataRow(values, true); }
            table.EndLoadData();
            return table;
        }

        private static Type TypeFromValues(List<object[]> rows, int column)
        {
            bool whole = false, real = false, text = false, dates = true, other = false, small = true;
            DateTime date;
            foreach (object[] values in rows)
            {
                object value = values[column];
                if (value == DBNull.Value) { continue; }
                if (value is long)
                {
                    whole = true;
                    small &= (long)value >= int.MinValue && (long)value <= int.MaxValue;
                }
                else if (value is double) { real = true; }
                else if (value is string)
                {
                    text = true;
                    dates &= DateTime.TryParseExact((string)value, StoredDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                }
                else { other = true; }
            }
            if (other || (text && (whole || real))) { return typeof(object); }
            if (text) { return dates ? typeof(DateTime) : typeof(string); }
            if (real) { return typeof(double); }
            if (whole) { return small ? typeof(int) : typeof(long); }
            // With no rows, or only NULLs, an expression column is typed Object, while ACE types
            // it from the expression itself.
            return typeof(object);
        }
    }
}
