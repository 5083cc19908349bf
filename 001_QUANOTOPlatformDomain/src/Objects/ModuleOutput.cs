using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Base class for a module
    /// </summary>
    public class ModuleOutput
    {
        /// <summary>
        /// Module connections
        /// </summary>
        public List<ModuleConnectionOutput> ModuleConnections { get; set; }

        /// <summary>
        /// Internal alias of the public type identifier; both always return the same value.
        /// </summary>
        internal ModuleTypeEnum Type => ModuleTypeIdentifier;

        /// <summary>
        /// Entering and leaving lists below are rebuilt as new lists on every read and throw if
        /// ModuleConnections is null.
        /// </summary>
        public ModuleTypeEnum ModuleTypeIdentifier { get; set; }

        /// <summary>
        /// Module name
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// 4-character string that represents is module type
        /// </summary>
        public string FeatureString { get; set; }

        /// <summary>
        /// All of this module's entering connections
        /// </summary>
        public List<ModuleConnectionOutput> EnteringConnections => ModuleConnections.Where(c => c.ConnectionCharacteristics == ConnectionCharacteristicEnum.Entering).ToList();

        /// <summary>
        /// all of this modules leaving connections
        /// </summary>
        public List<ModuleConnectionOutput> LeavingConnections => ModuleConnections.Where(c => c.ConnectionCharacteristics == ConnectionCharacteristicEnum.Leaving).ToList();
    }
}
