/*
 * Holds the state and shared helpers for heater models that act on one air stream. Derived classes
 * load identity, capacity, limit and feature fields from definitions. Their CalculatePerformance
 * stores OperatingMode and then reads IsComponentActive to choose an on or off calculation, which
 * fills AirStreamLeaving, TemperatureRise and the air-side pressure drop. SetModulatingCapacity
 * can replace OperatingCapacity with the output needed to reach a target dry bulb, and the next
 * performance calculation uses that value. UpdateAuxStaging rewrites auxiliary feature values from
 * a staging matrix keyed by stage count, so it must run after NumberOfStages and the auxiliary
 * feature codes are loaded.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.EngineeringConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Heater
{
    internal abstract class HeaterBase : IHeater, IComponentOneAirStream, IComponent
    {
        public string Model { get; internal set; }
        internal HeaterType HeaterType { get; set; }
        public string DisplayedHeaterModel { get; internal set; }
        public string MaximumTurnDownRatio { get; internal set; }
        public int? NumberOfStages { get; internal set; }
        public List<double> StageCapacities { get; internal set; }
        public double TemperatureRise { get; internal set; }
        public double TemperatureRiseLimitMinimum { get; internal set; }
        public double TemperatureRiseLimitMaximum { get; internal set; }
        public double? TemperatureEnteringMaximum { get; internal set; }
        public double? TemperatureLeavingMaximum { get; internal set; }
        public Units CapacityUnits { get; internal set; }
        public double OperatingCapacity { get; set; }
        public double CapacityInput { get; internal set; }
        public double CapacityOutput { get; internal set; }
        public string FeatureCode1 { get; internal set; }
        public string FeatureValue1 { get; internal set; }
        public string FeatureCode2 { get; internal set; }
        public string FeatureValue2 { get; internal set; }
        public string FeatureCode3 { get; internal set; }
        public string FeatureValue3 { get; internal set; }
        public string FeatureCodeHeatStage { get; internal set; }
        public string FeatureValueHeatStage { get; internal set; }
        public string FeatureCodeAuxiliaryHeat1 { get; internal set; }
        public string FeatureValueAuxiliaryHeat1 { get; internal set; }
        public string FeatureCodeAuxiliaryHeat2 { get; internal set; }
        public string FeatureValueAuxiliaryHeat2 { get; internal set; }
        /// <summary>
        /// Each HasFeature flag is true only when both the code and the value of its pair are
        /// non-blank, so a code with an empty value counts as no feature.
        /// </summary>
        public bool HasFeature1 => !string.IsNullOrWhiteSpace(this.FeatureCode1) && !string.IsNullOrWhiteSpace(this.FeatureValue1);
        public bool HasFeature2 => !string.IsNullOrWhiteSpace(this.FeatureCode2) && !string.IsNullOrWhiteSpace(this.FeatureValue2);
        public bool HasFeature3 => !string.IsNullOrWhiteSpace(this.FeatureCode3) && !string.IsNullOrWhiteSpace(this.FeatureValue3);
        public bool HasFeatureHeatStage => !string.IsNullOrWhiteSpace(this.FeatureCodeHeatStage) && !string.IsNullOrWhiteSpace(this.FeatureValueHeatStage);
        public bool HasFeatureAuxiliaryHeat1 => !string.IsNullOrWhiteSpace(this.FeatureCodeAuxiliaryHeat1) && !string.IsNullOrWhiteSpace(this.FeatureValueAuxiliaryHeat1);
        public bool HasFeatureAuxiliaryHeat2 => !string.IsNullOrWhiteSpace(this.FeatureCodeAuxiliaryHeat2) && !string.IsNullOrWhiteSpace(this.FeatureValueAuxiliaryHeat2);
        public bool IsAuxiliaryHeaterOnly { get; internal set; }
        public double OpeningArea_ft2 { get; internal set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; internal set; }
        public double PressureDropAirSide_inwg { get; internal set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; internal set; }

        /// <summary>
        /// Tests the mode stored by the last CalculatePerformance call against the modes this
        /// heater serves, with UnitOperationMode treated as bit flags; before any call
        /// OperatingMode holds its default value.
        /// </summary>
        public bool IsComponentActive => this.ActiveModesOfOperation.HasFlag(this.OperatingMode);

        public abstract void CalculatePerformance(UnitOperationMode operatingMode);
        /// <summary>
        /// Finds the capacity that heats the entering air to desiredDryBulb at constant humidity
        /// ratio. Mass flow times the enthalpy difference gives Btu/hr, which is converted to
        /// outputUnits and clamped between zero and CapacityOutput. Example: 10000 lb/hr with a 5
        /// Btu/lb rise is 50000 Btu/hr, about 14.65 kW, which a heater with a 10 kW output caps at
        /// 10. A target below the entering temperature gives zero. The clamp compares the converted
        /// value with CapacityOutput as stored, so outputUnits must be the heater's CapacityUnits
        /// for it to hold.
        /// </summary>
        public void SetModulatingCapacity(double desiredDryBulb, Units outputUnits)
        {
            PsychrometricPoint desiredOutletPoint = new PsychrometricPoint(
                                PsychrometricInputOption.DryBulbHumidityRatio,
                                desiredDryBulb,
                                this.AirStreamEntering.HumidityRatio,
                                this.AirStreamEntering.Altitude);
            double desiredCapacity_BtuHR = this.AirStreamEntering.MassFlowRate *
                (desiredOutletPoint.Enthalpy - this.AirStreamEntering.Enthalpy);
            this.OperatingCapacity = Platform.EngineeringConstants.UnitConversions.ConvertUnits(desiredCapacity_BtuHR,
                Units.BTU_hr,
                outputUnits,
                UnitType.Power);
            this.OperatingCapacity = Math.Max(0, Math.Min(this.OperatingCapacity, this.CapacityOutput));
        }

        /// <summary>
        /// Picks the staging matrix whose key equals the stage count as text, with a null count
        /// used as "99". Its compressor staging value goes into each auxiliary heat slot whose
        /// feature code matches, and both slots can change. No matrices or no match leaves the
        /// values unchanged, and two matching keys make SingleOrDefault throw. The method works on
        /// the heater argument, not on this instance.
        /// </summary>
        internal void UpdateAuxStaging(HeaterSelectionMaster featureData, HeaterBase heater)
        {
            if (featureData.AuxStagingMatrices != null && featureData.AuxStagingMatrices.Any())
            {
                var auxStagingData = featureData.AuxStagingMatrices.SingleOrDefault(m => m.AuxStagingKey == heater.NumberOfStages.GetValueOrDefault(99).ToString());
                if (auxStagingData != null)
                {
                    if (heater.FeatureCodeAuxiliaryHeat1 == auxStagingData.CompressorStagingFeatureCode)
                    {
                        heater.FeatureValueAuxiliaryHeat1 = auxStagingData.CompressorStagingFeatureValue;
                    }

                    if (heater.FeatureCodeAuxiliaryHeat2 == auxStagingData.CompressorStagingFeatureCode)
                    {
                        heater.FeatureValueAuxiliaryHeat2 = auxStagingData.CompressorStagingFeatureValue;
                    }
                }
            }
        }

        public abstract List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);
        public abstract List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao);
    }
}
