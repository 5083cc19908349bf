/*
 * Computes the air and water leaving a bank of identical water coils that share the air and water
 * flow equally. CalculatePerformance takes the air at the entering connection, divides air and
 * water flow by QuantityWaterCoil, runs one coil calculation, and multiplies the leaving air and
 * water back up before writing the air to the leaving connection. With no coil assigned, the
 * entering air goes to the leaving connection unchanged. FluidStreamEntering must be set, normally
 * by LoadModuleOperatingConditions, before a coil is calculated. Validation reads WaterCoil
 * without a null check, so a coil must be assigned before it runs.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleWaterCoil : ModuleBase
    {
        #region "Properties"

        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public IHeatExchangerAirToWater WaterCoil { get; set; }
        /// <summary>
        /// Number of identical coils sharing the flow; it is used as a divisor for air and water,
        /// so it must not be zero, and it defaults to 1.
        /// </summary>
        public int QuantityWaterCoil { get; set; }
        /// <summary>
        /// Entering water for the whole bank, not for one coil; the per-coil share is derived from
        /// it during calculation.
        /// </summary>
        public FluidStreamPoint FluidStreamEntering { get; set; }
        /// <summary>
        /// Leaving water for the whole bank; it is set only when a coil is calculated.
        /// </summary>
        public FluidStreamPoint FluidStreamLeaving { get; set; }

        #endregion

        public ModuleWaterCoil(PerformanceConfiguration config) : base(config)
        {
            // Attach connections
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };

            // Set defaults
            QuantityWaterCoil = 1;
        }
        /// <summary>
        /// Runs the base calculation first, then works on the air taken from the entering
        /// connection.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            base.CalculatePerformance(operatingMode, fs, dao);

            // Working air point; it stays the entering air when WaterCoil is null, which makes the
            // module a pass-through.
            AirStreamPoint asp = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            // Calculate water coil performance
            if (WaterCoil != null)
            {
                WaterCoil.AirStreamEntering = asp.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Under the E4 methodology the standard volumetric flow value is loaded as the
                    // coil's actual volumetric flow, before the per-coil split below reads the
                    // resulting standard flow.
                    WaterCoil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, asp.StandardVolumetricFlowRate);
                }

                // Set the air stream point's flow rate based on the number of water coils in the collection
                WaterCoil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, WaterCoil.AirStreamEntering.StandardVolumetricFlowRate / QuantityWaterCoil);

                // Load the water coil's water entering flow rate
                WaterCoil.WaterEntering = FluidStreamEntering.CopyOf();
                // Water is split by mass flow, e.g. 12000 lb/h across 3 coils gives each coil 4000
                // lb/h, and the leaving water is multiplied back by 3.
                WaterCoil.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, FluidStreamEntering.MassFlowRatePoundsPerHour / QuantityWaterCoil);

                // Calculate the water coil performance
                WaterCoil.CalculatePerformance(operatingMode);
                asp = WaterCoil.AirStreamLeaving.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Under E4 the leaving standard flow is taken from the per-coil entering
                    // actual flow, mirroring the entry step; the next line then scales it by the
                    // quantity.
                    asp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, WaterCoil.AirStreamEntering.ActualVolumetricFlowRate);
                }
                // Scales the single-coil leaving air to the bank total, e.g. 4000 per coil times 2
                // coils gives 8000.
                asp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, asp.StandardVolumetricFlowRate * QuantityWaterCoil);

                FluidStreamLeaving = WaterCoil.WaterLeaving.CopyOf();
                FluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRatePoundsPerHour, WaterCoil.WaterLeaving.MassFlowRatePoundsPerHour * QuantityWaterCoil);
            }

            // Set the leaving air stream point
            ModuleConnectionLeaving.AirStreamPoint = asp.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Pre-validation sees the full bank entering water, not the per-coil share;
            // CalculatePerformance later overwrites it with the divided flow.
            WaterCoil.WaterEntering = FluidStreamEntering.CopyOf();
            return WaterCoil.RunPrePerformanceValidation(fs, dao);
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // An inactive coil gives an empty list instead of post-validation results.
            return WaterCoil.IsComponentActive ? WaterCoil.RunPostComponentPerformanceValidation(fs, dao) : new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleWaterCoilOutput output = ModuleUtility.ConvertToOutput<ModuleWaterCoilOutput>(this);
            output.CoilWater = ModuleUtility.ConvertToOutput(WaterCoil, QuantityWaterCoil);

            return output;
        }
        /// <summary>
        /// Generic form lets derived modules request their own output type with the coil output
        /// filled the same way; T must have a parameterless constructor.
        /// </summary>
        public T GetModuleOutput<T>() where T : ModuleWaterCoilOutput, new()
        {
            T output = ModuleUtility.ConvertToOutput<T>(this);
            output.CoilWater = ModuleUtility.ConvertToOutput(WaterCoil, QuantityWaterCoil);

            return output;
        }

        /// <summary>
        /// Sets the module's operating conditions
        /// </summary>
        /// <param name="moduleOperatingConditions">
        /// The Module Operating Conditions object containing Module level operating conditions
        /// </param>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // Null Check
            if (moduleOperatingConditions != null)
            {
                // Load Fluid Stream Entering
                this.FluidStreamEntering = new FluidStreamPoint(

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
            }
        }
    }
}
