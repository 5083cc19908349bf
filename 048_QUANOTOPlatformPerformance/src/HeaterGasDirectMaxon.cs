/*
 * Models a direct-fired gas burner whose combustion products enter the air stream. The constructor
 * picks heating values and water yield per pound of fuel, then derives output from input using the
 * low-to-high heating value ratio. Each run sizes the burner opening from the target pressure drop
 * and airflow, then computes capacity, fuel burn, added moisture, the leaving condition and the
 * pressure drop. After performance, profile height is checked against its maximum, and
 * ConvertToOutput reports the sizing plus a minimum airflow derived from the opening area.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class HeaterGasDirectMaxon : Heater
    {
        internal readonly DirectFireHeaterApplication DirectFireApplication;
        internal readonly double PressureDropTarget_inwg;
        internal readonly double BurnerLength_ft;

        internal double BurnerProfileArea_in2;
        internal double BurnerProfileWidth_in;
        internal double BurnerProfileHeight_in;
        internal readonly double BurnerProfileHeightMax_in;

        internal readonly HeaterFuelType Fuel;
        internal readonly double FuelEnthalpyLow_btuLBM;
        internal readonly double FuelEnthalpyHigh_btuLBM;

        internal readonly double WaterPerPoundFuel_lbmLBM;
        internal readonly double FuelCapacityRatio;

        internal readonly double CapacityNominalInput_MBH;
        internal readonly double CapacityNominalMaxOutput_MBH;

        internal HeaterGasDirectMaxon(HeaterDirectFireDefinition data, HeaterSelectionMaster master, DirectFireHeaterApplication application, HeaterPosition position)
            : base(data, master, position)
        {
            DirectFireApplication = application;
            // Any fuel other than natural gas or propane throws NotImplementedException from the
            // switch below, so construction fails.
            Fuel = data.Fuel;

            // These values come from hardcoded curve fits.
            (FuelEnthalpyHigh_btuLBM, FuelEnthalpyLow_btuLBM, WaterPerPoundFuel_lbmLBM) = Fuel switch
            {
                HeaterFuelType.NaturalGas => (23600.0, 21712.0, 2.013),
                HeaterFuelType.Propane => (21669.0, 19937.0, 1.634),
                _ => throw new NotImplementedException($"The fuel type '{Fuel}' is not supported in direct-fired gas heater calculation.")
            };
            // Example for natural gas: 21712 / 23600 ≈ 0.92, so a 1000 MBH input yields about 920
            // MBH output.
            FuelCapacityRatio = FuelEnthalpyLow_btuLBM / FuelEnthalpyHigh_btuLBM;

            // The nominal input and the starting CapacityInput both come from the definition's
            // maximum input. The nominal values stay fixed, while CapacityInput and CapacityOutput
            // are overwritten on each run.
            CapacityInput = CapacityNominalInput_MBH = data.MaxCapacityInput_MBH;
            CapacityOutput = CapacityNominalMaxOutput_MBH = CapacityInput * FuelCapacityRatio;

            BurnerProfileHeightMax_in = data.MaxProfileHeight_in;
            BurnerLength_ft = data.BurnerLength_ft;

            PressureDropTarget_inwg = data.PressureDropTarget_inwg;
        }

        protected override void CalculatePerformanceComponentOn()
        {
            // Calculate burner profile size
            CalculateProfileArea(BurnerLength_ft, AirStreamEntering.Airflow_SCFM, out BurnerProfileArea_in2, out BurnerProfileWidth_in, out BurnerProfileHeight_in);

            // Calculate heating
            AirStreamPoint mixedAir = CalculatePerformance();

            // Update turndown ratio
            double turnDownScfm = CapacityOperating / BurnerLength_ft / 50.0;
            // Example: an operating capacity of 1000 on a 5 ft burner gives 1000 / 5 / 50 = 4,
            // reported as "4:1"; fractions are dropped.
            MaximumTurnDownRatio = $"{Math.Floor(turnDownScfm)}:1";

            // Determine the air stream leaving
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.DryBulb_Grains, mixedAir.DryBulb_F, mixedAir.Grains_grainsLBM, AirStreamLeaving.Altitude_ft);

            // Calculate pressure drop
            CalculatePressureDrop();

            // Update leaving air stream
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
        }
        /// <summary>
        /// Sets CapacityOperating, CapacityInput, CapacityOutput and TemperatureRise_dF as side
        /// effects, and returns the air after heat and combustion water are added.
        /// </summary>
        private AirStreamPoint CalculatePerformance()
        {
            // Determine capacity based on desired temp and modulation control type
            double maxHeatingCapacity_MBH = CapacityNominalInput_MBH * FuelCapacityRatio;
            if (ModulateToDesiredTemperature && TemperatureLeavingSetPoint_F is double setpoint)
            {
                CapacityOperating = CalculateModulatingCapacity(setpoint);
                CapacityOperating = Math.Min(CapacityOperating, maxHeatingCapacity_MBH);
            }
            else
            {
                CapacityOperating = maxHeatingCapacity_MBH;
            }

            // Convert capacity to Btu/hr and determine fuel consumption based on heat of combustion
            double maxHeatingCapacity_BtuHOUR = UnitConversions.ConvertUnits(CapacityOperating, CapacityUnits, Units.BTUHOUR, UnitType.POWER); // Converts to Btu/hr so we can work with it
            // Dividing by the high heating value and then by the ratio equals dividing by the low
            // heating value. Example: 1,000,000 Btu/h of natural gas needs 1,000,000 / 21712 ≈
            // 46.1 lbm/h of fuel.
            double fuel_lbmHOUR = maxHeatingCapacity_BtuHOUR / FuelEnthalpyHigh_btuLBM / FuelCapacityRatio;

            // Set input and output capacity
            CapacityInput = UnitConversions.ConvertUnits(maxHeatingCapacity_BtuHOUR / FuelCapacityRatio, Units.BTUHOUR, CapacityUnits, UnitType.POWER);
            CapacityOutput = UnitConversions.ConvertUnits(maxHeatingCapacity_BtuHOUR, Units.BTUHOUR, CapacityUnits, UnitType.POWER);

            // Determine moisture added based on fuel burn
            double waterAdded_lbmHOUR = WaterPerPoundFuel_lbmLBM * fuel_lbmHOUR;
            // Example: 46.1 lbm/h of natural gas forms about 2.013 × 46.1 ≈ 92.8 lbm/h of water;
            // spread over 50,000 lbm/h of air, that adds about 0.00186 lbm per lbm.
            double waterAdded_lbmLBM = waterAdded_lbmHOUR / AirStreamEntering.MassFlow_lbmHOUR;
            double humidityRatio_lbmLBM = AirStreamEntering.HumidityRatio_lbmLBM + waterAdded_lbmLBM;

            // Determine delta T
            TemperatureRise_dF = maxHeatingCapacity_BtuHOUR / AirStreamEntering.SpecificHeat_btuLBMR / AirStreamEntering.MassFlow_lbmHOUR;

            // Determine leaving condition
            AirStreamPoint mixedAir = new AirStreamPoint(AirStreamEntering);
            // When the estimated leaving dry bulb reaches 350 or more, mixedAir remains a copy of
            // the entering air and the sensible-heat estimate of the rise stands.
            if (AirStreamEntering.DryBulb_F + TemperatureRise_dF < 350)
            {
                // Temperature below overtemp so we didn't need to switch
                double enthalpy_btuLBM = (maxHeatingCapacity_BtuHOUR / AirStreamEntering.MassFlow_lbmHOUR) + AirStreamEntering.Enthalpy_btuLBM;
                // Solves the dry bulb from enthalpy at the entering moisture (humidity ratio times
                // 7000 grains per pound), before the combustion water is added.
                mixedAir = new AirStreamPoint(AirStreamPointFlowInput.StandardAirflow, AirStreamEntering.MassFlow_lbmHOUR, PsychrometricInputs.Enthalpy_btulbm, AirStreamEntering.HumidityRatio_lbmLBM * 7000, enthalpy_btuLBM, AirStreamEntering.Altitude_ft);
                // Keeps that dry bulb and replaces the moisture with the humidity ratio that
                // includes combustion water, so the rise below is measured from the final point.
                mixedAir.UpdateConditions(PsychrometricInputs.DryBulb_HumidityRatio, mixedAir.DryBulb_F, humidityRatio_lbmLBM, mixedAir.Altitude_ft);
                TemperatureRise_dF = mixedAir.DryBulb_F - AirStreamEntering.DryBulb_F;
            }

            return mixedAir;
        }
        /// <summary>
        /// Sizes the burner opening as a face area for the airflow at the velocity implied by the
        /// target pressure drop, plus an allowance for the burner interior. Height is that area
        /// spread over a width fixed by burner length.
        /// </summary>
        private void CalculateProfileArea(double burnerLength_ft, double airflow_cfm, out double profileArea_in2, out double profileWidth_in, out double profileHeight_in)
        {
            // Compute air velocity
            double gravity = 32.174;        // Acceleration due to gravity (ft/sec^2)
            double waterDensity = 62.4;     // Water density (lbm/ft^3)
            double pressureDrop = PressureDropTarget_inwg;
            double airDensity = this.AirStreamEntering.Density_lbmFT3;
            // Velocity follows a square-root relation between pressure drop and the ratio of water
            // density to air density, so a higher target drop gives a faster velocity and a
            // smaller opening.
            double feetPerSecond = Math.Sqrt((pressureDrop * 2 * gravity * 3600 * waterDensity) / (airDensity * 12 * 1.6));

            // Compute incremental heating profile area using computed air velocity
            double areaIncrementalArea = airflow_cfm / feetPerSecond;

            // Compute QUANOTO Direct Fired Heater opening area based on desired burner length
            // Update burner profile
            double fuelBlockArea = ((burnerLength_ft * 12) * 2 * 1.85) / 144;
            // Example for a 5 ft burner: fuel block area is 5 × 12 × 2 × 1.85 / 144 ≈ 1.54 ft²,
            // leaving 4.0 − 1.54 ≈ 2.46 ft² of interior, which adds 2.46 × 1.15 ≈ 2.83 ft² to the
            // opening.
            double burnerInteriorArea = burnerLength_ft * 0.8 - fuelBlockArea;

            // Width in inches is the burner length plus 3 in, so a 5 ft burner gives 63 in.
            profileWidth_in = burnerLength_ft * 12 + 3;

            double incrementalArea = areaIncrementalArea + (burnerInteriorArea * 1.15);
            profileArea_in2 = incrementalArea * 144; // Convert to burner profile in^2
            profileHeight_in = profileArea_in2 / profileWidth_in;
        }
        /// <summary>
        /// Adds the profile height check to the shared heater validation. It compares the height
        /// from the last performance run, so it must follow that run.
        /// </summary>
        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Validate component and air handling unit
            List<ValidationResult> results = ValidationService.ValidateHeaterPostPerformance(this, fs, dao);

            // BURNER SIZE - Create AHU OpCond Errors
            results.Add(ValidationResult.Maximum("MaxProfileHeight",
                BurnerProfileHeightMax_in,
                BurnerProfileHeight_in,
                $"The heater profile height ({BurnerProfileHeight_in:f1} in) exceeds the maximum value of {BurnerProfileHeightMax_in:f1} in.",
                OperatingConditionName.Undefined));

            return results;
        }

        internal void SetMaxRecirculatingPreheatTempRise(OperatingCondition oc, HeaterDirectFireRecirculatingLimits limits)
        {
            double osa_cfm = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate;
            double ma_cfm = oc.MixedAirStreamPoint.StandardVolumetricFlowRate;
            // Example: 2000 of 8000 cfm of outside air is 25 percent, so the limit is C0 + 25 ×
            // C1, capped at MaxTempRise. A zero mixed-air flow makes the percentage non-finite.
            double percentOsa = osa_cfm / ma_cfm * 100;

            double tri_limit = limits.C0 + limits.C1 * percentOsa;
            TemperatureRiseLimitMaximum_dF = Math.Min(limits.MaxTempRise, tri_limit);
        }


        internal override HeaterDirectFireOutput ConvertToOutput() 
        {
            HeaterDirectFireOutput output = new HeaterDirectFireOutput
            {
                Model = Model,
                AirEntering = new AirStreamOutput(AirStreamEntering),
                AirLeaving = new AirStreamOutput(AirStreamLeaving),
                CapacityInput = CapacityInput,
                CapacityOutput = CapacityOutput,
                CapacityOperating = CapacityOperating,
                CapacityUnits = CapacityUnits,
                PressureDropAirSide = PressureDropAirSide_inwg,
                TemperatureRise_dF = TemperatureRise_dF,
                TemperatureEnteringMaximum_F = TemperatureEnteringMaximum_F,
                TemperatureLeavingMaximum_F = TemperatureLeavingMaximum_F,
                MaxTurndown = MaximumTurnDownRatio,
                Application = DirectFireApplication,
                BurnerLength_ft = BurnerLength_ft,
                BurnerProfileArea_in2 = BurnerProfileArea_in2,
                BurnerProfileWidth_in = BurnerProfileWidth_in,
                BurnerProfileHeight_in = BurnerProfileHeight_in,
                TemperatureRiseMaximum_dF = TemperatureRiseLimitMaximum_dF
            };

            // Calculate meters
            double ft2_to_m2 = 0.09290304;
            double s_to_hr = 1 / 3600.0;
            double in2_to_ft2 = 1 / 144.0;
            double openingArea_ft2 = BurnerProfileArea_in2 * in2_to_ft2;
            // Multiplying by 3600 turns the area in m² into the hourly volume passing through it
            // at 1 m/s, which the next step converts to CFM.
            double openingArea_m2 = openingArea_ft2 * ft2_to_m2 * (1 / s_to_hr);

            // Calculate operating airflow
            output.OpeningArea_ft2 = openingArea_ft2;
            output.MinimumAirflow_cfm = UnitConversions.Convert_M3HOURtoCFM(openingArea_m2);

            return output;
        }

        public override string ToString()
        {
            return $"{base.ToString()}, Stages: {Stages}, IsAuxOnly: {IsAuxiliaryHeaterOnly}";
        }
    }
}
