using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// Module that combines two entering air streams into one leaving stream, or takes a
    /// user-defined mixed-air point, and validates the mixed dry bulb against model limits.
    /// </summary>
    internal class ModuleMixingAir : ModuleBase
    {
        /// <summary>
        /// Used to keep track of which air stream is greater so the appropriate sensor is used.
        /// </summary>
        private bool IsReturnAirGreaterPressureDrop = false;

        public ModuleConnection ModuleConnectionEntering1 { get; set; }
        public ModuleConnection ModuleConnectionEntering2 { get; set; }
        public ModuleConnection ModuleConnectionUserDefinedEnteringMixedAir { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }
        public ModuleMixingAir(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering1 = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionEntering2 = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionUserDefinedEnteringMixedAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

            // Both entering connections are listed before the leaving one, and the user-defined
            // mixed-air connection comes last.
            ConnectionList = new List<ModuleConnection>(4) { ModuleConnectionEntering1, ModuleConnectionEntering2, ModuleConnectionLeaving, ModuleConnectionUserDefinedEnteringMixedAir };
        }
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // default to mixing everything coming in
            ModuleConnectionLeaving.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(ModuleConnectionEntering1.AirStreamPoint, ModuleConnectionEntering2.AirStreamPoint);
            // The constructor always sets this connection, so this branch runs only if a caller
            // has set it to null afterwards.
            if (ModuleConnectionUserDefinedEnteringMixedAir == null)
            {
                // set this to mixed the entering air streams if they exist
                ModuleConnectionLeaving.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(ModuleConnectionEntering1.AirStreamPoint, ModuleConnectionEntering2.AirStreamPoint);
            }
            else if (double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.DryBulb) || double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.WetBulb))
            {
                // still using a fan case to iterate on mixed air temp, but haven't been able to get the mixed air temp yet so we're guessing it would be the mixed temp
                AirStreamPoint mixedAirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(ModuleConnectionEntering1.AirStreamPoint, ModuleConnectionEntering2.AirStreamPoint);
                // We're getting both wet bulb and db in here because it's coming from the TECode Designated conditions in the module output map parser logic, which will work for fan case
                ModuleConnectionLeaving.AirStreamPoint.UpdateConditions(PsychrometricInputOption.DryBulbAndWetBulb, mixedAirStreamPoint.DryBulb, mixedAirStreamPoint.WetBulb, mixedAirStreamPoint.Altitude);
                // With the E4 method the user-defined flow is used; otherwise the leaving flow is
                // the sum of the two entering standard flows.
                if (PConfig.UseE4AirFlowMethodology)
                {
                    ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.StandardVolumetricFlowRate);
                }
                else
                {
                    // Leaving flow is the sum of both entering standard flows, for example 3000 + 1000
                    // = 4000.
                    ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ModuleConnectionEntering1.AirStreamPoint.StandardVolumetricFlowRate + ModuleConnectionEntering2.AirStreamPoint.StandardVolumetricFlowRate);
                }
            }
            else
            {
                // this is not a fan case, so we should see the wet bulb, relative pressure, etc. so we want to make a user defined entering air point in this case without changing the flow rate since dry bulb/rh is being iterated on
                ModuleConnectionLeaving.AirStreamPoint = ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.CopyOf();
                // The copied user point keeps its conditions, but its flow is replaced by the sum
                // of the entering flows so that the mix conserves air volume.
                ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ModuleConnectionEntering1.AirStreamPoint.StandardVolumetricFlowRate + ModuleConnectionEntering2.AirStreamPoint.StandardVolumetricFlowRate);
            }

            // if the first duct has higher pressure drop, use the first sensor, otherwise use the second sensor. It should be expected that if one air stream
            //is off and the 2nd is having air flow, that the 2nd will be the return air path.
            if (ModuleConnectionEntering1.AirStreamPoint.RelativePressure < ModuleConnectionEntering2.AirStreamPoint.RelativePressure || (ModuleConnectionEntering1.AirStreamPoint.StandardVolumetricFlowRate > 0 && ModuleConnectionEntering2.AirStreamPoint.StandardVolumetricFlowRate <= 0))
            {
                // Stream 1 is chosen when its relative pressure is lower, or when it is the only
                // stream with positive flow. Example: stream 1 at -0.5 and stream 2 at -0.3
                // selects stream 1.
                IsReturnAirGreaterPressureDrop = false;
            }
            else
            {
                // This also covers equal pressures and the case where neither stream has flow.
                IsReturnAirGreaterPressureDrop = true;
            }
            // Only a stream with positive flow can pull down the leaving pressure, so a closed
            // path cannot set it. With both streams flowing, the leaving pressure becomes the
            // lower of the two entering pressures and the mixed value.
            if (ModuleConnectionEntering1.AirStreamPoint.StandardVolumetricFlowRate > 0)
            {
                ModuleConnectionLeaving.AirStreamPoint.RelativePressure = Math.Min(ModuleConnectionEntering1.AirStreamPoint.RelativePressure, ModuleConnectionLeaving.AirStreamPoint.RelativePressure);
            }
            if (ModuleConnectionEntering2.AirStreamPoint.StandardVolumetricFlowRate > 0)
            {
                ModuleConnectionLeaving.AirStreamPoint.RelativePressure = Math.Min(ModuleConnectionEntering2.AirStreamPoint.RelativePressure, ModuleConnectionLeaving.AirStreamPoint.RelativePressure);
            }
        }
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            ValidationGroup vg = new ValidationGroup();
            // Only return-air and outdoor-air module types are checked. All other types return no
            // results.
            if (ModuleTypeIdentifier == ModuleTypeEnum.ReturnAir || ModuleTypeIdentifier == ModuleTypeEnum.OutdoorAir)
            {
                // The first leaving connection is the mixed stream, because the entering
                // connections come before it in ConnectionList.
                double leavingDryBulb_F = LeavingConnections.First().AirStreamPoint.DryBulb_F;
                ModelInputLimit limits = dao.GetModelInputLimits(fs);
                OperatingConditionName operatingConditionName = OperatingConditionName.None;
                string operatingMode = OperatingMode.ToString();
                double? min = null;
                double? max = null;
                switch (OperatingMode)
                {
                    // In cooling, operatingConditionName stays None, so the result key reads
                    // "ValidateSpecificInput.None".
                    case UnitOperationMode.CoolingFullLoad:
                    case UnitOperationMode.CoolingPartLoad:
                        min = limits.MixedAirCoolingDryBulbMin;
                        max = limits.MixedAirCoolingDryBulbMax;
                        break;
                    case UnitOperationMode.HotGasReheatFullLoad:
                    case UnitOperationMode.HotGasReheatPartLoad:
                    case UnitOperationMode.HeatingFullLoad:
                    case UnitOperationMode.HeatingPartLoad:
                        min = limits.MixedAirHeatingDryBulbMin;
                        max = limits.MixedAirHeatingDryBulbMax;
                        operatingConditionName = OperatingConditionName.MixedAirDryBulb_F_Heating;
                        break;
                    // Detailed load modes leave min and max null. The validators are still called,
                    // but with no limit.
                    case UnitOperationMode.DetailedLoadOn:
                    case UnitOperationMode.DetailedLoadOff:
                        break;
                    default:
                        break;
                }
                // The two checks are independent, and either one can add a result.
                vg.AddValidationResults(ValidationUtility.ValidateMinimumValue($"ValidateSpecificInput.{operatingConditionName}", 
                    min, 
                    leavingDryBulb_F, 
                    $"The {operatingMode.ToLower()} mode mixed air dry bulb of {leavingDryBulb_F:f1} °F is below the minimum value of {min:f1} °F.",
                    operatingConditionName)) ;
                vg.AddValidationResults(ValidationUtility.ValidateMaximumValue($"ValidateSpecificInput.{operatingConditionName}", 
                    max, 
                    leavingDryBulb_F,
                    $"The {operatingMode.ToLower()} mode mixed air dry bulb of {leavingDryBulb_F:f1} °F is above the maximum value of {max:f1} °F.", 
                    operatingConditionName));
            }
            return vg.ValidationResults;
        }

        public override ModuleOutput GetModuleOutput()
        {
            var output = ModuleUtility.ConvertToOutput<ModuleMixingAirOutput>(this);
            output.AirStream1Entering = ModuleConnectionEntering1.AirStreamPoint.ConvertToOutput();
            output.AirStream2Entering = ModuleConnectionEntering2.AirStreamPoint.ConvertToOutput();
            output.AirStreamLeaving = ModuleConnectionLeaving.AirStreamPoint.ConvertToOutput();
            // True means stream 2 was selected by the pressure and flow comparison in
            // CalculatePerformance.
            output.UseReturnAirPath = IsReturnAirGreaterPressureDrop;
            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
        }
    }
}
