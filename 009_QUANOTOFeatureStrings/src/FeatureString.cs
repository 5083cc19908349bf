using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Text;

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Base of every feature string: a fixed-length model code in which each position is a named
    /// category and the character at that position is the chosen option. The layout comes from the
    /// subclass (GetStringListConstructor); the values are kept by category name in Dictionary.
    /// </summary>
    [Serializable]
    public abstract class FeatureString
    {
        private const string ALLOWABLE_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
        private const string WILD_CARD_CHARACTERS = ".*";

        /// <summary>
        /// Category values by upper-case category code, in layout order. Names that are not in the
        /// layout (such as Altitude) are added when first set and take no position in the code.
        /// </summary>
        protected OrderedDictionary Dictionary { get; private set; } = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);

        public FeatureStringType FsType { get; set; }

        /// <summary>
        /// The type under which callers look the string up; it is the FsType itself.
        /// </summary>
        public FeatureStringType GetFSType => FsType;

        public UnitOptions UnitOptions { get; set; }

        public UnitDetails UnitDetails { get; set; }

        /// <summary>
        /// Raised by SetFeatureByName whenever it is asked to trigger events, changed value or not.
        /// </summary>
        public event EventHandler<FeatureStringUpdateEventArgs> OnFsChanged;

        #region Layout members the subclasses give

        public abstract short RequiredStringLength { get; }
        public abstract string Gen { get; set; }
        public abstract string Voltage { get; set; }
        public abstract List<string> GetStringListConstructor();

        /// <summary>
        /// Extra names that GetKey maps to a category code of this layout.
        /// </summary>
        protected virtual Dictionary<string, string> GetFeatureNameMappingOverrides() => new Dictionary<string, string>();

        /// <summary>
        /// The key of the option price table: the Size category.
        /// </summary>
        public virtual string GetKeyForPriceBySize() => FeatureByName("SIZE", false);

        /// <summary>
        /// The code's shape: separators as they stand and one X per character of each category.
        /// </summary>
        public virtual string DetailedFeatureStringStructure()
        {
            var sb = new StringBuilder();
            foreach (var item in GetStringListConstructor())
                sb.Append(IsSeparator(item) ? item : new string('X', Math.Max(1, FeatureByName(item, false).Length)));
            return sb.ToString();
        }

        public virtual string MainframeFeatureString => FullFeatureString;

        #endregion

        #region Building

        /// <summary>
        /// Starts an empty dictionary holding every category of the layout with an empty value, and
        /// the unit options and details that answer for this string.
        /// </summary>
        protected void SetDictionary()
        {
            var dictionary = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
            foreach (var name in GetFeatureNameList())
                if (!dictionary.Contains(name)) dictionary.Add(name, "");
            Dictionary = dictionary;
            UnitOptions = new UnitOptions { _fs = this };
            UnitDetails = new UnitDetails { _FS = this };
        }

        /// <summary>
        /// Shared start of a family built from its layout: the type, the dictionary, then the code
        /// when its cleaned length fits (any other input leaves every category empty).
        /// </summary>
        protected void MakeNewFromLayout(FeatureStringType fsType, string inputFeatureString, bool AllowWildCards)
        {
            FsType = fsType;
            SetDictionary();
            if (CleanFS(inputFeatureString).Length == RequiredStringLength) SetFS(CleanFS(inputFeatureString, AllowWildCards));
        }

        /// <summary>
        /// Splits a cleaned code over the layout in order: GEN takes two characters, SIZE three and
        /// every other category one. Families with other widths override it.
        /// </summary>
        internal virtual void SetFS(string featureString)
        {
            var position = 0;
            foreach (var name in GetFeatureNameList())
            {
                var width = name == "GEN" ? 2 : name == "SIZE" ? 3 : 1;
                SetFeatureByName(name, featureString.Substring(position, width), width);
                position += width;
            }
        }

        /// <summary>
        /// Keeps only capital letters and digits, and the wildcards "." and "*" when allowed.
        /// </summary>
        public static string CleanFS(string featureString, bool AllowWildCards = true)
        {
            if (string.IsNullOrEmpty(featureString)) return string.Empty;
            var allowed = AllowWildCards ? ALLOWABLE_CHARACTERS + WILD_CARD_CHARACTERS : ALLOWABLE_CHARACTERS;
            return new string(featureString.Where(c => allowed.IndexOf(c) >= 0).ToArray());
        }

        /// <summary>
        /// Picks the subclass from the code: a mainframe of 13 or 20 characters before ":" is a
        /// modular unit, otherwise the number of code characters tells the family. Anything else
        /// gives null.
        /// </summary>
        public static FeatureString CreateInstance(string featureString)
        {
            if (string.IsNullOrWhiteSpace(featureString)) return null;

            if (featureString.Contains(':'))
            {
                var mainframe = CleanFS(featureString.Substring(0, featureString.IndexOf(':')));
                if (mainframe.Length == FeatureStringM2.StringLength) return new FeatureStringM2(featureString);
                if (mainframe.Length == FeatureStringM3.StringLength) return new FeatureStringM3(featureString);
            }

            switch (CleanFS(featureString).Length)
            {
                case FeatureStringM2.StringLength: return new FeatureStringM2(featureString);
                case FeatureString16.StringLength: return new FeatureString16(featureString);
                case FeatureString19.StringLength: return new FeatureString19(featureString);
                case FeatureStringM3.StringLength: return new FeatureStringM3(featureString);
                case WSHPFeatureString.StringLength: return new WSHPFeatureString(featureString);
                case CondensingUnitFeatureString.StringLength: return new CondensingUnitFeatureString(featureString);
                case FluidCoolerFeatureString.StringLength: return new FluidCoolerFeatureString(featureString);
                case FeatureString45.StringLength: return new FeatureString45(featureString);
                case ChillerUnitFeatureString.StringLength: return new ChillerUnitFeatureString(featureString);
                case RooftopUnitFeatureString.StringLength: return new RooftopUnitFeatureString(featureString);
                case Rooftop2UnitFeatureString.StringLength: return new Rooftop2UnitFeatureString(featureString);
            }
            return null;
        }

        #endregion

        #region Categories

        private static bool IsSeparator(string item) => item == "-" || item == ":";

        /// <summary>
        /// The category codes of the layout, upper-case, in order.
        /// </summary>
        public List<string> GetFeatureNameList() => GetStringListConstructor().Where(n => !IsSeparator(n)).Select(n => n.ToUpper()).ToList();

        public List<string> CategoryCodes => GetFeatureNameList();

        /// <summary>
        /// Every stored category and its value, in layout order.
        /// </summary>
        public Dictionary<string, string> FeatureValuePairs
        {
            get
            {
                var pairs = new Dictionary<string, string>();
                foreach (DictionaryEntry entry in Dictionary) pairs[(string)entry.Key] = entry.Value?.ToString() ?? "";
                return pairs;
            }
        }

        /// <summary>
        /// The dictionary key of a category name: upper-case, through the subclass's name mappings.
        /// </summary>
        public string GetKey(string name)
        {
            var key = (name ?? "").Trim().ToUpper();
            var overrides = GetFeatureNameMappingOverrides();
            if (overrides != null)
                foreach (var pair in overrides)
                    if (pair.Key.ToUpper() == key) return pair.Value.ToUpper();
            return key;
        }

        public string FeatureByName(string name) => FeatureByName(name, true);

        /// <summary>
        /// The option of a category; an unknown name throws, or gives "" when throwErrors is false.
        /// </summary>
        public string FeatureByName(string name, bool throwErrors)
        {
            var key = GetKey(name);
            if (Dictionary.Contains(key)) return Dictionary[key]?.ToString() ?? "";
            if (throwErrors) throw new KeyNotFoundException($"Key value of '{name}' not found in feature string class.");
            return "";
        }

        public void SetFeatureByName(string name, string value) => SetFeatureByName(name, value, true);

        /// <summary>
        /// Stores the option of a category, adding names that the layout lacks.
        /// </summary>
        public void SetFeatureByName(string name, string value, bool triggerEvents)
        {
            var key = GetKey(name);
            value ??= "";
            if (Dictionary.Contains(key)) Dictionary[key] = value;
            else Dictionary.Add(key, value);
            if (triggerEvents) OnFsChanged?.Invoke(this, new FeatureStringUpdateEventArgs { CategoryCode = key, OptionCode = value });
        }

        /// <summary>
        /// Stores an option that must be exactly length code characters (wildcards allowed).
        /// </summary>
        public void SetFeatureByName(string name, string value, int length)
        {
            if (value == null || value.Length != length || CleanFS(value).Length != length)
                throw new ArgumentException($"Feature '{name}' needs {length} valid character(s): '{value}'");
            SetFeatureByName(name, value, true);
        }

        #endregion

        #region Codes

        public string FullFeatureString => BuildCode(true);

        public string BareFeatureString => BuildCode(false);

        private string BuildCode(bool withSeparators)
        {
            var sb = new StringBuilder();
            foreach (var item in GetStringListConstructor())
            {
                if (IsSeparator(item)) { if (withSeparators) sb.Append(item); }
                else sb.Append(FeatureByName(item, false));
            }
            return sb.ToString();
        }

        public override string ToString() => FullFeatureString;

        #endregion

        #region Conditions

        /// <summary>
        /// Condition strings join terms with AND, OR, "!" and parentheses. A term is either
        /// Has_Option (a unit option) or CATEGORY-OPTIONS / CATEGORY!OPTIONS: the category's option
        /// is (or is not) among OPTIONS, one character each, or ";"-separated codes. An empty
        /// condition is met.
        /// </summary>
        public bool MeetsCondition(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition)) return true;
            var tokens = TokenizeCondition(NormalizeConditionStringFormat(condition));
            var position = 0;
            var result = ParseOr(tokens, ref position);
            if (position < tokens.Count) throw new FormatException($"Condition '{condition}' could not be read at '{tokens[position]}'.");
            return result;
        }

        public bool FeatureConditionMatch(string condition) => MeetsCondition(condition);

        /// <summary>
        /// Single spaces between words, AND/OR/NOT upper-case, "Has_" as "HAS_" (the option name
        /// kept as written) and category terms upper-case; "(" and "!" stay on their word.
        /// </summary>
        public string NormalizeConditionStringFormat(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition)) return string.Empty;
            var words = condition.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < words.Length; i++)
            {
                var word = words[i];
                var start = 0;
                while (start < word.Length && (word[start] == '(' || word[start] == '!')) start++;
                var end = word.Length;
                while (end > start && word[end - 1] == ')') end--;
                var core = word.Substring(start, end - start);
                if (core.StartsWith("HAS_", StringComparison.OrdinalIgnoreCase)) core = "HAS_" + core.Substring(4);
                else core = core.ToUpper();
                words[i] = word.Substring(0, start) + core + word.Substring(end);
            }
            return string.Join(" ", words);
        }

        private static List<string> TokenizeCondition(string condition)
        {
            var tokens = new List<string>();
            var current = new StringBuilder();
            void Flush() { if (current.Length > 0) { tokens.Add(current.ToString()); current.Clear(); } }
            foreach (var c in condition)
            {
                if (char.IsWhiteSpace(c)) Flush();
                else if (c == '(' || c == ')') { Flush(); tokens.Add(c.ToString()); }
                else if (c == '!' && current.Length == 0) tokens.Add("!");
                else current.Append(c);
            }
            Flush();
            return tokens;
        }

        private bool ParseOr(List<string> tokens, ref int position)
        {
            var result = ParseAnd(tokens, ref position);
            while (position < tokens.Count && tokens[position] == "OR")
            {
                position++;
                result = ParseAnd(tokens, ref position) | result;
            }
            return result;
        }

        private bool ParseAnd(List<string> tokens, ref int position)
        {
            var result = ParseTerm(tokens, ref position);
            while (position < tokens.Count && tokens[position] != "OR" && tokens[position] != ")")
            {
                if (tokens[position] == "AND") position++;
                result = ParseTerm(tokens, ref position) & result;
            }
            return result;
        }

        private bool ParseTerm(List<string> tokens, ref int position)
        {
            if (position >= tokens.Count) throw new FormatException("Condition ends where a term is expected.");
            var token = tokens[position++];
            if (token == "!" || token == "NOT") return !ParseTerm(tokens, ref position);
            if (token == "(")
            {
                var inner = ParseOr(tokens, ref position);
                if (position >= tokens.Count || tokens[position] != ")") throw new FormatException("Condition lacks a closing parenthesis.");
                position++;
                return inner;
            }
            return EvaluateTerm(token);
        }

        private bool EvaluateTerm(string term)
        {
            if (term.StartsWith("HAS_", StringComparison.OrdinalIgnoreCase)) return HasUnitOption(term.Substring(4));

            var index = term.IndexOfAny(new[] { '-', '!' }, 1);
            if (index < 0) throw new FormatException($"Condition term '{term}' names no options.");
            var value = ConditionValue(term.Substring(0, index));
            var options = term.Substring(index + 1);
            bool found;
            if (string.IsNullOrEmpty(value)) found = false;
            else if (options.Contains(';')) found = options.Split(';').Any(o => o.Trim() == value);
            else if (value.Length == 1) found = options.Contains(value);
            else found = Enumerable.Range(0, options.Length / value.Length).Any(i => options.Substring(i * value.Length, value.Length) == value);
            return term[index] == '-' ? found : !found;
        }

        /// <summary>
        /// The option of a category, of a group such as "F4AB" (F4A then F4B), or of a code
        /// property such as Size2; null when none exists.
        /// </summary>
        private string ConditionValue(string category)
        {
            var key = GetKey(category);
            if (Dictionary.Contains(key)) return FeatureByName(key);

            var stem = key.TrimEnd("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray());
            if (stem.Length > 1 && stem.Length < key.Length && char.IsDigit(stem[stem.Length - 1]))
            {
                var keys = key.Substring(stem.Length).Select(letter => stem + letter).ToList();
                if (keys.All(k => Dictionary.Contains(k))) return string.Concat(keys.Select(k => FeatureByName(k)));
            }

            var property = GetType().GetProperty(category, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return property != null && property.PropertyType == typeof(string) ? property.GetValue(this) as string : null;
        }

        private bool HasUnitOption(string name)
        {
            if (UnitOptions == null) return false;
            var property = typeof(UnitOptions).GetProperty("Has_" + name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.PropertyType == typeof(bool)) return (bool)property.GetValue(UnitOptions);
            return Enum.TryParse(name, true, out UnitOption option) && UnitOptions.Has(option);
        }

        #endregion
    }
}
