/*
 * Builds a curb opening from the first opening of a DrawingBlock by parsing its bracketed centre
 * string. The string is upper-cased and its brackets checked, then X and Y are read, along with an
 * optional Z1, an optional D offset and an optional IO flag. The centre is offset by the block's
 * plan X placement, and corner bounds are filled for XZ openings only. The block's Opening1Type
 * then overrides the IO classification. An exception anywhere in parsing resets the geometry and
 * leaves IsValid false. Intersects tests overlap between bounds, on the x axis alone or on both
 * axes.
 */
using System;
using System.Globalization;

using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Drawing {
    internal class DrawingBlockCurbOpening {
        #region Fields
        /// <summary>
        /// True only when the constructor reaches its last step. Mismatched brackets, a string that
        /// ends after the coordinates, or any exception all leave it false.
        /// </summary>
        internal Boolean IsValid;
        internal Boolean SkipDimensions;
        internal Boolean HasDimensionOffset;

        /// <summary>
        /// Read from the value after a D token, and left at 0 when the string has none.
        /// </summary>
        internal Double Offset_in;
        #endregion

        #region Inputs
        internal Double Width_in;
        internal Double Height_in;

        internal Planes3D Plane;
        internal OpeningMark Mark;

        internal String Location;
        #endregion

        #region Calculated Inputs
        internal Point3DC Center_in;

        internal Point3DC Corner1_in;
        internal Point3DC Corner2_in;

        internal Bounds2D Bounds_in;
        #endregion

        #region More Inputs/Properties
        internal DrawingBlockOpeningType Type = DrawingBlockOpeningType.NotSet;

        internal Boolean IsAirOpening => Type == DrawingBlockOpeningType.Outlet || Type == DrawingBlockOpeningType.Inlet && Type != DrawingBlockOpeningType.NotSet;
        #endregion

        #region Constructors
        internal DrawingBlockCurbOpening(DrawingBlock block) {
            try {
                // Upper-casing lets tokens such as "z1" or "io" match the uppercase checks below.
                // A null Opening1Center throws here and is handled by the catch.
                Location = block.Opening1Center.ToUpper();

                if (!HasEqualNumberOfBrackets()) {
                    return;
                }

                Width_in = block.Opening1Width_in;
                Height_in = block.Opening1Height_in;
                Plane = block.Opening1Plane;
                HasDimensionOffset = Location.Contains("[D]");

                Boolean hasZ1 = Location.Contains("[Z1]");

                // Each bracket becomes a split point and empty pieces are dropped, so
                // "[X]12[Y]30[Z1]4[IO]O" splits into X, 12, Y, 30, Z1, 4, IO, O.
                String[] locationParts = Location.Replace('[', ']').Split(new Char[] { ']' }, StringSplitOptions.RemoveEmptyEntries);

                // The values are taken from fixed positions 1 and 3, and the labels at 0 and 2 are
                // not checked. The invariant culture means "12.5" always parses with a dot.
                Double x_in = Double.Parse(locationParts[1], CultureInfo.InvariantCulture);
                Double y_in = Double.Parse(locationParts[3], CultureInfo.InvariantCulture);

                Double z1_in = 0;

                // Assume Z_VAL is 4 elements in.
                Int32 locationIndex = 4;

                // Z1 is read only when the string contains [Z1] and that token sits at position 4.
                // Otherwise Z stays 0 and position 4 is checked as D or IO instead.
                if (hasZ1 && locationParts[locationIndex] == "Z1") {
                    z1_in = Double.Parse(locationParts[locationIndex + 1], CultureInfo.InvariantCulture);
                    locationIndex += 2;
                }

                // Only X is shifted by the plan placement: x 12 with PlanPlacement.X 100 gives a
                // centre X of 112, while Y and Z stay as parsed.
                Center_in = new(x_in + block.PlanPlacement.X, y_in, z1_in);

                // With width 20 and height 10 centred at x 12, y 30, and a placement X of 100, the
                // corners are (102, 25) and (122, 35). For any other plane the corners and
                // Bounds_in stay unset.
                if (Plane == Planes3D.XZ) {
                    Corner1_in = new(x_in - (Width_in / 2) + block.PlanPlacement.X, y_in - (Height_in / 2), 0);
                    Corner2_in = new(x_in + (Width_in / 2) + block.PlanPlacement.X, y_in + (Height_in / 2), 0);
                    Bounds_in = new(Corner1_in.ToPoint2D(), Corner2_in.ToPoint2D());
                }

                // Returns before IsValid is set, so a string holding only coordinates leaves
                // IsValid false and skips the classification below, even though Center_in is
                // filled.
                if (locationIndex > locationParts.Length - 1) {
                    return;
                }

                // D is checked before IO, so an offset has to come first in the string to be read.
                if (locationParts[locationIndex] == "D") {
                    Offset_in = Double.Parse(locationParts[locationIndex + 1], CultureInfo.InvariantCulture);

                    locationIndex += 2;
                }

                if (locationParts[locationIndex] == "IO") {
                    String ioFlag = locationParts[locationIndex + 1];

                    switch (ioFlag) {
                        case "O":
                            Type = DrawingBlockOpeningType.Outlet;
                            Mark = OpeningMark.X;
                            break;
                        case "I":
                            Type = DrawingBlockOpeningType.Inlet;
                            Mark = OpeningMark.BackSlash;
                            break;
                        case "X":
                            SkipDimensions = true;
                            break;
                    }
                }

                // The block's own opening type wins over the IO flag: supply and exhaust become
                // outlets, and return and bypass become inlets. Outside air or an unset type keeps
                // whatever the IO flag gave.
                if (block.Opening1Type == OpeningType.SupplyAir || block.Opening1Type == OpeningType.ExhaustAir) {
                    Type = DrawingBlockOpeningType.Outlet;
                    Mark = OpeningMark.X;
                } else if (block.Opening1Type == OpeningType.ReturnAir || block.Opening1Type == OpeningType.ReturnAirBypass) {
                    Type = DrawingBlockOpeningType.Inlet;
                    Mark = OpeningMark.BackSlash;
                }

                IsValid = true;
            } catch {
                Width_in = Double.NaN;
                Height_in = Double.NaN;
                Plane = Planes3D.XY;

                Center_in = null;
                Corner1_in = null;
                Corner2_in = null;

                Bounds_in = null;

                Type = DrawingBlockOpeningType.NotSet;
                Mark = OpeningMark.None;
                IsValid = false;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the counts are compared, not their order or nesting, so "][" passes just as "[]"
        /// does.
        /// </summary>
        private Boolean HasEqualNumberOfBrackets() {
            Int32 count1 = 0;
            Int32 count2 = 0;

            foreach (Char t in Location) {
                if (t == '[') {
                    count1++;
                } else if (t == ']') {
                    count2++;
                }
            }

            return count1 == count2;
        }

        internal Boolean Intersects(Bounds2D bounds_in, Boolean xAxisOnly) {
            return Intersects(Bounds_in, bounds_in, xAxisOnly);
        }

        /// <summary>
        /// The comparisons are strict, so edges that only touch do not count: A spanning x 0 to 10
        /// and B spanning 10 to 20 gives 10 &lt; 10, which is false.
        /// </summary>
        internal static Boolean Intersects(Bounds2D boundsA, Bounds2D boundsB, Boolean xAxisOnly) {
            // A < D && B > C Rectangles DO intersect in x-axis
            Boolean intersectsX = boundsB.Min.X < boundsA.Max.X && boundsA.Min.X < boundsB.Max.X;

            if (xAxisOnly) {
                return intersectsX;
            }

            Boolean intersectsY = boundsB.Min.Y < boundsA.Max.Y && boundsA.Min.Y < boundsB.Max.Y;

            // RECTANGLES DO intersect in y-axis
            return intersectsX && intersectsY;
        }
        #endregion

        #region Overrides
        public override string ToString() {
            // Numbers are formatted to one decimal place; a width of 20 prints as 20.0.
            return $"Center: {Center_in:f1} Width: {Width_in:f1} Height: {Height_in:f1}";
        }
        #endregion
    }
}
