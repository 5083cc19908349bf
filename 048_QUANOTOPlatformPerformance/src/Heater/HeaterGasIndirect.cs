/*
 * Calculates an indirect gas-fired heater's effect on one air stream. Load copies ratings,
 * staging, pressure-drop coefficients and feature codes from the database rows. When the heater is
 * active, capacities are derated for altitude and the operating capacity is capped at the derated
 * output. That capacity becomes an enthalpy rise that builds a new leaving point at the same
 * moisture. When inactive, the leaving point is a copy of the entering one. Both paths apply the
 * same flow-based pressure drop, which never falls below 0.02.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.EngineeringConstants;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Heater
{
    internal class HeaterGasIndirect : HeaterBase
    {
        /// <summary>
        /// Entry i multiplies the flow raised to the i-th power; Load supplies three entries.
        /// </summary>
        public List<double> CoefficientsPressureDrop { get; set; } = new List<double>();
        public double CapacityInputNominal_MBH { get; set; }
        public double CapacityOutputNominal_MBH { get; set; }

        /// <summary>
        /// Creates a new instance of the HeaterGasIndirect class.
        /// </summary>
        /// <param name="heaterData">Heater information retrieved from the database in the form of HeaterDefinition.</param>
        public HeaterGasIndirect(HeaterDefinition heaterData, HeaterSelectionMaster featureData) : base()
        {
            HeaterType = HeaterType.IndirectFiredGasHeater;
            // Load replaces the HeaterType set just above with the value from heaterData.
            Load(heaterData, featureData);
        }

        /// <summary>
        /// Starts the performance calculation for each component of the heater.
        /// </summary>
        /// <param name="operatingMode">A UnitOperationMode enum representing the starting UnitOperationMode.</param>
        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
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
        /// Performance when the heater is ON
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            //a. Correct for altitude effects
            //  i. Capacity
            double altitudeAdjustmentRatio = 1;
            // Below 2000 the ratio stays 1 and nominal capacities are kept.
            if (AirStreamEntering.Altitude >= 2000)
            {
                altitudeAdjustmentRatio = AirStreamEntering.AltitudeAdjustmentRatio;
            }

            // Example: nominal output 100 with a ratio of 0.92 gives 92.0; both results are
            // rounded to one decimal.
            CapacityOutput = Math.Round(CapacityOutputNominal_MBH * altitudeAdjustmentRatio, 1);
            CapacityInput = Math.Round(CapacityInputNominal_MBH * altitudeAdjustmentRatio, 1);

            if (OperatingCapacity > CapacityOutput)
            {
                // This overwrites OperatingCapacity itself, so the capped value carries into later
                // calculations.
                OperatingCapacity = CapacityOutput;
            }

            // Example: 92 MBH times 1000 over a mass flow of 4600 gives a rise of 20, added to the
            // entering enthalpy.
            double enthalpyChange = (OperatingCapacity * 1000) / AirStreamEntering.MassFlowRate;
            double enthalpy = enthalpyChange + AirStreamEntering.Enthalpy;

            // Zero or negative operating capacity adds no heat, so the entering point is copied
            // unchanged.
            if (enthalpyChange <= 0)
            {
                AirStreamLeaving = AirStreamEntering.CopyOf();
            }
            else
            {
                // Entering grains and altitude are reused, so moisture content stays fixed while
                // enthalpy rises.
                AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInputOption.StandardVolumetricFlowRate,
                    AirStreamEntering.MassFlowRate, PsychrometricInputOption.EnthalpyQuantityBased,
                    AirStreamEntering.Grains, enthalpy, AirStreamEntering.Altitude);
            }

            PressureDropSet();
            AirStreamLeaving.RelativePressure = AirStreamEntering.RelativePressure - PressureDropAirSide_inwg;
            // Only the active path updates TemperatureRise; the inactive path leaves its previous
            // value.
            TemperatureRise = AirStreamLeaving.DryBulb - AirStreamEntering.DryBulb;
        }

        /// <summary>
        /// Performance when the heater is OFF
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            AirStreamLeaving = AirStreamEntering.CopyOf();
            PressureDropSet();
            AirStreamLeaving.RelativePressure = AirStreamEntering.RelativePressure - PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Sums c_i × Q^i, with Q the entering standard flow at altitude, then floors the result at
        /// 0.02: [0, 0, 0.00000001] at Q = 1000 gives 0.01, raised to 0.02; an empty list also
        /// gives 0.02.
        /// </summary>
        private void PressureDropSet()
        {
            double dp = 0;
            for (int i = 0; i < CoefficientsPressureDrop.Count; i++)
            {
                dp = dp + CoefficientsPressureDrop[i] * Math.Pow(AirStreamEntering.StandardVolumetricFlowRateAtAltitude, i);
            }

            dp = Math.Max(dp, 0.02);

            PressureDropAirSide_inwg = dp;
        }

        private void Load(HeaterDefinition heaterData, HeaterSelectionMaster featureData)
        {
            Model = heaterData.HeaterModel;
            HeaterType = heaterData.HeaterType;

            string modType;

            // Builds the label suffix: 0 stages gives "- Mod", −1 gives nothing (leaving a
            // trailing space), and other counts give e.g. "400 MBH - 2 Stage" for Input 400 with 2
            // stages.
            if (heaterData.NumberOfStages == 0)
            {
                modType = "- Mod";
            }
            else if (heaterData.NumberOfStages == -1)
            {
                modType = "";
            }
            else
            {
                modType = $"- {heaterData.NumberOfStages} Stage";
            }

            DisplayedHeaterModel = $"{heaterData.Input} MBH {modType}";
            CapacityUnits = Units.MBH;

            CapacityInputNominal_MBH = heaterData.Input;
            CapacityOutputNominal_MBH = heaterData.Output;
            // Until the first calculation, actual capacities and the operating capacity equal the
            // nominal ratings.
            CapacityInput = heaterData.Input;
            CapacityOutput = heaterData.Output;
            OperatingCapacity = heaterData.Output;
            NumberOfStages = heaterData.NumberOfStages;
            // A null string is replaced on heaterData itself, so the caller's object changes too.
            heaterData.StageCapacities = heaterData.StageCapacities ?? string.Empty;
            // Splits on ';', drops blank parts and parses the rest with double.Parse under the
            // current culture, e.g. "100;200;" gives [100, 200]; a non-numeric part throws
            // FormatException.
            StageCapacities = heaterData.StageCapacities.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).Select(double.Parse).ToList();

            MaximumTurnDownRatio = heaterData.MaxTurnDown;
            // Missing coefficients count as 0; with all three missing, the drop falls to the 0.02
            // floor.
            CoefficientsPressureDrop = new List<double> { heaterData.PD0 ?? 0, heaterData.PD1 ?? 0, heaterData.PD2 ?? 0 };

            TemperatureRiseLimitMinimum = heaterData.MinTempRise_dF;
            TemperatureRiseLimitMaximum = heaterData.MaxTempRise_dF;

            FeatureCode1 = featureData.FeatureCode1;
            FeatureValue1 = featureData.FeatureValue1;

            FeatureCode2 = featureData.FeatureCode2;
            FeatureValue2 = featureData.FeatureValue2;

            FeatureCode3 = featureData.FeatureCode3;
            FeatureValue3 = featureData.FeatureValue3;

            FeatureCodeHeatStage = featureData.FeatureCodeHeatStage;
            FeatureValueHeatStage = featureData.FeatureValueHeatStage;

            FeatureCodeAuxiliaryHeat1 = featureData.FeatureCodeAuxiliaryHeat1;
            FeatureValueAuxiliaryHeat1 = featureData.FeatureValueAuxiliaryHeat1;

            FeatureCodeAuxiliaryHeat2 = featureData.FeatureCodeAuxiliaryHeat2;
            FeatureValueAuxiliaryHeat2 = featureData.FeatureValueAuxiliaryHeat2;

            IsAuxiliaryHeaterOnly = featureData.IsAuxiliaryHeaterOnly;

            OpeningArea_ft2 = heaterData.OpeningArea_ft2;

            // Runs last, after every feature code and value has been copied onto this heater.
            UpdateAuxStaging(featureData, this);
        }

        public override string ToString()
        {
            return $"Type: Indirect Gas, Model: {Model}, Stages: {NumberOfStages}, IsAuxOnly: {IsAuxiliaryHeaterOnly}";
        }
    }
}
