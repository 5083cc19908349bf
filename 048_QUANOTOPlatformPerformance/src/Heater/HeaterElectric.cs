/*
 * Models an electric heater that adds heat at constant moisture content. The constructor loads
 * ratings, stages, pressure-drop coefficients and feature codes, then applies auxiliary staging.
 * When the heater is active, CalculatePerformance turns the kW OperatingCapacity into an enthalpy
 * rise to find the leaving air; when it is inactive, the entering air is copied. Both paths
 * subtract a flow-based pressure drop from relative pressure. Post-performance checks go to
 * ValidationService, and pre-performance validation returns an empty list.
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
    internal class HeaterElectric : HeaterBase
    {
        /// <summary>
        /// Polynomial coefficients in powers of standard airflow at altitude, index 0 being the
        /// constant term; Load replaces this list with three entries.
        /// </summary>
        public List<double> CoefficientsPressureDrop { get; set; } = new List<double>();

        /// <summary>
        /// Load later overwrites HeaterType with the definition's own value, so the stored type
        /// comes from the data.
        /// </summary>
        public HeaterElectric(HeaterDefinition heaterData, HeaterSelectionMaster featureData, double? temperatureEnteringMaximum, double? temperatureLeavingMaximum)
        {
            this.HeaterType = HeaterType.Electric;
            this.Load(heaterData, featureData, temperatureEnteringMaximum, temperatureLeavingMaximum);
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            this.OperatingMode = operatingMode;
            if (this.IsComponentActive)
            {
                this.CalculatePerformanceComponentOn();
            }
            else
            {
                this.CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// Expects AirStreamEntering to be set and OperatingCapacity to be in kW. Example: 10 kW
        /// into 5000 lb/hr gives 10 × 3412.14 / 5000 ≈ 6.82 Btu/lb added to the entering enthalpy.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // Calculate enthalpy rise and leaving enthalpy
            // Btu/hr = kW * 1000W/1kW * 3.412141285851795
            // Equation is: EnthalpyRise [Btu/lb] = Capacity_BTUHR / MD [lb/hr]
            double enthalpyRise_BtuLb = (this.OperatingCapacity * 3412.141285851795) / this.AirStreamEntering.MassFlowRate;

            // Btu/lb
            double enthalpyLeaving = enthalpyRise_BtuLb + this.AirStreamEntering.Enthalpy;
            // Zero or negative capacity skips the psychrometric solve and copies the stream, so
            // TemperatureRise below comes out as zero.
            if (enthalpyRise_BtuLb <= 0)
            {
                // No heat added, air stream is unchanged
                this.AirStreamLeaving = this.AirStreamEntering.CopyOf();
            }
            else
            {
                try
                {
                    // Calculate Leaving Air Conditions using the leaving enthalpy
                    // On a psychrometric chart, this is following the constant humidity line to the leaving enthalpy
                    this.AirStreamLeaving = new AirStreamPoint(
                        AirStreamPointFlowInputOption.MassFlowRate_lbhr,
                        this.AirStreamEntering.MassFlowRate,
                        PsychrometricInputOption.Enthalpy_btulb,
                        this.AirStreamEntering.Grains,
                        enthalpyLeaving,
                        this.AirStreamEntering.Altitude);
                }
                catch (Exception)
                {
                    // If solving from enthalpy and grains throws, the leaving point falls back to
                    // a fixed dry bulb of 380 with the entering grains and mass flow, and the
                    // calculation goes on.
                    this.AirStreamLeaving = new AirStreamPoint(
                        AirStreamPointFlowInputOption.MassFlowRate_lbhr,
                        this.AirStreamEntering.MassFlowRate,
                        PsychrometricInputOption.DryBulb_Grains,
                        380,
                        this.AirStreamEntering.Grains,
                        this.AirStreamEntering.Altitude);
                }
            }

            // Determine estimated heater pressure drop based on air flow rate
            this.PressureDropSet();

            // Define AirStreamPoint properties related to heater
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;
            // The rise is read from the solved leaving state, not from capacity, so it reflects
            // the fallback point when that path was taken.
            this.TemperatureRise = this.AirStreamLeaving.DryBulb - this.AirStreamEntering.DryBulb;
        }

        /// <summary>
        /// An inactive heater still charges its pressure drop to the stream even though it adds no
        /// heat.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // Initialize the entering and leaving to have the same temp rise and conditions
            this.AirStreamLeaving = this.AirStreamEntering.CopyOf();

            // Determine estimated heater pressure drop based on air flow rate
            this.PressureDropSet();

            // Define AirStreamPoint properties related to heater
            this.TemperatureRise = 0;
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Evaluates PD0 + PD1·Q + PD2·Q², where Q is the entering standard flow at altitude, with
        /// a floor of 0.02 in. w.g. Example: coefficients 0.01, 0.00001 and 0 at 2000 cfm give 0.01
        /// + 0.02 = 0.03. All-zero coefficients give the 0.02 floor.
        /// </summary>
        private void PressureDropSet()
        {
            double airsidePd = 0;
            for (int i = 0; i < this.CoefficientsPressureDrop.Count; i++)
            {
                airsidePd += this.CoefficientsPressureDrop[i] * Math.Pow(this.AirStreamEntering.StandardVolumetricFlowRateAtAltitude, i);
            }

            airsidePd = Math.Max(airsidePd, 0.02);
            this.PressureDropAirSide_inwg = airsidePd;
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.ValidateHeaterPostPerformance(this, fs, dao);
        }

        /// <summary>
        /// UpdateAuxStaging must stay last because it reads NumberOfStages and the auxiliary
        /// feature codes set above it.
        /// </summary>
        private void Load(HeaterDefinition heaterData, HeaterSelectionMaster featureData, double? temperatureEnteringMaximum, double? temperatureLeavingMaximum)
        {
            this.Model = heaterData.HeaterModel;
            string description;
            // A stage count of 0 means modulating and -1 means no suffix; any other count is
            // named. So 20 kW with 2 stages shows "20 kW - 2 Stage", and with -1 it shows "20 kW "
            // with a trailing space.
            if (heaterData.NumberOfStages == 0)
            {
                // Modulating
                description = "- Mod";
            }
            else if (heaterData.NumberOfStages == -1)
            {
                // No description, only one stage
                description = string.Empty;
            }
            else
            {
                description = string.Format("- {0} Stage", heaterData.NumberOfStages);
            }
            this.DisplayedHeaterModel = $"{heaterData.Input} kW {description}";
            this.HeaterType = heaterData.HeaterType;
            this.CapacityUnits = Units.kW;
            this.CapacityInput = heaterData.Input;
            this.CapacityOutput = heaterData.Output;
            this.OperatingCapacity = heaterData.Output;
            this.NumberOfStages = heaterData.NumberOfStages;
            this.OpeningArea_ft2 = heaterData.OpeningArea_ft2;
            // A null list is replaced with an empty string on the definition object itself so
            // Split can run. "5;10;" parses to [5, 10], blank entries are dropped, and a
            // non-numeric entry makes double.Parse throw.
            heaterData.StageCapacities = heaterData.StageCapacities ?? string.Empty;
            this.StageCapacities = heaterData.StageCapacities.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).Select(double.Parse).ToList();
            this.MaximumTurnDownRatio = heaterData.MaxTurnDown;
            // Missing coefficients become zero, so a definition with no pressure-drop data ends at
            // the 0.02 floor.
            this.CoefficientsPressureDrop = new List<double>(3)
            {
                heaterData.PD0 ?? 0,
                heaterData.PD1 ?? 0,
                heaterData.PD2 ?? 0,
            };
            this.TemperatureRiseLimitMinimum = heaterData.MinTempRise_dF;
            this.TemperatureRiseLimitMaximum = heaterData.MaxTempRise_dF;
            this.FeatureCode1 = featureData.FeatureCode1;
            this.FeatureValue1 = featureData.FeatureValue1;
            this.FeatureCode2 = featureData.FeatureCode2;
            this.FeatureValue2 = featureData.FeatureValue2;
            this.FeatureCode3 = featureData.FeatureCode3;
            this.FeatureValue3 = featureData.FeatureValue3;
            this.FeatureCodeHeatStage = featureData.FeatureCodeHeatStage;
            this.FeatureValueHeatStage = featureData.FeatureValueHeatStage;
            this.FeatureCodeAuxiliaryHeat1 = featureData.FeatureCodeAuxiliaryHeat1;
            this.FeatureValueAuxiliaryHeat1 = featureData.FeatureValueAuxiliaryHeat1;
            this.FeatureCodeAuxiliaryHeat2 = featureData.FeatureCodeAuxiliaryHeat2;
            this.FeatureValueAuxiliaryHeat2 = featureData.FeatureValueAuxiliaryHeat2;
            this.IsAuxiliaryHeaterOnly = featureData.IsAuxiliaryHeaterOnly;

            this.TemperatureEnteringMaximum = temperatureEnteringMaximum;
            this.TemperatureLeavingMaximum = temperatureLeavingMaximum;

            this.UpdateAuxStaging(featureData, this);
        }

        public override string ToString()
        {
            return $"Type: Electric, Model: {this.Model}, Stages: {this.NumberOfStages}, IsAuxOnly: {this.IsAuxiliaryHeaterOnly}";
        }
    }
}
