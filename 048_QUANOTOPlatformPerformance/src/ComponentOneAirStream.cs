using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// A flat hierarchy single stage component of an air handling unit that has air to be conditioned into a state point.
    /// A single component is considered to be a standing alone component that has an entering
    /// air stream that is conditioned into a state point.
    /// </summary>
    internal class ComponentOneAirStream
    {
        #region FIELDS

        internal AirStreamPoint AirStreamEntering;
        internal AirStreamPoint AirStreamLeaving;
        internal double PressureDropAirSide_inwg;
        /// <summary>
        /// By default the component is active in availability, cooling, heating and disinfection
        /// modes.
        /// </summary>
        internal UnitOperationMode ActiveModesOfOperation = UnitOperationMode.AvailabilityMode | UnitOperationMode.CoolingMode | UnitOperationMode.HeatingMode | UnitOperationMode.DisinfectionMode;
        internal UnitOperationMode OperatingMode { get; private protected set; }
        /// <summary>
        /// HasFlag is true only when every flag in OperatingMode is in the active set. A value of
        /// zero is always reported as active.
        /// </summary>
        internal bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        #endregion

        internal virtual List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return [];
        }

        internal virtual List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return [];
        }
    }
}
