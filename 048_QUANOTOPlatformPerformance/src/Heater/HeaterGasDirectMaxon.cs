/*
 * Models a modulating direct-fired gas burner whose combustion adds both heat and moisture to the
 * air. Load sets nominal capacity in MBH, the fuel, the burner length and a fixed target pressure
 * drop. When the heater is active, CalculatePerformance sizes the heater profile from that drop
 * and the entering flow. It then caps capacity by the fuel's heating ratio, derives the leaving
 * dry bulb and grains, and computes a turn-down ratio from the capped capacity. The target drop is
 * both the sizing input and the air-side drop charged in every mode.
 * SetMaxRecirculatingPreheatTempRise can replace the temperature-rise limit, and post-performance
 * validation adds a profile height check.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.EngineeringConstants;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Heater
{
    internal class HeaterGasDirectMaxon : HeaterBase
    {
        public DirectFireHeaterApplication Application { get; set; }

        /// <summary>
        /// Sets the face velocity in CalculateProfileArea and is copied unchanged into
        /// PressureDropAirSide_inwg.
        /// </summary>
        public double PressureDropHeaterTarget { get; private set; }

        public double BurnerLength_ft { get; private set; }

        public double ProfileWidth_in { get; private set; }

        public double ProfileHeight_in { get; private set; }

        public FluidType Fuel { get; private set; }

        /// <summary>
        /// Fixed rated input used for the capacity cap; CapacityInput, by contrast, is overwritten
        /// by each active calculation.
        /// </summary>
        public double CapacityInputNominal { get; private set; }

        public double ProfileHeightMax_in { get; private set; }

        public HeaterGasDirectMaxon(HeaterDirectFireDefinition data, HeaterSelectionMaster featureData)
        {
            this.HeaterType = HeaterType.DirectFireGas;
            this.Load(data, featureData);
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

        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = ValidationService.ValidateHeaterPostPerformance(this, fs, dao);
            // ProfileHeight_in holds the value from the last active calculation, or zero if none
            // has run.
            results.Add(ValidationUtility.ValidateMaximumValue("MaxProfileHeight", this.ProfileHeightMax_in, this.ProfileHeight_in, "The heater profile height exceeds the maximum value."));
            return results;
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        private void CalculatePerformanceComponentOn()
        {
            // Calc the heater profile
            double width;
            double height;
            this.CalculateProfileArea(this.BurnerLength_ft, this.AirStreamEntering.StandardVolumetricFlowRate, out width, out height);
            this.ProfileWidth_in = width;
            this.ProfileHeight_in = height;

            // Computed before the turn-down ratio because it may lower OperatingCapacity. Example:
            // 1000 MBH over a 4 ft burner is 250 per foot, and dividing by 50 gives "5:1".
            AirStreamPoint leavingPoint = this.CalculateLeavingPsychPoint(this.AirStreamEntering);
            double maxStepsPerBurnerLength = 50;
            double maxStepsPerCapacity = (this.OperatingCapacity / this.BurnerLength_ft) / maxStepsPerBurnerLength;
            this.MaximumTurnDownRatio = $"{Math.Floor(maxStepsPerCapacity)}:1";

            // Only dry bulb and grains come from the computed point; flow, altitude and the other
            // stream values carry over from the entering copy.
            this.AirStreamLeaving = this.AirStreamEntering.CopyOf();
            this.AirStreamLeaving.UpdateConditions(PsychrometricInputOption.DryBulb_Grains, leavingPoint.DryBulb, leavingPoint.Grains, this.AirStreamLeaving.Altitude);

            this.PressureDropSet();

            // Define AirStreamPoint properties related to heater
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;
        }

        /// <summary>
        /// The limit is C0 + C1 × percent outside air, capped by MaxTempRise, and it overwrites the
        /// maximum from the definition. Example: 2000 of 8000 standard cfm from outside is 25
        /// percent, giving min(MaxTempRise, C0 + 25·C1).
        /// </summary>
        internal void SetMaxRecirculatingPreheatTempRise(FeatureString fs, OperatingCondition oc, PerformanceDAO dao)
        {
            HeaterDirectFireRecirculatingLimits limits = dao.GetHeaterDirectFireRecirculatingLimits(fs);
            double epercentOA = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate / oc.MixedAirStreamPoint.StandardVolumetricFlowRate * 100;
            double maxAllowable = limits.C0 + limits.C1 * epercentOA;
            this.TemperatureRiseLimitMaximum = Math.Min(limits.MaxTempRise, maxAllowable);
        }

        /// <summary>
        /// Calculates the leaving air conditions for the maxon direct fire gas heater based on entering air conditions,
        /// heater operating capacity, and fuel type.
        /// </summary>
        /// <param name="enteringAir">The entering air stream.</param>
        /// <returns>The leaving air stream, including the humidity added by combustion.</returns>
        private AirStreamPoint CalculateLeavingPsychPoint(AirStreamPoint enteringAir)
        {
            double nce; // Btu/hr-ft
            double ncv; // Btu/hr-ft
            double fuelFactorHumidity; // Btu/lb

            switch (this.Fuel)
            {
                case FluidType.NaturalGasVapor:
                    nce = 23600; // Btu/hr-ft, natural gas
                    ncv = 21712; // Btu/hr-ft, natural gas
                    fuelFactorHumidity = 2.0130; // Btu/Lb of Dry Air
                    break;
                case FluidType.PropaneVapor:
                    nce = 21669; // Btu/hr-ft, LP gas
                    ncv = 19937; // Btu/hr-ft, LP gas
                    fuelFactorHumidity = 1.6340; //Btu/Lb of Dry Air
                    break;
                default:
                    throw new UnexpectedSituation($"The fuel {this.Fuel} is not supported in gas heater calculation.");
            }

            // For natural gas this is 21712 / 23600 = 0.92.
            double al = ncv / nce;

            // If the capacity gets larger than the nominal input scaled by the fuel ratio then limit it.
            double maxCapcityMaxon = this.CapacityInputNominal * al;
            // Example: a nominal 1000 MBH on natural gas caps at 920, so a 1000 request is lowered
            // to 920 and callers see the lowered OperatingCapacity.
            if (this.OperatingCapacity > maxCapcityMaxon)
            {
                this.OperatingCapacity = maxCapcityMaxon;
            }

            // With OperatingCapacity 1000 on natural gas, the gross value is 1,000,000 and
            // heaterCapcityGjHr is 1,000,000 / 23600 / 0.92 ≈ 46.06. CapacityInput becomes ≈
            // 1086.96 and CapacityOutput becomes 1000, so input exceeds output by the factor 1/al.
            double capacityGrossGJHr = (this.OperatingCapacity * 1000);
            double heaterCapcityGjHr = capacityGrossGJHr / nce / al;
            this.CapacityInput = (capacityGrossGJHr / al) / 1000d;
            this.CapacityOutput = capacityGrossGJHr / 1000d;

            // Lb of water / Lb of Dry Air
            double humidityRatioExport = fuelFactorHumidity * heaterCapcityGjHr / enteringAir.MassFlowRate;
            // Continuing the example, 2.013 × 46.06 ≈ 92.7 over 40000 lb/hr adds about 0.0023 lb
            // of water per lb of dry air.
            double leavingHumidityRatio = enteringAir.HumidityRatio + humidityRatioExport;

            AirStreamPoint leavingAir = enteringAir.CopyOf();

            // Update the leaving conditions based on the heat added (also includes humidity export from gas combustion)
            //Heater Outlet Performance (Temperature, F)
            this.TemperatureRise = capacityGrossGJHr / enteringAir.SpecificHeat / enteringAir.MassFlowRate;
            // Below 350, the state is solved from enthalpy at the entering moisture, then moved to
            // the higher moisture at the same dry bulb (grains are humidity ratio × 7000). The
            // rise is then taken from the solved dry bulb.
            if (enteringAir.DryBulb + this.TemperatureRise < 350)
            {
                double leavingEnthalpy = capacityGrossGJHr / enteringAir.MassFlowRate + enteringAir.Enthalpy;
                leavingAir = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate_lbhr,
                    enteringAir.MassFlowRate,
                    PsychrometricInputOption.Enthalpy_btulb,
                    enteringAir.HumidityRatio * 7000d,
                    leavingEnthalpy,
                    enteringAir.Altitude);
                leavingAir.UpdateConditions(PsychrometricInputOption.DryBulb_Grains, leavingAir.DryBulb, leavingHumidityRatio * 7000d, leavingAir.Altitude);
                this.TemperatureRise = leavingAir.DryBulb - enteringAir.DryBulb;
            }

            return leavingAir;
        }

        /// <summary>
        /// Calculates the heater profile width and height from the burner length and air flow.
        /// </summary>
        private void CalculateProfileArea(double burnerLength_ft, double airFlow, out double ProfileWidth_in, out double ProfileHeight_in)
        {
            // Face velocity is the square root of the target drop times these constants over the
            // entering air density; the core area is the standard flow divided by it.
            double g = 32.2;
            double pd = PressureDropHeaterTarget;
            double rho = 62.4; // Lb of water / ft^3

            double fpm = Math.Pow(((pd * 2 * g * 3600 * rho) / (this.AirStreamEntering.Density * 12 * 1.6)), 0.5);
            double coreArea_sqft = airFlow / fpm;

            // Example for a 4 ft burner: adjust ≈ 1.233, the height term is 3.2 − 1.233 ≈ 1.967 ft
            // and the width is 51 in. The panel area is the core area plus 1.967 × 1.15 ≈ 2.262
            // ft², converted to square inches and divided by the width.
            double adjust = burnerLength_ft * 12 * 2 * 1.85 / 144;

            double profileHeight_Ft = (burnerLength_ft * 0.8) - adjust;

            ProfileWidth_in = (burnerLength_ft * 12) + 3;
            double profiledArea = coreArea_sqft + profileHeight_Ft * 1.15;

            // Dimensions of the heater panel
            ProfileHeight_in = profiledArea * 144 / ProfileWidth_in;
        }

        /// <summary>
        /// Unlike the active path, this leaves TemperatureRise, the profile dimensions and the
        /// turn-down ratio as they were; only the stream copy and the pressure drop are refreshed.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // Initialize the entering and leaving to have the same temp rise and conditions
            this.AirStreamLeaving = this.AirStreamEntering.CopyOf();

            // Determine estimated heater pressure drop based on air flow rate
            this.PressureDropSet();

            // Define AirStreamPoint properties related to heater
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;
        }

        private void PressureDropSet()
        {
            this.PressureDropAirSide_inwg = this.PressureDropHeaterTarget;
        }

        /// <summary>
        /// Capacity is in MBH, the heater is always modulating with no stage capacities, and the
        /// turn-down ratio stays empty until an active run. A missing maximum profile height
        /// becomes zero, and auxiliary staging is not applied.
        /// </summary>
        private void Load(HeaterDirectFireDefinition heaterData, HeaterSelectionMaster featureData)
        {
            this.Model = heaterData.HeaterModel;
            this.DisplayedHeaterModel = $"{heaterData.MaxCapacityInput} MBH - Mod";
            // Only NaturalGasVapor and PropaneVapor are handled later; any other fuel loads here
            // but throws UnexpectedSituation on the first active calculation.
            this.Fuel = heaterData.HeaterFuel.ToEnum<FluidType>();

            this.CapacityUnits = Units.MBH;
            this.CapacityInputNominal = heaterData.MaxCapacityInput;
            this.CapacityOutput = heaterData.MaxCapacityInput;
            this.OperatingCapacity = heaterData.MaxCapacityInput;
            this.TemperatureRiseLimitMinimum = heaterData.MinTempRise;
            this.TemperatureRiseLimitMaximum = heaterData.MaxTempRise;
            this.ProfileHeightMax_in = heaterData.MaxProfileHeight ?? 0;
            this.NumberOfStages = 0; // Modulating
            this.StageCapacities = new List<double>();
            this.MaximumTurnDownRatio = string.Empty;
            this.BurnerLength_ft = heaterData.BurnerLength_ft;
            this.PressureDropHeaterTarget = heaterData.PressureDropHeaterTarget;
            this.FeatureCode1 = featureData.FeatureCode1;
            this.FeatureValue1 = featureData.FeatureValue1;
            this.FeatureCode2 = featureData.FeatureCode2;
            this.FeatureValue2 = featureData.FeatureValue2;
            this.FeatureCode3 = featureData.FeatureCode3;
            this.FeatureValue3 = featureData.FeatureValue3;
            this.FeatureCodeAuxiliaryHeat1 = featureData.FeatureCodeAuxiliaryHeat1;
            this.FeatureValueAuxiliaryHeat1 = featureData.FeatureValueAuxiliaryHeat1;
            this.FeatureCodeAuxiliaryHeat2 = featureData.FeatureCodeAuxiliaryHeat2;
            this.FeatureValueAuxiliaryHeat2 = featureData.FeatureValueAuxiliaryHeat2;
            this.FeatureCodeHeatStage = featureData.FeatureCodeHeatStage;
            this.FeatureValueHeatStage = featureData.FeatureValueHeatStage;
            this.IsAuxiliaryHeaterOnly = featureData.IsAuxiliaryHeaterOnly;
        }

        public override string ToString()
        {
            return $"Type: Direct-Fire Gas, Model: {this.Model}, Stages: {this.NumberOfStages}, IsAuxOnly: {this.IsAuxiliaryHeaterOnly}";
        }
    }
}
