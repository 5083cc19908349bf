using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using Serilog;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Performance.Damper;
using QUANOTO.Platform.Performance.AirStreamPressureLoss;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// ModuleOpening models the pressure drop from either a damper, or a damper and the associated blockoff 
    /// </summary>
    internal class ModuleOpening : ModuleBase
    {
        #region Properties
        /// <summary>
        /// The entering stream passes through unchanged apart from pressure loss. The leaving
        /// connection receives a copy of it.
        /// </summary>
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        /// <summary>
        /// Returns whatever type the opening is set to, so that it can return values from the air stream pressure loss class
        /// This could be a damper, but I have set this up to be more general here, in case we have openings that are not dampers.
        /// </summary>
        public IAirStreamPressureLoss Opening { get; set; }

        /// <summary>
        /// Damper and Cabinet are optional. Either one, both or neither may be set, and a null one
        /// adds no pressure drop.
        /// </summary>
        public Damper.Damper Damper { get; set; }

        public QUANOTO.Platform.Performance.AirStreamPressureLoss.Cabinet Cabinet { get; set; }

        /// <summary>
        /// In the case of a damper for module blockoff, this is the actual air flow rate to use
        /// as an input to look at the pressure drop, instead of using the entering air flow rate.
        /// </summary>
        public double AirFlowRateForPressureDrop { get; set; }

        #endregion

        /// <summary>
        /// ConnectionList holds only the entering and leaving connections, in that order.
        /// </summary>
        public ModuleOpening(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
        }
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // Both drops start at zero so that a missing Cabinet or Damper subtracts nothing.
            double cabinetPressureDrop = 0;
            double damperPressureDrop = 0;
            if (Cabinet != null)
            {
                // The cabinet sizes its drop from AirFlowRateForPressureDrop instead of the
                // entering flow, for the blockoff case.
                Cabinet.AirFlowRateForPressureDrop = AirFlowRateForPressureDrop;
                // The cabinet and the damper each get their own copy, so neither calculation can
                // change the entering point.
                Cabinet.AirStreamEntering = ModuleConnectionEntering.AirStreamPoint.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Under the E4 method, the standard flow value is passed in as the actual flow
                    // for the pressure-loss calculation.
                    Cabinet.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate);
                }
                Cabinet.CalculatePerformance(operatingMode);
                cabinetPressureDrop = Cabinet.PressureDropAirSide_inwg;
            }
            if (Damper != null)
            {
                Damper.AirStreamEntering = ModuleConnectionEntering.AirStreamPoint.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Same standard-to-actual flow substitution as for the cabinet above.
                    Damper.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate);
                }
                Damper.CalculatePerformance(operatingMode);
                damperPressureDrop = Damper.PressureDropAirSide_inwg;
            }
            // The leaving point is a copy of the entering point with the same standard flow, so
            // only pressure changes across the opening.
            ModuleConnectionLeaving.AirStreamPoint = ModuleConnectionEntering.AirStreamPoint.CopyOf(); 
            ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate);
            // Both drops are subtracted from the entering pressure. Example: 0.0 entering, with
            // 0.2 from the cabinet and 0.1 from the damper, gives -0.3 in. w.g.
            ModuleConnectionLeaving.AirStreamPoint.RelativePressure -= cabinetPressureDrop;
            ModuleConnectionLeaving.AirStreamPoint.RelativePressure -= damperPressureDrop;
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            var output = ModuleUtility.ConvertToOutput<ModuleOpeningOutput>(this);
            if (Cabinet != null)
            {
                output.CabinetDetails = ModuleUtility.ConvertToOutput(Cabinet);
            }
            if (Damper != null)
            {
                output.Damper = ModuleUtility.ConvertToOutput(Damper);
            }
            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
        }
    }
}
