// Part of the stand-in for the System.Data.OleDb provider over Jet/Access: rewrites the Access SQL
// the code sends into SQLite SQL where the two differ, and binds OLE DB's positional parameters.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        private static readonly (Regex, string)[] Functions =
        {
            (new Regex(@"\bNow\s*\(\s*\)", RegexOptions.IgnoreCase), "datetime('now','localtime')"),
            (new Regex(@"\bDate\s*\(\s*\)", RegexOptions.IgnoreCase), "date('now','localtime')"),
            (new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)", RegexOptions.IgnoreCase), "last_insert_rowid()"),
            (new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase), "last_insert_rowid()"),
            (new Regex(@"\bUCase\s*\(", RegexOptions.IgnoreCase), "upper("),
            (new Regex(@"\bLCase\s*\(", RegexOptions.IgnoreCase), "lower("),
            (new Regex(@"\bMid\s*\(", RegexOptions.IgnoreCase), "substr("),
            (new Regex(@"\bLen\s*\(", RegexOptions.IgnoreCase), "length("),
            (new Regex(@"\bNz\s*\(", RegexOptions.IgnoreCase), "ifnull("),
            (new Regex(@"\bDISTINCTROW\b", RegexOptions.IgnoreCase), "DISTINCT"),
            (new Regex(@"\bDELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase), "DELETE FROM"),
            (new Regex(@"&", RegexOptions.None), "||"),
            (new Regex(@"\bYes\b", RegexOptions.IgnoreCase), "1"),
            (new Regex(@"\bNo\b", RegexOptions.IgnoreCase), "0"),
            // Jet takes a column named Index after ORDER BY; SQLite reads INDEX as a keyword there.
            (new Regex(@"\bORDER\s+BY\s+Index\b", RegexOptions.IgnoreCase), "ORDER BY [Index]"),
        };

        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex Placeholder = new Regex(@"\?|(?<!@)@[A-Za-z_][A-Za-z0-9_]*");

        /// <summary>
        /// Returns the SQLite text; each parameter placeholder (? or @name) takes the next parameter
        /// in order, as Jet binds them, under the name @__pN.
        /// </summary>
        public static string Translate(string sql, IList<OleDbParameter> parameters, List<KeyValuePair<string, object>> binds)
        {
            var sb = new StringBuilder();
            int i = 0, next = 0;
            var code = new StringBuilder();
            void Flush()
            {
                var c = code.ToString();
                foreach (var (rx, rep) in Functions) c = rx.Replace(c, rep);
                c = Placeholder.Replace(c, m =>
                {
                    if (next >= parameters.Count)
                        throw new OleDbException("No value given for one or more required parameters.");
                    var name = "@__p" + next;
                    binds.Add(new KeyValuePair<string, object>(name, AccessTypes.ToStore(parameters[next].Value)));
                    next++;
                    return name;
                });
                sb.Append(c);
                code.Clear();
            }

            while (i < sql.Length)
            {
                char ch = sql[i];
                if (ch == '\'' || ch == '"')
                {
                    Flush();
                    int j = i + 1;
                    var lit = new StringBuilder();
                    while (j < sql.Length)
                    {
                        if (sql[j] == ch)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == ch) { lit.Append(ch); j += 2; continue; }
                            break;
                        }
                        lit.Append(sql[j]);
                        j++;
                    }
                    sb.Append('\'').Append(lit.ToString().Replace("'", "''")).Append('\'');
                    i = j + 1;
                }
                else if (ch == '[')
                {
                    Flush();
                    int j = sql.IndexOf(']', i);
                    while (j >= 0 && j + 1 < sql.Length && sql[j + 1] == ']') j = sql.IndexOf(']', j + 2);
                    if (j < 0) j = sql.Length - 1;
                    sb.Append('[').Append(sql.Substring(i + 1, j - i - 1).Replace("]]", "]")).Append(']');
                    i = j + 1;
                }
                else if (ch == '#' && TryDateLiteral(sql, i, out var date, out var end))
                {
                    Flush();
                    sb.Append('\'').Append(date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append('\'');
                    i = end + 1;
                }
                else
                {
                    code.Append(ch);
                    i++;
                }
            }
            Flush();

            var result = sb.ToString();
            var top = Top.Match(result);
            if (top.Success)
            {
                var rest = result.Substring(top.Length).TrimEnd().TrimEnd(';');
                // Jet's TOP n with an ORDER BY also returns every row tied with the last one. The
                // SQLite LIMIT that this becomes stops at exactly n rows.
                result = top.Groups[1].Value + rest + " LIMIT " + top.Groups[2].Value;
            }
            return result;
        }

        private static bool TryDateLiteral(string sql, int start, out DateTime date, out int end)
        {
            date = default;
            end = sql.IndexOf('#', start + 1);
            if (end < 0 || end - start > 40) return false;
            // Access date literals are written month first.
            return DateTime.TryParse(sql.Substring(start + 1, end - start - 1), CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out date);
        }

        /// <summary>Gives SQLite's error the wording Jet uses where the calling code looks at it.</summary>
        public static OleDbException Error(Exception e, string path)
        {
            var m = e.Message;
            string Match(string pattern) { var x = Regex.Match(m, pattern); return x.Success ? x.Groups[1].Value.Trim() : null; }
            string msg;
            if (Match(@"no such table: ([^\s']+)") is string t)
                msg = $"The Microsoft Jet database engine cannot find the input table or query '{t}'.  Make sure it exists and that its name is spelled correctly.";
            else if (m.Contains("no such column"))
                msg = "No value given for one or more required parameters.";
            else if (Match(@"NOT NULL constraint failed: ([^\s']+)") is string f)
                msg = $"The field '{f}' cannot contain a Null value because the Required property for this field is set to True.  Enter a value in this field.";
            else if (m.Contains("UNIQUE constraint failed"))
                msg = "The changes you requested to the table were not successful because they would create duplicate values in the index, primary key, or relationship.";
            else if (m.Contains("file is not a database"))
                msg = $"Unrecognized database format '{path}'.";
            else if (m.Contains("too many columns"))
                msg = "Too many fields defined.";
            else if (m.Contains("datatype mismatch"))
                msg = "Data type mismatch in criteria expression.";
            else if (m.Contains("syntax error"))
                msg = "Syntax error in query expression. (" + m + ")";
            else
                msg = m;
            return new OleDbException(msg, e);
        }
    }
}
