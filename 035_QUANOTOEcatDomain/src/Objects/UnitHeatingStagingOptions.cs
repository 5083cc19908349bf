using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// Heating staging limits. Variable modulation runs between a minimum and a maximum firing
    /// capacity, given in the chosen units; staged modulation runs between a minimum and a maximum
    /// stage count. Nothing here keeps minimum below maximum or ties the default inside that range.
    /// </summary>
    public class UnitHeatingStagingOptions
    {
        public UnitHeatingStagingOptions() { }
        /// <summary>
        /// US025
        /// </summary>
        public bool HasVariableModulation { get; set; }
        /// <summary>
        /// US025 - (Minimum Firing Capacity)
        /// </summary>
        public double MinimumModulationValue { get; set; }
        /// <summary>
        /// US025 - (100% or Maximum Firing Capacity)
        /// </summary>
        public double MaximumModulationValue { get; set; }
        /// <summary>
        /// US025 - (Gas Firing Capacity: % vs MBH)
        /// </summary>
        public ModulationValueUnits ModulationValueUnits { get; set; }
        /// <summary>
        /// US025 - (Default Start Gas Firing Capacity %)
        /// Data Type - (Default modulation heating firing capacity %)
        /// </summary>
        public double DefaultModulationValueHeating { get; set; }
        /// <summary>
        /// US025
        /// </summary>
        public bool HasStagedModulation { get; set; }
        /// <summary>
        /// US025
        /// </summary>
        public int MinimumStages { get; set; }
        /// <summary>
        /// US025
        /// </summary>
        public int MaximumStages { get; set; }
    }
}
