/*
 * Declares the members every performance component exposes: a settable set of active modes, a
 * read-only current operating mode, an active flag, one method that calculates performance for a
 * given mode, and two methods that return validation results from a feature string and a
 * data-access object.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Shared members for components to participate in the performance calculations and checks.
    /// </summary>
    internal interface IComponent
    {
        #region Attributes
        /// <summary>
        /// Settable here, while the current mode below is read-only, so only the implementing
        /// component decides which mode it is in.
        /// </summary>
        UnitOperationMode ActiveModesOfOperation { get; set; }

        UnitOperationMode OperatingMode { get; }

        bool IsComponentActive { get; }
        #endregion

        #region Methods
        void CalculatePerformance(UnitOperationMode operatingMode);
        List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);

        List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao);
        #endregion
    }
}
