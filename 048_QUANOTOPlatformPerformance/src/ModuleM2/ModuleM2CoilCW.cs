/*
 * Computes the air leaving a coil section that can hold an electric heater, a bypass around the
 * coils, a bank of hot water coils and a bank of chilled water coils, each optional.
 * CalculatePerformance carries one air point through the heater, the bypass split, the hot coils
 * and the chilled coils in that order. It then mixes the bypass air back in, keeps the coil-side
 * relative pressure, and writes the result to the leaving connection. Each coil bank is computed
 * as one coil, with air and water divided by its quantity and the leaving flows multiplied back.
 * LoadModuleOperatingConditions builds entering water only for coils already assigned, so
 * components must be set before conditions are loaded.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Performance.HeatExchanger;

using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2CoilCW : ModuleBase
    {

        #region "Properties"

        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public IHeater HeaterElectric { get; set; }

        /// <summary>
        /// Standard volumetric flow taken around the coils; null disables the split, and
        /// LoadModuleOperatingConditions refreshes it only when it already holds a value.
        /// </summary>
        public double? DesiredCoilBypassAirFlow { get; set; }
        /// <summary>
        /// Bypass air split off during calculation; it is null until the first calculation, which
        /// GetModuleOutput reports as zero bypass flow.
        /// </summary>
        private AirStreamPoint CoilBypass { get; set; }

        public IHeatExchangerAirToWater CoilHotWater { get; set; }
        /// <summary>
        /// Hot coils sharing the air and hot water equally; the value is used as a divisor, so it
        /// must not be zero.
        /// </summary>
        public int QuantityHotWaterCoil { get; set; }
        public FluidStreamPoint HotFluidStreamEntering { get; set; }
        public FluidStreamPoint HotFluidStreamLeaving { get; set; }

        public IHeatExchangerAirToWater CoilChilledWater { get; set; }
        /// <summary>
        /// Chilled coils sharing the air and chilled water equally; the value is used as a divisor,
        /// so it must not be zero.
        /// </summary>
        public int QuantityColdWaterCoil { get; set; }
        public FluidStreamPoint ColdFluidStreamEntering { get; set; }
        public FluidStreamPoint ColdFluidStreamLeaving { get; set; }

        #endregion

        #region "Constructors"

        public ModuleM2CoilCW(PerformanceConfiguration pConfig) : base(pConfig)
        {
            // Attach connections
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            this.ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };

            // Set defaults
            QuantityColdWaterCoil = 1;
            // Both banks default to one coil, so the per-coil flows equal the bank flows unless
            // the quantities are changed.
            QuantityHotWaterCoil = 1;
        }

        #endregion

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            // Stores the mode on the module directly; no base calculation is invoked here.
            OperatingMode = operatingMode;

            // Working air point threaded through each assigned component; each stage reads it and
            // replaces it with that stage's leaving air.
            AirStreamPoint asp = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            // Calculate electric heater performance
            if (HeaterElectric != null)
            {
                HeaterElectric.AirStreamEntering = asp.CopyOf();
                HeaterElectric.CalculatePerformance(operatingMode);

                asp = HeaterElectric.AirStreamLeaving.CopyOf();
            }

            // Reset on every run so an earlier bypass does not carry over. Because it is never
            // null after this, the mix step below always runs, using this default point when no
            // bypass is requested.
            CoilBypass = new AirStreamPoint();

            if (DesiredCoilBypassAirFlow != null)
            {
                CoilBypass = asp.CopyOf();

                // Example: 10000 entering with 2000 bypass gives a bypass point of 2000 and a coil
                // path of 8000, both in the state the air had after the heater.
                CoilBypass.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, (double)DesiredCoilBypassAirFlow);
                asp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, asp.StandardVolumetricFlowRate - (double)DesiredCoilBypassAirFlow);
            }

            // Calculate heating coil performance
            if (CoilHotWater != null)
            {
                CoilHotWater.AirStreamEntering = asp.CopyOf();
                // Per-coil standard flow is loaded here. On the way out, the per-coil standard
                // flow is restored, times the quantity.
                CoilHotWater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, asp.StandardVolumetricFlowRate / QuantityHotWaterCoil);

                // Load the hot water coil's water entering flow rate
                CoilHotWater.WaterEntering = this.HotFluidStreamEntering.CopyOf();
                // Hot water is divided per coil by mass flow, e.g. 6000 lb/h over 2 coils gives
                // 3000 lb/h each.
                CoilHotWater.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, this.HotFluidStreamEntering.MassFlowRatePoundsPerHour / QuantityHotWaterCoil);

                CoilHotWater.CalculatePerformance(operatingMode);
                asp = CoilHotWater.AirStreamLeaving.CopyOf();
                // The total is built from the per-coil entering standard flow rather than the
                // leaving one, so the standard flow through the hot bank is carried forward as it
                // entered.
                asp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, CoilHotWater.AirStreamEntering.StandardVolumetricFlowRate * QuantityHotWaterCoil);
                this.HotFluidStreamLeaving = CoilHotWater.WaterLeaving.CopyOf();
                // Leaving hot water is the single-coil result scaled up to the bank total.
                this.HotFluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, CoilHotWater.WaterLeaving.MassFlowRatePoundsPerHour * QuantityHotWaterCoil);
            }

            if (CoilChilledWater != null)
            {
                CoilChilledWater.AirStreamEntering = asp.CopyOf();
                // Unlike the hot coils, the chilled coils split the air by mass flow rate, and the
                // leaving air is the per-coil leaving mass flow times the quantity.
                CoilChilledWater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate, asp.MassFlowRate / QuantityColdWaterCoil);

                // Load the chilled water coil's water entering flow rate
                CoilChilledWater.WaterEntering = this.ColdFluidStreamEntering.CopyOf();
                CoilChilledWater.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, this.ColdFluidStreamEntering.MassFlowRatePoundsPerHour / QuantityColdWaterCoil);

                CoilChilledWater.CalculatePerformance(operatingMode);
                asp = CoilChilledWater.AirStreamLeaving.CopyOf();
                asp.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate, asp.MassFlowRate * QuantityColdWaterCoil);
                this.ColdFluidStreamLeaving = CoilChilledWater.WaterLeaving.CopyOf();
                // Leaving chilled water is the single-coil result scaled up to the bank total.
                this.ColdFluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, CoilChilledWater.WaterLeaving.MassFlowRatePoundsPerHour * QuantityColdWaterCoil);
            }

            // Set leaving bypass air stream (make sure pressure is unchanged)
            if (CoilBypass != null)
            {
                // Captured before the mix and reapplied after it, so the leaving pressure is the
                // coil path's, not the mixed result's.
                double pressure = asp.RelativePressure;
                asp = AirStreamPoint.MixTwoAirStreamPoints(asp, CoilBypass);
                asp.RelativePressure = pressure;
            }

            // Set the leaving air stream point
            ModuleConnectionLeaving.AirStreamPoint = asp.CopyOf();

        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString features, PerformanceDAO dAO)
        {
            List<ValidationResult> errorsWarnings = new List<ValidationResult>();
            // No pre-performance checks are made; the result is always an empty list.
            return errorsWarnings;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString features, PerformanceDAO dAO)
        {
            // Collects post-validation from the chilled coils and then the hot coils, skipping any
            // that are absent; the electric heater is not validated here.
            List<ValidationResult> errorsWarnings = new List<ValidationResult>();

            if (CoilChilledWater != null)
            {
                errorsWarnings.AddRange(CoilChilledWater.RunPostComponentPerformanceValidation(features, dAO));
            }

            if (CoilHotWater != null)
            {
                errorsWarnings.AddRange(CoilHotWater.RunPostComponentPerformanceValidation(features, dAO));
            }

            return errorsWarnings;
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleM2CoilCWOutput output = ModuleUtility.ConvertToOutput<ModuleM2CoilCWOutput>(this);
            // Absent components give null outputs rather than empty ones.
            output.CoilColdWater = (this.CoilChilledWater != null) ? ModuleUtility.ConvertToOutput(CoilChilledWater, this.QuantityColdWaterCoil) : null;
            output.CoilHotWater = (this.CoilHotWater != null) ? ModuleUtility.ConvertToOutput(CoilHotWater, this.QuantityHotWaterCoil) : null;
            output.HeaterElectric = (HeaterElectric != null) ? ModuleUtility.ConvertToOutput(HeaterElectric) : null;
            // Zero before any calculation; afterwards CoilBypass is non-null, so its stored flow
            // is reported even when no bypass was requested.
            output.BypassAirFlow = (this.CoilBypass != null) ? this.CoilBypass.StandardVolumetricFlowRate : 0;
            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // Load Module level operating conditions
            if (moduleOperatingConditions != null)
            {
                if (DesiredCoilBypassAirFlow != null)
                {
                    // Bypass is enabled only if DesiredCoilBypassAirFlow was set beforehand; a
                    // null value stays null and the Heating2BypassAirFlow input is ignored.
                    DesiredCoilBypassAirFlow = moduleOperatingConditions.GetDouble(ModuleInputs.Heating2BypassAirFlow);
                }

                // Hot water entering is built from the WaterEntering inputs, with the flow passed
                // under the pound-per-minute option.
                if (CoilHotWater != null)
                {
                    // Fluid Stream
                    this.HotFluidStreamEntering = new FluidStreamPoint(

                    // Flow Rate
                    FluidStreamFlowInputOption.MassFlowRatePoundPerMinute,
                    moduleOperatingConditions.GetDouble(ModuleInputs.WaterEnteringFlowRate),

                    // Fluid Type
                    moduleOperatingConditions.GetFluidType(ModuleInputs.WaterEnteringFluidType),

                    // Fluid Ratio
                    moduleOperatingConditions.GetDouble(ModuleInputs.WaterEnteringFluidRatio),

                    // Fluid Temperature
                    FluidPointInputOption.EnteringTemperature,
                    moduleOperatingConditions.GetDouble(ModuleInputs.WaterEnteringDryBulbTemperature),

                    // Fluid Pressure
                    moduleOperatingConditions.GetDouble(ModuleInputs.WaterEnteringPressure));

                    if (CoilHotWater is FinAndTubeWaterHeatExchanger_Heatflow1)
                    {
                        var coil = CoilHotWater as FinAndTubeWaterHeatExchanger_Heatflow1;
                        // The connection code is recomputed from the coil application and the
                        // per-coil volumetric flow, e.g. 40 gpm across 2 coils is checked as 20
                        // gpm; it relies on HotFluidStreamEntering being built just above.
                        coil.HeatExchangerGeometry.CG_ConnectSZ = FinAndTubeWaterHeatExchanger_Heatflow1.CheckConnectionCode(coil.HeatExchangerGeometry.CoilApplication, HotFluidStreamEntering.VolumetricFlowRateGallonsPerMinute / QuantityHotWaterCoil);
                    }
                }

                if (CoilChilledWater != null)
                {
                    // Chilled water uses the Cooling2 inputs and is built only when a chilled coil
                    // is already assigned.
                    ColdFluidStreamEntering = new FluidStreamPoint(

                    // Flow Rate
                    FluidStreamFlowInputOption.MassFlowRatePoundPerMinute,
                    moduleOperatingConditions.GetDouble(ModuleInputs.Cooling2WaterEnteringFlowRate),

                    // Fluid Type
                    moduleOperatingConditions.GetFluidType(ModuleInputs.Cooling2WaterEnteringFluidType),

                    // Fluid Ratio
                    moduleOperatingConditions.GetDouble(ModuleInputs.Cooling2WaterEnteringFluidRatio),

                    // Fluid Temperature
                    FluidPointInputOption.EnteringTemperature,
                    moduleOperatingConditions.GetDouble(ModuleInputs.Cooling2WaterEnteringDryBulbTemperature),

                    // Fluid Pressure
                    moduleOperatingConditions.GetDouble(ModuleInputs.Cooling2WaterEnteringPressure));
                }
            }// Null Check
        }
    }
}
