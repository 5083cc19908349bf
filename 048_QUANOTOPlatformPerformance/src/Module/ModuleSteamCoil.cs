/*
 * Models a section of identical steam coils: the module sends one coil's share of air and steam
 * through the coil model and scales the result back to the whole section. CalculatePerformance
 * divides the entering air's standard flow and the steam mass flow by QuantityWaterCoil, runs the
 * coil, then multiplies the leaving air's actual flow and the leaving steam mass flow by the same
 * count. FluidStreamEntering must be set before calculation or pre-validation, since both copy it
 * into the coil. Output conversion passes the quantity along with the coil.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Module
{
    /// <inheritdoc/>
    internal class ModuleSteamCoil : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        /// <inheritdoc/>
        public IHeatExchangerAirToSteam SteamCoil { get; set; }
        /// <inheritdoc/>
        public int QuantityWaterCoil { get; set; }

        public FluidStreamPoint FluidStreamEntering { get; set; }
        public FluidStreamPoint FluidStreamLeaving { get; set; }

        /// <param name="config"></param>
        public ModuleSteamCoil(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.ENTERING);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.LEAVING);
            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
            // Defaults to a single coil, so the divide and multiply steps leave flows unchanged
            // unless a count is set.
            QuantityWaterCoil = 1;
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            AirStreamPoint airStreamEntering = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            // A missing coil stops the calculation with a PlatformException before any connection
            // or fluid stream is changed.
            if (SteamCoil is null)
            {
                throw new PlatformException(fs, "Steam coil is null - performance cannot be calculated.");
            }

            SteamCoil.AirStreamEntering = airStreamEntering.CopyOf();

            if (PConfig.UseE4AirFlowMethodology)
            {
                // Under E4, the coil's entering point is first reset to the standard flow of the
                // connection's air; the per-coil split below then divides that value.
                SteamCoil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate_FTmin, airStreamEntering.StandardVolumetricFlowRate);
            }

            // The total flow is split across identical coils, so the coil sees one coil's share;
            // for example 12000 standard flow with 3 coils gives 4000 standard flow per coil. A
            // quantity of zero gives an infinite flow.
            SteamCoil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate_FTmin, SteamCoil.AirStreamEntering.StandardVolumetricFlowRate / QuantityWaterCoil);

            SteamCoil.WaterEntering = FluidStreamEntering.CopyOf();
            // The steam mass flow is split the same way as the air; for example, 3000 lb/h with 3
            // coils gives 1000 lb/h per coil.
            SteamCoil.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, SteamCoil.WaterEntering.MassFlowRatePoundsPerHour / QuantityWaterCoil);

            SteamCoil.CalculatePerformance(operatingMode);

            airStreamEntering = SteamCoil.AirStreamLeaving.CopyOf();

            if (PConfig.UseE4AirFlowMethodology)
            {
                // The leaving air takes the per-coil entering actual flow, which the next step
                // then scales to the full section.
                airStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate__ACTUALFTmin, SteamCoil.AirStreamEntering.ActualVolumetricFlowRate);
            }

            // This scales the per-coil result back to the full section; 4000 actual flow times 3
            // coils gives 12000 actual flow.
            airStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate__ACTUALFTmin, airStreamEntering.ActualVolumetricFlowRate * QuantityWaterCoil);

            FluidStreamLeaving = SteamCoil.WaterLeaving.CopyOf();
            // The leaving steam flow is scaled back to the section, so 1000 lb/h per coil with 3
            // coils is stored as 3000 lb/h in FluidStreamLeaving.
            FluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, SteamCoil.WaterLeaving.MassFlowRatePoundsPerHour * QuantityWaterCoil);

            ModuleConnectionLeaving.AirStreamPoint = airStreamEntering.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            // The coil's water input is refreshed from FluidStreamEntering before validating, so
            // the checks see the module's current steam stream rather than one left by an earlier
            // calculation.
            SteamCoil.WaterEntering = FluidStreamEntering.CopyOf();
            return SteamCoil.RunPrePerformanceValidation(fs, dao);
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            // An inactive coil yields an empty list instead of its component results.
            if (SteamCoil.IsComponentActive)
            {
                return SteamCoil.RunPostComponentPerformanceValidation(fs, dao);
            }

            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleSteamOutput output = ModuleUtility.ConvertToOutput<ModuleSteamOutput>(this);
            // The coil count is passed with the coil, so the conversion can account for all
            // identical coils in the section.
            output.CoilSteam = ModuleUtility.ConvertToOutput(SteamCoil, QuantityWaterCoil);
            return output;
        }

        /// <summary>
        /// This generic form fills the same coil output into any type derived from
        /// ModuleSteamOutput that has a parameterless constructor.
        /// </summary>
        public T GetModuleOutput<T>() where T : ModuleSteamOutput, new()
        {
            T output = ModuleUtility.ConvertToOutput<T>(this);
            output.CoilSteam = ModuleUtility.ConvertToOutput(SteamCoil, QuantityWaterCoil);
            return output;
        }

        /// <summary>
        /// This module takes no operating-condition inputs; its steam stream comes from
        /// FluidStreamEntering.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // Do nothing
        }
    }
}
