/*
 * Base for unit builders. At construction it copies the manager's DAO, configuration, both feature
 * strings and split flag into read-only fields, and declares hooks for updating operating
 * conditions per mode and before the build. The heat pump checks read the second feature string
 * for split units and the first one otherwise.
 */
namespace QUANOTO.Platform.Performance;

internal abstract class UnitBuilder(QUANOTO.Platform.Performance.Unit.UnitManager um) {
    protected readonly QUANOTO.Platform.Performance.Unit.UnitManager Um = um;
    protected readonly QUANOTO.Platform.DataAccess.PerformanceDAO Dao = um.Dao;
    protected readonly QUANOTO.Platform.Domain.Objects.PerformanceConfiguration Config = um.Configuration;
    protected readonly QUANOTO.FeatureStrings.FeatureString Fs1 = um.Fs1;
    protected readonly QUANOTO.FeatureStrings.FeatureString Fs2 = um.Fs2;
    /// <summary>
    /// These fields are captured once at construction, while UseMassFlowSystemBalance reads Um each
    /// time it is used.
    /// </summary>
    protected readonly bool IsSplit = um.IsSplit;
    internal abstract void UpdateUnitOperatingConditions(UnitPerformanceMode mode, QUANOTO.Platform.Domain.Objects.OperatingCondition oc);

    internal abstract void UpdateFsAndOcPrebuild(System.Collections.Generic.List<QUANOTO.Platform.Domain.Objects.OperatingCondition> oc);
    internal bool UseMassFlowSystemBalance => Um.UseMassFlowSystemBalance;
    /// <summary>
    /// For a split unit the heat pump options are read from Fs2 only, and for other units from Fs1
    /// only.
    /// </summary>
    internal bool IsAshp => IsSplit ? Fs2.UnitOptions.Has_AirSourceHeatPump : Fs1.UnitOptions.Has_AirSourceHeatPump;
    internal bool IsWshp => IsSplit ? Fs2.UnitOptions.Has_WaterSourceHeatPump : Fs1.UnitOptions.Has_WaterSourceHeatPump;

    /// <summary>
    /// A fixed, shared list of fan module types, including the supply, return and exhaust fan
    /// types.
    /// </summary>
    internal static readonly System.Collections.Immutable.ImmutableList<QUANOTO.Platform.Domain.Enum.ModuleTypeEnum> FanModuleTypes = [
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.DownblastPlenumFan,
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.PlugFan,
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.RaupFan,
        // The types ModuleService gives the supply, return and exhaust fans it builds.
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.BlowThroughSupplyFan,
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.DrawThroughSupplyFan,
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.ReturnAirFan,
        QUANOTO.Platform.Domain.Enum.ModuleTypeEnum.ExhaustAirFan
    ];
}
