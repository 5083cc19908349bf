using System;

namespace QUANOTO.Platform.Domain.Enum
{
    [Flags]
    public enum DrawingTypes
    {
        /// <summary>
        /// Flags enum; values combine with bitwise OR, and NotSet as zero means no drawing
        /// selected.
        /// </summary>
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
        /// AllDrawings is minus one, which sets every bit, so it also covers flags added later
        /// beyond bit 10.
        /// </summary>
        AllDrawings = -1,
    }
}
