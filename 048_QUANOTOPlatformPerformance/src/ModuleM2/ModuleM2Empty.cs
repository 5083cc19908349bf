/*
 * Acts as a placeholder module that hands the entering air point to the leaving connection
 * unchanged, with no components, no validation results and no operating conditions to load.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Module;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2Empty : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }

        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public ModuleM2Empty(PerformanceConfiguration pConfig) : base(pConfig)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            // Both ports are listed in ConnectionList, so the module can sit in a connected chain
            // like any other.
            ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };
        }
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // First throws InvalidOperationException on an empty sequence, so an entering
            // connection must exist before this runs.
            AirStreamPoint asp = EnteringConnections.First().AirStreamPoint.CopyOf();

            // The leaving point is set through CopyOf of the entering air, so state and flow pass
            // on as they arrived.
            LeavingConnections.First().AirStreamPoint = asp.CopyOf();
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
            return ModuleUtility.ConvertToOutput<ModuleOutput>(this);
        }

        /// <summary>
        /// Ignores its argument, so null is accepted.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {

        }
    }
}
