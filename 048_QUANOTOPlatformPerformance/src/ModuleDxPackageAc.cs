/*
 * Runs one air-to-air DX package as a module. Operating conditions are pushed into the wrapped
 * package. The entering connection's air is then adjusted for pre-coil cabinet loss, the package
 * computes its performance, and the leaving connection receives a copy of the coil's leaving air
 * after post-coil cabinet effects. The cabinet steps read the outside air point that
 * UpdateOperatingConditions or LoadOperatingConditions sets. Validation runs before and after; in
 * heating, the post-performance result also chooses the heat-sizing mode. GetOutput copies the
 * cabinet figures and package results into an output object.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance;

internal class ModuleDxPackageAc : ModuleDxPackage, IModuleRefrigerationPackage
{
    #region Fields & Properties
    public DxPackageAc Package { get; set; }
    /// <summary>
    /// The setter casts, so assigning any package other than DxPackageAc through the interface
    /// throws InvalidCastException.
    /// </summary>
    IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage
    {
        get => Package;
        set => Package = (DxPackageAc)value;
    }
    public HeatSizingMode HeatSizingModeForHeatPump { get; set; }
    #endregion
    #region Constructors
    internal ModuleDxPackageAc(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        HeatSizingModeForHeatPump = HeatSizingMode.None;
    }

    #endregion
    #region Methods
    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        OperatingMode = mode;
        // Zeroing all four means a mode or side that is not calculated reports 0, rather than NaN
        // or a value left from the previous run.
        CabinetHeatLossPreCoil_btuHOUR = 0;
        CabinetHeatGainPreCoil_btuHOUR = 0;
        CabinetHeatGainPostCoil_btuHOUR = 0;
        CabinetHeatLossPostCoil_btuHOUR = 0;

        if (CabinetTemperatureLoss is not null && CabinetTemperatureLoss.UseUAMethod)
            UpdateConnectionForCabinetHeatLoss_UAMethod(Entering.AirStreamPoint, Package.OutsideAirPoint, true);

        // The package works on its own copy, so later changes to its entering air do not reach the
        // connection.
        var tempAirPoint = new AirStreamPoint(Entering.AirStreamPoint);
        Package.AirStreamEnteringIndoorHeatExchanger = new AirStreamPoint(tempAirPoint);
        // The copy's flows are reset from the standard CFM of the adjusted air.
        if (Config.UseE4AirFlowMethodology)
            Package.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInput.CFM_Standard, tempAirPoint.Airflow_SCFM);

        Package.CalculatePerformance(OperatingMode);

        // The percent-loss path scales the package's results after its own calculation, so it must
        // follow Package.CalculatePerformance.
        if (CabinetTemperatureLoss is not null && !CabinetTemperatureLoss.UseUAMethod)
            AdjustCapacityForCabinetHeatLosses_OldMethod(packageA2A: Package);

        switch (OperatingMode)
        {
            case UnitOperationMode.Heating:
                // A condensing-temperature limit or operation outside the package's limits
                // switches sizing to thermostat. In that case, the leaving connection gets the
                // entering air unchanged and no post-coil loss is applied.
                var validationGroup = new ValidationGroup(RunPostPerformanceValidation(fs, dao));
                if (validationGroup.HighestValidationResult.HasFlag(ValidationEnum.CondensingTemperatureLimit)
                    || !Package.IsWithinOperatingLimits)
                {
                    HeatSizingModeForHeatPump = HeatSizingMode.ToThermostat;
                    tempAirPoint = new AirStreamPoint(Package.AirStreamEnteringIndoorHeatExchanger);
                }
                else
                {
                    HeatSizingModeForHeatPump = HeatSizingMode.AtDesignAirflow;
                    tempAirPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                    // The post-coil loss is applied to the copy, so the package's own leaving
                    // point keeps its pre-loss condition.
                    UpdateConnectionForCabinetHeatLoss_UAMethod(tempAirPoint, Package.OutsideAirPoint, false);
                }
                break;
            case UnitOperationMode.RheatHeating:
                tempAirPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                UpdateConnectionForCabinetHeatLoss_UAMethod(tempAirPoint, Package.OutsideAirPoint, false);
                break;
            case UnitOperationMode.Cooling:
                // In cooling, the post-coil gain changes the package's own leaving point directly,
                // not a copy.
                UpdateConnectionForCabinetHeatLoss_UAMethod(Package.AirStreamLeavingIndoorHeatExchanger, Package.OutsideAirPoint, false);
                if (fs.UnitOptions.Has_HGReheat && fs.UnitOptions.Has_MainHeatAsReheat && Package.SizeAuxHeatUsingReheat)
                    tempAirPoint = Package.Reheat.AirStreamLeaving;
                else
                    tempAirPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                break;
            default:
                tempAirPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                break;
        }

        // In the reheat case, tempAirPoint is the reheat's own point, so this flow update changes
        // that point as well.
        if (Config.UseE4AirFlowMethodology)
            tempAirPoint.UpdateFlowRates(AirStreamPointFlowInput.CFM_Actual, Package.AirStreamEnteringIndoorHeatExchanger.Airflow_ACFM);
        Leaving.AirStreamPoint = new AirStreamPoint(tempAirPoint);

        // Each mode sets at most one of the two post-coil figures. Pre-coil figures are not
        // subtracted because they already changed the entering air. For example, 60000 btu/h with
        // a 1200 btu/h post-coil loss becomes 58800.
        var deltaQCabinet = CabinetHeatLossPostCoil_btuHOUR + CabinetHeatGainPostCoil_btuHOUR;
        Package.IndoorCapacityTotal_btuHOUR -= deltaQCabinet;
        Package.IndoorCapacitySensible_btuHOUR -= deltaQCabinet;
        Package.IndoorCapacityTotal_btuHOUR = Math.Max(0, Package.IndoorCapacityTotal_btuHOUR);
        Package.IndoorCapacitySensible_btuHOUR = Math.Max(0, Package.IndoorCapacitySensible_btuHOUR);
        // The no-defrost total is reduced only in non-cooling modes.
        if (OperatingMode != UnitOperationMode.Cooling)
        {
            Package.IndoorCapacityTotalNoDefrost_btuHOUR -= deltaQCabinet;
            Package.IndoorCapacityTotalNoDefrost_btuHOUR = Math.Max(0, Package.IndoorCapacityTotalNoDefrost_btuHOUR);
        }
    }

    internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        var results = new List<ValidationResult>(16);

        switch (OperatingMode)
        {
            case UnitOperationMode.Heating:
                results.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));
                break;
            case UnitOperationMode.Cooling:
                // Charges are kept in the shared field. The split-system feature string is used
                // when the mode is split.
                RefrigerationCharges = Mode.Dao.GetRefrigerationChargeCircuits(Mode.IsSplit ? Mode.Fs2 : Mode.Fs1);
                results.Add(ValidationService.ValidateMaximumPerCircuitRefrigerantCharge(RefrigerationCharges));
                break;
        }

        // The package's own checks are appended after the module-level check for the mode.
        results.AddRange(Package.RunPrePerformanceValidation(fs, dao));

        return results;
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        var results = new List<ValidationResult>();

        // An inactive package contributes no post-performance results.
        if (Package.IsComponentActive)
            results.AddRange(Package.RunPostComponentPerformanceValidation(fs, dao));

        return results;
    }

    internal override void UpdateOperatingConditions(OperatingCondition oc)
    {
        Package.OutsideAirPoint = new(
            PsychrometricInputs.DryBulbWetBulb,
            oc.OutsideAirStreamPoint.DryBulb,
            oc.OutsideAirStreamPoint.WetBulb,
            oc.Altitude
        );
        Package.HeadPressureSetPoint = oc.HeadPressureSetPoint;
        // Outdoor fan airflow and power are split evenly across the banks. For example, 9000 acfm
        // over 3 banks gives 3000 each. A NaN input leaves that bank value as it was.
        var numCondenserBanks = Package.CondenserBanks.Count;
        foreach (var condenserBank in Package.CondenserBanks)
        {
            if (!double.IsNaN(oc.OutdoorFanAirflow_acfm))
            {
                condenserBank.Airflow_acfm = oc.OutdoorFanAirflow_acfm / numCondenserBanks;
                condenserBank.AirflowInitialValue_acfm = oc.OutdoorFanAirflow_acfm / numCondenserBanks;
            }

            if (!double.IsNaN(oc.OutdoorFanPower_W))
            {
                condenserBank.FanInputPowerInitialValue = oc.OutdoorFanPower_W / numCondenserBanks;
                // Clearing the low-ambient value leaves the supplied fan power as the only source.
                condenserBank.FanInputPower_LowAmbient = null;
            }
        }
        switch (oc.OperatingMode)
        {
            case UnitOperationMode.Cooling:
                // Line losses are 1.5 F in cooling and 2.5 F in heating and at heat-pump table
                // points. Split systems take suction loss from the operating condition. Other
                // modes keep the previous values.
                Package.DischargeLineLoss_dF = 1.5;
                Package.SuctionLineLoss_dF = Package.IsSplit ? oc.SuctionLineLossSplitSystem : 1.5;
                break;
            case UnitOperationMode.Heating:
            case UnitOperationMode.HeatPumpTable:
            case UnitOperationMode.RheatHeating:
                Package.DischargeLineLoss_dF = 2.5;
                Package.SuctionLineLoss_dF = Package.IsSplit ? oc.SuctionLineLossSplitSystem : 2.5;
                break;
            case UnitOperationMode.Off:
                break;
            case UnitOperationMode.AhuModePlusOffMode:
                break;
        }
        // The reheat target is set only when the package has a reheat coil.
        if (Package.Reheat is not null)
            Package.Reheat.TargetLeavingAirDryBulb_F = oc.ReheatDesiredTemperature;

        Package.Compressors.ForEach(c => c.SetModulationFraction(oc.CompressorModulationFraction));
    }

    internal override ModuleOutput GetOutput()
    {
        var output = this.ConvertToOutput<ModuleAirToAirRefrigerationOutput>();

        output.CabinetHeatLossBeforeCoil_btuHOUR = CabinetHeatLossPreCoil_btuHOUR;
        output.CabinetHeatLossAfterCoil_btuHOUR = CabinetHeatLossPostCoil_btuHOUR;
        output.CabinetHeatGainBeforeCoil_btuHOUR = CabinetHeatGainPreCoil_btuHOUR;
        output.CabinetHeatGainAfterCoil_btuHOUR = CabinetHeatGainPostCoil_btuHOUR;
        output.HeatPumpAmbientAdjustedCapacity_btuHOUR = HeatPumpAmbientAdjustedCapacity_btuHOUR;
        output.RefrigerationPackage = ModuleUtility.ConvertToOutput(Package);
        output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
        output.Refrigerant = output.RefrigerationPackage.Refrigerant;
        output.ReheatCoilQuantity = Package.Reheat?.Quantity ?? 0;
        output.IndoorCoilQuantity = Package.IndoorHeatExchangers.Count;
        output.VolumePerReheatCoil_in3 = Package.VolumePerReheatCoil_in3;
        output.VolumePerIndoorCoil_in3 = Package.VolumePerIndoorCoil_in3;
        // Volumes are sorted ascending, so the output keeps the values but not which circuit each
        // belongs to.
        output.VolumesPerCircuit_in3 = [.. Package.VolumesPerCircuit_in3.Values.OrderBy(v => v)];
        output.OutsideAir = new(Package.OutsideAirPoint);

        return output;
    }

    internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
    {
        // A null argument leaves the package's current line losses, head pressure and outside air
        // unchanged.
        if (oc is not null)
        {
            Package.DischargeLineLoss_dF = oc.GetDouble(ModuleInputs.DischargeLineLoss);
            Package.SuctionLineLoss_dF = oc.GetDouble(ModuleInputs.SuctionLineLoss);
            Package.HeadPressureSetPoint = oc.GetDouble(ModuleInputs.HeadPressureDSP);
            Package.OutsideAirPoint = new PsychrometricPoint(
                PsychrometricInputs.DryBulbWetBulb,
                oc.GetDouble(ModuleInputs.OutsideAirDryBulb),
                oc.GetDouble(ModuleInputs.OutsideAirWetBulb),
                oc.GetInt(ModuleInputs.OutsideAirAltitude));
        }
    }
    #endregion
}
