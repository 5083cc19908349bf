/*
 * Defines the shared shape of a performance module: identity and feature-string fields, the
 * current operating mode, and a list of connections that subclasses fill. Each subclass supplies
 * pre-validation, post-validation, output building and loading of operating conditions. The base
 * only stores the configuration passed in and, by default, the mode given to CalculatePerformance.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    internal abstract class ModuleBase
    {
        public PerformanceConfiguration PConfig { get; internal set; }
        public ModuleID ModuleID { get; set; } = ModuleID.Unknown;

        public string Name { get; set; }

        public string ModuleFeatureString { get; set; }

        public ModuleTypeEnum ModuleTypeIdentifier { get; set; }

        public UnitOperationMode OperatingMode { get; internal set; } = UnitOperationMode.Default;
        public List<ModuleConnection> ConnectionList { get; set; }

        public ModuleFlag ModuleFlags { get; set; }

        /// <summary>
        /// Both filters run over ConnectionList on every access and return a new list, so the
        /// subclass must set ConnectionList before either is read.
        /// </summary>
        internal List<ModuleConnection> EnteringConnections => ConnectionList.Where(c => c.IsEntering).ToList();
        internal List<ModuleConnection> LeavingConnections => ConnectionList.Where(c => c.IsLeaving).ToList();

        protected ModuleBase(PerformanceConfiguration config)
        {
            PConfig = config;
        }

        /// <summary>
        /// The default only records the mode; overrides that skip the base call must set
        /// OperatingMode themselves, as the air mixer module does.
        /// </summary>
        public virtual void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
        }

        public abstract List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao);
        public abstract List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);
        public abstract ModuleOutput GetModuleOutput();
        public abstract void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions);


        /// <summary>
        /// Used to get the primary component name for the module.
        /// </summary>
        /// <remarks>
        /// This is a hot mess but fits into our current flow...
        /// </remarks>
        public virtual string GetHeaterName()
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return $"{Name}, OperatingMode: {OperatingMode}";
        }
    }
}
