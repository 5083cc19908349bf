/*
 * Wraps an air-to-water heat exchanger as a unit module. The entering water stream comes from
 * operating conditions. The module then divides air and water flow evenly across QuantityCoil
 * identical coils and runs the coil calculation on one coil's share. Afterwards it scales the
 * leaving air and water back up to module totals and publishes the leaving air on the Leaving
 * connection. Coil and FluidStreamEntering must be set before validation or CalculatePerformance,
 * because both dereference them.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Immutable;
namespace QUANOTO.Platform.Performance;


internal class ModuleWaterCoil : Module
{
    /// <summary>
    /// The heat exchanger that does the conditioning; every calculation runs on this single coil
    /// carrying 1/QuantityCoil of the module flow.
    /// </summary>
    internal IHeatExchangerAirToWater? Coil;

    internal FluidStreamPoint? FluidStreamEntering;

    internal FluidStreamPoint? FluidStreamLeaving;

    internal ModuleConnection Entering = new(ConnectionCharacteristicEnum.Inlet, AirStreamLocation.Left);

    internal ModuleConnection Leaving = new(ConnectionCharacteristicEnum.Outlet, AirStreamLocation.Left);

    /// <summary>
    /// Number of identical coils sharing the flow; flows are divided by it before the coil runs and
    /// multiplied by it afterwards.
    /// </summary>
    internal int QuantityCoil = 1;

    internal ModuleWaterCoil(
        UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
        : base(mode, id, type, name)
    {
        // Registers the inlet and outlet with the base class, so upstream and downstream modules
        // exchange air points through them.
        Connections = [Entering, Leaving];
    }

    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        if (Coil is null)
            throw new PlatformException(
                fs, "Water coil is null - performance cannot be calculated.");

        OperatingMode = mode;
        // Works on a copy so the per-coil flow changes below leave the connection's own point
        // untouched.
        var airStreamEntering = new AirStreamPoint(this.Entering.AirStreamPoint);
        Coil.AirStreamEntering = new(airStreamEntering);
        // Under the E4 methodology the actual volumetric flow is first set from the entering SCFM
        // value, before the standard flow is split below.
        if (Config.UseE4AirFlowMethodology)
        {
            Coil.AirStreamEntering.UpdateFlowRates(
                AirStreamPointFlowInput.ActualVolumetricAirFlowRate,
                airStreamEntering.Airflow_SCFM);
        }
        // Per-coil share of standard airflow, e.g. 12,000 SCFM with QuantityCoil 4 gives 3,000
        // SCFM for the coil.
        Coil.AirStreamEntering.UpdateFlowRates(
            AirStreamPointFlowInput.StandardVolumetricAirFlowRate,
            Coil.AirStreamEntering.Airflow_SCFM / QuantityCoil);

        // Water is copied and its mass flow divided the same way, so each coil sees the same
        // air-to-water ratio as the whole module.
        Coil.WaterEntering = FluidStreamEntering.CopyOf();
        Coil.WaterEntering.UpdateFlowRates(
            FluidStreamFlowInputOption.MassFlowRate,
            FluidStreamEntering.MassFlowRatePoundsPerHour / QuantityCoil);

        // Perform conditioning calculation
        Coil.CalculatePerformance(mode);

        // Leaving air is copied from the coil so the module totals can be restored without
        // altering the coil's own result.
        var airStreamLeaving = new AirStreamPoint(Coil.AirStreamLeaving);
        // Under E4 the leaving standard flow is first set from the coil's entering actual flow,
        // then scaled below.
        if (Config.UseE4AirFlowMethodology)
        {
            airStreamLeaving.UpdateFlowRates(
                AirStreamPointFlowInput.StandardVolumetricAirFlowRate,
                Coil.AirStreamEntering.Airflow_ACFM);
        }
        // Scales back to the module total, e.g. 3,000 SCFM leaving one coil times 4 gives 12,000
        // SCFM.
        airStreamLeaving.UpdateFlowRates(
                    AirStreamPointFlowInput.StandardVolumetricAirFlowRate,
                    airStreamLeaving.Airflow_SCFM * QuantityCoil);

        // Leaving water mass flow is multiplied back up, mirroring the division done before the
        // calculation.
        FluidStreamLeaving = Coil.WaterLeaving.CopyOf();
        FluidStreamLeaving.UpdateFlowRates(
            FluidStreamFlowInputOption.MassFlowRate,
            Coil.WaterLeaving.MassFlowRatePoundsPerHour * QuantityCoil);

        // The next module reads this point as its entering air.
        Leaving.AirStreamPoint = new(airStreamLeaving);
    }

    internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        // Pre-validation sees the full, undivided entering water stream, not the per-coil share
        // used in CalculatePerformance.
        Coil!.WaterEntering = FluidStreamEntering!.CopyOf();

        return Coil!.RunPrePerformanceValidation(fs, dao);
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        // Inactive coils produce no post-performance results, so an empty list is returned.
        if (Coil!.IsComponentActive)
        {
            return Coil!.RunPostComponentPerformanceValidation(fs, dao);
        }

        return [];
    }

    internal override void UpdateOperatingConditions(OperatingCondition oc)
    {
        // Picks the operating-condition fluid point by module type; both preheat types share the
        // hot-water preheat point, and any other type throws NotImplementedException.
        var fluidStreamPoint = Type switch
        {
            ModuleTypeEnum.PreheatCoilWater or
            ModuleTypeEnum.PreheatCoilWaterOutdoorAirMixed => oc.HotWaterPreheatCoilFluidStreamPoint,
            ModuleTypeEnum.HeatingCoilWater => oc.HotWaterCoilFluidStreamPoint,
            ModuleTypeEnum.CoolingCoilWater => oc.ChilledWaterCoilFluidStreamPoint,
            ModuleTypeEnum.CoolingCoilWatersideEconomizer => oc.WatersideEconomizerFluidStreamPoint,
            _ => throw new NotImplementedException($"Received unhandled/invalid ModuleType ({Type}).")
        };

        // The pressure slot, which LoadOperatingConditions fills from FluidPressure, gets a fixed
        // 30 here; flow, fluid, concentration and temperature come from the chosen point.
        FluidStreamEntering = new(
            FluidStreamFlowInputOption.VolumetricFlowRate,
            fluidStreamPoint.VolumetricFlowRate,
            fluidStreamPoint.FluidType,
            fluidStreamPoint.VolumetricConcentration,
            FluidPointInputOption.Temperature,
            30d,
            fluidStreamPoint.Temperature);
    }

    internal override ModuleOutput GetOutput()
    {
        return GetOutput<ModuleWaterCoilOutput>();
    }

    /// <summary>
    /// Generic so subclasses can return their own output type; the coil's output is produced by
    /// ModuleUtility using QuantityCoil.
    /// </summary>
    internal T GetOutput<T>() where T : ModuleWaterCoilOutput, new()
    {
        var output = this.ConvertToOutput<T>();

        output.CoilWater = ModuleUtility.ConvertToOutput(Coil, QuantityCoil);

        return output;
    }

    internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
    {
        // A null argument leaves FluidStreamEntering as it was.
        if (oc is not null)
        {
            FluidStreamEntering = new(
                FluidStreamFlowInputOption.VolumetricFlowRate,
                oc.GetDouble(ModuleInputs.FluidVolumetricFlowRate),
                oc.GetFluidType(ModuleInputs.FluidType),
                oc.GetDouble(ModuleInputs.FluidVolumetricConcentration),
                FluidPointInputOption.Temperature,
                oc.GetDouble(ModuleInputs.FluidPressure),
                oc.GetDouble(ModuleInputs.FluidTemperature));
        }
    }
}
