using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// The single drawing types and what makes them: static types are stored files, the others are
    /// generated; unit-catalog types are looked up in the unit's catalog drawings (certificates,
    /// accessories and piping schematics have their own tables).
    /// </summary>
    public static class DrawingTypesExtension
    {
        public static readonly IReadOnlyList<DrawingTypes> AllDrawingTypes = System.Enum.GetValues<DrawingTypes>()
            .Where(t => t != DrawingTypes.NotSet && t != DrawingTypes.AllDrawings).Distinct().ToArray();

        public static bool IsStatic(this DrawingTypes type) => type is not (DrawingTypes.UnitConnections
            or DrawingTypes.UnitBlockDimensions or DrawingTypes.A2LSafetyRequirementsChart);

        public static bool IsUnitCatalogDrawing(this DrawingTypes type) => type is not (DrawingTypes.Accessory
            or DrawingTypes.Piping or DrawingTypes.WindRatingCertificate or DrawingTypes.LiveLoadRatingCertificate);
    }
}
