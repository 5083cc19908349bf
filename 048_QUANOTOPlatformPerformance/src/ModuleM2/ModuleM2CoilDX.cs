/*
 * Carries one air stream through optional components in a fixed order: electric heater, bypass
 * split, hot water coil, DX coil, refrigeration package and hot gas reheat coil. It then remixes
 * the bypass air and publishes the result on the leaving connection. Each component present is fed
 * from the running air point through CopyOf, computes, and its leaving air becomes the next input,
 * with actual volumetric flow carried forward from the entering side.
 * LoadModuleOperatingConditions must run before CalculatePerformance, because it builds the hot
 * fluid, refrigerant and cold fluid entering points that CalculatePerformance reads.
 * GetModuleOutput reports whichever components are present.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Filter;
using QUANOTO.Platform.Performance.Heater;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Performance.Refrigeration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2CoilDX : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }

        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public IHeater HeaterElectric { get; set; }

        public IHeatExchangerAirToRefrigerant CoilDX { get; set; }

        public RefrigerationPackageAirToWater RefrigerationPackage { get; set; }

        public IHeatExchangerAir CoilHotGasReheat { get; set; }

        /// <summary>
        /// Bypass air for the current calculation; it is rebuilt as an empty point at the start of
        /// every CalculatePerformance and filled only when a positive bypass flow is requested.
        /// </summary>
        private AirStreamPoint CoilBypass { get; set; }

        public IHeatExchangerAirToWater CoilHotWater { get; set; }

        /// <summary>
        /// Number of identical hot water coils sharing the flow. Only one coil is computed, on a
        /// per-coil share, and its results are scaled back up, so the constructor's default of 1
        /// means no split.
        /// </summary>
        public int QuantityHotWaterCoil { get; set; }

        public FluidStreamPoint HotFluidStreamEntering { get; set; }

        public FluidStreamPoint HotFluidStreamLeaving { get; set; }

        public FluidStreamPoint ColdFluidStreamEntering { get; set; }

        public FluidStreamPoint ColdFluidStreamLeaving { get; set; }

        /// <summary>
        /// Requested bypass air in actual volumetric units; null or zero disables the bypass, and
        /// LoadModuleOperatingConditions only refreshes it when it already holds a value.
        /// </summary>
        public double? DesiredCoilBypassAirFlow { get; set; }

        /// <summary>
        /// Set only during mechanical heating with a refrigeration package, from the
        /// post-performance validation, and reported through GetModuleOutput.
        /// </summary>
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        public ModuleM2CoilDX(PerformanceConfiguration pConfig) : base(pConfig)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            // Both ports are registered in ConnectionList, giving the module one entering and one
            // leaving connection.
            ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };
            QuantityHotWaterCoil = 1;
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dAO)
        {
            OperatingMode = operatingMode;
            // tmp is the running air state: each component below is fed from it via CopyOf, and
            // that component's leaving air then replaces it.
            AirStreamPoint tmp = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            if (HeaterElectric != null)
            {
                HeaterElectric.AirStreamEntering = tmp.CopyOf();

                HeaterElectric.CalculatePerformance(operatingMode);

                tmp = HeaterElectric.AirStreamLeaving.CopyOf();
            }

            CoilBypass = new AirStreamPoint();

            // A null value compares false here under C# lifted comparison, so a missing bypass
            // behaves like zero.
            if (DesiredCoilBypassAirFlow > 0)
            {
                // There is bypass, so need to recalculate flow rates for mixing
                CoilBypass = tmp.CopyOf();
                // The bypass share is split off before any coil, so every coil below sees only the
                // remaining flow. For example, 10000 actual cfm with 2000 bypass gives the coils
                // 8000.
                CoilBypass.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, DesiredCoilBypassAirFlow.Value);
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, tmp.ActualVolumetricFlowRate - DesiredCoilBypassAirFlow.Value);
            }

            if (CoilHotWater != null)
            {
                CoilHotWater.AirStreamEntering = tmp.CopyOf();
                // Air is split evenly across the coils by standard flow; for example, 8000
                // standard cfm over 2 coils gives each coil 4000.
                CoilHotWater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, tmp.StandardVolumetricFlowRate / QuantityHotWaterCoil);
                // HotFluidStreamEntering is built by LoadModuleOperatingConditions; without that
                // call it is null and this line throws.
                CoilHotWater.WaterEntering = HotFluidStreamEntering.CopyOf();
                // Water mass flow is split the same way, so 20000 lb/h across 2 coils gives 10000
                // per coil.
                CoilHotWater.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, HotFluidStreamEntering.MassFlowRatePoundsPerHour / QuantityHotWaterCoil);
                CoilHotWater.CalculatePerformance(operatingMode);

                // update values to bigger set of water coils
                tmp = CoilHotWater.AirStreamLeaving.CopyOf();
                // The leaving air takes the one-coil entering actual flow times the coil count,
                // restoring the whole stream, for example 4000 back to 8000 for 2 coils.
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, CoilHotWater.AirStreamEntering.ActualVolumetricFlowRate * QuantityHotWaterCoil);
                HotFluidStreamLeaving = CoilHotWater.WaterLeaving.CopyOf();
                // Leaving water is scaled back up the same way and kept as the module's hot fluid
                // leaving point.
                HotFluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, CoilHotWater.WaterLeaving.MassFlowRatePoundsPerHour * QuantityHotWaterCoil);
            }

            if (CoilDX != null)
            {
                // A multiplier of 1 keeps the same split-and-scale pattern as the hot water coil,
                // with the whole flow going to one DX coil.
                var Multiplier = 1;
                CoilDX.AirStreamEntering = tmp.CopyOf();
                CoilDX.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, tmp.StandardVolumetricFlowRate / Multiplier);
                CoilDX.CalculatePerformance(operatingMode);
                tmp = CoilDX.AirStreamLeaving.CopyOf();
                // The leaving point gets the actual flow that entered, so the coil changes the air
                // state while the stream keeps its entering actual volume.
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, CoilDX.AirStreamEntering.ActualVolumetricFlowRate * Multiplier);
            }

            if (RefrigerationPackage != null)
            {
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = tmp.CopyOf();
                RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, tmp.StandardVolumetricFlowRate);
                RefrigerationPackage.CalculatePerformance(operatingMode);
                // Only mechanical heating consults the post-performance validation; every other
                // mode takes the air leaving the indoor heat exchanger.
                if (operatingMode == UnitOperationMode.HeatingMechanical)
                {
                    var results = new ValidationGroup();
                    results.AddValidationResults(RunPostPerformanceValidation(fs, dAO));

                    // With the NoDesuperheater flag the water coil is sized instead, and tmp
                    // reverts to the air that entered the indoor heat exchanger, so the package's
                    // effect on the air is not passed on.
                    if (results.HighestValidationResult.HasFlag(ValidationEnum.NoDesuperheater))
                    {
                        HeatSizingModeForHeatPump = HeatSizingMode.SizeWaterCoil;
                        tmp = RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.CopyOf();
                    }
                    else
                    {
                        // Otherwise the refrigeration system is sized, and its leaving indoor air
                        // continues down the chain.
                        HeatSizingModeForHeatPump = HeatSizingMode.SizeRefrigerationSystem;
                        tmp = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                    }
                }
                else
                {
                    tmp = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
                }
                // Whichever point was chosen carries the indoor exchanger's entering actual flow
                // forward.
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
            }

            // Hot Gas Reheat coil
            if (CoilHotGasReheat != null)
            {
                // Reheat comes last in the chain, so it acts on air already treated by the DX coil
                // or the refrigeration package.
                var Multiplier = 1;
                CoilHotGasReheat.AirStreamEntering = tmp.CopyOf();
                CoilHotGasReheat.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, tmp.StandardVolumetricFlowRate / Multiplier);
                CoilHotGasReheat.CalculatePerformance(operatingMode);
                tmp = CoilHotGasReheat.AirStreamLeaving.CopyOf();
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, CoilHotGasReheat.AirStreamEntering.ActualVolumetricFlowRate * Multiplier);
            }

            // Relative pressure is saved before mixing and restored after it, so the leaving point
            // keeps the coil path's value whatever the mix produces.
            double tmpRP = tmp.RelativePressure;
            // When no bypass was requested, CoilBypass is still the empty point created at the
            // start of the method.
            tmp = AirStreamPoint.MixTwoAirStreamPoints(tmp, CoilBypass);
            tmp.RelativePressure = tmpRP;
            ModuleConnectionLeaving.AirStreamPoint = tmp.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        public override ModuleOutput GetModuleOutput()
        {
            var output = ModuleUtility.ConvertToOutput<ModuleM2CoilDXOutput>(this);
            // Heat sizing mode defaults to Not_Applicable and is replaced only when a
            // refrigeration package exists.
            output.HeatSizingModeForHeatPump = HeatSizingMode.Not_Applicable;
            if (RefrigerationPackage != null)
            {
                output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
                output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
                // First throws if the package has no compressors.
                output.Refrigerant = RefrigerationPackage.Compressors.First().Refrigerant;
            }
            // This branch runs after the package branch, so when both exist the refrigerant
            // reported is the fluid of the DX coil's first circuit.
            if (CoilDX != null)
            {
                output.CoilDX = RefrigerationHelper.GetHeatExchangerAirToRefrigerantOutput(CoilDX, 1);
                output.Refrigerant = CoilDX.RefrigerationCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName;
            }
            if (HeaterElectric != null)
            {
                output.Heater = ModuleUtility.ConvertToOutput(HeaterElectric);
            }
            if (CoilHotWater != null)
            {
                output.CoilHotWater = ModuleUtility.ConvertToOutput(CoilHotWater, QuantityHotWaterCoil);
            }

            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // A null argument leaves all operating conditions as they were.
            if (moduleOperatingConditions != null)
            {
                if (DesiredCoilBypassAirFlow != null)
                {
                    DesiredCoilBypassAirFlow = moduleOperatingConditions.GetDouble(ModuleInputs.InputDesiredCoilBypassAirFlow);
                }

                if (CoilHotWater != null)
                {
                    // Builds the hot fluid entering point for the whole set of coils from the
                    // loaded flow, fluid type, temperatures and pressure drop;
                    // CalculatePerformance later splits it per coil.
                    HotFluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, moduleOperatingConditions.GetDouble(ModuleInputs.InputHotFluidMassFlowRate), moduleOperatingConditions.GetFluidType(ModuleInputs.InputHotFluidType), moduleOperatingConditions.GetDouble(ModuleInputs.InputHotFluidInitialTemperature), FluidPointInputOption.EnteringTemperature, moduleOperatingConditions.GetDouble(ModuleInputs.InputHotFluidEnteringTemperature), moduleOperatingConditions.GetDouble(ModuleInputs.InputHotFluidPressureDrop));

                    // Only the Heatflow1 fin-and-tube coil is supported; any other hot water coil
                    // type throws NotImplementedException.
                    if (CoilHotWater is FinAndTubeWaterHeatExchanger_Heatflow1)
                    {
                        FinAndTubeWaterHeatExchanger_Heatflow1 WaterC_tmp = CoilHotWater as FinAndTubeWaterHeatExchanger_Heatflow1;
                        // Connection size is chosen from the per-coil flow in gallons per minute;
                        // for example, 40 gpm over 2 coils checks 20.
                        WaterC_tmp.HeatExchangerGeometry.CG_ConnectSZ = FinAndTubeWaterHeatExchanger_Heatflow1.CheckConnectionCode(WaterC_tmp.HeatExchangerGeometry.CoilApplication, HotFluidStreamEntering.VolumetricFlowRateGallonsPerMinute / QuantityHotWaterCoil);
                    }
                    else
                    {
                        throw new NotImplementedException();
                    }
                }

                if (CoilDX != null)
                {
                    // Every refrigeration circuit gets a new entering point with the loaded
                    // refrigerant type and entering temperature, plus fixed numeric arguments for
                    // flow and quality.
                    foreach (RefrigerationCircuit refrigCircuit in CoilDX.RefrigerationCircuits)
                    {
                        refrigCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, 1, moduleOperatingConditions.GetFluidType(ModuleInputs.InputRefrigerantType), FluidPointInputOption.EnteringTemperatureAndQuality, moduleOperatingConditions.GetDouble(ModuleInputs.InputRefrigerantEnteringTemperature), 0.2);
                    }
                }

                if (RefrigerationPackage != null)
                {
                    // The cold fluid feeds the package's outdoor heat exchanger and is built from
                    // the cold fluid inputs in the same way as the hot fluid.
                    RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, moduleOperatingConditions.GetDouble(ModuleInputs.InputColdFluidMassFlowRate), moduleOperatingConditions.GetFluidType(ModuleInputs.InputColdFluidType), moduleOperatingConditions.GetDouble(ModuleInputs.InputColdFluidInitialTemperature), FluidPointInputOption.EnteringTemperature, moduleOperatingConditions.GetDouble(ModuleInputs.InputColdFluidEnteringTemperature), moduleOperatingConditions.GetDouble(ModuleInputs.InputColdFluidPressureDrop));
                }
            }
        }
    }
}
