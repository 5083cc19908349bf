/*
 * Computes the leaving air for a module that wraps a water-cooled DxPackageWc, then optionally
 * passes the condenser water on to a piping package. CalculatePerformance seeds the package with
 * the module's entering air and runs it. It then chooses the leaving air stream by operating mode
 * and validation result, and finally feeds the package's entering condenser fluid stream to
 * PipingPackage when one is attached. LoadOperatingConditions builds that fluid stream and the
 * line-loss and head-pressure inputs, so it must run before CalculatePerformance for them to
 * apply. Output conversion and validation delegate to the same package.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    class ModuleRefrigerationPackageWaterCooled : ModuleRefrigerationPackage, IModuleRefrigerationPackage
    {
        public DxPackageWc RefrigerationPackage { get; set; }
        /// <summary>
        /// Maps the base interface property onto the typed package. Assigning another package type
        /// through it throws InvalidCastException.
        /// </summary>
        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage
        {
            get { return RefrigerationPackage; }
            set { RefrigerationPackage = (DxPackageWc)value; }
        }

        /// <summary>
        /// May be null; when it is, the piping step in CalculatePerformance is skipped.
        /// </summary>
        internal PipingPackage PipingPackage { get; set; }

        internal ModuleRefrigerationPackageWaterCooled(PerformanceConfiguration config)
        : base(config)
        { }

        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // Only the two loss values are zeroed here. The cabinet gain values keep what they
            // held and are still copied into GetOutput.
            CabinetHeatLossPostCoil_btuHOUR = 0.0;
            CabinetHeatLossPreCoil_btuHOUR = 0.0;

            // Refreshes the UA connection from the entering air and the package's outside air
            // before the package runs, passing true.
            if(CabinetTemperatureLoss != null)
            {
                UpdateConnectionForCabinetHeatLoss_UAMethod(Entering.AirStreamPoint, RefrigerationPackage.OutsideAirPoint, true);
            }

            // Copies keep the package's work from changing the module's own Entering point.
            AirStreamPoint enteringAirStream = this.Entering.AirStreamPoint.CopyOf();
            RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = enteringAirStream.CopyOf();
            // With this methodology, the package's entering stream takes the entering air's
            // standard volumetric flow as its actual flow.
            if (Config.UseE4AirFlowMethodology)
            {
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInputOption.ActualAirFlowSpecified_InternallyCalculateStandardAirFlow, enteringAirStream.StandardVolumetricFlowRate);
            }

            RefrigerationPackage.CalculatePerformance(operatingMode);

            // The older adjustment applies only when a cabinet loss object exists and the UA
            // method is off.
            if (CabinetTemperatureLoss != null && !CabinetTemperatureLoss.UseUAMethod)
            {
                AdjustCapacityForCabinetHeatLosses_OldMethod(null, RefrigerationPackage);
            }


            switch (operatingMode)
            {
                case UnitOperationMode.Heating:

                    ValidationGroup vr = new ValidationGroup();
                    vr.AddValidationResults(RunPostPerformanceValidation(fs, dao));
                    // Below-minimum temperature leaves the air as it entered the indoor coil and
                    // records the lower-limit sizing mode. Otherwise the coil's leaving air is
                    // used and the UA connection is updated from it with false.
                    if (vr.HighestValidationResult.HasFlag(ValidationEnum.TemperatureBelowMinimum))
                    {
                        // On cooling coils only
                        HeatSizingModeForHeatPump = HeatSizingMode.Lower_Limit_Of_Heat_Sizing;

                        enteringAirStream = RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.CopyOf();
                    }
                    else
                    {
                        HeatSizingModeForHeatPump = HeatSizingMode.Heat_Sizing_Mode;

                        enteringAirStream = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                        UpdateConnectionForCabinetHeatLoss_UAMethod(enteringAirStream, RefrigerationPackage.OutsideAirPoint, false);
                    }
                    break;
                case UnitOperationMode.Dehumidification:
                    // All three reheat conditions must hold for the reheat coil's leaving air to
                    // be chosen.
                    if (fs.UnitOptions.Has_HGReheat && fs.UnitOptions.Has_MainHeatAsReheat && RefrigerationPackage.SizeAuxHeatUsingReheat)
                    {
                        enteringAirStream = this.RefrigerationPackage.AirStreamLeavingReheatHeatExchanger;
                    }
                    else
                    {
                        enteringAirStream = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                    }
                    break;
                default:
                    enteringAirStream = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                    break;
            }


            // adjust flow rates based on methodology
            if (this.Config.UseE4AirFlowMethodology)
            {
                // Unlike the entering-side update, the leaving stream is reset as constant
                // volumetric flow dependent on density, using the package's entering actual flow.
                enteringAirStream.UpdateFlowRates(AirStreamPointFlowInputOption.ConstantVolumetric_DependentOn_Density, this.RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
            }

            // A copy is stored so later changes to the package streams do not alter this module's
            // leaving point.
            this.Leaving.AirStreamPoint = enteringAirStream.CopyOf();

            // Runs after the air side, so the piping package sees the package's entering condenser
            // fluid as it stands after the package calculation.
            if (PipingPackage != null)
            {
                PipingPackage.FluidStreamEntering      = RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        /// <summary>
        /// OperatingMode comes from the last CalculatePerformance call, so the heating-only
        /// entering-air check depends on that earlier run.
        /// </summary>
        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var vr = new List<ValidationResult>();
            if (OperatingMode == UnitOperationMode.Heating)
            {
                vr.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));
            }
            vr.AddRange(RefrigerationPackage.RunPrePerformanceValidation(fs, dao));
            return vr;
        }

        /// <summary>
        /// An inactive package yields an empty list, which sends the heating branch of
        /// CalculatePerformance to heat-sizing mode.
        /// </summary>
        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (RefrigerationPackage.IsComponentActive)
            {
                return RefrigerationPackage.RunPostComponentPerformanceValidation(fs, dao);
            }

            return new List<ValidationResult>();
        }

        /// <summary>
        /// Refrigerant is read from the converted package output, so it must follow that
        /// assignment. The piping package is converted as well, even when it is null.
        /// </summary>
        internal override ModuleOutput GetOutput()
        {
            ModuleAirToWaterRefrigerationOutput output = ModuleUtility.ConvertToOutput<ModuleAirToWaterRefrigerationOutput>(this);
            output.CabinetHeatLossBeforeCoil_btuHOUR = this.CabinetHeatLossPreCoil_btuHOUR;
            output.CabinetHeatLossAfterCoil_btuHOUR = this.CabinetHeatLossPostCoil_btuHOUR;
            output.CabinetHeatGainBeforeCoil_btuHOUR = this.CabinetHeatGainPreCoil_btuHOUR;
            output.CabinetHeatGainAfterCoil_btuHOUR = this.CabinetHeatGainPostCoil_btuHOUR;
            output.HeatPumpAmbientAdjustedCapacity_btuH = this.HeatPumpAmbientAdjustedCapacity_btuHOUR;
            output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
            output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
            output.Refrigerant = output.RefrigerationPackage.Refrigerant;
            output.PipingPackage = ModuleUtility.ConvertToOutput(PipingPackage);

            return output;
        }

        /// <summary>
        /// A null argument leaves the package's fluid stream, line losses and head pressure set
        /// point unchanged.
        /// </summary>
        internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
        {
            if (oc != null)
            {
                // The condenser fluid stream is built from total flow in gpm, fluid type, entering
                // water temperature, design entering water temperature and water pressure drop.
                this.RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.TotalFlow, oc.GetDouble(ModuleInputs.WaterFlow_gpm),
                                                                                                  oc.GetFluidType(ModuleInputs.Type),
                                                                                                  oc.GetDouble(ModuleInputs.EnteringWaterTemp_FDB), FluidPointInputOption.EnteringDryBulbTemperature,
                                                                                                  oc.GetDouble(ModuleInputs.EWT_Design_F),
                                                                                                  oc.GetDouble(ModuleInputs.WaterPressureDrop_ft));

                this.RefrigerationPackage.DischargeLineLoss_dF = oc.GetDouble(ModuleInputs.DischargeLine_dF);
                this.RefrigerationPackage.SuctionLineLoss_dF = oc.GetDouble(ModuleInputs.SuctionLine_dF);
                this.RefrigerationPackage.HeadPressureSetPoint = oc.GetDouble(ModuleInputs.HeadPressureSetPoint_psiA);
            }
        }
    }
}
