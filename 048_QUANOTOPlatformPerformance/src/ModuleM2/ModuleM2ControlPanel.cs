/*
 * Passes entering air straight through to the leaving connection, changing neither its state nor
 * its flow, and reports only the generic module output. The module takes no operating conditions
 * and produces no validation results.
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
    internal class ModuleM2ControlPanel : ModuleBase
    {
        public ModuleM2ControlPanel(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            // Registering both connections in ConnectionList gives the module one entering and one
            // leaving port.
            ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };
        }

        public ModuleConnection ModuleConnectionEntering { get; set; }

        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString features, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            //We will start with the entering air requirements
            var tmp = EnteringConnections.First().AirStreamPoint.CopyOf();
            
            LeavingConnections.First().AirStreamPoint = tmp.CopyOf();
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
            // Only the base module fields are converted, since the panel holds no components.
            ModuleOutput output = ModuleUtility.ConvertToOutput<ModuleOutput>(this);
            return output;
        }

        /// <summary>
        /// Has nothing to load, so any conditions passed in, including null, are ignored.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {

        }
    }
}
