/*
 * Computes the air leaving a module that wraps an air-cooled DxPackageAc. CalculatePerformance
 * resets cabinet losses and gains and copies the module's entering air into the package. It runs
 * the package, and after that a selection based on the operating mode and the validation result
 * picks which package air stream becomes the module's leaving air. Validation, output conversion
 * and operating-condition loading all delegate to the same package, so RefrigerationPackage must
 * be set before any of them is called.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    class ModuleRefrigerationPackageAirToWater : ModuleRefrigerationPackage, IModuleRefrigerationPackage
    {
        public DxPackageAc RefrigerationPackage { get; set; }
        /// <summary>
        /// Maps the base interface property onto the typed package. Assigning any other package
        /// type through the interface throws InvalidCastException.
        /// </summary>
        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage
        {
            get { return RefrigerationPackage; }
            set { RefrigerationPackage = (DxPackageAc)value; }
        }

        internal ModuleRefrigerationPackageAirToWater(PerformanceConfiguration config)
        : base(config)
        { }

        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        /// <summary>
        /// Control flow runs in this order: reset losses, optional UA connection update, seed the
        /// package entering air, run the package, apply any older-method cabinet adjustment, pick
        /// the leaving stream by mode, and finally reapply flow rates.
        /// </summary>
        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // Losses and gains are reset on every call so values from a previous operating mode
            // never carry into this one.
            CabinetHeatLossPostCoil_btuHOUR   = 0.0;
            CabinetHeatLossPreCoil_btuHOUR    = 0.0;
            CabinetHeatGainPostCoil_btuHOUR   = 0.0;
            CabinetHeatGainPreCoil_btuHOUR    = 0.0;

            // The UA connection is refreshed from the module's entering air and the package's
            // outside air before the package runs.
            if (CabinetTemperatureLoss != null)
            {
                UpdateConnectionForCabinetHeatLoss_UAMethod(Entering.AirStreamPoint, RefrigerationPackage.OutsideAirPoint);
            }

            // start of calculations, so copy over
            AirStreamPoint enteringAirStream = this.Entering.AirStreamPoint.CopyOf();
            RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = enteringAirStream.CopyOf();     
            // With this methodology, the package's indoor entering stream is given the entering
            // air's standard volumetric flow as its actual flow.
            if (Config.UseE4AirFlowMethodology)
            {
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInputOption.ActualAirFlowSpecified_InternallyCalculateStandardAirFlow, enteringAirStream.StandardVolumetricFlowRate);
            }

            // main subunit calculations
            RefrigerationPackage.CalculatePerformance(operatingMode);




            // The older adjustment runs only when a cabinet loss object exists and is not using
            // the UA method.
            if(CabinetTemperatureLoss != null && !CabinetTemperatureLoss.UseUAMethod)
            {
                AdjustCapacityForCabinetHeatLosses_OldMethod(null, RefrigerationPackage);
            }


            switch (operatingMode)
            {
                case UnitOperationMode.Heating:


                    // Heating runs the post-performance validation itself. If the package is
                    // inactive, that validation returns nothing and the else branch is taken.
                    ValidationGroup vr = new ValidationGroup();
                    vr.AddValidationResults(RunPostPerformanceValidation(fs, dao));
                    // When validation flags the temperature as below minimum, the leaving air is
                    // the unchanged indoor entering air and the lower-limit sizing mode is
                    // recorded. Otherwise the coil's leaving air is used and the UA connection is
                    // updated again from it.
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
                    // The reheat coil's leaving air is used only when hot-gas reheat, main heat as
                    // reheat and SizeAuxHeatUsingReheat are all set.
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
                // Whichever stream was chosen takes the package's indoor entering actual flow, so
                // the leaving point carries that flow.
                enteringAirStream.UpdateFlowRates(AirStreamPointFlowInputOption.ActualAirFlowSpecified_InternallyCalculateStandardAirFlow, this.RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
            }

            // A copy is stored so later changes to the package's streams do not alter this
            // module's leaving point.
            this.Leaving.AirStreamPoint = enteringAirStream.CopyOf();
        }

        /// <summary>
        /// OperatingMode is the value stored by the last CalculatePerformance call, so the heating
        /// check depends on that earlier run.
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
        /// Results come only from an active package; an inactive package yields an empty list.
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
        /// The cabinet values and ambient-adjusted capacity are copied after the generic
        /// conversion.
        /// </summary>
        internal override ModuleOutput GetOutput()
        {
            ModuleAirToWaterRefrigerationOutput output = ModuleUtility.ConvertToOutput<ModuleAirToWaterRefrigerationOutput>(this); 

            output.CabinetHeatLossBeforeCoil_btuHOUR          = this.CabinetHeatLossPreCoil_btuHOUR;
            output.CabinetHeatLossAfterCoil_btuHOUR           = this.CabinetHeatLossPostCoil_btuHOUR;
            output.CabinetHeatGainBeforeCoil_btuHOUR          = this.CabinetHeatGainPreCoil_btuHOUR;
            output.CabinetHeatGainAfterCoil_btuHOUR           = this.CabinetHeatGainPostCoil_btuHOUR;
            output.HeatPumpAmbientAdjustedCapacity_btuH       = this.HeatPumpAmbientAdjustedCapacity_btuHOUR;

            output.RefrigerationPackage                       = ModuleUtility.ConvertToOutput(RefrigerationPackage);
            output.HeatSizingModeForHeatPump                  = this.HeatSizingModeForHeatPump;
            // Read from the converted package output, so it must follow that assignment.
            output.Refrigerant                                = output.RefrigerationPackage.Refrigerant;
            
            return output;
        }

        /// <summary>
        /// A null argument leaves the package's line losses and head pressure set point unchanged.
        /// </summary>
        internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
        {
            if (oc != null)
            {
                RefrigerationPackage.DischargeLineLoss_dF = oc.GetDouble(ModuleInputs.DischargeLine_dF);
                RefrigerationPackage.SuctionLineLoss_dF   = oc.GetDouble(ModuleInputs.SuctionLine_dF);
                RefrigerationPackage.HeadPressureSetPoint = oc.GetDouble(ModuleInputs.HeadPressureSetPoint_psiA);
            }
        }
    }
}
