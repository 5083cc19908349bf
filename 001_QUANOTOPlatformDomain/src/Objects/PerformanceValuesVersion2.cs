/*
 * Stores performance results twice, once in English and once in Metric units, in two dictionaries
 * under the same object keys. The Add overloads look up each key's registered information through
 * PerformanceValuesManager, convert numbers from English to Metric with UnitConversions, and
 * attach display units when registered, otherwise internal units. The public getters read only the
 * dictionary of the current OutputUnitSystem and format with or without unit labels; list getters
 * split that text on commas. Deserialize resets the view settings to English without labels, and a
 * Version1 set is upgraded through the constructor that takes it.
 */
using QUANOTO.Platform.Domain.Method;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain.Objects
{
	/// <summary>
	/// Entries normally exist in both dictionaries under the same key; Count and Keys come from the
	/// English side, and CanObtainMetricValues reports whether the two sides have equal counts.
	/// </summary>
	public sealed class PerformanceValuesVersion2 : PerformanceValues
	{
		const PerformanceValuesOutputUnitSystem English = PerformanceValuesOutputUnitSystem.English;
		const PerformanceValuesOutputUnitSystem Metric = PerformanceValuesOutputUnitSystem.Metric;

		/// <summary>
		/// These internal fields are serialized because of JsonProperty; the JsonIgnore properties
		/// below are not written.
		/// </summary>
		[JsonProperty]
		internal PerformanceValuesDictionary EnglishValues;
		/// <summary>
		/// Metric counterpart of EnglishValues; the Version1 upgrade constructor leaves it empty.
		/// </summary>
		[JsonProperty]
		internal PerformanceValuesDictionary MetricValues;

		internal const string Separator = ",";
		/// <summary>
		/// ConvertListValue splits on SeparatorChar; Separator is the same comma as a string.
		/// </summary>
		internal const char SeparatorChar = ',';

		/// <summary>
		/// Chooses which dictionary the public getters read; every constructor and Deserialize set
		/// it to English.
		/// </summary>
		[JsonIgnore]
		public override PerformanceValuesOutputUnitSystem OutputUnitSystem { get; set; }
		internal bool IsEnglish => OutputUnitSystem == English;
		/// <summary>
		/// Any value other than English counts as metric, not only Metric itself.
		/// </summary>
		internal bool IsMetric => !IsEnglish;

		/// <summary>
		/// Equal counts, including both dictionaries null, give true; after the Version1 upgrade
		/// MetricValues is empty, so this is false unless EnglishValues is empty too.
		/// </summary>
		[JsonIgnore]
		public override bool CanObtainMetricValues => EnglishValues?.Count == MetricValues?.Count;

		[JsonIgnore]
		public override bool IncludeUnitLabels { get; set; }

		/// <summary>
		/// Counts English entries only, and 0 when EnglishValues is null.
		/// </summary>
		[JsonIgnore]
		public override int Count => EnglishValues?.Count ?? 0;

		/// <summary>
		/// Keys come from the English dictionary only, so an entry added to the metric side alone
		/// is not listed.
		/// </summary>
		[JsonIgnore]
		internal IEnumerable<object> Keys => EnglishValues.Keys;

		/// <summary>
		/// Public with a protected setter, so JSON serialization writes it alongside the two
		/// dictionaries.
		/// </summary>
		public override PerformanceValuesVersion Version { get; protected set; } = PerformanceValuesVersion.Version2;

		internal PerformanceValuesVersion2()
		{
			this.EnglishValues = new PerformanceValuesDictionary(capacity: 128);
			this.MetricValues = new PerformanceValuesDictionary(capacity: 128);
			this.OutputUnitSystem = PerformanceValuesOutputUnitSystem.English;
			this.IncludeUnitLabels = false;
		}

		internal PerformanceValuesVersion2(int capacity)
		{
			// Zero is rejected along with negative numbers, so the smallest accepted capacity is
			// 1.
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity), "capacity must be non-negative");
			}

			this.EnglishValues = new PerformanceValuesDictionary(capacity);
			this.MetricValues = new PerformanceValuesDictionary(capacity);
			this.OutputUnitSystem = PerformanceValuesOutputUnitSystem.English;
			this.IncludeUnitLabels = false;
		}

		/// <summary>
		/// Copies a Version1 set into the English dictionary only, then runs
		/// EnsureCondensingUnitTemperatureValues on this instance before emptying MetricValues, so
		/// anything it stores on the metric side is cleared.
		/// </summary>
		internal PerformanceValuesVersion2(PerformanceValuesVersion1 values)
		{
			//  to account for condensing unit temperature values
			this.EnglishValues = new PerformanceValuesDictionary(values.Count + 8);
			this.MetricValues = new PerformanceValuesDictionary(capacity: 8);
			this.OutputUnitSystem = PerformanceValuesOutputUnitSystem.English;
			this.IncludeUnitLabels = false;

			foreach (var keyValuePair in values.Values)
			{
				// Blank or whitespace-only values are dropped, so they are absent in Version2
				// rather than stored empty.
				if (string.IsNullOrWhiteSpace(keyValuePair.Value))
				{
					continue;
				}

				var info = PerformanceValuesManager.GetPerformanceValueInformation(keyValuePair.Key);
				if (info == null)
				{
					// A key with no registered information is kept as a plain value without units.
					this.EnglishValues.Add(keyValuePair.Key, new PerformanceValue(keyValuePair.Value));
				}
				else if (info.HasEnglishDisplayUnits)
				{
					this.EnglishValues.Add(keyValuePair.Key, new PerformanceValue(keyValuePair.Value, info.EnglishDisplayUnits));
				}
				else
				{
					this.EnglishValues.Add(keyValuePair.Key, new PerformanceValue(keyValuePair.Value, info.EnglishUnits));
				}
			}

			// List values skip the blank check used for single values and always take the internal
			// English units, never display units.
			foreach (var keyValuePair in values.ListValues)
			{
				//  all were English units represented with unit only labels in V1
				var info = PerformanceValuesManager.GetPerformanceValueInformation(keyValuePair.Key);
				this.EnglishValues.Add(keyValuePair.Key, new PerformanceValue(keyValuePair.Value, info.EnglishUnits));
			}

			//  Ensures stage1 and stage2 temps in English and Metric
			//  stage1 and stage2 no longer include units in their values
			PerformanceValuesManager.EnsureCondensingUnitTemperatureValues(this);

			//  this object's sole purpose was to upgrade to v2, internal only means no worries about needing to clear this X
			this.MetricValues.Clear();
		}

		/// <summary>
		/// Null or whitespace gives an empty list; otherwise the text is split on commas without
		/// trimming, so "a, b" yields "a" and " b", and "a,,b" keeps an empty middle item.
		/// </summary>
		internal static List<string> ConvertListValue(string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				return value.Split(PerformanceValuesVersion2.SeparatorChar).ToList();
			}
			else
			{
				return new List<string>();
			}
		}

		/// <summary>
		/// Succeeds only in English mode; in Metric mode it returns false even when the key is
		/// stored, which lets the getters try English first and fall through to metric.
		/// </summary>
		internal bool TryGetEnglishValue(object key, out PerformanceValue value)
		{
			if (IsEnglish && EnglishValues.TryGetValue(key, out value))
			{
				return true;
			}

			value = null;
			return false;
		}

		/// <summary>
		/// Mirror of TryGetEnglishValue that succeeds only in Metric mode.
		/// </summary>
		internal bool TryGetMetricValue(object key, out PerformanceValue value)
		{
			if (IsMetric && MetricValues.TryGetValue(key, out value))
			{
				return true;
			}

			value = null;
			return false;
		}

		/// <summary>
		/// Merges another Version2 set side by side; the same PerformanceValue objects are added,
		/// so both sets share them. A null argument or any other version throws
		/// NotSupportedException.
		/// </summary>
		internal override void Add(PerformanceValues values)
		{
			//  V2 needed as it contains multiple unit systems
			var v2 = values as PerformanceValuesVersion2;
			if (v2 != null)
			{
				foreach (var kvp in v2.EnglishValues)
				{
					EnglishValues.Add(kvp.Key, kvp.Value);
				}

				foreach (var kvp in v2.MetricValues)
				{
					MetricValues.Add(kvp.Key, kvp.Value);
				}
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Writes one dictionary only, and any system other than English goes to MetricValues, so
		/// the entry stays one-sided until the other side is added.
		/// </summary>
		internal override void Add(object key, PerformanceValue value, PerformanceValuesOutputUnitSystem unitSystem)
		{
			if (unitSystem == PerformanceValuesOutputUnitSystem.English)
			{
				EnglishValues.Add(key, value);
			}
			else
			{
				MetricValues.Add(key, value);
			}
		}

		/// <summary>
		/// Blank strings are ignored. The text is passed unchanged to both PerformanceValue
		/// objects; each side gets that system's display units when registered, otherwise its
		/// internal units, and no units when the key has no registered information.
		/// </summary>
		internal override void Add(object key, string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				var info = PerformanceValuesManager.GetPerformanceValueInformation(key);
				if (info == null)
				{
					EnglishValues.Add(key, new PerformanceValue(value));
					MetricValues.Add(key, new PerformanceValue(value));
				}
				else if (info.HasEnglishDisplayUnits && info.HasMetricDisplayUnits)
				{
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishDisplayUnits));
					MetricValues.Add(key, new PerformanceValue(value, info.MetricDisplayUnits));
				}
				else if (info.HasEnglishDisplayUnits)
				{
					//  no metric display units so convert to internal units (english -> metric)
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishDisplayUnits));
					MetricValues.Add(key, new PerformanceValue(value, info.MetricUnits));
				}
				else if (info.HasMetricDisplayUnits)
				{
					//  no english display units so convert to internal units (metric -> english)
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishUnits));
					MetricValues.Add(key, new PerformanceValue(value, info.MetricDisplayUnits));
				}
				else
				{
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishUnits));
					MetricValues.Add(key, new PerformanceValue(value, info.MetricUnits));
				}
			}
		}

		internal override void Add(object key, string english, string metric)
		{
			// If either text is blank nothing is stored on either side, keeping the two
			// dictionaries in step; no units are attached.
			if (!string.IsNullOrWhiteSpace(english) && !string.IsNullOrWhiteSpace(metric))
			{
				EnglishValues.Add(key, new PerformanceValue(english));
				MetricValues.Add(key, new PerformanceValue(metric));
			}
		}

		/// <summary>
		/// The same units value is attached on both sides, with no conversion of the text.
		/// </summary>
		internal override void Add(object key, string value, Units units)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				EnglishValues.Add(key, new PerformanceValue(value, units));
				MetricValues.Add(key, new PerformanceValue(value, units));
			}
		}

		/// <summary>
		/// Booleans are stored with no blank check and no registration lookup.
		/// </summary>
		internal override void Add(object key, bool value)
		{
			EnglishValues.Add(key, new PerformanceValue(value));
			MetricValues.Add(key, new PerformanceValue(value));
		}

		/// <summary>
		/// A registered key stores the given number on the English side and
		/// UnitConversions.ConvertUnits of it, using the registered unit pair and unit type, on the
		/// metric side; each side uses that system's format and display units when available,
		/// otherwise internal units.
		/// </summary>
		internal override void Add(object key, int value)
		{
			var info = PerformanceValuesManager.GetPerformanceValueInformation(key);
			if (info == null)
			{
				EnglishValues.Add(key, new PerformanceValue(value));
				MetricValues.Add(key, new PerformanceValue(value));
			}
			else
			{
				var metricValue = UnitConversions.ConvertUnits(value, info.EnglishUnits, info.MetricUnits, info.UnitType);

				if (info.HasEnglishDisplayUnits)
				{
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishFormat, info.EnglishDisplayUnits));
				}
				else
				{
					EnglishValues.Add(key, new PerformanceValue(value, info.EnglishFormat, info.EnglishUnits));
				}

				if (info.HasMetricDisplayUnits)
				{
					MetricValues.Add(key, new PerformanceValue(metricValue, info.MetricFormat, info.MetricDisplayUnits));
				}
				else
				{
					MetricValues.Add(key, new PerformanceValue(metricValue, info.MetricFormat, info.MetricUnits));
				}
			}
		}

		/// <summary>
		/// A null value adds nothing to either dictionary.
		/// </summary>
		internal override void Add(object key, int? value)
		{
			if (value.HasValue)
			{
				var number = value.Value;
				// The int overload stores plain values when the key has no registered information.
				Add(key, number);
			}
		}

		/// <summary>
		/// Precondition: the key must have registered information, since info's members are read
		/// without a null check, unlike the int overload.
		/// </summary>
		internal override void Add(object key, double value)
		{
			var info = PerformanceValuesManager.GetPerformanceValueInformation(key);
			var metricValue = UnitConversions.ConvertUnits(value, info.EnglishUnits, info.MetricUnits, info.UnitType);

			if (info.HasEnglishDisplayUnits)
			{
				EnglishValues.Add(key, new PerformanceValue(value, info.EnglishFormat, info.EnglishDisplayUnits));
			}
			else
			{
				EnglishValues.Add(key, new PerformanceValue(value, info.EnglishFormat, info.EnglishUnits));
			}

			if (info.HasMetricDisplayUnits)
			{
				MetricValues.Add(key, new PerformanceValue(metricValue, info.MetricFormat, info.MetricDisplayUnits));
			}
			else
			{
				MetricValues.Add(key, new PerformanceValue(metricValue, info.MetricFormat, info.MetricUnits));
			}
		}

		/// <summary>
		/// Null adds nothing; NaN is not filtered and goes through conversion like any other
		/// number.
		/// </summary>
		internal override void Add(object key, double? value)
		{
			if (value.HasValue)
			{
				var number = value.Value;
				Add(key, number);
			}
		}

		/// <summary>
		/// The precision overloads always throw; formatting comes from the registered EnglishFormat
		/// and MetricFormat in the other numeric overloads.
		/// </summary>
		[Obsolete]
		internal override void Add(object key, double value, int precision)
		{
			throw new NotSupportedException();
		}

		[Obsolete]
		internal override void Add(object key, double? value, int precision)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Strings are not converted, only the attached units differ per side, and unlike the
		/// single-string overload blanks are not filtered out.
		/// </summary>
		internal override void Add(object key, IEnumerable<string> values)
		{
			var info = PerformanceValuesManager.GetPerformanceValueInformation(key);
			if (info != null)
			{
				if (info.HasEnglishDisplayUnits)
				{
					EnglishValues.Add(key, new PerformanceValue(values, info.EnglishDisplayUnits));
				}
				else
				{
					EnglishValues.Add(key, new PerformanceValue(values, info.EnglishUnits));
				}

				if (info.HasMetricDisplayUnits)
				{
					MetricValues.Add(key, new PerformanceValue(values, info.MetricDisplayUnits));
				}
				else
				{
					MetricValues.Add(key, new PerformanceValue(values, info.MetricUnits));
				}
			}
			else
			{
				//  this is only possible for blanks so file name key is in there, they have no units
				this.EnglishValues.Add(key, new PerformanceValue(values));
				this.MetricValues.Add(key, new PerformanceValue(values));
			}
		}

		/// <summary>
		/// Like the double overload this needs registered information for the key.
		/// </summary>
		internal override void Add(object key, IEnumerable<double> values)
		{
			var info = PerformanceValuesManager.GetPerformanceValueInformation(key);

			// metricValues is a deferred LINQ query; no conversion happens here, only when the
			// sequence is enumerated.
			var metricValues = values.Select(v => UnitConversions.ConvertUnits(v, info.EnglishUnits, info.MetricUnits, info.UnitType));

			if (info.HasEnglishDisplayUnits)
			{
				EnglishValues.Add(key, new PerformanceValue(values, info.EnglishFormat, info.EnglishDisplayUnits));
			}
			else
			{
				EnglishValues.Add(key, new PerformanceValue(values, info.EnglishFormat, info.EnglishUnits));
			}

			if (info.HasMetricDisplayUnits)
			{
				MetricValues.Add(key, new PerformanceValue(metricValues, info.MetricFormat, info.MetricDisplayUnits));
			}
			else
			{
				MetricValues.Add(key, new PerformanceValue(metricValues, info.MetricFormat, info.MetricUnits));
			}
		}

		internal override void Add(object key, IEnumerable<double?> values)
		{
			// Null items become NaN so positions stay aligned; {1.0, null, 3.0} becomes {1.0, NaN,
			// 3.0} before conversion.
			Add(key, values.Select(v => v.GetValueOrDefault(double.NaN)));
		}

		internal override void Remove(object key)
		{
			// A null key is ignored; otherwise the key leaves both dictionaries so the two sides
			// stay paired.
			if (key != null)
			{
				EnglishValues.Remove(key);
				MetricValues.Remove(key);
			}
		}

		/// <summary>
		/// Checks only the dictionary of the current output system, so an entry added for English
		/// alone is not found in Metric mode.
		/// </summary>
		public override bool ContainsKey(object key)
		{
			if (IsEnglish)
			{
				return EnglishValues.ContainsKey(key);
			}
			else
			{
				return MetricValues.ContainsKey(key);
			}
		}

		/// <summary>
		/// A key missing from the current system gives an empty string, so a missing key and an
		/// empty formatted value look alike; IncludeUnitLabels decides whether the unit label is
		/// included.
		/// </summary>
		public override string GetValue(object key)
		{
			string value = string.Empty;
			// At most one of the two lookups can succeed, since each checks the output system
			// first.
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(IncludeUnitLabels);
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(IncludeUnitLabels);
			}

			return value;
		}

		/// <summary>
		/// Reads the requested system regardless of OutputUnitSystem and returns null when the key
		/// is missing there.
		/// </summary>
		internal override PerformanceValue GetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem)
		{
			PerformanceValue value = null;

			if (unitSystem == PerformanceValuesOutputUnitSystem.English && EnglishValues.TryGetValue(key, out var english))
			{
				value = english;
			}
			else if (unitSystem == PerformanceValuesOutputUnitSystem.Metric && MetricValues.TryGetValue(key, out var metric))
			{
				value = metric;
			}

			return value;
		}

		/// <summary>
		/// Same lookup as GetValue, with the label forced off regardless of IncludeUnitLabels.
		/// </summary>
		public override string GetValueWithoutLabel(object key)
		{
			string value = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(includeUnitLabel: false);
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(includeUnitLabel: false);
			}

			return value;
		}

		/// <summary>
		/// Same lookup as GetValue, with the label forced on regardless of IncludeUnitLabels.
		/// </summary>
		public override string GetValueWithLabel(object key)
		{
			string value = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(includeUnitLabel: true);
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(includeUnitLabel: true);
			}

			return value;
		}

		/// <summary>
		/// A missing key gives false and an empty string; a stored entry gives true even when it
		/// formats to an empty string.
		/// </summary>
		public override bool TryGetValue(object key, out string value)
		{
			value = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(IncludeUnitLabels);
				return true;
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(IncludeUnitLabels);
				return true;
			}
			return false;
		}

		public override bool TryGetValueWithLabel(object key, out string value)
		{
			value = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(includeUnitLabel: true);
				return true;
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(includeUnitLabel: true);
				return true;
			}
			return false;
		}

		public override bool TryGetValueWithoutLabel(object key, out string value)
		{
			value = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				value = english.GetFormattedValue(includeUnitLabel: false);
				return true;
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				value = metric.GetFormattedValue(includeUnitLabel: false);
				return true;
			}
			return false;
		}

		public override bool TryGetListValue(object key, out List<string> value)
		{
			//  TryGet only indicates if there were any values ignoring the ListValue being used vs value
			value = ConvertListValue(GetValue(key));
			// "12" gives a one-item list and true; a missing key gives an empty list and false.
			return value.Count > 0;
		}

		public override bool TryGetListValueWithLabel(object key, out List<string> value)
		{
			//  TryGet only indicates if there were any values ignoring the ListValue being used vs value
			value = ConvertListValue(GetValueWithLabel(key));
			return value.Count > 0;
		}

		public override bool TryGetListValueWithoutLabel(object key, out List<string> value)
		{
			//  TryGet only indicates if there were any values ignoring the ListValue being used vs value
			value = ConvertListValue(GetValueWithoutLabel(key));
			return value.Count > 0;
		}

		/// <summary>
		/// Unlike GetPerformanceValue, any system other than English reads MetricValues here.
		/// </summary>
		internal override bool TryGetPerformanceValue(object key, PerformanceValuesOutputUnitSystem unitSystem, out PerformanceValue value)
		{
			bool result;

			if (unitSystem == PerformanceValuesOutputUnitSystem.English)
			{
				result = EnglishValues.TryGetValue(key, out value);
			}
			else
			{
				result = MetricValues.TryGetValue(key, out value);
			}

			return result;
		}

		public override string GetValue(string format, params object[] keys)
		{
			// Each key is resolved with GetValue and placed into the format in order, missing keys
			// filling in empty strings; a placeholder index beyond the number of keys makes
			// string.Format throw FormatException.
			return string.Format(format, keys.Select(key => GetValue(key)).ToArray());
		}

		public override string GetValueWithLabel(string format, params object[] keys)
		{
			return string.Format(format, keys.Select(key => GetValueWithLabel(key)).ToArray());
		}

		public override string GetValueWithoutLabel(string format, params object[] keys)
		{
			return string.Format(format, keys.Select(key => GetValueWithoutLabel(key)).ToArray());
		}

		public override List<string> GetListValue(object key)
		{
			return ConvertListValue(GetValue(key));
		}

		public override List<string> GetListValueWithLabel(object key)
		{
			return ConvertListValue(GetValueWithLabel(key));
		}

		public override List<string> GetListValueWithoutLabel(object key)
		{
			return ConvertListValue(GetValueWithoutLabel(key));
		}

		/// <summary>
		/// Returns the Units of the entry in the current system, or an empty string when the key is
		/// missing.
		/// </summary>
		public override string GetUnitLabel(object key)
		{
			string unitLabel = string.Empty;
			if (TryGetEnglishValue(key, out var english))
			{
				unitLabel = english.Units;
			}
			else if (TryGetMetricValue(key, out var metric))
			{
				unitLabel = metric.Units;
			}

			return unitLabel;
		}

		internal override string GetUnitLabel(object key, PerformanceValuesOutputUnitSystem unitSystem)
		{
			string unitLabel = string.Empty;
			// Like GetPerformanceValue, this reads the requested system regardless of the current
			// OutputUnitSystem. A missing key returns an empty string.
			if (unitSystem == PerformanceValuesOutputUnitSystem.English && EnglishValues.TryGetValue(key, out var english))
			{
				unitLabel = english.Units;
			}
			else if (unitSystem == PerformanceValuesOutputUnitSystem.Metric && MetricValues.TryGetValue(key, out var metric))
			{
				unitLabel = metric.Units;
			}

			return unitLabel;
		}

		/// <summary>
		/// Writes the two dictionaries and Version; OutputUnitSystem and IncludeUnitLabels are not
		/// included.
		/// </summary>
		public override string Serialize()
		{
			return JsonConvert.SerializeObject(this);
		}

		public static PerformanceValuesVersion2 Deserialize(string json)
		{
			var performanceValues = JsonConvert.DeserializeObject<PerformanceValuesVersion2>(json);
			// The view settings are not in the JSON, so they are reset here; if the JSON is the
			// literal null, DeserializeObject returns null and this line throws
			// NullReferenceException.
			performanceValues.OutputUnitSystem = PerformanceValuesOutputUnitSystem.English;
			performanceValues.IncludeUnitLabels = false;

			return performanceValues;
		}
	}
}
