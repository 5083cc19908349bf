/*
 * Holds the state shared by every performance module: its identity, the unit mode and
 * configuration it belongs to, its connections, and the operating mode of the current calculation.
 * Subclasses supply the pre- and post-performance validation and the output, and may read
 * operating conditions. ConvertToOutput copies the common fields into an output object.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    [DebuggerDisplay("{Name}, OperatingMode: {OperatingMode}")]
    internal abstract class ModuleBase
    {
        #region Overrides

        protected ModuleBase(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) 
        { 
            Mode = mode;
            // Config is captured once here, so if mode.Configuration is later pointed at another
            // object, this field keeps the original.
            Config = mode.Configuration;
            Id = id;
            Type = type;
            Name = name;
        }

        /// <summary>
        /// The base version only records the operating mode. An override that does not call it
        /// leaves OperatingMode at its earlier value.
        /// </summary>
        internal virtual void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;
        }

        internal abstract List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao);

        internal abstract List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);

        /// <summary>
        /// TModule is built through its parameterless constructor, and only the fields every module
        /// shares are filled. Connections are converted one by one into a new list.
        /// </summary>
        internal static TModule ConvertToOutput<TModule>(ModuleBase module) where TModule : ModuleOutput, new()
        {
            TModule converted = new TModule();

            converted.FeatureString = module.FeatureString;
            converted.ModuleTypeIdentifier = module.Type;
            converted.ModuleConnections = module.Connections.Select(c => c.ConvertToOutput()).ToList();
            converted.ModuleName = module.Name;

            return converted;
        }

        internal abstract ModuleOutput GetOutput();

        /// <summary>
        /// The default ignores the conditions, so modules that don't override it are unaffected by
        /// them.
        /// </summary>
        internal virtual void LoadOperatingConditions(ModuleOperatingConditions oc) { }

        #endregion Overrides

        #region Fields
        internal readonly UnitPerformanceMode Mode;

        internal readonly PerformanceConfiguration Config;
        internal readonly string Name;
        internal readonly ModuleID Id;
        internal readonly ModuleTypeEnum Type;

        internal string FeatureString;

        internal ModuleFlag Flags;

        #endregion

        #region Properties

        /// <summary>
        /// Each access filters Connections again and returns a new list, so adding to or removing
        /// from the result does not change Connections.
        /// </summary>
        internal List<ModuleConnection> EnteringConnections { get { return Connections.Where(c => c.IsEntering)
                                                                                                           .ToList(); } }
        internal List<ModuleConnection> LeavingConnections { get { return Connections.Where(c => c.IsLeaving).ToList(); } }
        /// <summary>
        /// Stays Normal until CalculatePerformance sets it.
        /// </summary>
        internal UnitOperationMode OperatingMode = UnitOperationMode.Normal;
        internal List<ModuleConnection> Connections = new List<ModuleConnection>();

        #endregion
    }
}
