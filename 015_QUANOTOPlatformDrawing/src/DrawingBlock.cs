/*
 * Holds everything needed to draw one block of a unit in plan and elevation. The data constructor
 * copies sizes, weights, centre of gravity, dimension and text strings, and up to two opening
 * definitions from a UnitBlockDefinition; the name-only constructor leaves most of these at NaN,
 * empty or default. Nothing is parsed at construction. ParseLocations later turns the dimension
 * and text strings into Location objects, and ParseOpenings turns the opening centre strings into
 * DrawingBlockOpening entries, passing this block along each time. Blocks sort by their integer
 * Location, and Clone gives copies their own placement and centre-of-gravity points.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;

using System;
using System.Collections.Generic;
using System.Linq;

using static System.Math;

namespace QUANOTO.Platform.Drawing {
    /// <summary>
    /// Blocks compare only on Location, so sorting a list orders them by that integer. Ties keep no
    /// defined relative order.
    /// </summary>
    internal class DrawingBlock: ICloneable, IComparable<DrawingBlock> {

        #region Properties
        /// <summary>
        /// Both view names come from Name with a suffix, so a block named "Coil" draws as "Coil_E"
        /// in elevation and "Coil_P" in plan.
        /// </summary>
        internal readonly String Name;
        internal readonly String ElevName;
        internal readonly String PlanName;
        #endregion

        #region Fields
        /// <summary>
        /// Neither constructor assigns this, so it stays null until set. Clone copies the
        /// reference, so a clone shares its parent with the original.
        /// </summary>
        internal DrawingBlocks Parent;

        /// <summary>
        /// These readonly flags are set only from UnitBlockLocation in the data constructor; a
        /// block built from a name alone keeps them all false.
        /// </summary>
        internal readonly Boolean CanBeUsedForSaPerfLiner;
        internal readonly Boolean CanBeUsedForRaPerfLiner;
        internal Boolean IsAirTunnel;
        internal readonly Boolean IsAuxBlock;
        internal readonly Boolean IsFinalFilter;
        internal readonly Boolean IsMainFilter;
        internal readonly Boolean IsPreheat;
        internal readonly Boolean IsShippingSplit;

        internal Boolean IsMirrored;

        /// <summary>
        /// No constructor sets these position flags, so they start false and IsMiddle reads true
        /// until IsLeft or IsRight is set.
        /// </summary>
        internal Boolean IsDetail;
        internal Boolean IsFirst;
        internal Boolean IsLast;
        internal Boolean IsLastAH;
        internal Boolean IsLeft;
        internal Boolean IsRight;

        internal Bounds2D PlanBounds;
        internal Bounds2D ElevBounds;

        /// <summary>
        /// Each of these stays null until ParseLocations runs, and it stays null after that if its
        /// source string is blank.
        /// </summary>
        internal Location.LinearDimension DimensionLocation1;
        internal Location.LinearDimension DimensionLocation2;

        internal Location.LinearDimension InletOpeningDimensionLocation1;
        internal Location.LinearDimension InletOpeningDimensionLocation2;
        internal Location.LinearDimension InletOpeningDimensionLocation3;
        internal Location.LinearDimension InletOpeningDimensionLocation4;

        internal Location.LinearDimension OutletOpeningDimensionLocation1;
        internal Location.LinearDimension OutletOpeningDimensionLocation2;

        #region Dimension Locations
        internal LinearDimensionLocations DimensionLocationsEH;
        internal LinearDimensionLocations DimensionLocationsEV;
        internal LinearDimensionLocations DimensionLocationsPH;
        internal LinearDimensionLocations DimensionLocationsPV;
        #endregion

        internal Location.Text TextLocation;
        /// <summary>
        /// Stays null until ParseOpenings runs; each call replaces the list with a new one.
        /// </summary>
        internal List<DrawingBlockOpening> Openings;
        internal Location.OpeningCenterPoint Opening1CenterLocation;
        /// <summary>
        /// Sizes are 0 when the definition has no opening, and also 0 for a block built from a name
        /// alone.
        /// </summary>
        internal readonly Double Opening1Width_in;
        internal readonly Double Opening1Height_in;
        internal Planes3D Opening1Plane;

        internal Location.OpeningCenterPoint Opening2CenterLocation;
        internal readonly Double Opening2Width_in;
        internal readonly Double Opening2Height_in;
        internal Planes3D Opening2Plane;

        internal Point2D? CondenserSectionSize;
        #endregion

        #region Calculated inputs
        internal Point3DC PlanPlacement;
        internal Point3DC ElevPlacement;
        #endregion

        #region More Inputs/Properties
        internal Point3DC CgOperating_in;
        internal Point3DC CgShipping_in;

        /// <summary>
        /// NaN marks a size that is not known; the data constructor keeps NaN when the database
        /// value is null.
        /// </summary>
        internal Double Length_in = Double.NaN;
        internal Double Height_in = Double.NaN;
        internal Double Width_in = Double.NaN;

        internal Double UnitLength_in = Double.NaN;
        internal Double UnitHeight_in = Double.NaN;

        /// <summary>
        /// The default of Int32.MaxValue makes blocks without a location sort after every located
        /// block. The sign of a set value drives IsBeforeAH, IsAH and IsAfterAH.
        /// </summary>
        internal Int32 Location = Int32.MaxValue;

        /// <summary>
        /// Locations of blocks placed by the performance engine rather than read from the
        /// database: the outside-air hood below the unit (Lower) or under its centre (BottomCenter).
        /// </summary>
        internal static class UnitBlockLocations
        {
            internal const Int32 Lower = 70;
            internal const Int32 BottomCenter = 380;
        }
        internal String Type = String.Empty;

        internal Boolean IsBeforeAH => Location < 0;
        internal Boolean IsAfterAH => Location > 0;
        internal Boolean IsAH => Location == 0;
        /// <summary>
        /// Because 50 is positive, a block with IsSB true also reports IsAfterAH.
        /// </summary>
        internal Boolean IsSB => Location == 50;
        internal Boolean IsMiddle => !IsLeft && !IsRight;
        internal Boolean IsDrawnPlanView = true;

        /// <summary>
        /// Both weights stay NaN on a name-only block; the data constructor always gives a number,
        /// treating null parts as 0.
        /// </summary>
        internal Double WeightShipping = Double.NaN;
        internal Double WeightOperating = Double.NaN;

        internal Point3D Scale = Point3D.One;

        /// <summary>
        /// These start empty, but the data constructor may assign null from the record.
        /// ParseLocations checks IsNullOrWhiteSpace, so null and blank are treated alike.
        /// </summary>
        internal readonly String Dimension1 = String.Empty;
        internal readonly String Dimension2 = String.Empty;

        internal readonly String InletOpeningDim1 = String.Empty;
        internal readonly String InletOpeningDim2 = String.Empty;
        internal readonly String InletOpeningDim3 = String.Empty;
        internal readonly String InletOpeningDim4 = String.Empty;

        internal readonly String OutletOpeningDim1 = String.Empty;
        internal readonly String OutletOpeningDim2 = String.Empty;

        internal readonly String Text = String.Empty;
        internal readonly String TextLocationString = String.Empty;

        internal Double InletFlangeLength_in = Double.NaN;
        internal Double OutletFlangeLength_in = Double.NaN;

        internal readonly String Opening1Center = String.Empty;
        /// <summary>
        /// The cast of -1 marks a type that is unset or unrecognized; ParseOpenings leaves out
        /// openings with this value.
        /// </summary>
        internal OpeningType Opening1Type = (OpeningType)(-1);
        internal readonly String Opening2Center = String.Empty;
        internal OpeningType Opening2Type = (OpeningType)(-1);

        internal String FanType = String.Empty;
        internal String ComponentType = String.Empty;

        internal Boolean CanBeMirrored = true;

        internal Double PerfLinerArea = 0;

        /// <summary>
        /// Either shift being non-zero counts; a plan shift of 0 with an elevation shift of 3 still
        /// gives true.
        /// </summary>
        internal Boolean IsShifted => PlanShiftY_in != 0 || ElevShiftY_in != 0;
        internal Double PlanShiftY_in;
        internal Double ElevShiftY_in;

        internal String DebugInfo = String.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a blank drawing block.
        /// </summary>
        /// <param name="name">The name of the block.</param>
        internal DrawingBlock(String name) {
            // CG points start as NaN and both placements start at the origin, the same placement
            // start as the data constructor.
            Name = name;
            ElevName = Name + "_E";
            PlanName = Name + "_P";
            CgShipping_in = Point3DC.NaN;
            CgOperating_in = Point3DC.NaN;
            PlanPlacement = new(0, 0, 0);
            ElevPlacement = new(0, 0, 0);
        }

        /// <summary>
        /// Constructs from passed data.
        /// </summary>
        /// <param name="data">Unit block data.</param>
        internal DrawingBlock(UnitBlockDefinition data) {
            Name = data.UnitBlockDetail.Name;
            ElevName = Name + "_E";
            PlanName = Name + "_P";

            // Shipping CG starts as a separate point built from the operating CG, so later changes
            // to one do not move the other.
            CgOperating_in = new(data.UnitBlockDetail.CgX_in, data.UnitBlockDetail.CgY_in, data.UnitBlockDetail.CgZ_in);
            CgShipping_in = new(CgOperating_in);
            PlanPlacement = new(0, 0, 0);
            ElevPlacement = new(0, 0, 0);
            IsAirTunnel = data.UnitBlockDetail.IsAirTunnel;
            // Null sizes become NaN here, but null flange lengths further down become 0. Code that
            // reads them has to treat the two cases differently.
            Length_in = data.UnitBlockDetail.Length_in ?? Double.NaN;
            Height_in = data.UnitBlockDetail.Height_in ?? Double.NaN;
            Width_in = data.UnitBlockDetail.Width_in ?? Double.NaN;

            Location = data.UnitBlockLocation.Location;
            Type = data.BlockType;
            // With WeightBase 100, WeightFudge null and WeightOperatingAdd 25, shipping weight is
            // 100 and operating weight is 125.
            WeightShipping = (data.UnitBlockDetail.WeightBase ?? 0) + (data.UnitBlockDetail.WeightFudge ?? 0);
            WeightOperating = WeightShipping + (data.UnitBlockDetail.WeightOperatingAdd ?? 0);
            Dimension1 = data.UnitBlockDetail.Dimension1;
            Dimension2 = data.UnitBlockDetail.Dimension2;
            InletOpeningDim1 = data.UnitBlockDetail.InletOpeningDim1;
            InletOpeningDim2 = data.UnitBlockDetail.InletOpeningDim2;
            InletOpeningDim3 = data.UnitBlockDetail.InletOpeningDim3;
            InletOpeningDim4 = data.UnitBlockDetail.InletOpeningDim4;
            OutletOpeningDim1 = data.UnitBlockDetail.OutletOpeningDim1;
            OutletOpeningDim2 = data.UnitBlockDetail.OutletOpeningDim2;
            Text = data.UnitBlockDetail.Text;
            TextLocationString = data.UnitBlockDetail.TextLocation;
            InletFlangeLength_in = data.UnitBlockDetail.InletFlangeLength_in ?? 0;
            OutletFlangeLength_in = data.UnitBlockDetail.OutletFlangeLength_in ?? 0;

            // When there is no opening definition, a null centre makes ParseOpenings skip the
            // opening. The plane falls back to XY and both sizes to 0.
            if (data.UnitBlockDetail.Opening1Definition != null)
            {
                Opening1Center = data.UnitBlockDetail.Opening1CenterPoint;
                Opening1Height_in = data.UnitBlockDetail.Opening1Definition.Height_in;
                Opening1Width_in = data.UnitBlockDetail.Opening1Definition.Width_in;
                Opening1Plane = data.UnitBlockDetail.Opening1Definition.Orientation;
            }
            else
            {
                Opening1Center = null;
                Opening1Height_in = 0;
                Opening1Width_in = 0;
                Opening1Plane = Planes3D.XY;
            }

            if (data.UnitBlockDetail.Opening2Definition != null)
            {
                Opening2Center = data.UnitBlockDetail.Opening2CenterPoint;
                Opening2Height_in = data.UnitBlockDetail.Opening2Definition.Height_in;
                Opening2Width_in = data.UnitBlockDetail.Opening2Definition.Width_in;
                Opening2Plane = data.UnitBlockDetail.Opening2Definition.Orientation;
            }
            else
            {
                Opening2Center = null;
                Opening2Height_in = 0;
                Opening2Width_in = 0;
                Opening2Plane = Planes3D.XY;
            }

            // The type is converted only when text is present; text that is present but
            // unrecognized still yields the -1 sentinel.
            if (!String.IsNullOrWhiteSpace(data.UnitBlockDetail.Opening1Type)) {
                Opening1Type = ConvertOpeningType(data.UnitBlockDetail.Opening1Type);
            }

            if (!String.IsNullOrWhiteSpace(data.UnitBlockDetail.Opening2Type)) {
                Opening2Type = ConvertOpeningType(data.UnitBlockDetail.Opening2Type);
            }

            FanType = data.UnitBlockDetail.FanType;
            ComponentType = data.UnitBlockDetail.ComponentType;
            PerfLinerArea = data.UnitBlockDetail.PerfLinerArea ?? 0;
            CanBeMirrored = data.UnitBlockDetail.CanBeMirrored;
            PlanShiftY_in = data.UnitBlockDetail.PlanShiftY_in;
            ElevShiftY_in = data.UnitBlockDetail.ElevShiftY_in;

            IsShippingSplit = data.UnitBlockLocation.IsShippingSplit;
            IsFinalFilter = data.UnitBlockLocation.IsFinalFilter;
            IsMainFilter = data.UnitBlockLocation.IsMainFilter;
            IsPreheat = data.UnitBlockLocation.IsPreheat;
            IsAuxBlock = data.UnitBlockLocation.IsAuxBlock;
            CanBeUsedForSaPerfLiner = data.UnitBlockLocation.IsSaPerfLiner;
            CanBeUsedForRaPerfLiner = data.UnitBlockLocation.IsRaPerfLiner;
        }
        #endregion

        #region Methods
        /// <summary>
        /// MemberwiseClone copies every field as is. The four Point3DC fields are then rebuilt from
        /// the originals, so moving a clone leaves the original in place. Reference fields such as
        /// Parent and the Openings list stay shared between the two.
        /// </summary>
        public Object Clone() {
            DrawingBlock clone = (DrawingBlock)MemberwiseClone();
            clone.CgOperating_in = new(CgOperating_in);
            clone.CgShipping_in = new(CgShipping_in);
            clone.ElevPlacement = new(ElevPlacement);
            clone.PlanPlacement = new(PlanPlacement);

            return clone;
        }

        private static OpeningType ConvertOpeningType(String type) {
            // Lowercasing makes the match ignore case: "SupplyAir" and "SUPPLYAIR" both map to
            // OpeningType.SupplyAir. Anything else gives the -1 sentinel.
            switch (type.ToLower()) {
            case "outsideair":
                return OpeningType.OutsideAir;
            case "returnair":
                return OpeningType.ReturnAir;
            case "returnairbypass":
                return OpeningType.ReturnAirBypass;
            case "exhaustair":
                return OpeningType.ExhaustAir;
            case "supplyair":
                return OpeningType.SupplyAir;
            default:
                return (OpeningType)(-1);
            }
        }

        /// <summary>
        /// Parses the locations of lines and text from the text strings.
        /// </summary>
        internal void ParseLocations() {
            // Each non-blank string is parsed with this block into its Location object; a blank
            // string leaves that field as it was. The method can be called again after the strings
            // or the block change, and it overwrites only the non-blank entries.
            if (!String.IsNullOrWhiteSpace(Dimension1)) {
                DimensionLocation1 = new(Dimension1, this);
            }

            if (!String.IsNullOrWhiteSpace(Dimension2)) {
                DimensionLocation2 = new(Dimension2, this);
            }

            if (!String.IsNullOrWhiteSpace(InletOpeningDim1)) {
                InletOpeningDimensionLocation1 = new(InletOpeningDim1, this);
            }

            if (!String.IsNullOrWhiteSpace(InletOpeningDim2)) {
                InletOpeningDimensionLocation2 = new(InletOpeningDim2, this);
            }

            if (!String.IsNullOrWhiteSpace(InletOpeningDim3)) {
                InletOpeningDimensionLocation3 = new(InletOpeningDim3, this);
            }

            if (!String.IsNullOrWhiteSpace(InletOpeningDim4)) {
                InletOpeningDimensionLocation4 = new(InletOpeningDim4, this);
            }

            if (!String.IsNullOrWhiteSpace(OutletOpeningDim1)) {
                OutletOpeningDimensionLocation1 = new(OutletOpeningDim1, this);
            }

            if (!String.IsNullOrWhiteSpace(OutletOpeningDim2)) {
                OutletOpeningDimensionLocation2 = new(OutletOpeningDim2, this);
            }

            if (!String.IsNullOrWhiteSpace(TextLocationString)) {
                TextLocation = new(TextLocationString, this);
            }
        }

        /// <summary>
        /// Parses the openings.
        /// </summary>
        /// <param name="forDrawings">Whether or not to compile for PDFs.</param>
        internal void ParseOpenings(Boolean forDrawings) {
            // A centre location is built whenever its text is present, but an opening is added
            // only if its type is also known. So Opening1CenterLocation can be set while Openings
            // holds nothing for it, and the list ends with zero, one or two entries.
            Openings = new();

            if (!String.IsNullOrWhiteSpace(Opening1Center)) {
                Opening1CenterLocation = new(Opening1Center, this, forDrawings);

                if (Opening1Type != (OpeningType)(-1)) {
                    Openings.Add(new(Opening1CenterLocation, Opening1Width_in, Opening1Height_in, Opening1Plane, Opening1Type));
                }
            }

            if (!String.IsNullOrWhiteSpace(Opening2Center)) {
                Opening2CenterLocation = new(Opening2Center, this, forDrawings);

                if (Opening2Type != (OpeningType)(-1)) {
                    Openings.Add(new(Opening2CenterLocation, Opening2Width_in, Opening2Height_in, Opening2Plane, Opening2Type));
                }
            }
        }
        #endregion

        #region IComparable<DrawingBlocks> Members
        /// <summary>
        /// Compares only Location; other must not be null, since its Location is read directly.
        /// </summary>
        public Int32 CompareTo(DrawingBlock other) {
            return Location.CompareTo(other.Location);
        }
        #endregion

        #region Overrides
        public override String ToString() {
            return Name;
        }
        #endregion
    }
}
