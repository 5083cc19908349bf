// Stand-in for Telerik Reporting's expression engine: evaluates the expressions the suite's
// reports use ("= Fields.A.B", "= Parameters.X.Value", string concatenation with +, PageNumber,
// PageCount, Now(), Today(), AddSeconds(#date#, n), ReportItem.DataObject, method calls such as
// .ToString("C")) and embedded {Fields.X} in plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Telerik.Reporting.Processing
{
    /// <summary>What an expression sees: the current data object, the report's parameters and the page.</summary>
    internal sealed class ExpressionContext
    {
        public object Data;
        public IList<object> Rows = Array.Empty<object>();
        public Report Report;
        public int PageNumber = 1;
        public int PageCount = 1;
        public CultureInfo Culture = CultureInfo.CurrentCulture;

        public ExpressionContext With(object data, IList<object> rows = null) =>
            new() { Data = data, Rows = rows ?? [data], Report = Report, PageNumber = PageNumber, PageCount = PageCount, Culture = Culture };
    }

    internal static class Expressions
    {
        internal static bool IsExpression(string text) => text != null && text.TrimStart().StartsWith('=');

        /// <summary>The value of a property text: an expression, or plain text with embedded {expressions}.</summary>
        internal static object Evaluate(string text, ExpressionContext ctx)
        {
            if (text == null) return null;
            if (IsExpression(text))
            {
                var parser = new Parser(text.TrimStart()[1..], ctx);
                return parser.ParseAll();
            }
            if (!text.Contains('{')) return text;
            var sb = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                int open = text.IndexOf('{', i);
                int close = open < 0 ? -1 : text.IndexOf('}', open);
                if (open < 0 || close < 0) { sb.Append(text, i, text.Length - i); break; }
                string inner = text.Substring(open + 1, close - open - 1).Trim();
                sb.Append(text, i, open - i);
                // Only Fields., Parameters., PageNumber and PageCount are evaluated inside braces.
                // Any other braced text, such as a function call, is copied out unchanged, whereas
                // Telerik evaluates any expression embedded in braces.
                if (inner.StartsWith("Fields.") || inner.StartsWith("Parameters.") || inner is "PageNumber" or "PageCount")
                {
                    sb.Append(ToText(new Parser(inner, ctx).ParseAll(), null, ctx.Culture));
                }
                else
                {
                    sb.Append(text, open, close - open + 1);
                }
                i = close + 1;
            }
            return sb.ToString();
        }

        internal static string ToText(object value, string format, CultureInfo culture)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (!string.IsNullOrEmpty(format))
            {
                return format.Contains('{') ? string.Format(culture, format, value)
                    : value is IFormattable f ? f.ToString(format, culture) : value.ToString();
            }
            return value is IFormattable fm ? fm.ToString(null, culture) : value.ToString();
        }

        internal static bool ToBool(object value) => value switch
        {
            null => false,
            bool b => b,
            string s => bool.TryParse(s, out var r) ? r : s.Length > 0,
            _ => Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0,
        };

        /// <summary>The rows of a data source: an ObjectDataSource, a collection or one object.</summary>
        internal static IList<object> Rows(object source)
        {
            if (source is ObjectDataSource ods)
            {
                source = ods.DataSource;
                if (source is Type t) source = Activator.CreateInstance(t);
                if (!string.IsNullOrEmpty(ods.DataMember) && source != null)
                {
                    // A source that has no such member (a collection handed in for a designer's
                    // type and member) is its own data.
                    var type = source.GetType();
                    var prop = type.GetProperty(ods.DataMember);
                    var method = prop == null ? type.GetMethod(ods.DataMember, Type.EmptyTypes) : null;
                    if (prop != null || method != null)
                        source = prop != null ? prop.GetValue(source) : method.Invoke(source, null);
                }
            }
            return source switch
            {
                null => Array.Empty<object>(),
                string s => [s],
                IDictionary d => [d],
                IEnumerable e => e.Cast<object>().ToList(),
                _ => [source],
            };
        }

        internal static object Member(object target, string name)
        {
            if (target == null) return null;
            if (target is IDictionary dict) return dict.Contains(name) ? dict[name] : null;
            var type = target.GetType();
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            var prop = type.GetProperty(name, flags);
            if (prop != null && prop.GetIndexParameters().Length == 0) return prop.GetValue(target);
            var field = type.GetField(name, flags);
            if (field != null) return field.GetValue(target);
            throw new InvalidOperationException($"The expression names '{name}', which {type.Name} does not have.");
        }

        private sealed class Parser
        {
            private readonly string s;
            private readonly ExpressionContext ctx;
            private int pos;

            public Parser(string text, ExpressionContext ctx) { s = text; this.ctx = ctx; }

            public object ParseAll()
            {
                object v = ParseAdditive();
                SkipWs();
                if (pos < s.Length) throw new FormatException($"Unexpected '{s[pos..]}' in expression '{s}'.");
                return v;
            }

            private void SkipWs() { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }
            private bool Eat(char c) { SkipWs(); if (pos < s.Length && s[pos] == c) { pos++; return true; } return false; }

            /// <summary>
            /// Only +, -, * and / are parsed as operators. Telerik's engine also takes comparison
            /// and logical operators such as =, &lt;&gt;, &lt;, And and Or. Here these are left
            /// unparsed, and ParseAll then throws a FormatException.
            /// </summary>
            private object ParseAdditive()
            {
                object left = ParseMultiplicative();
                while (true)
                {
                    if (Eat('+'))
                    {
                        object right = ParseMultiplicative();
                        left = IsNumber(left) && IsNumber(right)
                            ? Convert.ToDouble(left, CultureInfo.InvariantCulture) + Convert.ToDouble(right, CultureInfo.InvariantCulture)
                            : ToText(left, null, ctx.Culture) + ToText(right, null, ctx.Culture);
                    }
                    else if (Eat('-'))
                    {
                        object right = ParseMultiplicative();
                        left = Num(left) - Num(right);
                    }
                    else return left;
                }
            }

            private object ParseMultiplicative()
            {
                object left = ParseUnary();
                while (true)
                {
                    if (Eat('*')) left = Num(left) * Num(ParseUnary());
                    else if (Eat('/')) left = Num(left) / Num(ParseUnary());
                    else return left;
                }
            }

            private object ParseUnary() => Eat('-') ? -Num(ParseUnary()) : ParsePostfix(ParsePrimary());

            private static bool IsNumber(object v) => v is byte or short or int or long or float or double or decimal;
            private static double Num(object v) => v == null ? 0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);

            private object ParsePrimary()
            {
                SkipWs();
                if (pos >= s.Length) throw new FormatException($"Expression '{s}' ends early.");
                char c = s[pos];
                if (c == '"' || c == '\'')
                {
                    int end = s.IndexOf(c, pos + 1);
                    string lit = s.Substring(pos + 1, end - pos - 1);
                    pos = end + 1;
                    return lit;
                }
                if (c == '#')
                {
                    int end = s.IndexOf('#', pos + 1);
                    var date = DateTime.Parse(s.Substring(pos + 1, end - pos - 1), CultureInfo.InvariantCulture);
                    pos = end + 1;
                    return date;
                }
                if (char.IsDigit(c))
                {
                    int start = pos;
                    while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.')) pos++;
                    return double.Parse(s[start..pos], CultureInfo.InvariantCulture);
                }
                if (Eat('('))
                {
                    object v = ParseAdditive();
                    Eat(')');
                    return v;
                }
                string name = Ident();
                switch (name)
                {
                    case "Fields": return Member(ctx.Data, DotIdent());
                    case "Parameters":
                        {
                            string p = DotIdent();
                            if (ctx.Report == null || !ctx.Report.Parameters.TryGetValue(p, out var param))
                                throw new InvalidOperationException($"The report has no parameter '{p}'.");
                            return param;
                        }
                    case "ReportItem": return DotIdent() == "DataObject" ? ctx.Data : null;
                    case "PageNumber": return ctx.PageNumber;
                    case "PageCount": return ctx.PageCount;
                    case "True": case "true": return true;
                    case "False": case "false": return false;
                    case "Null": case "null": return null;
                }
                var args = Args();
                return Function(name, args);
            }

            private object ParsePostfix(object value)
            {
                while (true)
                {
                    SkipWs();
                    if (pos >= s.Length || s[pos] != '.') return value;
                    string member = DotIdent();
                    SkipWs();
                    if (pos < s.Length && s[pos] == '(')
                    {
                        var args = Args().ToArray();
                        if (value == null) return null;
                        // A method matches only when each argument's runtime type equals its
                        // parameter type exactly, and numeric literals are always double here. So
                        // a call such as Substring(0, 3) finds no method and throws, whereas
                        // Telerik's engine converts the arguments to the parameter types.
                        var method = value.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length
                            && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a?.GetType() ?? typeof(object))));
                        if (method == null) throw new InvalidOperationException($"{value.GetType().Name} has no method {member}.");
                        value = method.Invoke(value, args);
                    }
                    else
                    {
                        value = Member(value, member);
                    }
                }
            }

            private string Ident()
            {
                SkipWs();
                int start = pos;
                if (pos < s.Length && s[pos] == '[')
                {
                    int end = s.IndexOf(']', pos);
                    pos = end + 1;
                    return s.Substring(start + 1, end - start - 1);
                }
                while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_')) pos++;
                if (start == pos) throw new FormatException($"Unexpected '{s[pos..]}' in expression '{s}'.");
                return s[start..pos];
            }

            private string DotIdent()
            {
                if (!Eat('.')) throw new FormatException($"Expected '.' in expression '{s}'.");
                return Ident();
            }

            private List<object> Args()
            {
                var args = new List<object>();
                if (!Eat('(')) return args;
                if (Eat(')')) return args;
                do { args.Add(ParseAdditive()); } while (Eat(','));
                Eat(')');
                return args;
            }

            private object Function(string name, List<object> a)
            {
                switch (name)
                {
                    case "Now": return DateTime.Now;
                    case "Today": return DateTime.Today;
                    case "AddSeconds": return Convert.ToDateTime(a[0]).AddSeconds(Num(a[1]));
                    case "AddDays": return Convert.ToDateTime(a[0]).AddDays(Num(a[1]));
                    case "Format": return string.Format(ctx.Culture, (string)a[0], a.Skip(1).ToArray());
                    case "IsNull": return a[0] ?? a[1];
                    case "IIf": return ToBool(a[0]) ? a[1] : a[2];
                    case "CStr": return ToText(a[0], null, ctx.Culture);
                    case "Trim": return ToText(a[0], null, ctx.Culture).Trim();
                    // Count ignores its arguments and gives the number of rows in the context,
                    // whereas in Telerik Count is an aggregate evaluated over the rows of its
                    // scope.
                    case "Count": return ctx.Rows.Count;
                    // First gives its argument as already evaluated on the current data object,
                    // not on the first row of the scope as Telerik's First aggregate does.
                    case "First": return a[0];
                }
                throw new InvalidOperationException($"The expression function '{name}' is not known.");
            }
        }
    }
}
