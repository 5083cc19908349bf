/*
 * Maps each MetricPrefix member to a display name, a display symbol and a plain lookup key, and
 * rescales values between two prefixes by a power of ten. The three string lookups and
 * IsValidPrefix list the same members, so a new prefix has to be added to all four switches, or
 * each of them rejects it with InvalidEnumArgumentException. Power builds its prefixed units from
 * these methods: it joins the prefix key, name and symbol to the base unit's strings and takes the
 * scale factor from Scale.
 */
using System;

namespace Galmenix.Units
{
    #region Metric

    /// <summary>
    /// Metric utilities.
    /// </summary>
    public static class Metric
    {
        /// <summary>
        /// Treats the integer value of each prefix as a base-ten exponent, so the result is value
        /// times ten raised to (from minus to). For two prefixes whose integer values differ by 3,
        /// converting 2 from the larger to the smaller gives 2000, and the reverse gives 0.002.
        /// </summary>
        public static double Scale(double value, MetricPrefix from, MetricPrefix to)
        {
            // Both prefixes are checked before any arithmetic, so an integer cast to MetricPrefix
            // that matches no member fails here rather than yielding some power of ten.
            if (!IsValidPrefix(from))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("from", (int)from, typeof(MetricPrefix));
            }
            if (!IsValidPrefix(to))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("to", (int)to, typeof(MetricPrefix));
            }
            return value * Math.Pow(10, (int)from - (int)to);
        }

        /// <summary>
        /// Returns the lowercase word used in front of a unit name; Base maps to an empty string,
        /// so prefix plus base name leaves the base name unchanged.
        /// </summary>
        public static string GetName(this MetricPrefix prefix)
        {
            switch (prefix)
            {
                case MetricPrefix.Yocto: return "yocto";
                case MetricPrefix.Zepto: return "zepto";
                case MetricPrefix.Atto: return "atto";
                case MetricPrefix.Femto: return "femto";
                case MetricPrefix.Pico: return "pico";
                case MetricPrefix.Nano: return "nano";
                case MetricPrefix.Micro: return "micro";
                case MetricPrefix.Milli: return "milli";
                case MetricPrefix.Centi: return "centi";
                case MetricPrefix.Deci: return "deci";
                case MetricPrefix.Base: return "";
                case MetricPrefix.Deca: return "deca";
                case MetricPrefix.Hecto: return "hecto";
                case MetricPrefix.Kilo: return "kilo";
                case MetricPrefix.Mega: return "mega";
                case MetricPrefix.Giga: return "giga";
                case MetricPrefix.Tera: return "tera";
                case MetricPrefix.Peta: return "peta";
                case MetricPrefix.Exa: return "exa";
                case MetricPrefix.Zetta: return "zetta";
                case MetricPrefix.Yotta: return "yotta";
                default: break;
            }
            // Reached only for values outside the listed members, since every case returns
            // directly.
            throw new System.ComponentModel.InvalidEnumArgumentException("prefix", (int)prefix, typeof(MetricPrefix));
        }

        public static string GetSymbol(this MetricPrefix prefix)
        {
            switch (prefix)
            {
                case MetricPrefix.Yocto: return "y";
                case MetricPrefix.Zepto: return "z";
                case MetricPrefix.Atto: return "a";
                case MetricPrefix.Femto: return "f";
                case MetricPrefix.Pico: return "p";
                case MetricPrefix.Nano: return "n";
                // Micro uses the Greek letter for display, while GetKey returns an ASCII letter
                // for the same prefix.
                case MetricPrefix.Micro: return "μ";
                case MetricPrefix.Milli: return "m";
                case MetricPrefix.Centi: return "c";
                case MetricPrefix.Deci: return "d";
                case MetricPrefix.Base: return "";
                case MetricPrefix.Deca: return "da";
                case MetricPrefix.Hecto: return "h";
                case MetricPrefix.Kilo: return "k";
                case MetricPrefix.Mega: return "M";
                case MetricPrefix.Giga: return "G";
                case MetricPrefix.Tera: return "T";
                case MetricPrefix.Peta: return "P";
                case MetricPrefix.Exa: return "E";
                case MetricPrefix.Zetta: return "Z";
                case MetricPrefix.Yotta: return "Y";
                default: break;
            }
            throw new System.ComponentModel.InvalidEnumArgumentException("prefix", (int)prefix, typeof(MetricPrefix));
        }

        /// <summary>
        /// Keys match GetSymbol for every prefix except Micro, which uses the ASCII "u"; a
        /// micro-prefixed watt in Power therefore has key "uW" but symbol "μW".
        /// </summary>
        public static string GetKey(this MetricPrefix prefix)
        {
            switch (prefix)
            {
                case MetricPrefix.Yocto: return "y";
                case MetricPrefix.Zepto: return "z";
                case MetricPrefix.Atto: return "a";
                case MetricPrefix.Femto: return "f";
                case MetricPrefix.Pico: return "p";
                case MetricPrefix.Nano: return "n";
                case MetricPrefix.Micro: return "u";
                case MetricPrefix.Milli: return "m";
                case MetricPrefix.Centi: return "c";
                case MetricPrefix.Deci: return "d";
                case MetricPrefix.Base: return "";
                case MetricPrefix.Deca: return "da";
                case MetricPrefix.Hecto: return "h";
                case MetricPrefix.Kilo: return "k";
                case MetricPrefix.Mega: return "M";
                case MetricPrefix.Giga: return "G";
                case MetricPrefix.Tera: return "T";
                case MetricPrefix.Peta: return "P";
                case MetricPrefix.Exa: return "E";
                case MetricPrefix.Zetta: return "Z";
                case MetricPrefix.Yotta: return "Y";
                default: break;
            }
            throw new System.ComponentModel.InvalidEnumArgumentException("prefix", (int)prefix, typeof(MetricPrefix));
        }

        /// <summary>
        /// Accepts exactly the members that the other switches handle; any other integer cast to
        /// MetricPrefix returns false.
        /// </summary>
        private static bool IsValidPrefix(MetricPrefix prefix)
        {
            switch (prefix)
            {
                case MetricPrefix.Yocto:
                case MetricPrefix.Zepto:
                case MetricPrefix.Atto:
                case MetricPrefix.Femto:
                case MetricPrefix.Pico:
                case MetricPrefix.Nano:
                case MetricPrefix.Micro:
                case MetricPrefix.Milli:
                case MetricPrefix.Centi:
                case MetricPrefix.Deci:
                case MetricPrefix.Base:
                case MetricPrefix.Deca:
                case MetricPrefix.Hecto:
                case MetricPrefix.Kilo:
                case MetricPrefix.Mega:
                case MetricPrefix.Giga:
                case MetricPrefix.Tera:
                case MetricPrefix.Peta:
                case MetricPrefix.Exa:
                case MetricPrefix.Zetta:
                case MetricPrefix.Yotta:
                    return true;
            }
            return false;
        }
    }

    #endregion
}
