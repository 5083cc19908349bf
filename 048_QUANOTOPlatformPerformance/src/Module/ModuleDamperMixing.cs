/*
 * Mixes an outside air stream and a recirculated air stream into one leaving stream. Each path is
 * first passed through an optional damper and then an optional cabinet, each calculated on a copy
 * of the previous stage's leaving air. A user-supplied mixed-air point can override the calculated
 * mix, either fully or partly. The leaving flow is always set to the sum of the two entering
 * standard flows, and the leaving pressure is limited by the branches that carry flow. The path
 * whose drops are reported, and those drops, are saved in private fields that GetModuleOutput
 * later exposes. Post-performance validation checks the mixed-air dry bulb against mode-specific
 * limits for two module types only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Performance.AirStreamPressureLoss;
using QUANOTO.Platform.Performance.Damper;

namespace QUANOTO.Platform.Performance.Module
{
    class ModuleDamperMixing : ModuleBase
    {
        // Connections
        public ModuleConnection ModuleConnectionEnteringOutsideAir { get; set; }
        public ModuleConnection ModuleConnectionEnteringRecirculatedAir { get; set; }
        /// <summary>
        /// If both its dry bulb and wet bulb are set (not NaN), this point replaces the calculated
        /// mix outright. If either is NaN, only the calculated dry bulb, wet bulb and altitude are
        /// written into the leaving point.
        /// </summary>
        public ModuleConnection ModuleConnectionUserDefinedEnteringMixedAir { get; set; }
        public ModuleConnection ModuleConnectionLeavingMixedAir { get; set; }
        /// <summary>
        /// These three fields are written at the end of each CalculatePerformance and read only by
        /// GetModuleOutput. Before the first calculation they are false and zero.
        /// </summary>
        private bool _isReturnAirGreaterPressureDrop;
        private double _pressureDropEconomizer;
        private double _pressureDropCabinet;

        public int QuantityDamperOutsideAir { get; set; }
        public Damper.Damper DamperOutsideAir { get; set; }
        public int QuantityDamperRecirculatedAir { get; set; }
        public Damper.Damper DamperRecirculatedAir { get; set; }
        public Cabinet CabinetOutsideAir { get; set; }
        public Cabinet CabinetRecirculatedAir { get; set; }
        /// <summary>
        /// Total branch flows used for pressure drop. Each damper receives this total divided by
        /// its quantity, while each cabinet receives the full value.
        /// </summary>
        public double RecirculatedAirFlowRateForPressureDrop { get; set; }
        public double OutsideAirFlowRateForPressureDrop { get; set; }

        public ModuleDamperMixing(PerformanceConfiguration config)
            : base(config)
        {
            ModuleConnectionEnteringOutsideAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionEnteringRecirculatedAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionUserDefinedEnteringMixedAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeavingMixedAir = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            // ModuleConnectionLeavingMixedAir is the only connection this constructor marks as
            // Leaving. Post-performance validation relies on that when it reads the first leaving
            // connection.
            ConnectionList = new List<ModuleConnection>(4)
                {ModuleConnectionEnteringOutsideAir, ModuleConnectionEnteringRecirculatedAir, ModuleConnectionLeavingMixedAir, ModuleConnectionUserDefinedEnteringMixedAir};
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // Works on a copy so the entering connection's own air point is not changed by the
            // damper or cabinet.
            var airStreamAfterEnteringOutsideAir = ModuleConnectionEnteringOutsideAir.AirStreamPoint.CopyOf();
            if (PConfig.UseE4AirFlowMethodology)
            {
                // With UseE4AirFlowMethodology on, the branch is switched to a mass-flow basis,
                // using its own standard volumetric flow as the value, before any component sees
                // it.
                airStreamAfterEnteringOutsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.SetMassFlow, airStreamAfterEnteringOutsideAir.StandardVolumetricFlowRate);
            }

            if (DamperOutsideAir != null)
            {
                // Per-damper flow. For example, 4000 total across 2 dampers gives 2000 each. A
                // zero quantity is a double-by-int division, which produces infinity or NaN rather
                // than an exception.
                DamperOutsideAir.AirFlowForPressureDrop = OutsideAirFlowRateForPressureDrop / QuantityDamperOutsideAir;
                DamperOutsideAir.AirStreamEntering = airStreamAfterEnteringOutsideAir.CopyOf();
                DamperOutsideAir.CalculatePerformance(operatingMode);
                // Each stage's leaving air becomes the next stage's entering air, so the cabinet
                // sees the damper's output.
                airStreamAfterEnteringOutsideAir = DamperOutsideAir.AirStreamLeaving.CopyOf();
            }

            if (CabinetOutsideAir != null)
            {
                CabinetOutsideAir.AirFlowRateForPressureDrop = OutsideAirFlowRateForPressureDrop;
                CabinetOutsideAir.AirStreamEntering = airStreamAfterEnteringOutsideAir.CopyOf();
                CabinetOutsideAir.CalculatePerformance(operatingMode);
                airStreamAfterEnteringOutsideAir = CabinetOutsideAir.AirStreamLeaving.CopyOf();
            }

            if (PConfig.UseE4AirFlowMethodology)
            {
                // After the components, the flow is reset by molar flow to the entering
                // connection's standard volumetric flow, so the value carried into the mix is the
                // connection's own flow.
                airStreamAfterEnteringOutsideAir.UpdateFlowRates(AirStreamPointFlowInputOption.SetMolarFlow, ModuleConnectionEnteringOutsideAir.AirStreamPoint.StandardVolumetricFlowRate);
            }

            // The recirculated path follows the same steps as the outside path: optional mass-flow
            // basis, then damper, then cabinet, then a molar-flow reset.
            var airStreamAfterEnteringRecirculatedAir = ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.CopyOf();
            if (PConfig.UseE4AirFlowMethodology)
            {
                airStreamAfterEnteringRecirculatedAir.UpdateFlowRates(AirStreamPointFlowInputOption.SetMassFlow, airStreamAfterEnteringRecirculatedAir.StandardVolumetricFlowRate);
            }

            if (DamperRecirculatedAir != null)
            {
                DamperRecirculatedAir.AirFlowForPressureDrop = RecirculatedAirFlowRateForPressureDrop / QuantityDamperRecirculatedAir;
                DamperRecirculatedAir.AirStreamEntering = airStreamAfterEnteringRecirculatedAir.CopyOf();
                DamperRecirculatedAir.CalculatePerformance(operatingMode);
                airStreamAfterEnteringRecirculatedAir = DamperRecirculatedAir.AirStreamLeaving.CopyOf();
            }

            if (CabinetRecirculatedAir != null)
            {
                CabinetRecirculatedAir.AirFlowRateForPressureDrop = RecirculatedAirFlowRateForPressureDrop;
                CabinetRecirculatedAir.AirStreamEntering = airStreamAfterEnteringRecirculatedAir.CopyOf();
                CabinetRecirculatedAir.CalculatePerformance(operatingMode);
                airStreamAfterEnteringRecirculatedAir = CabinetRecirculatedAir.AirStreamLeaving.CopyOf();
            }

            if (PConfig.UseE4AirFlowMethodology)
            {
                airStreamAfterEnteringRecirculatedAir.UpdateFlowRates(AirStreamPointFlowInputOption.SetMolarFlow, ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.StandardVolumetricFlowRate);
            }

            // There are three cases: no user point, so the calculated mix is used; a user point
            // with a missing dry bulb or wet bulb, so the calculated conditions are used; or a
            // complete user point, which is copied as-is.
            if (ModuleConnectionUserDefinedEnteringMixedAir == null)
            {
                ModuleConnectionLeavingMixedAir.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(airStreamAfterEnteringOutsideAir, airStreamAfterEnteringRecirculatedAir);
            }
            else if (double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.DryBulb) || double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.WetBulb))
            {
                // In this case the existing leaving point object is updated rather than replaced.
                // Any state that UpdateConditions doesn't set keeps the values it already had.
                var temporaryAirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(airStreamAfterEnteringOutsideAir, airStreamAfterEnteringRecirculatedAir);
                ModuleConnectionLeavingMixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputOption.SetDryBulbTemperatureAndWetBulbTemperature, temporaryAirStreamPoint.DryBulb, temporaryAirStreamPoint.WetBulb, temporaryAirStreamPoint.Altitude);
            }
            else
            {
                ModuleConnectionLeavingMixedAir.AirStreamPoint = ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.CopyOf();
            }

            // The flow is set in every case, even when a user point was copied. For example, 2000
            // outside plus 6000 recirculated gives 8000. The sum uses the connection values, not
            // the post-component flows.
            ModuleConnectionLeavingMixedAir.AirStreamPoint.UpdateFlowRates(
                AirStreamPointFlowInputOption.SetMolarFlow,
                ModuleConnectionEnteringOutsideAir.AirStreamPoint.StandardVolumetricFlowRate + ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.StandardVolumetricFlowRate);

            // The outside path is chosen when its pressure is lower, or when it is the only path
            // with flow. A missing damper or cabinet on the chosen path counts as no pressure drop.
            if (airStreamAfterEnteringOutsideAir.RelativePressure < airStreamAfterEnteringRecirculatedAir.RelativePressure || 
                (airStreamAfterEnteringOutsideAir.StandardVolumetricFlowRate > 0 && airStreamAfterEnteringRecirculatedAir.StandardVolumetricFlowRate <= 0))
            {
                // Example: outside at -0.30 and recirculated at -0.20 chooses the outside path.
                // UseReturnAirPath is then false, and the reported drops come from the outside
                // damper and cabinet.
                _isReturnAirGreaterPressureDrop = false;
                _pressureDropEconomizer = DamperOutsideAir?.PressureDropAirSide_inwg ?? 0;
                _pressureDropCabinet = CabinetOutsideAir?.PressureDropAirSide_inwg ?? 0;
            }
            else
            {
                _isReturnAirGreaterPressureDrop = true;
                _pressureDropEconomizer = DamperRecirculatedAir?.PressureDropAirSide_inwg ?? 0;
                _pressureDropCabinet = CabinetRecirculatedAir?.PressureDropAirSide_inwg ?? 0;
            }

            // Only a branch with positive flow can pull the mixed pressure down, so a closed
            // branch's pressure is ignored. The result is the lowest of the flowing branches'
            // pressures and the value the leaving point already held.
            if (airStreamAfterEnteringOutsideAir.StandardVolumetricFlowRate > 0)
            {
                ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure = Math.Min(airStreamAfterEnteringOutsideAir.RelativePressure, ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure);
            }

            if (airStreamAfterEnteringRecirculatedAir.StandardVolumetricFlowRate > 0)
            {
                ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure = Math.Min(airStreamAfterEnteringRecirculatedAir.RelativePressure, ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure);
            }
        }

        /// <summary>
        /// Only the dampers are pre-validated, not the cabinets. Outside-air results come first,
        /// then recirculated results. A missing damper contributes an empty list.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var resultOutdoorAir = DamperOutsideAir?.RunPrePerformanceValidation(fs, dao) ?? new List<ValidationResult>();
            var resultRecirculatedAir = DamperRecirculatedAir?.RunPrePerformanceValidation(fs, dao) ?? new List<ValidationResult>();

            var result = new List<ValidationResult>(resultOutdoorAir.Count + resultRecirculatedAir.Count);
            result.AddRange(resultOutdoorAir);
            result.AddRange(resultRecirculatedAir);
            return result;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var groupValidation = new ValidationGroup();
            // The mixed-air dry-bulb limit checks apply only to these two module types. Damper
            // post-validation below runs for every type.
            if (ModuleTypeIdentifier == ModuleTypeEnum.CoolingEvaporatorMixingAir ||
                ModuleTypeIdentifier == ModuleTypeEnum.CoolingEvaporatorMixingAirLowFlow)
            {
                var operatingCondition = OperatingConditionName.MixedAirDryBulb;

                var outsideAirDesignConditionName = OperatingMode.ToString();
                // The dry bulb is read in °F from the first leaving connection, which is the
                // mixed-air connection set in CalculatePerformance.
                var leavingDryBulb = LeavingConnections.First().AirStreamPoint.DryBulb_F;
                var limits = dao.GetModelInputLimits(fs);

                double? limitMax = null; double? limitMin = null;
                // Cooling modes use the cooling limits. Heating modes use the heating limits and
                // also change the condition name, which alters both the validation key and the
                // reported condition.
                switch (OperatingMode)
                {
                    case UnitOperationMode.CoolingMin:
                    case UnitOperationMode.CoolingNominal:
                        limitMax = limits.MixedAirCoolingDryBulbMax;
                        limitMin = limits.MixedAirCoolingDryBulbMin;
                        break;
                    case UnitOperationMode.StandardHeating:
                    case UnitOperationMode.StandardHeatingMaximum:
                    case UnitOperationMode.HighHeat:
                    case UnitOperationMode.SuperHeat:
                        limitMax = limits.MixedAirHeatingDryBulbMax;
                        limitMin = limits.MixedAirHeatingDryBulbMin;
                        operatingCondition = OperatingConditionName.MixedAirGasHeatOffDryBulb;
                        break;
                    // For these modes, and any mode not listed, both limits stay null and the
                    // condition stays MixedAirDryBulb.
                    case UnitOperationMode.ElectricHeat:
                    case UnitOperationMode.DehumidificationMode:
                        break;
                    default:
                        break;
                }

                // The mode name is lowercased as it stands, so CoolingNominal appears in the
                // message as "coolingnominal".
                groupValidation.AddValidationResults(ValidationUtility.ValidateMinimumValue($"ValidateSpecificInput.{operatingCondition}", limitMin, leavingDryBulb, 
                    $"The {outsideAirDesignConditionName.ToLower()} mode mixed air dry bulb of {leavingDryBulb:f1} °F is below the minimum value of {limitMin:f1} °F.", operatingCondition));
                groupValidation.AddValidationResults(ValidationUtility.ValidateMaximumValue($"ValidateSpecificInput.{operatingCondition}", limitMax, leavingDryBulb,
                    $"The {outsideAirDesignConditionName.ToLower()} mode mixed air dry bulb of {leavingDryBulb:f1} °F is above the maximum value of {limitMax:f1} °F.", operatingCondition));
            }

            groupValidation.AddValidationResults(DamperOutsideAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>());
            groupValidation.AddValidationResults(DamperRecirculatedAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>());

            return groupValidation.ValidationResults;
        }

        public override ModuleOutput GetModuleOutput()
        {
            var moduleOutput = ModuleUtility.ConvertToOutput<ModuleDamperMixingOutput>(this);
            // A null damper or cabinet remains null in the output instead of being converted.
            moduleOutput.DamperOutsideAir = DamperOutsideAir == null ? null : ModuleUtility.ConvertToOutput(DamperOutsideAir);
            moduleOutput.DamperRecirculatedAir = DamperRecirculatedAir == null ? null : ModuleUtility.ConvertToOutput(DamperRecirculatedAir);
            moduleOutput.CabinetOutsideAir = CabinetOutsideAir == null ? null : ModuleUtility.ConvertToOutput(CabinetOutsideAir);
            moduleOutput.CabinetRecirculatedAir = CabinetRecirculatedAir == null ? null : ModuleUtility.ConvertToOutput(CabinetRecirculatedAir);
            moduleOutput.AirStream1Entering = ModuleConnectionEnteringOutsideAir.AirStreamPoint.ConvertToOutput();
            moduleOutput.AirStream2Entering = ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.ConvertToOutput();
            moduleOutput.AirStreamLeaving = ModuleConnectionLeavingMixedAir.AirStreamPoint.ConvertToOutput();
            // UseReturnAirPath is true when the recirculated path was chosen. All three values
            // come from the most recent CalculatePerformance.
            moduleOutput.UseReturnAirPath = _isReturnAirGreaterPressureDrop;
            moduleOutput.PressureDropEconomizer = _pressureDropEconomizer;
            moduleOutput.PressureDropCabinet = _pressureDropCabinet;

            return moduleOutput;
        }
    }
}
