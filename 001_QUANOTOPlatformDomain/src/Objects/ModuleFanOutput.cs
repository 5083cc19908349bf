using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Fan module: the selected assembly, plus the same assembly evaluated at other speeds.
    /// </summary>
    public class ModuleFanOutput : ModuleOutput {
        #region Properties
        /// <summary>
        /// The fan information
        /// </summary>
        public FanAssemblyOutput FanAssembly { get; set; }

        /// <summary>
        /// Operating mode whose airflow was used to size the fan.
        /// </summary>
        public UnitOperationMode ModeUsedForFanSizing { get; set; }
        /// <summary>
        /// The fan information calculated at alternate VFD speeds defined by the "FanSlider" parameter.
        /// </summary>
        public List<FanAssemblyOutput> FanAssemblyAtDifferentSpeeds { get; set; }


        /// <summary>
        /// Fan pressure drop. It has no unit stated here.
        /// </summary>
        public double FanPressureDrop { get; set; }
        /// <summary>
        /// Pressure drop inside the unit cabinet
        /// </summary>
        public double PressureDropExtraInsideUnit { get; set; } // For legacy report
        /// <summary>
        /// Pressure drop outside the unit cabinet
        /// </summary>
        public double PressureDropExtraOutsideUnit { get; set; } // For legacy report
        #endregion
    }
}
