using System.Collections.Frozen;
using System.Collections.Immutable;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.DataAccess;

public sealed partial class PerformanceDAO
{
    /// <summary>
    /// Sets up the shared locks and lookups. A feature string type is held in the FsType columns
    /// under its enum name. The auxiliary heat staging, piezo and split tonnage mappings hold no rows
    /// for the shipped units.
    /// </summary>
    static PerformanceDAO()
    {
        ConstantsLock = new();
        FanEnergyIndicesLock = new();
        DrawingMethodMatricesLock = new();
        ValidationsLock = new();
        FsTypes = Enum.GetValues<FeatureStringType>().Distinct().ToFrozenDictionary(t => t, t => t.ToString());
        Fs45AuxiliaryHeatStagings = [];
        FanPiezoMapping = [];
        FeaturesToUpdate = [];
    }
}
