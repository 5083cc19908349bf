using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Machine staging options for cooling
    /// </summary>
    public class UnitCoolingStagingOptions
    {
        /// <summary>
        /// Capable of modulating using variable capacity condensers
        /// </summary>
        public bool HasModulatingCompressors { get; set; }

        /// <summary>
        /// Lowest modulation value for the staging of compressors. >=
        /// 50% will force unit to stage up to next available compressor
        /// so only stick with modulation if minimum is below 50%.
        /// </summary>
        public double MinimumModulationValue { get; set; }

        /// <summary>
        /// Highest Modulation value.
        /// </summary>
        public double MaximumModulationValue { get; set; }

        /// <summary>
        /// Units that modulation value is displayed in: Percentage or Capacity.
        /// </summary>
        public ModulationValueUnits ModulationValueUnits { get; set; }

        /// <summary>
        /// Initial modulation value in cooling
        /// </summary>
        public double DefaultModulationValueCooling { get; set; }

        /// <summary>
        /// Initial modulation value in heating
        /// </summary>
        public double DefaultModulationValueHeating { get; set; }

        /// <summary>
        /// Capable of staging using multiple condensers
        /// </summary>
        public bool HasStagedCompressors { get; set; }

        /// <summary>
        /// Minimum number of stages (compressors)
        /// </summary>
        public int MinimumStages { get; set; }

        /// <summary>
        /// Maximum number of stages (compressors)
        /// </summary>
        public int MaximumStages { get; set; }
    }
}
