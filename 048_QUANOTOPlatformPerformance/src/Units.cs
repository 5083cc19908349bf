/*
 * Process-wide static flags hold defaults for fan picking and forced refrigerant states.
 * UnitPerformance fills in a missing configuration and missing operating conditions at
 * construction. Run then creates a UnitManager, runs it with validations and stores the result
 * together with cloned operating conditions.
 */
namespace QUANOTO.Platform.Performance;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
/// <summary>
/// These static fields are mutable and shared by every run in the process, so changing one affects
/// all later runs.
/// </summary>
internal static class UnitPerformanceFlags {
    internal static bool PickFanFromCoolingModeOnly = true;
    internal static bool ForceEvaporatorEnteringQuality = false;
    internal static double EvaporatorEnteringQuality = 0.2d;
    internal static bool ForceCompressorEnteringSuperHeat = false;
    internal static double CompressorEnteringSuperHeat = 0.01d;
}
internal sealed class UnitPerformance {
    internal readonly FeatureString Fs1;
    internal readonly FeatureString Fs2;
    internal readonly List<OperatingCondition> Oc;
    internal readonly PerformanceConfiguration Configuration;
    internal UnitManager Um { get; private set; }
    internal UnitPerformanceOutput Output { get; private set; }
    internal UnitPerformance(FeatureString fsAH, FeatureString? fsCU = null, List<OperatingCondition>? oc = null, PerformanceConfiguration? config = null) {
        Fs1 = fsAH;
        // Fs2 stays null when no second feature string is given.
        Fs2 = fsCU;
        // Without a configuration, the default configuration is used.
        Configuration = config ?? PerformanceConfiguration.CreateDefault();
        // The altitude comes from the first condition, or 0 when the list is null or empty.
        // Defaults replace only a null list, so an empty list is kept as is.
        int altitude = ((oc == null) || (oc.Count == 0)) ? 0 : oc.First().Altitude;
        Oc = oc ?? UnitManager.GetDefaultOperatingConditions(fsAH, Configuration, altitude);
    }
    /// <summary>
    /// Um and Output are unset until Run is called, and each call replaces both.
    /// </summary>
    internal void Run(PerformanceDAO dao) {
        Um = UnitManager.Create(Fs1, Fs2, dao, Oc, Configuration);
        (UnitOutput output, ValidationGroup validations) = UnitManager.RunWithValidations(Fs1, Fs2, Oc, Um);
        // The output gets each condition's Clone() result instead of the objects held in Oc.
        Output = new UnitPerformanceOutput(output, Oc.Select(c => c.Clone()).ToList(), validations);
    }
}
