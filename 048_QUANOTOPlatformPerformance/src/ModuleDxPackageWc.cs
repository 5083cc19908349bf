using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Water-cooled refrigeration package module. It drives one DxPackageWc and an optional piping
    /// package from the module's entering air connection.
    /// </summary>
    internal class ModuleDxPackageWc : ModuleDxPackage, IModuleRefrigerationPackage
    {
        internal DxPackageWc Package;
        internal PipingPackage PipingPackage;

        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage
        {
            get => Package;
            // The cast throws InvalidCastException if any package other than a DxPackageWc is
            // assigned through the interface.
            set => Package = (DxPackageWc)value;
        }
        /// <summary>
        /// HeatSizingMode for Heat Pump
        /// </summary>
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        /// <summary>
        /// Creates a new instance and initializes the mode.
        /// </summary>
        /// <param name="mode">The performance mode that encapsulates all objects specific to the unit being calcluated.</param>
        /// <param name="id">The identifier for this module.</param>
        /// <param name="type">The <see cref="ModuleTypeEnum"/> type.</param>
        /// <param name="name">The name for this module, which is used in all Validation Messages to identify the module with an issue.</param>
        internal ModuleDxPackageWc(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
            : base(mode, id, type, name)
        { }

        /// <summary>
        /// Primary function for calculating performance. This essentially defines the design of the unit.
        /// Every module needs to have this implemented.
        /// </summary>
        /// <param name="operatingMode">The <see cref="UnitOperationMode"/> mode the module is operating in.</param>
        /// <param name="fs">The feature string for the unit being calculated.</param>
        /// <param name="dao">The Data Access Object that defines how to retreive information from a data store.</param>
        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            // The pre-performance validation below branches on OperatingMode, so it is stored
            // before anything else runs.
            OperatingMode = operatingMode;
            // The heat-loss and heat-gain totals are zeroed on every call, so a value left over
            // from another mode cannot carry into this result.
            CabinetHeatLossPostCoil_btuHOUR = 0.0;
            CabinetHeatLossPreCoil_btuHOUR = 0.0;
            CabinetHeatGainPostCoil_btuHOUR = 0.0;
            CabinetHeatGainPreCoil_btuHOUR = 0.0;
            //Withing a HPM, the OutsideAir should always be used for the CabinetHeatLoss
            if (CabinetTemperatureLoss != null)
            {
                // Cabinet heat loss is first taken against the outside air point, using the
                // entering air. The leaving point is only used later, in the full heating case.
                UpdateConnectionForCabinetHeatLoss_UAMethod(Entering.AirStreamPoint, Package.OutsideAirPoint, true);
            }

            // The leaving point starts as a copy of the entering air. Each branch of the switch
            // replaces it.
            AirStreamPoint calculatedLeavingAirStreamPoint = new AirStreamPoint(Entering.AirStreamPoint);
            // The package receives its own copy, so changes made inside the package do not touch
            // the entering connection.
            Package.AirStreamEnteringIndoorHeatExchanger = new AirStreamPoint(calculatedLeavingAirStreamPoint);
            if (Config.UseE4AirFlowMethodology)
            {
                // With the E4 methodology, the standard volumetric flow is set again so the copy
                // carries the same SCFM as the entering air.
                Package.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetric, calculatedLeavingAirStreamPoint.Airflow_SCFM);
            }
            
            // The package must be calculated before the cabinet adjustment and the mode switch,
            // because both read its results.
            Package.CalculatePerformance(operatingMode);
            //Do things that need to happen both up front and again when we are in the loop to reset
            if (CabinetTemperatureLoss != null && !CabinetTemperatureLoss.UseUAMethod)
            {
                // The older adjustment is used only when a cabinet loss exists and the UA method
                // is off. The UA path is handled through the connection updates instead.
                AdjustCapacityForCabinetHeatLosses_OldMethod(null, Package);
            }
            switch (operatingMode)
            {
                case UnitOperationMode.PrimaryHeating:
                    //based upon validations, we'll move to either
                    //full heating desired point or a de-rated
                    //entering condition
                    ValidationGroup vp = new ValidationGroup();
                    // Post-performance validation runs here, during the calculation, because its
                    // result chooses between full and derated heat pump sizing.
                    vp.AddValidationResults(RunPostPerformanceValidation(fs, dao));
                    // On any failing result, the module passes the entering air straight through
                    // and reports derated sizing.
                    if (vp.HighestValidationResult.HasFlag(ValidationEnum.Fail))
                    {
                        //de-rated heating
                        HeatSizingModeForHeatPump = HeatSizingMode.DeratedHeatPump;
                        // Because the indoor heat exchanger's entering air is reused as the
                        // leaving air, this module adds no heating in this case.
                        calculatedLeavingAirStreamPoint = new AirStreamPoint(Package.AirStreamEnteringIndoorHeatExchanger);
                    }
                    else
                    {
                        HeatSizingModeForHeatPump = HeatSizingMode.HeatPump;
                        calculatedLeavingAirStreamPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                        // In full heating only, cabinet loss is recalculated against the heated
                        // leaving air, with the last argument false instead of the true used
                        // earlier.
                        UpdateConnectionForCabinetHeatLoss_UAMethod(calculatedLeavingAirStreamPoint, Package.OutsideAirPoint, false);
                    }
                    break;

                case UnitOperationMode.Reheat:
                    //Reset the DXCoolPrimary to calculate the airstreampoint to the heat exchanger
                    if (fs.UnitOptions.Has_HGReheat
                        && fs.UnitOptions.Has_MainHeatAsReheat
                        && Package.SizeAuxHeatUsingReheat)
                    {
                        // The reheat coil's leaving air is used only when hot gas reheat, main
                        // heat as reheat and aux heat sizing by reheat are all set. This point is
                        // a reference, not a copy.
                        calculatedLeavingAirStreamPoint = Package.Reheat.AirStreamLeaving;
                    }
                    else
                    {
                        calculatedLeavingAirStreamPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                    }
                    break;

                default:
                    // Cooling and any other mode take the indoor heat exchanger's leaving air.
                    calculatedLeavingAirStreamPoint = new AirStreamPoint(Package.AirStreamLeavingIndoorHeatExchanger);
                    break;
            }
            
            //if capacity coming into the module changes
            //(say a heat loss calc "warms" the air into the module),
            //need to recalc airflows based upon the entering air flow (per connection)
           
            if (Config.UseE4AirFlowMethodology)
            {
                // The actual flow is forced to match the air entering the indoor heat exchanger.
                // This keeps ACFM consistent with the entering connection even though temperature
                // changes density.
                calculatedLeavingAirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.Actual, Package.AirStreamEnteringIndoorHeatExchanger.Airflow_ACFM);
            }

            // reset the connection through the dxPackage
            Leaving.AirStreamPoint = new AirStreamPoint(calculatedLeavingAirStreamPoint);

            // The piping package is optional. When present, it takes a copy of the condenser fluid
            // leaving the package, so it must run after the package.
            if (PipingPackage != null)
            {
                PipingPackage.FluidStreamEntering = Package.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        /// <summary>
        /// PrePerformance Validation
        /// </summary>
        /// <param name="fs">Feature String for the unit and operating mode.</param>
        /// <param name="dao">Performance Data Access Object.</param>
        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // This check depends on OperatingMode from the last CalculatePerformance. Before that
            // first call, it holds its default.
            List<ValidationResult> vrs = new List<ValidationResult>(16);
            if (OperatingMode == UnitOperationMode.PrimaryHeating)
            {
                vrs.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));
            }
            else if (OperatingMode == UnitOperationMode.Reheat)
            {
                // The charges are stored on the module as a side effect of validation, and only in
                // reheat mode.
                RefrigerationCharges = Mode.Dao.GetRefrigerationChargeCircuits(Mode.Fs1);
                vrs.Add(ValidationService.ValidateMaximumPerCircuitRefrigerantCharge(RefrigerationCharges));
            }

            // The package's own checks are added in every mode, after any mode-specific check.
            vrs.AddRange(Package.RunPrePerformanceValidation(fs, dao));
            
            return vrs;
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // An inactive package returns an empty list, so it adds no failures, including to the
            // heat pump sizing decision.
            if(!Package.IsComponentActive)
            {
                return new List<ValidationResult>();
            }
            return Package.RunPostComponentPerformanceValidation(fs, dao);
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            // A new point is built from the operating condition's fields, so the package does not
            // share the condition's fluid object.
            Package.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate,
                                                                     oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType, oc.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration,
                                                                     FluidPointInputOption.PressureTemperature, oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure,
                                                                     oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);
            // double.MinValue is placed in the head pressure set point. LoadOperatingConditions
            // can override it.
            Package.HeadPressureSetPoint = double.MinValue;
            Package.DischargeLineLoss_dF = 1.5;
            // Split systems take the suction line loss from the operating condition. Other systems
            // use the same fixed 1.5 as the discharge line.
            Package.SuctionLineLoss_dF = (Package.IsSplit) ? oc.SuctionLineLossSplitSystem : 1.5;
            if (Package.Reheat != null)
            {
                Package.Reheat.TargetLeavingAirDryBulb_F = oc.ReheatDesiredTemperature;
            }

            //Set DX modulation
            // NOTE - this was set on the unit, but because all the units are clones, only the first unit is performed so the rest are not set properly
            Package.Compressors.ForEach((c) => { c.SetModulationFraction(oc.CompressorModulationFraction); });

            //These always need to happen even if we aren't calculating the primary system
            Package.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputs.DryBulb_WetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
        }

        /// <summary>
        /// Gets the output for this module (the output that is needed to expose to the client).
        /// </summary>
        /// <returns>The output that is needed to expose to the client.</returns>
        internal override ModuleOutput GetOutput()
        {
            var output = ConvertToOutput<ModuleAirToWaterRefrigerationOutput>();
            output.CabinetHeatLossBeforeCoil_btuHOUR = CabinetHeatLossPreCoil_btuHOUR;
            output.CabinetHeatLossAfterCoil_btuHOUR = CabinetHeatLossPostCoil_btuHOUR;
            output.CabinetHeatGainBeforeCoil_btuHOUR = CabinetHeatGainPreCoil_btuHOUR;
            output.CabinetHeatGainAfterCoil_btuHOUR = CabinetHeatGainPostCoil_btuHOUR;
            output.HeatPumpAmbientAdjustedCapacity_btuH = HeatPumpAmbientAdjustedCapacity_btuHOUR;
            output.RefrigerationPackage = ModuleUtility.ConvertToOutput(Package);
            output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
            // The refrigerant is read from the converted package output, so it always matches the
            // reported package.
            output.Refrigerant = output.RefrigerationPackage.Refrigerant;
            // Output is null when there is no piping package.
            output.PipingPackage = PipingPackage?.ConvertToOutput();
            return output;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
        {
            if (oc != null)
            {
                // Loaded conditions overwrite the values set by UpdateOperatingConditions. A null
                // input leaves them unchanged.
                Package.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.GetDouble(ModuleInputs.LoadWaterCondenser_gpm),
                                                                        oc.GetFluidType(ModuleInputs.LoadWaterCondenser_FluidType), oc.GetDouble(ModuleInputs.LoadWaterCondenser_Concentration),
                                                                        FluidPointInputOption.PressureTemperature, oc.GetDouble(ModuleInputs.LoadWaterCondenser_Pressure_psig),
                                                                        oc.GetDouble(ModuleInputs.LoadWaterCondenser_Temperature_F));
                // Pressure-loss inputs in psi are stored in properties named in degrees F, with no
                // conversion.
                Package.DischargeLineLoss_dF = oc.GetDouble(ModuleInputs.LoadHeadPressureDischargeLinePressureLoss_psi);
                Package.SuctionLineLoss_dF = oc.GetDouble(ModuleInputs.SuctionLinePressureLoss_psi);
                Package.HeadPressureSetPoint = oc.GetDouble(ModuleInputs.LoadHeadPressureSetPoint_psi);
            }
        }
    }
}
