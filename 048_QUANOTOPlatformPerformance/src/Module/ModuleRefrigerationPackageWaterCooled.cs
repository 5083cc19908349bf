/*
 * Connects a water-cooled refrigeration package into the module's air path and optionally a piping
 * package into its condensing-water side. CalculatePerformance copies the entering connection's
 * air into the package and runs it. It then picks which of the package's air points becomes the
 * leaving connection, based on the operating mode and on post-performance validation. After that
 * it passes the package's condensing-water stream to the piping package.
 * LoadModuleOperatingConditions must run before the calculation so that the package has its
 * condensing-water stream and line-loss inputs. GetModuleOutput reads the cabinet losses and
 * sizing mode left by the last calculation.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Piping;
using QUANOTO.Platform.Performance.Refrigeration;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Module
{
    /// <inheritdoc/>
    internal class ModuleRefrigerationPackageWaterCooled : ModuleRefrigerationPackage, IModuleRefrigerationPackage
    {
        /// <inheritdoc/>
        public RefrigerationPackageAirToWater RefrigerationPackage { get; set; }

        /// <inheritdoc/>
        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage
        {
            get => RefrigerationPackage;
            // The interface setter casts, so assigning any other
            // IRefrigerationPackageAirToSomething type throws InvalidCastException.
            set => RefrigerationPackage = (RefrigerationPackageAirToWater)value;
        }

        /// <inheritdoc/>
        public PipingPackage PipingPackage { get; internal set; }

        /// <param name="config"></param>
        public ModuleRefrigerationPackageWaterCooled(PerformanceConfiguration config) : base(config) { }

        /// <inheritdoc/>
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        /// <inheritdoc/>
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // Both cabinet losses start each calculation at zero, so GetModuleOutput reports only
            // what this run's cabinet-loss steps leave in them.
            CabinetHeatLossPostCoil_btuHOUR = 0;
            CabinetHeatLossPreCoil_btuHOUR = 0;

            // Update the outside air pointer per the direction of the relief and outside air sizing values.
            if (CabinetTemperatureLoss != null)
            {
                // This runs before the package is calculated, on the entering connection's air and
                // with true; the CoolingFull branch calls it again later on the leaving air with
                // false.
                UpdateConnectionForCabinetHeatLoss_UAMethod(ModuleConnectionEntering.AirStreamPoint, RefrigerationPackage.OutsideAirPoint, true);
            }

            // Two separate copies are made so that changes to the package's entering point do not
            // reach the module's entering connection. The local copy also keeps the original flow
            // for the E4 reset below.
            var airStreamEnteringIndoorHeatExchanger = ModuleConnectionEntering.AirStreamPoint.CopyOf();
            RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = airStreamEnteringIndoorHeatExchanger.CopyOf();

            if (PConfig.UseE4AirFlowMethodology)
            {
                // Under the E4 methodology, the package's entering point is reset to the standard
                // volumetric flow of the connection's air.
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate_FTmin, airStreamEnteringIndoorHeatExchanger.StandardVolumetricFlowRate);
            }

            RefrigerationPackage.CalculatePerformance(operatingMode);


            // The older cabinet-loss adjustment applies only when a cabinet loss is configured and
            // the UA method is off, and it runs after the package has its results.
            if (CabinetTemperatureLoss != null && CabinetTemperatureLoss.UseUAMethod == false)
            {
                // Adjust the cabinet heat loss using the old method
                AdjustCapacityForCabinetHeatLosses_OldMethod(null, RefrigerationPackage);
            }

            AirStreamPoint airStreamPoint;

            switch (operatingMode)
            {
                case UnitOperationMode.CoolingFull:
                    var validationGroup = new ValidationGroup();
                    // In full cooling the post-performance validation runs inside the calculation,
                    // because its result decides the heat sizing mode and the leaving air.
                    validationGroup.AddValidationResults(RunPostPerformanceValidation(fs, dao));

                    // When the highest result carries the Warning flag, the leaving connection
                    // gets a copy of the air that entered the indoor heat exchanger rather than
                    // the air leaving it.
                    if (validationGroup.HighestValidationResult.HasFlag(ValidationEnum.Warning))
                    {
                        // Getting a warning from this method means EDA 2.0 can't provide heating capacity while in cooling. Mercury wants the heat sizing mode used in this situation to be full cooling
                        HeatSizingModeForHeatPump = HeatSizingMode.FullCooling;
                        airStreamPoint = RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.CopyOf();
                    }
                    else
                    {
                        HeatSizingModeForHeatPump = HeatSizingMode.HeatingAllocation;
                        airStreamPoint = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();

                        // Only the HeatingAllocation path applies this second cabinet-loss update
                        // to the leaving air.
                        UpdateConnectionForCabinetHeatLoss_UAMethod(airStreamPoint, RefrigerationPackage.OutsideAirPoint, false);
                    }
                    break;
                case UnitOperationMode.Reheat:
                    // The reheat leaving point is used only when hot-gas reheat, main heat as
                    // reheat and the package's SizeAuxHeatUsingReheat are all set; otherwise
                    // reheat behaves like the default case.
                    if (fs.UnitOptions.Has_HGReheat && fs.UnitOptions.Has_MainHeatAsReheat && RefrigerationPackage.SizeAuxHeatUsingReheat)
                    {
                        airStreamPoint = RefrigerationPackage.AirStreamLeavingReheatHeatExchanger; //HG Reheat will be used for the main heat capacity
                    }
                    else
                    {
                        airStreamPoint = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                    }
                    break;
                default:
                    airStreamPoint = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                    break;
            }

            if (PConfig.UseE4AirFlowMethodology)
            {
                // Under E4, the leaving air takes the actual volumetric flow of the package's
                // entering point, so the leaving flow matches the entering actual flow.
                airStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate__ACTUALFTmin, RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
            }

            ModuleConnectionLeaving.AirStreamPoint = airStreamPoint.CopyOf();

            // The piping package is optional; when present it is fed a copy of the package's
            // condensing-water stream after the package has run.
            if (PipingPackage != null)
            {
                PipingPackage.FluidStreamEntering = RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            // OperatingMode holds the mode stored by the most recent CalculatePerformance call, so
            // the indoor-coil entering air temperature check depends on that earlier call.
            if (OperatingMode == UnitOperationMode.CoolingFull)
            {
                results.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));
            }

            results.AddRange(RefrigerationPackage.RunPrePerformanceValidation(fs, dao));

            return results;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            // An inactive package yields an empty list instead of its component results.
            if (RefrigerationPackage.IsComponentActive)
            {
                return RefrigerationPackage.RunPostComponentPerformanceValidation(fs, dao);
            }

            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleAirToWaterRefrigerationOutput output = ModuleUtility.ConvertToOutput<ModuleAirToWaterRefrigerationOutput>(this);

            output.CabinetHeatLossBeforeCoil_btuHOUR = CabinetHeatLossPreCoil_btuHOUR;
            output.CabinetHeatLossAfterCoil_btuHOUR = CabinetHeatLossPostCoil_btuHOUR;
            output.HeatPumpAmbientAdjustedCapacity_btuH = HeatPumpAmbientAdjustedCapacity_btuHOUR;
            output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
            output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
            output.Refrigerant = output.RefrigerationPackage.Refrigerant;
            output.PipingPackage = ModuleUtility.ConvertToOutput(PipingPackage);

            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // A null argument leaves the package's existing condensing-water stream and line-loss
            // values unchanged.
            if (moduleOperatingConditions != null)
            {
                // The condensing-water stream is built from a GPM flow rate, a fluid type, an
                // entering temperature in degrees F, a glycol concentration in percent and the
                // elevation in feet.
                RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(
                    FluidStreamFlowInputOption.VolumetricFlowRate_GPM,
                    moduleOperatingConditions.GetDouble(ModuleInputs.CONDENSING_WATER_FLOW_RATE_GPM),
                    moduleOperatingConditions.GetFluidType(ModuleInputs.CONDENSING_WATER_TYPE),
                    moduleOperatingConditions.GetDouble(ModuleInputs.CONDENSING_WATER_ENTERING_TEMPERATURE_DEGF),
                    FluidPointInputOption.TemperatureDegreesF,
                    moduleOperatingConditions.GetDouble(ModuleInputs.CONDENSING_WATER_ENTERING_GLYCOL_CONCENTRATION_PERCENT),
                    moduleOperatingConditions.GetDouble(ModuleInputs.ELEVATION_FT)
                );

                // The discharge and suction line losses are temperature deltas in degrees F, and
                // the head-pressure set point is in psi.
                RefrigerationPackage.DischargeLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.DISCHARGE_LINE_LOSS_DELTA_DEGF);
                RefrigerationPackage.SuctionLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.SUCTION_LINE_LOSS_DELTA_DEGF);
                RefrigerationPackage.HeadPressureSetPoint = moduleOperatingConditions.GetDouble(ModuleInputs.HEAD_PRESSURE_SETPOINT_PSI);
            }
        }
    }
}
