using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Mixing module that combines two entering streams into one leaving stream.
    /// </summary>
    public class ModuleMixingAirOutput : ModuleOutput {
        #region Properties
        /// <summary>
        /// Whether the mixing uses the return air path.
        /// </summary>
        public bool UseReturnAirPath { get; set; }
        /// <summary>
        /// AirState from 1
        /// </summary>
        public AirStreamOutput AirStream1Entering { get; set; }
        /// <summary>
        /// AirState from 2
        /// </summary>
        public AirStreamOutput AirStream2Entering { get; set; }
        /// <summary>
        /// AirState mixed from 1 and 2
        /// </summary>
        public AirStreamOutput AirStreamLeaving { get; set; }
        #endregion Properties
    }
}
