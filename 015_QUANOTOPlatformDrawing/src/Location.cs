using QUANOTO.Platform.Extension;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// Base class to represent anything that has locations in a unit drawing.
    /// </summary>
    internal abstract class Location
    {
        /// <summary>
        /// The original string value of <see cref="Location"/> this object was created from.
        /// </summary>
        protected string Loc;
        /// <summary>
        /// A catch-all property to store value pulled from parsing <see cref="Loc"/>.
        /// </summary>
        protected object Extra;

        /// <summary>
        /// Whether this location was able to be fully parsed.
        /// </summary>
        internal bool IsValid { get; private set; }
        /// <summary>
        /// A list of the positions of this location as <see cref="Point3DC"/>s, where Z is always 0. This may not denote the absolute location until <see cref="ConvertedToAbsolute"/> is true.
        /// </summary>
        internal List<Point3DC> Positions_in { get; private set; } = new(4);
        /// <summary>
        /// The <see cref="DrawingBlock"/> this location belongs to (can be null if it doesn't belong to any).
        /// </summary>
        internal DrawingBlock Block { get; private set; }
        /// <summary>
        /// Whether the locations in this object's <see cref="Positions_in"/> have been converted from relative
        /// to the <see cref="DrawingBlock"/> this location belongs to to absolute locations within the overall device.
        /// </summary>
        internal bool ConvertedToAbsolute { get; private set; }

        /// <summary>
        /// Constructor -
        /// Create a new <see cref="Location"/> object from the given string of the location.
        /// </summary>
        /// <param name="location">The string that makes up the location.</param>
        protected Location(string location)
        {
            // Every later token match ("[D]", "[IO]", "E"/"P", and so on) depends on this
            // upper-casing, and marks and labels come back upper-cased as well.
            Loc = location.ToUpper();
        }

        #region Updates

        /// <summary>
        /// Parse out the positions from a list of strings.
        /// </summary>
        /// <param name="chunks"></param>
        private void ParsePositions(List<string> chunks)
        {
            // Chunks come from splitting on both brackets, so each coordinate takes four slots (an
            // empty slot, the axis letter, the value, another empty slot) or six when a Z is
            // present. Index 0 holds whatever came before the first bracket and is skipped.
            bool hasZ = Loc.Contains("[Z");
            int pieces = hasZ ? 6 : 4;
            // Worked example: "EH[X]1.5[Y]2" splits into "EH","X","1.5","Y","2", so from i = 1 the
            // X value is at i + 1 and the Y value is at i + 3. Any leftover chunk that is not a
            // coordinate makes the index run past the end and throws, and every constructor
            // catches that and marks the location invalid.
            for (int i = 1; i < chunks.Count; i += pieces)
            {
                double x = double.Parse(chunks[i + 1], CultureInfo.InvariantCulture);
                double y = double.Parse(chunks[i + 3], CultureInfo.InvariantCulture);
                double z = hasZ ? double.Parse(chunks[i + 5], CultureInfo.InvariantCulture) : 0;
                Positions_in.Add(new Point3DC(x, y, z));
            }
        }
        /// <summary>
        /// If all brackets are not closed this is not valid.
        /// </summary>
        /// <returns></returns>
        private bool HasEqualNumberOfBrackets()
        {
            // This only compares counts, so "][" passes; it does not check that brackets are
            // nested or ordered.
            int opens = 0;
            int closes = 0;
            string l = this.Loc;
            for (int i = 0; i < l.Length; i++)
            {
                char c = l[i];
                if (c == '[') opens++;
                else if (c == ']') closes++;
            }
            return opens == closes;
        }
        /// <summary>
        /// Mirror all the positions of this location and reverse its direction if it's horizontal.
        /// </summary>
        /// <param name="block"></param>
        /// <param name="isHorizontal"></param>
        private void MirrorPositions(DrawingBlock block, bool isHorizontal)
        {
            // Mirroring is done about the block length: with a length of 100, X = 20 becomes 80.
            foreach (var position in Positions_in)
                position.X = block.Length_in - position.X;
            // After mirroring, the start of a horizontal run sits at its far end, so the list is
            // reversed to keep the first position as the leftmost one.
            if (isHorizontal)
                Positions_in.Reverse();
        }
        /// <summary>
        /// Converts from relative positions within a drawing to absolute positions within the device.
        /// </summary>
        /// <param name="block"></param>
        /// <param name="isPlan"></param>
        private void UpdateToAbsolutePositions(DrawingBlock block, bool isPlan)
        {
            // Plan drawings use the block's plan placement and everything else uses the elevation
            // placement.
            Point3DC placement = isPlan ? block.PlanPlacement : block.ElevPlacement;
            foreach (var position in Positions_in)
            {
                position.X += placement.X;
                position.Y += placement.Y;
                // let's flip along the X coord
                if (block.IsMirrored)
                {
                    // For a mirrored block the mirrored X was measured from the far end, so the
                    // block length is subtracted back out after the placement is added.
                    position.X -= block.Length_in;
                }
            }
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Gets a string representation of this <see cref="Location"/> object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Loc;
        }
        #endregion

        #region Sub Classes
        /// <summary>
        /// Represents a center point of an opening's door swing.
        /// </summary>
        internal class OpeningCenterPoint : Location
        {
            #region Readonly properties
            /// <summary>
            /// The first position in <see cref="Location.Positions_in"/>.
            /// </summary>
            internal Point3DC Position_in => Positions_in.First();
            /// <summary>
            /// The open/close sensor's mark (parsed from the <see cref="Location.Loc"/>).
            /// </summary>
            internal string Mark
            {
                get
                {
                    if (IsValid && Extra is string markName)
                        return markName;
                    return string.Empty;
                }
            }
            /// <summary>
            /// Whether this location has an open/close sensor.
            /// </summary>
            internal bool HasMark { get; private set; }
            #endregion

            #region Constructors
            /// <summary>
            /// Constructor -
            /// Construct an opening center point location around the string from an autocad script.
            /// </summary>
            /// <param name="location">The string that makes up the location.</param>
            /// <param name="block">The <see cref="DrawingBlock"/> object this location belongs to.</param>
            /// <param name="updateToAbsolute">Whether to convert the <see cref="Location.Positions_in"/> to absolute positions within the device.</param>
            internal OpeningCenterPoint(string location, DrawingBlock block, bool updateToAbsolute)
                : base(location)
            {
                Block = block;

                try
                {
                    if (!HasEqualNumberOfBrackets()) return;

                    bool hasOffset = Loc.Contains("[D]");
                    bool hasMirrorOffset = Loc.Contains("[F]");
                    HasMark = Loc.Contains("[IO]");

                    // A position found at index 0 is treated the same as not found, so the whole
                    // string is split either way.
                    int positionLoc = Loc.IndexOf("[X");
                    List<string> chunks;
                    // Text before "[X" is dropped here, which leaves the coordinate chunks at the
                    // front of the list.
                    if (positionLoc > 0)
                        chunks = Loc.Substring(positionLoc).Replace('[', ']').Split(']').ToList();
                    else
                        chunks = Loc.Replace('[', ']').Split(']').ToList();
                    // strip out the drawing board offset
                    if (hasOffset)
                    {
                        int i = chunks.IndexOf("D");
                        // When a tag is present, IndexOf should find it, and RemoveRange takes out
                        // the tag together with the value that follows it; if the tag is missing
                        // or at the end, this throws into the catch.
                        chunks.RemoveRange(i, 2);  // remove the D and the offset
                    }
                    // strip out the mirroring offset
                    if (hasMirrorOffset)
                    {
                        int i = chunks.IndexOf("F");
                        chunks.RemoveRange(i, 2);  // remove the F and the offset
                    }
                    // strip out the markers
                    if (HasMark)
                    {
                        int i = chunks.IndexOf("IO");
                        Extra = chunks[i + 1];
                        chunks.RemoveRange(i, 2);  // remove the IO and the mark
                    }
                    base.ParsePositions(chunks);
                    // ensure a single position for the opening and an IO mark
                    IsValid = HasMark && Positions_in.Count == 1;
                    // Mirroring and conversion are skipped when there is no block, so the
                    // positions stay relative.
                    if (IsValid && block != null)
                    {
                        // Mirroring has to happen before the placement is added, because it works
                        // about the block's own length.
                        if (block.IsMirrored)
                            MirrorPositions();
                        if (updateToAbsolute)
                            UpdateToAbsolutePositions();
                    }
                }
                catch
                {
                    IsValid = false;
                    Extra = string.Empty;
                    HasMark = false;
                    Positions_in.Clear();
                }
            }
            #endregion

            #region Updates
            /// <summary>
            /// Converts from relative positions within a drawing to absolute positions within the device.
            /// </summary>
            internal void UpdateToAbsolutePositions()
            {
                // The ConvertedToAbsolute guard stops the placement from being added twice on a
                // repeated call.
                if (ConvertedToAbsolute || !IsValid) return;

                foreach(Point3DC position in Positions_in)
                {
                    // Openings always use the elevation placement, and like the base version the
                    // mirror correction is applied.
                    position.Add(Block.ElevPlacement);
                    if (Block.IsMirrored)
                        position.X -= Block.Length_in;
                }

                base.ConvertedToAbsolute = true;
            }
            /// <summary>
            /// Mirror all the positions of this location.
            /// </summary>
            private void MirrorPositions()
            {
                foreach (var position in Positions_in)
                    position.X = Block.Length_in - position.X;
            }
            #endregion
        }
        /// <summary>
        /// Represents a linear dimension with locations, by default CAD models draw from 0 to X.
        /// </summary>
        internal class LinearDimension : Location, IComparable<LinearDimension>
        {
            #region Readonly properties
            /// <summary>
            /// Whether this dimension is used in the plan or elevation drawing.
            /// </summary>
            internal bool IsPlan { get; private set; }
            /// <summary>
            /// Whether this dimension is used in the elevation drawing.
            /// </summary>
            internal bool IsElev => IsValid && !IsPlan;
            /// <summary>
            /// Whether this dimension is valid and vertical.
            /// </summary>
            internal bool IsVertical { get; private set; }
            /// <summary>
            /// Whether this dimension is valid and horizontal.
            /// </summary>
            internal bool IsHorizontal => IsValid && !IsVertical;
            /// <summary>
            /// Where the dimension is positioned. If <see cref="HasOffset"/> then these will vary otherwise they will always be the same per <see cref="IsVertical"/>.
            /// </summary>
            internal DimensionPosition Position { get; private set; }
            /// <summary>
            /// Whether the dimension is on the left.
            /// </summary>
            internal bool IsLeft => Position == DimensionPosition.Left;
            /// <summary>
            /// Whether the dimension is on the right.
            /// </summary>
            internal bool IsRight => Position == DimensionPosition.Right;
            /// <summary>
            /// Whether the dimension is on the top.
            /// </summary>
            internal bool IsTop => Position == DimensionPosition.Top;
            /// <summary>
            /// Whether the dimension is on the bottom.
            /// </summary>
            internal bool IsBottom => Position == DimensionPosition.Bottom;
            /// <summary>
            /// Whether the dimension is on the middle.
            /// </summary>
            internal bool IsMiddle => Position == DimensionPosition.Middle;
            /// <summary>
            /// Whether this dimension has a drawing board offset.
            /// </summary>
            internal bool HasOffset { get; private set; } = false;
            /// <summary>
            /// The value of the drawing board offset.
            /// </summary>
            internal double Offset_in
            {
                get
                {
                    if (IsValid && Extra is double value)
                        return value;
                    return double.NaN;
                }
            }
            /// <summary>
            /// The first position in <see cref="Positions_in"/> (wherever that dimension starts).
            /// </summary>
            internal Point3DC Start_in => Positions_in.First();
            #endregion

            #region Constructors
            /// <summary>
            /// Constructor -
            /// Construct a dimension location around the string from an autocad script.
            /// </summary>
            /// <param name="location">The string that makes up the location.</param>
            /// <param name="block">The <see cref="DrawingBlock"/> object this location belongs to.</param>
            internal LinearDimension(string location, DrawingBlock block)
                : base(location)
            {
                Block = block;
                try
                {
                    if (!HasEqualNumberOfBrackets()) return;

                    // The first character selects elevation or plan and the second selects
                    // horizontal or vertical; a string shorter than two characters throws into the
                    // catch.
                    bool isPlanOrElev = Loc[0] == 'E' || Loc[0] == 'P';
                    bool isVertOrHoriz = Loc[1] == 'H' || Loc[1] == 'V';
                    // If we received either type of drawing and either type of view, then we want to insert a valid dimension
                    if (!isPlanOrElev || !isVertOrHoriz) return;

                    IsPlan = Loc[0] == 'P';
                    IsVertical = Loc[1] == 'V';

                    HasOffset = Loc.Contains("[D]");
                    bool hasMirrorOffset = Loc.Contains("[F]");
                    bool hasMarkers = Loc.Contains("[IO]");

                    var chunks = Loc.Replace('[', ']').Split(']').ToList();
                    if (HasOffset)
                    {
                        int i = chunks.IndexOf("D");
                        // extract out the value as well
                        Extra = double.Parse(chunks[i + 1], CultureInfo.InvariantCulture);
                        chunks.RemoveRange(i, 2);  // remove the D and the offset
                    }
                    if (hasMirrorOffset)
                    {
                        int i = chunks.IndexOf("F");
                        chunks.RemoveRange(i, 2);  // remove the F and the offset
                    }
                    if (hasMarkers)
                    {
                        int i = chunks.IndexOf("IO");
                        chunks.RemoveRange(i, 2);
                    }
                    ParsePositions(chunks);
                    IsValid = Positions_in.Count > 0;

                    if (IsValid && Block != null)
                    {
                        // Sanitizing runs first, so the side detection below sees one shared
                        // coordinate across the whole run.
                        SanitizePositions();
                        // Dimensions without their own offset get a side guessed from the geometry
                        // and are snapped to a block edge before mirroring and conversion.
                        // Dimensions with an offset are converted first and then placed by the
                        // parent.
                        if (!HasOffset)
                        {
                            SetSideH3V3SB();
                            // This also sets HasOffset to true with a zero offset, so from here on
                            // these dimensions look offset.
                            WorkaroundsH3V3SB();
                            if (block.IsMirrored)
                                MirrorPositions(Block, IsHorizontal);
                            UpdateToAbsolutePositions(Block, IsPlan);
                        }
                        else
                        {
                            UpdateToAbsolutePositions(Block, IsPlan);
                            SetSide();
                        }

                        // Each valid dimension is registered in exactly one of the block's four
                        // lists, chosen by view and direction.
                        if (IsElev && IsHorizontal)
                            Block.DimensionLocationsEH.Add(this);
                        else if (IsElev)
                            Block.DimensionLocationsEV.Add(this);
                        else if (IsHorizontal)
                            Block.DimensionLocationsPH.Add(this);
                        else
                            Block.DimensionLocationsPV.Add(this);
                    }
                }
                catch
                {
                    Extra = double.NaN;
                    IsValid = false;
                    IsPlan = false;
                    IsVertical = false;
                    HasOffset = false;
                    Positions_in.Clear();
                }
            }
            #endregion

            #region Updates
            /// <summary>
            /// Set the <see cref="Position"/> and workaround anything odd with it.
            /// </summary>
            private void SetSideH3V3SB()
            {
                // Within 6.5 of the near edge counts as left or bottom, and within 6.5 of the far
                // edge counts as right or top; in between, a vertical dimension is middle and a
                // horizontal one is bottom.
                double nearLimit_in = 6.5;  // top & bottom must be at least 6.5" from the given dimension - not updated (AND DO NOT CHANGE)

                if (IsVertical)
                {
                    // Abs is applied because, per the comment, mirroring can leave X negative.
                    double x = Math.Abs(Positions_in.First().X);  // mirror and other issues make this backwards
                    if (x < nearLimit_in)
                        Position = Block.IsMirrored ? DimensionPosition.Right : DimensionPosition.Left;
                    else if (x > Block.Length_in - nearLimit_in)
                        Position = Block.IsMirrored ? DimensionPosition.Left : DimensionPosition.Right;
                    else
                        Position = DimensionPosition.Middle;
                }
                else
                {
                    double y = Math.Abs(Positions_in.First().Y);
                    // Plan views measure across the block width, while elevation views use the
                    // block height.
                    var height = IsPlan ? Block.Width_in : Block.Height_in;
                    if (y > height - nearLimit_in)
                        Position = DimensionPosition.Top;
                    else
                        Position = DimensionPosition.Bottom;
                }
            }
            /// <summary>
            /// Shift the side that some dimensions are on in order to fix minor issues.
            /// </summary>
            private void WorkaroundsH3V3SB()
            {
                HasOffset = true;
                Extra = 0.0;
                if (IsVertical)
                {
                    if (IsLeft)
                    {
                        foreach(Point3DC position in Positions_in)
                            position.X = Block.IsMirrored ? Block.Length_in : 0;
                    }
                    else if (IsRight)
                    {
                        foreach (var position in Positions_in)
                            position.X = Block.IsMirrored ? 0 : Block.Length_in;
                    }
                }
                else
                {
                    if (IsBottom)
                    {
                        foreach (var position in Positions_in)
                            position.Y = 0;
                    }
                    else if (IsTop)
                    {
                        foreach (var position in Positions_in)
                            position.Y = Math.Max(Block.Width_in, Block.Parent.UnitWidth_in);
                    }
                }
            } 
            /// <summary>
            /// Determines whether this location's dimension should be at the top or bottom and updates the Y values accordingly.
            /// </summary>
            private void SetSide()
            {
                Position = Block.Parent.GetDimensionPosition(this);
                if (IsHorizontal && IsBottom)
                {
                    // In elevation, a bottom dimension is pinned to Y = 0, while in plan it goes
                    // to the block's plan Y.
                    var y = IsPlan ? Block.PlanPlacement.Y : 0;
                    foreach (var position in Positions_in)
                        position.Y = y;
                }
            }
            /// <summary>
            /// Given some autocad locations for a dimension, ensure all its points are running along the X.
            /// </summary>
            private void SanitizePositions()
            {
                IEnumerable<double> values = Positions_in.Select(p =>
                {
                    return IsVertical ? p.X : p.Y;
                });
                // If the average strays more than 0.01 from the first value, every point is forced
                // onto the first point's coordinate.
                double first = values.First();
                if(Math.Abs(values.Average() - first) > 0.01)
                {
                    foreach (var position in Positions_in)
                    {
                        if (IsVertical)
                            position.X = first;
                        else
                            position.Y = first;
                    }
                }
            }
            #endregion

            #region Comparison
            /// <summary>
            /// Allows for sorting dimensions along its X and then Y bearing (and then <see cref="Position"/>).
            /// </summary>
            /// <param name="other">The <see cref="Location.LinearDimension"/> to perform the comparison against.</param>
            /// <returns></returns>
            public int CompareTo(LinearDimension other)
            {
                // Vertical dimensions sort by start X and all others by start Y, and ties are
                // broken by Position. Both sides are assumed to share the same orientation.
                int result = IsVertical ? Start_in.X.CompareTo(other.Start_in.X) : Start_in.Y.CompareTo(other.Start_in.Y);

                if (result == 0)
                {
                    result = Position.CompareTo(other.Position);
                }

                return result;
            }
            #endregion
        }
        /// <summary>
        /// Represents text with locations, by default CAD models draw from 0 to X.
        /// </summary>
        internal class Text : Location
        {
            #region Readonly properties
            /// <summary>
            /// Whether this text is used in the plan or elevation drawing.
            /// </summary>
            internal bool IsPlan { get; private set; }
            /// <summary>
            /// Whether this text is used in the elevation drawing.
            /// </summary>
            internal bool IsElev => IsValid && !IsPlan;
            /// <summary>
            /// Whether this text is vertical.
            /// </summary>
            internal bool IsVertical { get; private set; }
            /// <summary>
            /// Whether this text is horizontal.
            /// </summary>
            internal bool IsHorizontal => IsValid && !IsVertical;
            /// <summary>
            /// If this text has its own defined height (otherwise then we need to use the CAD blocks Dimension Text Height property).
            /// </summary>
            internal bool HasTextHeight { get; private set; }
            /// <summary>
            /// If <see cref="HasTextHeight"/> this represents the desired text height, otherwise its NaN.
            /// </summary>
            internal double TextHeight_in
            {
                get
                {
                    if (!IsValid || !HasTextHeight)
                        return double.NaN;
                    // Extra only holds a double when an F value was parsed, and the HasTextHeight
                    // check guards this cast.
                    return (double)Extra;
                }
            }
            #endregion

            #region Constructors
            /// <summary>
            /// Construct a text location around the string from an autocad script.
            /// </summary>
            /// <param name="location">The string that makes up the location.</param>
            /// <param name="block">The <see cref="DrawingBlock"/> object this location belongs to.</param>
            internal Text(string location, DrawingBlock block) : base(location) 
            {
                Block = block;
                try
                {
                    if (!HasEqualNumberOfBrackets()) return;

                    bool isPlanOrElev = Loc[0] == 'E' || Loc[0] == 'P';
                    bool isVertOrHoriz = Loc[1] == 'H' || Loc[1] == 'V';
                    // If we received either type of drawing and either type of view, then we want to insert a valid dimension
                    if (!isPlanOrElev || !isVertOrHoriz) return;

                    IsPlan = Loc[0] == 'P';
                    IsVertical = Loc[1] == 'V';

                    bool hasOffset = Loc.Contains("[D]");
                    // For text, the F tag carries a text height rather than a mirroring offset.
                    HasTextHeight = Loc.Contains("[F]");
                    bool hasMarkers = Loc.Contains("[IO]");

                    var chunks = Loc.Replace('[', ']').Split(']').ToList();
                    if (hasOffset)
                    {
                        int i = chunks.IndexOf("D");
                        chunks.RemoveRange(i, 2);  // remove the D and the offset
                    }
                    if (HasTextHeight)
                    {
                        int i = chunks.IndexOf("F");
                        // extract out the value as well
                        Extra = double.Parse(chunks[i + 1], CultureInfo.InvariantCulture);
                        chunks.RemoveRange(i, 2);  // remove the F and the text height
                    }
                    if (hasMarkers)
                    {
                        int i = chunks.IndexOf("IO");
                        chunks.RemoveRange(i, 2);
                    }
                    ParsePositions(chunks);
                    // Text is never mirrored or made absolute here, and any number of positions is
                    // accepted.
                    IsValid = Positions_in.Count != 0;
                }
                catch
                {
                    Extra = double.NaN;
                    IsValid = false;
                    IsPlan = false;
                    IsVertical = false;
                    HasTextHeight = false;
                    Positions_in.Clear();
                }
            }
            #endregion
        }
        /// <summary>
        /// Represents a coil with locations, by default CAD models draw from 0 to X.
        /// </summary>
        internal class Coil : Location
        {
            #region Readonly properties
            /// <summary>
            /// The first position in <see cref="Location.Positions_in"/>.
            /// </summary>
            internal Point3DC Position_in => Positions_in.First();
            #endregion

            #region Constructors
            internal Coil(string location)
                : base(location)
            {
                try
                {
                    if (!HasEqualNumberOfBrackets()) return;

                    var chunks = Loc.Replace('[', ']').Split(']').ToList();
                    base.ParsePositions(chunks);
                    // A coil needs exactly one position, and it is left relative until the caller
                    // mirrors or converts it.
                    IsValid = Positions_in.Count == 1;
                }
                catch
                {
                    Extra = double.NaN;
                    IsValid = false;
                }
            }
            #endregion

            #region Updates
            /// <summary>
            /// Mirror all the positions of this location.
            /// </summary>
            internal void MirrorPositions(DrawingBlock block)
            {
                base.MirrorPositions(block, isHorizontal: true);
            }
            /// <summary>
            /// Convert <see cref="Location.Positions_in"/> from relative positions within a block to absolute coordinates within the device.
            /// </summary>
            /// <param name="block">The <see cref="DrawingBlock"/> these positions come from.</param>
            internal void UpdateToAbsolutePositions(DrawingBlock block)
            {
                base.UpdateToAbsolutePositions(block, isPlan: false);
            }
            #endregion
        }
        /// <summary>
        /// Represents the connections for a coil
        /// </summary>
        internal class CoilConnection : Location
        {
            #region Readonly properties
            /// <summary>
            /// The first position in <see cref="Location.Positions_in"/>.
            /// </summary>
            internal Point3DC Position_in => Positions_in.First();
            internal string Label = null;
            internal CoilConnectionTextDirection LabelDirection;
            internal bool HasLabel = false;
            internal bool HasLabelDirection = false;
            #endregion

            #region Constructors
            internal CoilConnection(string location)
                : base(location)
            {
                try
                {
                    if (!HasEqualNumberOfBrackets()) return;

                    var chunks = Loc.Replace('[', ']').Split(']').ToList();
                    // The flags are read from the whole string, but removal relies on the split
                    // chunks matching "TEXT" and "D" exactly.
                    HasLabel = Loc.Contains("[TEXT]");
                    HasLabelDirection = Loc.Contains("[D]");
                    if (HasLabel)
                    {
                        int i = chunks.IndexOf("TEXT");
                        Label = chunks[i + 1];
                        chunks.RemoveRange(i, 2);
                    }
                    if (HasLabelDirection)
                    {
                        int i = chunks.IndexOf("D");
                        // Any direction other than L, R, U or D throws, and the catch turns that
                        // into an invalid connection.
                        LabelDirection = ConvertCoilConnectionTextDirection(chunks[i + 1]);
                        chunks.RemoveRange(i, 2);
                    }
                    base.ParsePositions(chunks);
                    IsValid = Positions_in.Count == 1;
                }
                catch
                {
                    Extra = double.NaN;
                    IsValid = false;
                    Positions_in.Clear();
                    HasLabel = false;
                    HasLabelDirection = false;
                }
            }

            private static CoilConnectionTextDirection ConvertCoilConnectionTextDirection(string direction)
            {
                CoilConnectionTextDirection convertedDirection;
                switch (direction)
                {
                    case "L":
                        convertedDirection = CoilConnectionTextDirection.Left;
                        break;
                    case "R":
                        convertedDirection = CoilConnectionTextDirection.Right;
                        break;
                    case "U":
                        convertedDirection = CoilConnectionTextDirection.Up;
                        break;
                    case "D":
                        convertedDirection = CoilConnectionTextDirection.Down;
                        break;
                    default:
                        throw new Exception("Received unknown text direction " + direction);
                }

                return convertedDirection;
            }
            #endregion

            #region Updates
            /// <summary>
            /// Mirror all the positions of this location.
            /// </summary>
            internal void MirrorPosition(DrawingBlock block)
            {
                base.MirrorPositions(block, isHorizontal: true);
            }
            /// <summary>
            /// Convert <see cref="Location.Positions_in"/> from relative positions within a coil to absolute coordinates within the device.
            /// </summary>
            /// <param name="block">The <see cref="DrawingBlock"/> these positions come from.</param>
            /// <param name="coil">The <see cref="Location.Coil"/> these positions are relative to.</param>
            internal void UpdateToAbsolutePositions(DrawingBlock block, Location.Coil coil)
            {
                // Connection positions are relative to the coil, so the coil's position is added
                // instead of a block placement. The coil should already be absolute before this
                // runs.
                foreach (Point3DC position in Positions_in)
                {
                    position.X += coil.Position_in.X;
                    position.Y += coil.Position_in.Y;
                    // let's flip along the X coord
                    if (block.IsMirrored)
                    {
                        position.X -= block.Length_in;
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
