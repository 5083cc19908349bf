/*
 * Holds report values keyed by enum members or other objects, and reads them back as display
 * strings or string lists. The abstract PerformanceValues defines the store and its factories, and
 * it turns "TypeName.Member" text keys back into enum values. PerformanceValuesVersion1 keeps
 * scalars and lists in two separate string dictionaries and serializes them as a JSON array of two
 * JSON strings. CreateInstance(string) checks the start of the JSON text: text in that two-string
 * layout is read into a Version1 and passed to a Version2 constructor, and any other text goes to
 * the Version2 deserializer.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SysEnum = System.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Abstract store whose public getters return formatted strings; values are added only through
    /// internal Add overloads, so outside callers read while code in this assembly fills the store.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public abstract class PerformanceValues
    {
        /// <summary>
        /// Looked up by the whole key with the dictionary's default, case-sensitive comparer,
        /// before any key is split at a dot, both in TryParseReportDictionaryKey and in Version1
        /// deserialization.
        /// </summary>
        internal static readonly ReadOnlyDictionary<string, SysEnum> ObsoleteLookups = new ReadOnlyDictionary<string, SysEnum>(new Dictionary<string, SysEnum>
        {
            // Keeps the misspelled legacy key resolving to the corrected enum member.
            { "ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGuage", ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge }
        });

        /// <summary>
        /// Tried in order by the type-name overload of TryParseReportDictionaryKey, so the first
        /// namespace that has a matching enum containing the member wins.
        /// </summary>
        internal static readonly ReadOnlyCollection<string> Namespaces = new ReadOnlyCollection<string>(new List<string>
        {
            "QUANOTO.Platform.Domain.Enum",
            "QUANOTO.Platform.Domain"
        });

        public abstract PerformanceValuesVersion Version { get; protected set; }

        public abstract PerformanceValuesOutputUnitSystem OutputUnitSystem { get; set; }

        public abstract bool CanObtainMetricValues { get; }

        public abstract bool IncludeUnitLabels { get; set; }

        public abstract int Count { get; }

        internal abstract void Add(PerformanceValues values);

        internal abstract void Add(object key, PerformanceValue value, PerformanceValuesOutputUnitSystem unitSystem);

        internal abstract void Add(object key, string value);

        internal abstract void Add(object key, string english, string metric);

        internal abstract void Add(object key, string value, Units units);

        internal abstract void Add(object key, int value);

        internal abstract void Add(object key, int? value);

        internal abstract void Add(object key, bool value);

        internal abstract void Add(object key, double value);

        internal abstract void Add(object key, double? value);

        internal abstract void Add(object key, IEnumerable<double> values);

        internal abstract void Add(object key, IEnumerable<double?> values);

        internal abstract void Add(object key, IEnumerable<string> values);

        /// <summary>
        /// In Version1, the precision is the digit count of a fixed-point "f" format.
        /// </summary>
        [Obsolete]
        internal abstract void Add(object key, double value, int precision);

        [Obsolete]
        internal abstract void Add(object key, double? value, int precision);

        internal abstract void Remove(object key);

        public abstract bool ContainsKey(object key);

        public abstract string GetValue(object key);

        public abstract string GetValue(string format, params object[] keys);

        public abstract List<string> GetListValue(object key);

        public abstract string GetValueWithLabel(object key);

        public abstract string GetValueWithoutLabel(object key);

        public abstract string GetValueWithLabel(string format, params object[] keys);

        public abstract string GetValueWithoutLabel(string format, params object[] keys);

        public abstract List<string> GetListValueWithLabel(object key);

        public abstract List<string> GetListValueWithoutLabel(object key);

        public abstract string GetUnitLabel(object key);

        internal abstract string GetUnitLabel(object key, PerformanceValuesOutputUnitSystem unitSystem);

        public abstract bool TryGetValue(object key, out string value);

        public abstract bool TryGetListValue(object key, out List<string> value);

        public abstract bool TryGetValueWithLabel(object key, out string value);

        public abstract bool TryGetListValueWithLabel(object key, out List<string> value);

        public abstract bool TryGetValueWithoutLabel(object key, out string value);

        public abstract bool TryGetListValueWithoutLabel(object key, out List<string> value);

        internal abstract PerformanceValue GetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem);

        internal abstract bool TryGetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem, out PerformanceValue value);

        public abstract string Serialize();

        /// <summary>
        /// New stores with no input are always Version2.
        /// </summary>
        public static PerformanceValues CreateInstance()
        {
            return new PerformanceValuesVersion2();
        }

        internal static PerformanceValues CreateInstance(int capacity)
        {
            return new PerformanceValuesVersion2(capacity);
        }

        /// <summary>
        /// Auto-detect the appropriate version to create based on known requirements/differences.
        /// </summary>
        public static PerformanceValues CreateInstance(string json)
        {
            // Empty or whitespace text is rejected rather than yielding an empty store.
            if (string.IsNullOrWhiteSpace(json))
                throw new PlatformException("Received null or empty JSON");

            // For example, a Version1 store with no entries serializes to ["{}","{}"], which still
            // matches because each inner string starts with '{'. Leading whitespace before '['
            // defeats the check and sends the text down the Version2 path.
            if (json.StartsWith("[\"{"))
            {
                // Version 1 is a 2-element array of serialized dictionaries.
                // Each element begins with a '"' (serialized string quote).

                // Version 2 begins with property names, e.g. the Version property before anything else.
                // "serialized" property names are json string arrays beginning with a '[' followed by a '"'...
                // which would look like '["'.
                return new PerformanceValuesVersion2(new PerformanceValuesVersion1(json));
            }
            else
            {
                // Every JSON text that lacks the Version1 prefix takes this path.
                return PerformanceValuesVersion2.Deserialize(json);
            }
        }

        /// <summary>
        /// Any value outside the two listed versions throws NotImplementedException, with the value
        /// in the message.
        /// </summary>
        internal static PerformanceValues CreateInstance(PerformanceValuesVersion version)
        {
            return version switch
            {
                PerformanceValuesVersion.Version1 => new PerformanceValuesVersion1(),
                PerformanceValuesVersion.Version2 => new PerformanceValuesVersion2(),
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(PerformanceValuesVersion)} ({version})."),
            };
        }

        /// <summary>
        /// Builds each candidate full name as namespace + "." + typeName and looks it up
        /// case-insensitively without throwing. Type.GetType with no assembly qualifier searches
        /// only the calling assembly and the core library. Enum.Parse also ignores case, and it
        /// accepts numeric text, so a member of "5" parses even without a named member of that
        /// value. A failed parse, or a matching type that is not an enum, is swallowed, and the
        /// next namespace is tried.
        /// </summary>
        internal static bool TryParseReportDictionaryKey(string typeName, string member, out SysEnum result)
        {
            foreach (string ns in Namespaces)
            {
                Type type = Type.GetType($"{ns}.{typeName}", false, true);
                if (type != null)
                {
                    try
                    {
                        result = (SysEnum)System.Enum.Parse(type, member, true);
                        return true;
                    }
                    catch
                    {
                    }
                }
            }

            // Reached only when no namespace yields both a type and a parsable member.
            result = null;
            return false;
        }

        /// <summary>
        /// The report viewer needs to map Enums values to generated HTML via some dynamic/loosely-typed, dictionary keys.
        /// This function discovers the intended Enum type from the concatenated key and returns it.
        /// </summary>
        /// <returns>success, result</returns>
        public static bool TryParseReportDictionaryKey(string key, out SysEnum result)
        {
            // Example: "ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge" splits
            // into that type name and member and resolves through the first namespace.
            if (string.IsNullOrWhiteSpace(key))
            {
                result = null;
                return false;
            }

            // An exact legacy match returns at once, skipping the type lookup.
            if (ObsoleteLookups.TryGetValue(key, out result))
                return true;

            // Only the first dot splits the key. For "A.B.C" the type is "A" and the whole
            // remainder "B.C" is passed on as the member name.
            int index = key.IndexOf('.');
            if (index < 0)
            {
                result = null;
                return false;
            }

            // A key that starts with a dot gives an empty type name, which makes every candidate
            // full name end in "." and fail the lookup.
            string typeName = key.Substring(0, index);
            string member = key.Substring(index + 1);

            if (TryParseReportDictionaryKey(typeName, member, out result))
                return true;

            result = null;
            return false;
        }
    }

    /// <summary>
    /// English-only, unlabelled store that keeps every value as a string. Metric values, unit
    /// labels, the Try* getters, Remove and several Add overloads throw NotImplementedException, so
    /// it serves for plain adds, plain reads and round-tripping the two-dictionary JSON.
    /// </summary>
    public sealed class PerformanceValuesVersion1 : PerformanceValues
    {
        /// <summary>
        /// The lock guards the one-time fill of Enums, a type cache shared by all instances and
        /// used only during deserialization.
        /// </summary>
        private static readonly System.Threading.Lock EnumsLock = new System.Threading.Lock();
        private static List<Type> Enums;

        public override PerformanceValuesVersion Version { get; protected set; }

        /// <summary>
        /// Always reports English; assignments are ignored.
        /// </summary>
        public override PerformanceValuesOutputUnitSystem OutputUnitSystem
        {
            get { return PerformanceValuesOutputUnitSystem.English; }
            set { }
        }

        public override bool CanObtainMetricValues
        {
            get { return false; }
        }

        /// <summary>
        /// Always false, and setting it has no effect, because this store keeps no units.
        /// </summary>
        public override bool IncludeUnitLabels
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Scalars and lists live in separate dictionaries, so a key present in both is counted
        /// twice.
        /// </summary>
        public override int Count
        {
            get { return Values.Count + ListValues.Count; }
        }

        /// <summary>
        /// Keys compare by Equals and GetHashCode, so boxed enum members match by type and value.
        /// Serialize writes each key as its short type name plus ToString.
        /// </summary>
        internal readonly Dictionary<object, string> Values = new Dictionary<object, string>();
        internal readonly Dictionary<object, List<string>> ListValues = new Dictionary<object, List<string>>();

        internal PerformanceValuesVersion1()
        {
        }

        /// <summary>
        /// A negative capacity throws before either dictionary is replaced.
        /// </summary>
        internal PerformanceValuesVersion1(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException(nameof(capacity), "capacity must be non-negative");

            Values = new Dictionary<object, string>(capacity);
            ListValues = new Dictionary<object, List<string>>(8);
        }

        /// <summary>
        /// Reached through PerformanceValues.CreateInstance(string), because the public Deserialize
        /// is blocked at compile time.
        /// </summary>
        internal PerformanceValuesVersion1(string json)
        {
            DeserializePrivate(json);
        }

        #region Add Obsolete Methods
        /// <summary>
        /// Each AddValue forwards to the Add overload chosen by its argument type; the
        /// List&lt;string&gt; form binds to the IEnumerable&lt;string&gt; overload.
        /// </summary>
        [Obsolete]
        internal void AddValue(object key, double value)
        {
            Add(key, value);
        }

        [Obsolete]
        internal void AddValue(object key, bool value)
        {
            Add(key, value);
        }

        [Obsolete]
        internal void AddValue(object key, List<string> value)
        {
            Add(key, value);
        }

        [Obsolete]
        internal void AddValue(object key, double? value)
        {
            Add(key, value);
        }

        [Obsolete]
        internal void AddValue(object key, double? value, int decimalPlaces)
        {
            Add(key, value, decimalPlaces);
        }

        [Obsolete]
        internal void AddValue(object key, double value, int decimalPlaces)
        {
            Add(key, value, decimalPlaces);
        }

        [Obsolete]
        internal void AddValue(object key, string value)
        {
            Add(key, value);
        }
        #endregion

        internal override void Add(PerformanceValues values)
        {
            throw new NotImplementedException();
        }

        internal override void Add(object key, PerformanceValue value, PerformanceValuesOutputUnitSystem unitSystem)
        {
            throw new NotImplementedException();
        }

        internal override void Add(object key, string value, Units units)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Like the other scalar Add methods, this uses Dictionary.Add, so adding a key that is
        /// already present throws ArgumentException.
        /// </summary>
        internal override void Add(object key, int value)
        {
            Values.Add(key, value.ToString());
        }

        internal override void Add(object key, int? value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// double.ToString() uses the current culture, so 1.5 can be stored as "1,5" on some
        /// systems.
        /// </summary>
        internal override void Add(object key, double value)
        {
            Values.Add(key, value.ToString());
        }

        internal override void Add(object key, bool value)
        {
            Values.Add(key, value.ToString());
        }

        internal override void Add(object key, IEnumerable<string> values)
        {
            // Copies the sequence, so later changes to the caller's collection do not reach the
            // store.
            ListValues.Add(key, new List<string>(values));
        }

        internal override void Add(object key, IEnumerable<double> values)
        {
            ListValues.Add(key, new List<string>(values.Select(v => v.ToString())));
        }

        internal override void Add(object key, IEnumerable<double?> values)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A null value still creates the key with an empty string, so ContainsKey returns true for
        /// it.
        /// </summary>
        internal override void Add(object key, double? value)
        {
            if (value.HasValue)
                Values.Add(key, value.ToString());
            else
                Values.Add(key, string.Empty);
        }

        [Obsolete]
        internal override void Add(object key, double? value, int decimalPlaces)
        {
            // A null value stores an empty string, the same as the overload without precision.
            if (value.HasValue)
                Add(key, value.Value, decimalPlaces);
            else
                Values.Add(key, string.Empty);
        }

        [Obsolete]
        internal override void Add(object key, double value, int decimalPlaces)
        {
            // With decimalPlaces 2 the format becomes "{0:f2}", so 3.14159 is stored as "3.14".
            string format = $"{{0:f{decimalPlaces}}}";
            Values.Add(key, string.Format(format, value));
        }

        internal override void Add(object key, string value)
        {
            // Null or empty strings are skipped entirely, so unlike a null double the key stays
            // absent.
            if (!string.IsNullOrEmpty(value))
                Values.Add(key, value);
        }

        internal override void Add(object key, string english, string metric)
        {
            throw new NotImplementedException();
        }

        internal override void Remove(object key)
        {
            throw new NotImplementedException();
        }

        public override bool ContainsKey(object key)
        {
            return Values.ContainsKey(key) || ListValues.ContainsKey(key);
        }

        /// <summary>
        /// A missing key yields a new empty list. A found key returns the stored list itself, so
        /// changes the caller makes to it alter this store.
        /// </summary>
        public override List<string> GetListValue(object key)
        {
            if (ListValues.TryGetValue(key, out var results))
                return results;
            else
                return new List<string>();
        }

        /// <summary>
        /// Both a missing key and a stored null value (possible after deserializing a JSON null)
        /// read as an empty string.
        /// </summary>
        public override string GetValue(object key)
        {
            if (Values.TryGetValue(key, out var value))
                return value ?? string.Empty;
            else
                return string.Empty;
        }

        internal override PerformanceValue GetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem)
        {
            throw new NotImplementedException();
        }

        public override string GetUnitLabel(object key)
        {
            throw new NotImplementedException();
        }

        internal override string GetUnitLabel(object key, PerformanceValuesOutputUnitSystem system)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Looks only in Values, not ListValues. With format "{0} x {1}", A = "10" and B missing,
        /// the result is "10 x ".
        /// </summary>
        public override string GetValue(string format, params object[] keys)
        {
            List<string> values = new List<string>();
            foreach (object key in keys)
            {
                values.Add(Values.TryGetValue(key, out var value) ? value : string.Empty);
            }

            return string.Format(format, values.ToArray());
        }

        public override string GetValueWithLabel(object key)
        {
            throw new NotImplementedException();
        }

        public override string GetValueWithLabel(string format, params object[] keys)
        {
            throw new NotImplementedException();
        }

        public override List<string> GetListValueWithLabel(object key)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// With no labels kept, the without-label reads simply forward to the plain getters.
        /// </summary>
        public override string GetValueWithoutLabel(object key)
        {
            return GetValue(key);
        }

        public override string GetValueWithoutLabel(string format, params object[] keys)
        {
            return GetValue(format, keys);
        }

        public override List<string> GetListValueWithoutLabel(object key)
        {
            return GetListValue(key);
        }

        public override bool TryGetValue(object key, out string value)
        {
            throw new NotImplementedException();
        }

        public override bool TryGetListValue(object key, out List<string> value)
        {
            throw new NotImplementedException();
        }

        public override bool TryGetValueWithLabel(object key, out string value)
        {
            throw new NotImplementedException();
        }

        public override bool TryGetListValueWithLabel(object key, out List<string> value)
        {
            throw new NotImplementedException();
        }

        public override bool TryGetValueWithoutLabel(object key, out string value)
        {
            throw new NotImplementedException();
        }

        public override bool TryGetListValueWithoutLabel(object key, out List<string> value)
        {
            throw new NotImplementedException();
        }

        internal override bool TryGetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem, out PerformanceValue value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Key turns each key into "TypeName.Member" text. Two keys whose text matches, such as
        /// members of same-named enums in different namespaces, make ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public override string Serialize()
        {
            var dict1 = Values.ToDictionary(i => Key(i.Key), i => i.Value);
            var dict2 = ListValues.ToDictionary(i => Key(i.Key), i => i.Value);

            // The outer JSON array holds two JSON strings, scalars first, which gives the ["{
            // prefix that CreateInstance(string) looks for.
            return JsonConvert.SerializeObject(new List<string>
            {
                JsonConvert.SerializeObject(dict1),
                JsonConvert.SerializeObject(dict2)
            });
        }

        /// <summary>
        /// The error flag on Obsolete turns any call into a compile error; the throw is never
        /// reached through normal compiled calls.
        /// </summary>
        [Obsolete("PerformanceValuesVersion1 should not be deserialized directly; use PerformanceValues.CreateInstance instead.", true)]
        public void Deserialize(string json)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills the Enums cache first, because both key loops need it. Index 0 of the outer array
        /// holds scalars and index 1 holds lists, matching Serialize.
        /// </summary>
        private void DeserializePrivate(string json)
        {
            lock (EnumsLock)
            {
                if (Enums == null)
                {
                    Enums = Assembly.GetAssembly(typeof(PerformanceValuesVersion1)).GetTypes().Where(t => t.IsEnum).ToList();
                }
            }

            List<string> strings = JsonConvert.DeserializeObject<List<string>>(json);
            Dictionary<string, string> dict1 = JsonConvert.DeserializeObject<Dictionary<string, string>>(strings[0]);
            Dictionary<string, List<string>> dict2 = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(strings[1]);

            Values.Clear();
            foreach (var kvp in dict1)
            {
                // Splits at every dot and uses only the first two chunks. The type is matched by
                // its short Name, case-sensitively, taking the first match in GetTypes order, and
                // Enum.Parse runs here without ignoring case.
                var chunks = kvp.Key.Split('.');
                SysEnum key = ObsoleteLookups.TryGetValue(kvp.Key, out var legacy) ? legacy : (SysEnum)SysEnum.Parse(Enums.FirstOrDefault(e => e.Name == chunks[0]), chunks[1]);
                Values.Add(key, kvp.Value);
            }

            ListValues.Clear();
            foreach (var kvp in dict2)
            {
                var chunks = kvp.Key.Split('.');
                SysEnum key = ObsoleteLookups.TryGetValue(kvp.Key, out var legacy) ? legacy : (SysEnum)SysEnum.Parse(Enums.FirstOrDefault(e => e.Name == chunks[0]), chunks[1]);
                ListValues.Add(key, kvp.Value);
            }
        }

        /// <summary>
        /// Uses the short type name with no namespace, plus ToString of the key. For
        /// ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge this gives
        /// "ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge", the form that
        /// DeserializePrivate and TryParseReportDictionaryKey split.
        /// </summary>
        internal static string Key(object key)
        {
            return $"{key.GetType().Name}.{key}";
        }
    }
}
