/*
 * Collects nameplate values keyed by NameplateProperty, in two forms. A double is rounded,
 * converted to metric using the per-property NameplateValueInformation from NameplateService, and
 * stored as a formatted English and metric NameplateValue pair. Ints and non-blank strings are
 * stored unconverted in Values. The Properties set holds every key across the three dictionaries,
 * so each property can be added only once whatever its type, and Remove clears it from all of
 * them. Lookups return null or the type's default when a property is absent.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Services
{
    internal class NameplateValue
    {
        internal NameplateProperty Property;
        internal Units Units;
        internal double ActualValue;
        internal string Value;

        internal NameplateValue(NameplateProperty property, Units units, string format, double value)
        {
            Property = property;
            Units = units;
            ActualValue = value;
            Value = String.Format(format, value);
        }

        /// <summary>
        /// Rounds and then prints fixed-point with the same digit count. For example,
        /// Format(3.14159, 2) gives "3.14". Math.Round's default midpoint rule rounds to even, so
        /// Format(2.5, 0) gives "2".
        /// </summary>
        internal static string Format(double val, int digits)
        {
            return Math.Round(val, digits).ToString($"f{digits}");
        }

        public override string ToString()
        {
            // Shows the formatted text beside the stored number at two decimals, for example "X:
            // 12.3 (12.30)".
            return $"{Property}: {Value} ({ActualValue:f2})";
        }
    }

    /// <summary>
    /// Per-property rules for rounding, units and display format in each unit system.
    /// </summary>
    internal class NameplateValueInformation
    {
        internal readonly bool IsRequired;
        internal readonly NameplateProperty Property;
        internal readonly int EnglishPrecision;
        internal readonly int MetricPrecision;
        internal readonly Units EnglishUnits;
        internal readonly Units MetricUnits;
        internal readonly UnitType UnitType;
        internal readonly string EnglishFormat;
        internal readonly string MetricFormat;

        internal NameplateValueInformation(int englishPrecision, Units englishUnits, int metricPrecision, Units metricUnits, UnitType unitType)
        {
            EnglishPrecision = englishPrecision;
            MetricPrecision = metricPrecision;
            EnglishUnits = englishUnits;
            MetricUnits = metricUnits;
            UnitType = unitType;
            // Doubled braces escape to literal braces, so a precision of 1 yields the composite
            // format "{0:f1}".
            EnglishFormat = $"{{0:f{englishPrecision}}}";
            MetricFormat = $"{{0:f{metricPrecision}}}";
        }

        internal NameplateValueInformation(int precision, Units units, UnitType unitType)
        {
            EnglishPrecision = precision;
            MetricPrecision = precision;
            EnglishUnits = units;
            MetricUnits = units;
            UnitType = unitType;
            EnglishFormat = $"{{0:f{precision}}}";
            MetricFormat = $"{{0:f{precision}}}";
        }

        /// <summary>
        /// The format is plain "{0}", but the precisions are 0, so Add still rounds values using
        /// this info to whole numbers.
        /// </summary>
        internal NameplateValueInformation(Units units, UnitType unitType)
        {
            EnglishPrecision = 0;
            MetricPrecision = 0;
            EnglishUnits = units;
            MetricUnits = units;
            UnitType = unitType;
            EnglishFormat = "{0}";
            MetricFormat = "{0}";
        }
    }

    internal class NameplateValues
    {
        /// <summary>
        /// Holds only the int and string entries; doubles go to the English and metric dictionaries
        /// instead.
        /// </summary>
        internal Dictionary<NameplateProperty, object> Values;
        internal Dictionary<NameplateProperty, NameplateValue> EnglishValues;
        internal Dictionary<NameplateProperty, NameplateValue> MetricValues;
        internal HashSet<NameplateProperty> Properties;

        internal NameplateValues(int capacity = 64)
        {
            Values = new Dictionary<NameplateProperty, object>(capacity);
            EnglishValues = new Dictionary<NameplateProperty, NameplateValue>(capacity);
            MetricValues = new Dictionary<NameplateProperty, NameplateValue>(capacity);
            Properties = new HashSet<NameplateProperty>(capacity);
        }

        /// <summary>
        /// The metric value is converted from the unrounded input, not from englishValue. For
        /// example, with English precision 1, 12.34 is stored as 12.3 in English, while the metric
        /// figure is converted from 12.34 and then rounded at the metric precision.
        /// </summary>
        internal void Add(NameplateProperty property, double value)
        {
            // The duplicate check runs before any dictionary changes, so a rejected call leaves
            // every collection unchanged. A property already added as an int or a string is
            // rejected here too.
            if (Properties.Contains(property)) throw new ArgumentException($"Internal dictionaries already contains {property}");

            NameplateValueInformation info = NameplateService.GetNameplateValueInformation(property);

            double englishValue = Math.Round(value, info.EnglishPrecision);
            double metricValue = UnitConversions.ConvertUnits(value, info.EnglishUnits, info.MetricUnits, info.UnitType);
            metricValue = Math.Round(metricValue, info.MetricPrecision);

            EnglishValues.Add(property, new NameplateValue(property, info.EnglishUnits, info.EnglishFormat, englishValue));
            MetricValues.Add(property, new NameplateValue(property, info.MetricUnits, info.MetricFormat, metricValue));
            Properties.Add(property);
        }

        /// <summary>
        /// A null value is skipped silently rather than stored or rejected.
        /// </summary>
        internal void Add(NameplateProperty property, double? value)
        {
            if (value != null) Add(property, (double)value);
        }

        internal void Add(NameplateProperty property, int value)
        {
            if (Properties.Contains(property)) throw new ArgumentException($"Internal dictionaries already contains {property}");

            Values.Add(property, value);
            Properties.Add(property);
        }

        internal void Add(NameplateProperty property, int? value)
        {
            if (value != null) Add(property, (int)value);
        }

        /// <summary>
        /// Blank or whitespace-only text is dropped before the duplicate check, so passing it for a
        /// property that already exists does not throw.
        /// </summary>
        internal void Add(NameplateProperty property, string value)
        {
            if (!String.IsNullOrWhiteSpace(value))
            {
                if (Properties.Contains(property)) throw new ArgumentException($"Internal dictionaries already contains {property}");

                Values.Add(property, value);
                Properties.Add(property);
            }
        }

        /// <summary>
        /// True only for properties added as doubles; int and string entries return false.
        /// </summary>
        internal bool ContainsConvertedValue(NameplateProperty property)
        {
            return EnglishValues.ContainsKey(property);
        }

        /// <summary>
        /// Returns null both when the property is absent and when it was stored as an int or a
        /// string.
        /// </summary>
        internal string GetEnglishValue(NameplateProperty property)
        {
            if (EnglishValues.TryGetValue(property, out NameplateValue value)) return value.Value;

            return null;
        }

        internal string GetMetricValue(NameplateProperty property)
        {
            string result = null;

            if (MetricValues.TryGetValue(property, out NameplateValue value)) result = value.Value;

            return result;
        }

        /// <summary>
        /// The boxed type must match T exactly. An int stored here and read as double gives 0,
        /// because a boxed int is not a double.
        /// </summary>
        internal T GetValue<T>(NameplateProperty property)
        {
            if (Values.TryGetValue(property, out object value) && value is T typedValue) return typedValue;

            return default;
        }

        /// <summary>
        /// Unlike GetValue, this tells a missing or mistyped entry apart from a stored default
        /// value such as 0.
        /// </summary>
        internal bool TryGetValue<T>(NameplateProperty property, out T value)
        {
            if (Values.TryGetValue(property, out object tempValue) && tempValue is T typedValue)
            {
                value = typedValue;
                return true;
            }
            value = default;
            return false;
        }

        /// <summary>
        /// Removes the property from every dictionary, since any of them may hold it. Removing from
        /// a dictionary without the key does no harm.
        /// </summary>
        internal bool Remove(NameplateProperty property)
        {
            if (Properties.Contains(property))
            {
                EnglishValues.Remove(property);
                MetricValues.Remove(property);
                Values.Remove(property);
                Properties.Remove(property);

                return true;
            }

            return false;
        }
    }
}
