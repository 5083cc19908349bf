/*
 * Stores the given location on a unit block definition and returns that block, so the assignment
 * can be used inside an expression.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace QUANOTO.Platform.DataAccess;

public sealed partial class PerformanceDAO
{
    internal static UnitBlockDefinition SetUnitBlockLocation(UnitBlockDefinition block, UnitBlockLocation location)
    {
        block.UnitBlockLocation = location;
        return block;
    }

}
