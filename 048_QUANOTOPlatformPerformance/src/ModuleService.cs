/*
 * Holds the state shared by the module factories: unit feature strings, configuration, constants,
 * fan energy index settings, builder data, a DX service built from them, and one operating
 * condition and performance mode.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using System.Collections.Frozen;

namespace QUANOTO.Platform.Performance
{
    internal partial class ModuleService
    {
        internal readonly UnitManager Um;
        internal readonly FeatureString Fs1;
        internal readonly FeatureString? Fs2;
        internal readonly PerformanceConfiguration Config;
        internal readonly FrozenDictionary<ConstantName, double> Constants;
        internal readonly FanEnergyIndexDefinition Fei;

        private readonly bool IsSplit;

        internal readonly UnitBuilderData Data;
        internal readonly DxService DxPackageSvc;

        private readonly OperatingCondition Oc;
        private readonly UnitOperationMode OperatingMode;
        private readonly UnitPerformanceMode Mode;

        internal ModuleService(UnitManager um, UnitBuilderData data, OperatingCondition oc, UnitPerformanceMode mode)
        {
            Um = um;
            Fs1 = um.Fs1;
            Fs2 = um.Fs2;
            // A unit counts as split only when both feature strings exist. This flag sets the
            // air-cooled package name and modulation.
            IsSplit = Fs1 is not null && Fs2 is not null;
            Config = um.Configuration;

            Data = data;
            // The DX service receives the same feature strings, data and configuration.
            DxPackageSvc = new(Fs1, Fs2, data, Config, um.UseMassFlowSystemBalance);
            Constants = data.Constants;
            Fei = data.Fei;

            // set up operating condition and type
            Oc = oc;
            OperatingMode = Oc.OperatingMode;
            Mode = mode;
        }
    }
}
