/*
 * Bit flags choosing which drawings and documents to produce, so kinds combine in one value; for
 * example, Unit | Piping | Curb is 1 + 2 + 4 = 7.
 */
using System;

namespace QUANOTO.Platform.Domain.Enum
{
    [Flags]
    public enum DrawingTypes
    {
        NotSet = 0,
        Unit = 1 << 0,
        Piping = 1 << 1,
        Curb = 1 << 2,
        Aux = 1 << 3,
        CornerWeights = 1 << 4,
        Accessory = 1 << 5,
        UnitConnections = 1 << 6,
        UnitBlockDimensions = 1 << 7,
        A2LSafetyRequirementsChart = 1 << 8,
        WindRatingCertificate = 1 << 9,
        LiveLoadRatingCertificate = 1 << 10,
        /// <summary>
        /// -1 sets every bit, so AllDrawings contains each named kind and HasFlag on it is true for
        /// any value; NotSet is 0, so HasFlag(NotSet) is true for every value.
        /// </summary>
        AllDrawings = -1,
        None = NotSet,
        Unknown = NotSet,
        All = AllDrawings,
        Primary = Unit,
        PipingSchematic = Piping,
        CurbManual = Curb,
        UnitWeights = CornerWeights,
        DynamicUnitConnections = UnitConnections,
        UnitBlockDimensionsDrawing = UnitBlockDimensions,
        A2LSafetyRequirements = A2LSafetyRequirementsChart,
        /// <summary>
        /// The aliases use no bits, so the kinds from here on continue at bit 11 and run up to bit
        /// 27 for Section_Plan_View.
        /// </summary>
        UnitWiring = 1 << 11,
        UnitDetails = 1 << 12,
        UnitConnectionDetails = 1 << 13,
        CurbDetails = 1 << 14,
        Construction = 1 << 15,
        ElectricalPrint = 1 << 16,
        ShopDrawing = 1 << 17,
        PartDrawing = 1 << 18,
        Bom = 1 << 19,
        Ecatalog = 1 << 20,
        CAT_PREPRIN = 1 << 21,
        Unit_View = 1 << 22,
        Slice_Section_View = 1 << 23,
        Fire_Schematic = 1 << 24,
        Unit_Plan_View = 1 << 25,
        Section = 1 << 26,
        Section_Plan_View = 1 << 27,
    }
}
