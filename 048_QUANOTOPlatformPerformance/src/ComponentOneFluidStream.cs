/*
 * Serves as the abstract base for a component with one entering and one leaving fluid stream. It
 * holds pressure drops in psi and feet and the modes the component takes part in, and leaves
 * CalculatePerformance to derived classes.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal abstract class ComponentOneFluidStream
    {
        #region FIELDS

        internal string Name;
        internal FluidStreamPoint FluidStreamEntering;
        internal FluidStreamPoint FluidStreamLeaving;
        internal double PressureDrop_psi;
        internal double PressureDrop_ft;
        /// <summary>
        /// Unlike the air-stream base, this has no initializer, so it is zero (no flags) unless
        /// set.
        /// </summary>
        internal UnitOperationMode ActiveModesOfOperation;

        internal UnitOperationMode OperatingMode;
        /// <summary>
        /// HasFlag is true when every bit of OperatingMode is set in ActiveModesOfOperation. With
        /// no active flags, any nonzero mode gives false, while an OperatingMode of 0 gives true.
        /// </summary>
        internal bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        #endregion

        internal virtual List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return [];
        }

        internal virtual List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return [];
        }

        #region CONSTRUCTORS

        protected ComponentOneFluidStream()
        {
        }

        #endregion

        #region METHODS

        internal abstract void CalculatePerformance(UnitOperationMode operatingMode);

        #endregion
    }
}
