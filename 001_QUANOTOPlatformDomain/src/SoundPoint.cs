/*
 * Holds a sound spectrum as eight octave-band levels in OctaveValues plus an A-weighted level, and
 * works with them as decibels. Constructors build a point from separate values, a list, a span, a
 * text line, another point or an output object. Add and the + operator combine two spectra band by
 * band on a logarithmic scale, and the compare methods and operators work within a tolerance.
 * Octave1 to Octave8 and the indexer all read and write the same list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Domain
{
    class SoundPoint : ISoundPoint
    {
        /// <summary>
        /// Each property is a view on one slot of the list. If OctaveValues holds fewer than eight
        /// items, the higher properties throw ArgumentOutOfRangeException.
        /// </summary>
        public double Octave1 { get { return OctaveValues[0]; } set { OctaveValues[0] = value; } }
        public double Octave2 { get { return OctaveValues[1]; } set { OctaveValues[1] = value; } }
        public double Octave3 { get { return OctaveValues[2]; } set { OctaveValues[2] = value; } }
        public double Octave4 { get { return OctaveValues[3]; } set { OctaveValues[3] = value; } }
        public double Octave5 { get { return OctaveValues[4]; } set { OctaveValues[4] = value; } }
        public double Octave6 { get { return OctaveValues[5]; } set { OctaveValues[5] = value; } }
        public double Octave7 { get { return OctaveValues[6]; } set { OctaveValues[6] = value; } }
        public double Octave8 { get { return OctaveValues[7]; } set { OctaveValues[7] = value; } }
        public double AWeight { get; set; }
        public List<double> OctaveValues { get; set; }
        public SoundPoint(double octave1, double octave2, double octave3, double octave4, double octave5, double octave6, double octave7, double octave8)
        {
            // SetCount makes the list report eight items so that AsSpan exposes them. AsSpan
            // covers only Count items, so without this step the span would be empty and span[0]
            // would throw.
            int count = 8;
            var list = new List<double>(count);
            CollectionsMarshal.SetCount(list, count);
            Span<double> span = CollectionsMarshal.AsSpan(list);
            span[0] = octave1;
            span[1] = octave2;
            span[2] = octave3;
            span[3] = octave4;
            span[4] = octave5;
            span[5] = octave6;
            span[6] = octave7;
            span[7] = octave8;
            OctaveValues = list;
        }
        /// <summary>
        /// All bands and AWeight start at 0. The string and output constructors chain here to get
        /// an eight-slot list before they fill it.
        /// </summary>
        public SoundPoint()
        {
            int count = 8;
            var list = new List<double>(count);
            CollectionsMarshal.SetCount(list, count);
            Span<double> span = CollectionsMarshal.AsSpan(list);
            span[0] = 0;
            span[1] = 0;
            span[2] = 0;
            span[3] = 0;
            span[4] = 0;
            span[5] = 0;
            span[6] = 0;
            span[7] = 0;
            OctaveValues = list;
        }
        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later changes on either side are shared;
        /// its length is not checked.
        /// </summary>
        internal SoundPoint(List<double> levels)
        {
            OctaveValues = levels;
        }
        /// <summary>
        /// Copies the span into a new list of the same length, so a span that does not hold eight
        /// values gives a point whose band count is not eight.
        /// </summary>
        internal SoundPoint(ReadOnlySpan<double> levels, double aweight)
        {
            var local = levels;

            int count = local.Length;
            var list = new List<double>(count);
            CollectionsMarshal.SetCount(list, count);
            var span = CollectionsMarshal.AsSpan(list);

            int pos = 0;

            local.CopyTo(span.Slice(pos, local.Length));
            pos += local.Length;

            OctaveValues = list;
            AWeight = aweight;
        }
        /// <summary>
        /// ToList builds a fresh list, so the new point does not share band storage with other.
        /// </summary>
        internal SoundPoint(SoundPoint other)
        {
            OctaveValues = other.OctaveValues.ToList();
            AWeight = other.AWeight;
        }
        /// <summary>
        /// Reads the eight octave properties and AWeight of any ISoundPoint into a new list.
        /// </summary>
        internal SoundPoint(ISoundPoint other)
        {
            int count = 8;
            var list = new List<double>(count);
            CollectionsMarshal.SetCount(list, count);
            Span<double> span = CollectionsMarshal.AsSpan(list);
            span[0] = other.Octave1;
            span[1] = other.Octave2;
            span[2] = other.Octave3;
            span[3] = other.Octave4;
            span[4] = other.Octave5;
            span[5] = other.Octave6;
            span[6] = other.Octave7;
            span[7] = other.Octave8;
            OctaveValues = list;
            AWeight = other.AWeight;
        }
        /// <summary>
        /// Splits on commas if the text contains one, otherwise on single spaces. Doubled spaces or
        /// a trailing delimiter leave empty parts, so the count is not 8 and a FormatException is
        /// thrown. For "60,62,65,63,60,58,55,50", bands 0 to 7 take those values and AWeight stays
        /// 0.
        /// </summary>
        public SoundPoint(string values) : this()
        {
            char delimiter = values.Contains(',') ? ',' : ' ';
            var parts = values.Split(delimiter);
            if (parts.Length != 8)
            {
                throw new FormatException("Values string must be exactly 8 values separated by a comma or space.");
            }

            for (int i = 0; i < 8; i++)
            {
                // Double.Parse uses the invariant culture, so a decimal point is expected
                // whatever the machine's settings.
                this[i] =  Double.Parse(parts[i], CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Copies AWeight and bands 0 to 7, read through the output's indexer, into the eight-slot
        /// list set up by the chained constructor.
        /// </summary>
        internal SoundPoint(SoundPointOutput point) : this()
        {
            AWeight = point.AWeight;
            for (int i = 0; i < 8; i++)
            {
                this[i] = point[i];
            }
        }

        /// <summary>
        /// Passes the live OctaveValues list and AWeight to SoundPointOutput.
        /// </summary>
        public SoundPointOutput ConvertToOutput()
        {
            return new SoundPointOutput(this.OctaveValues, this.AWeight);
        }

        /// <summary>
        /// Index 0 is Octave1 and index 7 is Octave8; an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double this[int key]
        {
            get { return OctaveValues[key]; }
            set { OctaveValues[key] = value; }
        }

        /// <summary>
        /// Combines two spectra through Add. If one side is null, the other side is returned as the
        /// same instance, not a copy.
        /// </summary>
        public static SoundPoint operator +(SoundPoint point1, SoundPoint point2)
        {
            return Add(point1, point2);
        }

        /// <summary>
        /// Both operators use the default tolerance of 0.1. Because AWeight must also match, a &gt;
        /// b and a &lt; b can both be false for points that differ.
        /// </summary>
        public static bool operator >(SoundPoint point1, SoundPoint point2)
        {
            return point1.GreaterThan(point2);
        }

        public static bool operator <(SoundPoint point1, SoundPoint point2)
        {
            return point1.LessThan(point2);
        }

        /// <summary>
        /// An overload with a tolerance, not an override of object.Equals. It is true only when
        /// AWeight and every band differ by at most the tolerance. The class declares no ==
        /// operator, so == still compares references.
        /// </summary>
        public bool Equals(SoundPoint other, double tolerance = 0.1)
        {
            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }
            return Compare(other, tolerance) == 0;
        }

        /// <summary>
        /// Returns the sign for the first band, counting from band 0, whose gap exceeds the
        /// tolerance, and ignores later bands. With tolerance 0.1, points that are equal except
        /// that band 3 is 0.5 higher here give 1, even if band 6 is 5 lower.
        /// </summary>
        private int Compare(SoundPoint other, double tolerance)
        {
            for (int i = 0; i < 8; i++)
            {
                if (Math.Abs(this[i] - other[i]) > tolerance)
                {
                    if (this[i] < other[i])
                    {
                        return -1;
                    }
                    else if (this[i] > other[i])
                    {
                        return 1;
                    }
                } 
            }
            return 0;
        }

        /// <summary>
        /// False when the points are equal within tolerance, or when their A-weighted levels differ
        /// by more than the tolerance. Otherwise the first differing band decides, and after these
        /// checks Compare cannot return 0.
        /// </summary>
        public bool GreaterThan(SoundPoint other, double tolerance = 0.1)
        {
            if (this.Equals(other, tolerance))
            {
                return false;
            }
            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }
            return this.Compare(other, tolerance) > 0;
        }

        /// <summary>
        /// Mirror of GreaterThan: the A-weighted levels must agree within tolerance, and then the
        /// first band beyond the tolerance decides.
        /// </summary>
        public bool LessThan(SoundPoint other, double tolerance = 0.1)
        {
            if (this.Equals(other, tolerance))
            {
                return false;
            }
            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }
            return this.Compare(other, tolerance) < 0;
        }

        /// <summary>
        /// Accepts nulls: one null returns the other point unchanged, two nulls return null, and
        /// two points give a new point of summed bands.
        /// </summary>
        internal static SoundPoint? Add(SoundPoint? point1, SoundPoint? point2)
        {
            if (point1 != null && point2 == null)
            {
                return point1;
            }
            if (point1 == null && point2 != null)
            {
                return point2;
            }
            if (point1 == null && point2 == null)
            {
                return null;
            }
            SoundPoint result = new SoundPoint();
            for (int i = 0; i < 8; i++)
            {
                result[i] = AddDecibel(point1![i], point2![i]);
            }
            return result;
        }

        /// <summary>
        /// Adds two levels by energy: each is turned into 10^(L/10), the two are summed, and the
        /// result is taken as 10·log10. Two 60 dB levels give 10·log10(2,000,000), about 63.0 dB,
        /// and 60 with 50 gives about 60.4 dB.
        /// </summary>
        internal static double AddDecibel(double value1, double value2)
        {
            return 10.0 * Math.Log10(Math.Pow(10.0, value1 / 10.0) + Math.Pow(10.0, value2 / 10.0));
        }

        /// <summary>
        /// Makes a deep copy through the copy constructor: a new band list and the same AWeight.
        /// </summary>
        internal SoundPoint Clone()
        {
            return new SoundPoint(this);
        }

        /// <summary>
        /// Defaults to one decimal per band, giving text such as "60.0, 62.5, 65.0, …".
        /// </summary>
        public override string ToString() => ToString("{0:f1}");

        /// <summary>
        /// format is a composite format string with one placeholder. It is applied to each band
        /// with the invariant culture, and the results are joined with a comma and a space; AWeight
        /// is not printed.
        /// </summary>
        public string ToString(string format)
        {
            string[] strs = new string[8];
            for (int i = 0; i < 8; i++)
            {
                strs[i] = String.Format(CultureInfo.InvariantCulture, format, this[i]);
            }

            return string.Join(", ", strs);
        }
    }
}
