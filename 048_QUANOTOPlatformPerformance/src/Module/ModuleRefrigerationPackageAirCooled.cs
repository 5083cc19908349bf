/*
 * Runs an air-to-air refrigeration package as a module between its entering and leaving
 * connections and folds the cabinet losses into its results. Each run resets the cabinet totals,
 * may apply a before-coil UA loss, runs the package on a copy of the entering air, and may apply
 * the percent derate. It then sets the leaving air for the mode, may apply an after-coil UA loss,
 * and takes the after-coil totals off the package capacities. LoadModuleOperatingConditions
 * supplies the outdoor point the run reads, and GetModuleOutput reports the cabinet totals along
 * with the package output.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.Refrigeration;
using Serilog;
using System.Linq;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleRefrigerationPackageAirCooled : ModuleRefrigerationPackage, IModuleRefrigerationPackage
    {
        public RefrigerationPackageAirToAir RefrigerationPackage {  get; set; }
        /// <summary>
        /// The setter casts to the air-to-air type, so a package of any other type makes the
        /// assignment throw.
        /// </summary>
        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage { get => RefrigerationPackage; set => RefrigerationPackage = (RefrigerationPackageAirToAir)value; }
        public ModuleRefrigerationPackageAirCooled(PerformanceConfiguration config) : base(config)
        {
            // Stays None until a HeatMain run sets it to Filtered or Leaving.
            HeatSizingModeForHeatPump = HeatSizingMode.None;
        }

        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // Resetting all four totals to zero replaces their initial NaN. Without it, the
            // after-coil subtraction below and the output would carry NaN, or values left from an
            // earlier run, for sides not computed this time.
            CabinetHeatLossPreCoil_btuHOUR = 0;
            CabinetHeatGainPreCoil_btuHOUR = 0;
            CabinetHeatGainPostCoil_btuHOUR = 0;
            CabinetHeatLossPostCoil_btuHOUR = 0;
            if (CabinetTemperatureLoss != null && CabinetTemperatureLoss.UseUAMethod)
            {
                // The before-coil loss changes the module's entering connection point in place,
                // before the package receives its copy.
                UpdateConnectionForCabinetHeatLoss_UAMethod(ModuleConnectionEntering.AirStreamPoint, RefrigerationPackage.OutsideAirPoint, isBeforeCoil: true);
            }
            AirStreamPoint leavingIndoorCoil = ModuleConnectionEntering.AirStreamPoint.CopyOf();
            // The package gets its own copy, so later changes to its entering point do not reach
            // the module's connection point or the local variable.
            RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = leavingIndoorCoil.CopyOf();

            if (PConfig.UseE4AirFlowMethodology)
            {
                // With this flag on, the standard volumetric flow is reapplied to the package's
                // entering point before it runs.
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(Domain.Enum.AirStreamPointFlowInputOption.StandardVolumetricFlowRate, leavingIndoorCoil.StandardVolumetricFlowRate);
            }

            RefrigerationPackage.CalculatePerformance(OperatingMode);
            if (CabinetTemperatureLoss != null && !CabinetTemperatureLoss.UseUAMethod)
            {
                AdjustCapacityForCabinetHeatLosses_OldMethod(packageA2A: RefrigerationPackage);
            }

            switch (OperatingMode)
            {
                case UnitOperationMode.HeatMain:
                    {
                        ValidationGroup group = new ValidationGroup();
                        group.AddValidationResults(RunPostPerformanceValidation(fs, dao));
                        // A validation error or running outside the package's limits marks heat
                        // sizing as Filtered. The leaving air is then the unchanged entering air,
                        // and no after-coil loss is applied, so those totals stay zero.
                        if (group.HighestValidationResult.HasFlag(ValidationEnum.Error) || !RefrigerationPackage.IsWithinOperatingLimits)
                        {
                            HeatSizingModeForHeatPump = HeatSizingMode.Filtered;
                            leavingIndoorCoil = RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.CopyOf();
                        }
                        else
                        {
                            HeatSizingModeForHeatPump = HeatSizingMode.Leaving;
                            leavingIndoorCoil = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                            // The after-coil loss changes only this copy and leaves the package's
                            // own leaving point unchanged.
                            UpdateConnectionForCabinetHeatLoss_UAMethod(leavingIndoorCoil, RefrigerationPackage.OutsideAirPoint, isBeforeCoil: false);

                        }
                        break;
                    }
                // Standby always passes the coil's leaving air on and applies the after-coil loss
                // to a copy, without the validation check used for HeatMain.
                case UnitOperationMode.HeatStandby:
                    {
                        leavingIndoorCoil = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                        UpdateConnectionForCabinetHeatLoss_UAMethod(leavingIndoorCoil, RefrigerationPackage.OutsideAirPoint, isBeforeCoil: false);
                        break;
                    }
                case UnitOperationMode.Cooling:
                    {
                        // In cooling, the after-coil gain is applied directly to the package's own
                        // leaving point, not to a copy, so the package's reported leaving air
                        // includes it.
                        UpdateConnectionForCabinetHeatLoss_UAMethod(RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger, RefrigerationPackage.OutsideAirPoint, isBeforeCoil: false);
                        if (fs.UnitOptions.Has_HGReheat && fs.UnitOptions.Has_MainHeatAsReheat && RefrigerationPackage.SizeAuxHeatUsingReheat)
                        {
                            // With hot gas reheat, main heat used as reheat, and reheat sizing all
                            // enabled, the module passes on the reheat coil's leaving air, which
                            // is taken without a copy. The copy made for the leaving connection
                            // below keeps the two separate.
                            leavingIndoorCoil = RefrigerationPackage.AirStreamLeavingReheatHeatExchanger;
                        }
                        else
                        {
                            leavingIndoorCoil = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                        }

                        break;
                    }
                // Other modes, HeatSupplemental included, pass the coil's leaving air through with
                // no after-coil loss.
                default:
                    {
                        leavingIndoorCoil = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                        break;
                    }
            }

            if (PConfig.UseE4AirFlowMethodology)
            {
                // With this flag on, the leaving point takes the package's entering actual
                // volumetric flow.
                leavingIndoorCoil.UpdateFlowRates(Domain.Enum.AirStreamPointFlowInputOption.ActualVolumetricFlowRate, RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
            }
            ModuleConnectionLeaving.AirStreamPoint = leavingIndoorCoil.CopyOf();

            // Only after-coil totals are taken off the capacities here; before-coil totals only
            // change the entering air. For example, total 50000 btu/h with a 1600 loss becomes
            // 48400, and a total of 1000 is clamped to 0.
            double totalCabinetLoss = CabinetHeatLossPostCoil_btuHOUR + CabinetHeatGainPostCoil_btuHOUR;
            RefrigerationPackage.IndoorCapacityTotal_btuHOUR -= totalCabinetLoss;
            RefrigerationPackage.IndoorCapacitySensible_btuHOUR -= totalCabinetLoss;
            RefrigerationPackage.IndoorCapacityTotal_btuHOUR = System.Math.Max(0, RefrigerationPackage.IndoorCapacityTotal_btuHOUR);
            RefrigerationPackage.IndoorCapacitySensible_btuHOUR = System.Math.Max(0, RefrigerationPackage.IndoorCapacitySensible_btuHOUR);
            if (OperatingMode != UnitOperationMode.Cooling)
            {
                // The no-defrost total is reduced in every mode except cooling.
                RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR -= totalCabinetLoss; // Still pull the losses from the NoDefrost in case we're not doing an initial cool;
                RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR = System.Math.Max(0, RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR);
            }
        }
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // The entering-air temperature check for the indoor coil runs only in HeatMain and
            // comes before the package's own checks.
            if (OperatingMode == UnitOperationMode.HeatMain)
            {
                results.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));
            }
            results.AddRange(RefrigerationPackage.RunPrePerformanceValidation(fs, dao));
            return results;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // An inactive package yields an empty list, so HeatMain sizing sees no errors from
            // validation.
            if (RefrigerationPackage.IsComponentActive)
            {
                results.AddRange(RefrigerationPackage.RunPostComponentPerformanceValidation(fs, dao));
            }
            return results;
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleAirToAirRefrigerationOutput output = ModuleUtility.ConvertToOutput<ModuleAirToAirRefrigerationOutput>(this);
            output.CabinetHeatLossBeforeCoil_btuHOUR = CabinetHeatLossPreCoil_btuHOUR;
            output.CabinetHeatLossAfterCoil_btuHOUR = CabinetHeatLossPostCoil_btuHOUR;
            output.CabinetHeatGainBeforeCoil_btuHOUR = CabinetHeatGainPreCoil_btuHOUR;
            output.CabinetHeatGainAfterCoil_btuHOUR = CabinetHeatGainPostCoil_btuHOUR;
            output.HeatPumpAmbientAdjustedCapacity_btuHOUR = HeatPumpAmbientAdjustedCapacity_btuHOUR;
            output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
            output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
            output.Refrigerant = output.RefrigerationPackage.Refrigerant;
            output.ReheatCoilQuantity = RefrigerationPackage.ReheatHeatExchangers.Count;
            output.IndoorCoilQuantity = RefrigerationPackage.IndoorHeatExchangers.Count;
            output.VolumePerReheatCoil_in3 = RefrigerationPackage.VolumePerReheatCoil_in3;
            output.VolumePerIndoorCoil_in3 = RefrigerationPackage.VolumePerIndoorCoil_in3;
            // Circuit volumes are reported sorted ascending.
            output.VolumesPerCircuit_in3 = RefrigerationPackage.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList(); ;
            output.OutsideAir = RefrigerationPackage.OutsideAirPoint.ConvertToOutput();
            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // A null input leaves every package setting unchanged. Otherwise this must run before
            // CalculatePerformance, which reads the outdoor point set here.
            if (moduleOperatingConditions != null)
            {
                RefrigerationPackage.DischargeLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.DischargeLineLoss_dF);
                RefrigerationPackage.SuctionLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.SuctionLineLoss_dF);
                RefrigerationPackage.HeadPressureSetPoint = moduleOperatingConditions.GetDouble(ModuleInputs.HeadPressureSetPoint);
                // The outdoor point is built from dry bulb and relative humidity, with altitude
                // read as an integer.
                RefrigerationPackage.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulbRelativeHumidity,
                    moduleOperatingConditions.GetDouble(ModuleInputs.DryBulb_F),
                            moduleOperatingConditions.GetDouble(ModuleInputs.RelativeHumidity_percent),
                            moduleOperatingConditions.GetInt(ModuleInputs.Altitude));

            }
        }
    }
}
