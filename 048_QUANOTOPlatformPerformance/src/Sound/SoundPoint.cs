using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QUANOTO.Platform.Performance.Sound
{
    /// <summary>
    /// Defines a point of sound measure, defined in 8 discrete frequency levels.
    /// </summary>
    internal class SoundPoint : ISoundPoint
    {
        /// <summary>
        /// Each octave property is a view onto OctaveValues, so OctaveValues must hold at least
        /// eight entries or these accessors throw.
        /// </summary>
        public double Octave1 { get => OctaveValues[0]; set => OctaveValues[0] = value; }
        public double Octave2 { get => OctaveValues[1]; set => OctaveValues[1] = value; }
        public double Octave3 { get => OctaveValues[2]; set => OctaveValues[2] = value; }
        public double Octave4 { get => OctaveValues[3]; set => OctaveValues[3] = value; }
        public double Octave5 { get => OctaveValues[4]; set => OctaveValues[4] = value; }
        public double Octave6 { get => OctaveValues[5]; set => OctaveValues[5] = value; }
        public double Octave7 { get => OctaveValues[6]; set => OctaveValues[6] = value; }
        public double Octave8 { get => OctaveValues[7]; set => OctaveValues[7] = value; }

        public double AWeight { get; set; }

        public List<double> OctaveValues { get; set; }

        public SoundPoint(double octave1, double octave2, double octave3, double octave4, double octave5, double octave6, double octave7, double octave8)
        {
            OctaveValues = new List<double>(8) { octave1, octave2, octave3, octave4, octave5, octave6, octave7, octave8 };
        }

        public SoundPoint()
        {
            OctaveValues = new List<double>(8) { 0, 0, 0, 0, 0, 0, 0, 0 };
        }

        /// <summary>
        /// The list is stored as given, not copied, so later changes to it by the caller show
        /// through this point.
        /// </summary>
        internal SoundPoint(List<double> levels)
        {
            OctaveValues = levels;
        }

        /// <summary>
        /// Chains to the parameterless constructor so OctaveValues already holds eight slots before
        /// the indexer writes into them.
        /// </summary>
        public SoundPoint(string values) : this()
        {
            // Splits on commas if any comma is present, otherwise on single spaces; "1, 2" splits
            // on the comma and leaves a leading space that double.Parse accepts.
            string[] levels = values.Split(values.Contains(",") ? ',' : ' ');

            // Doubled separators yield empty entries, which change the count or fail to parse.
            if (levels.Length != 8)
            {
                throw new FormatException("Values string must be exactly 8 values separated by a comma or space.");
            }

            for (int i = 0; i < 8; i++)
            {
                // double.Parse uses the invariant culture, so a decimal point is expected
                // regardless of the machine's settings.
                this[i] = double.Parse(levels[i], CultureInfo.InvariantCulture);
            }
        }

        // Used for conversion from a SoundPointOutput
        internal SoundPoint(SoundPointOutput point): this()
        {
            AWeight = point.AWeight;
            for (int i = 0; i < 8; i++)
            {
                this[i] = point[i];
            }
        }

        public SoundPointOutput ConvertToOutput()
        {
            return new SoundPointOutput(OctaveValues, AWeight);
        }

        /// <summary>
        /// Gets or sets an individual octave level.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double this[int key]
        {
            get
            {
                return OctaveValues[key];
            }

            set
            {
                OctaveValues[key] = value;
            }
        }

        public static SoundPoint operator +(SoundPoint point1, SoundPoint point2)
        {
            return SoundHelper.AddSoundPoints(point1, point2);
        }

        public static bool operator >(SoundPoint point1, SoundPoint point2)
        {
            return point1.GreaterThan(point2);
        }

        public static bool operator <(SoundPoint point1, SoundPoint point2)
        {
            return point1.LessThan(point2);
        }


        /// <summary>
        /// "Deep" equality comparison. Checks that all values are equal within a default or set tolerance.
        /// </summary>
        /// <returns></returns>
        public bool Equals(SoundPoint other, double tolerance = 0.1)
        {
            // A-weight is checked first; two points with equal octaves are still unequal if
            // A-weight differs by more than the tolerance.
            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }

            return Compare(other, tolerance) == 0;
        }
        /// <summary>
        /// Returns the sign of the first octave that differs by more than the tolerance, scanning
        /// from octave 1 upward; e.g. with tolerance 0.1, octaves (50, 60) versus (50.05, 58) give
        /// 1 because octave 1 is within tolerance.
        /// </summary>
        private int Compare(SoundPoint other, double tolerance)
        {
            // Compare individual octave points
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

            // Return equal value if no greater or less than was detected
            return 0;
        }
        /// <summary>
        /// Returns false when the A-weights differ beyond the tolerance, so neither point counts as
        /// greater nor less; the operators are not a total order.
        /// </summary>
        public bool GreaterThan(SoundPoint other, double tolerance = 0.1)
        {
            // Check for equality first
            if (Equals(other, tolerance))
            {
                return false;
            }

            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }

            // Individual comparison, the first differing octave level decides
            return Compare(other, tolerance) > 0;
        }

        public bool LessThan(SoundPoint other, double tolerance = 0.1)
        {
            // Check for equality first
            if (Equals(other, tolerance))
            {
                return false;
            }

            if (Math.Abs(this.AWeight - other.AWeight) > tolerance)
            {
                return false;
            }

            // Individual comparison, the first differing octave level decides
            return Compare(other, tolerance) < 0;
        }


        /// <summary>
        /// Deep copy of the object.
        /// </summary>
        /// <returns></returns>
        internal SoundPoint Clone()
        {
            // Copies the octave list so the clone and the source can be changed independently.
            return new SoundPoint(new List<double>(this.OctaveValues)) { AWeight = this.AWeight };
        }

        /// <summary>
        /// Returns the string output of the octave values.
        /// </summary>
        public override string ToString()
        {
            // Default output has one decimal, e.g. "50.0, 60.0, ...".
            return this.ToString("{0:f1}");
        }

        /// <summary>
        /// Returns the string output of the octave values, with a custom format specifier.
        /// </summary>
        public string ToString(string format)
        {
            // The format is a composite format string such as "{0:f1}", not a bare specifier like
            // "f1".
            string[] points = new string[8];

            for (int i = 0; i < 8; i++)
            {
                points[i] = string.Format(CultureInfo.InvariantCulture, format, this[i]);
            }

            return string.Join(", ", points);
        }
    }
}
