/*
 * Declares the contract for a component that carries one fluid stream from an entering point to a
 * leaving point with a fluid-side pressure drop, plus an abstract base that stores those values.
 * Callers set FluidStreamEntering, call CalculatePerformance, and then read the leaving point and
 * both drops. Single piping components, loops and packages all follow this pattern, which lets a
 * loop chain them by feeding one leaving point into the next entering point.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Piping
{
    internal interface IComponentOneFluidStream
    {
        FluidStreamPoint FluidStreamEntering { get; set; }
        FluidStreamPoint FluidStreamLeaving { get; }
        double PressureDropFluidSide_psi { get; }
        double PressureDropFluidSide_ft { get; }

        UnitOperationMode ActiveModesOfOperation { get; set; }
        UnitOperationMode OperatingMode { get; }
        bool IsComponentActive { get; }

        /// <summary>
        /// Calculate and set FluidStreamLeaving, PressureDropFluidSide_psi, and PressureDropFluidSide_ft.
        /// </summary>
        /// <exception cref="WarningException"></exception>
        void CalculatePerformance(UnitOperationMode operatingMode);
        List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao);
        List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);
        /// <summary>
        /// Enables UI to distinguish between multiple components
        /// </summary>
        /// <value>User created FluidComponent Name</value>
        string Name { get; }

    }

    /// <summary>
    /// The leaving point and both drops have internal setters, so code outside this assembly only
    /// sees them change through CalculatePerformance; they stay null and zero until it runs.
    /// </summary>
    internal abstract class ComponentOneFluidStream : IComponentOneFluidStream, IComponent
    {
        public FluidStreamPoint FluidStreamEntering { get; set; } = null;
        public FluidStreamPoint FluidStreamLeaving { get; internal set; } = null;
        public double PressureDropFluidSide_psi { get; internal set; } = 0;
        public double PressureDropFluidSide_ft { get; internal set; } = 0;


        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; }
        /// <summary>
        /// HasFlag is true when every bit set in OperatingMode is also set in
        /// ActiveModesOfOperation, so an OperatingMode with no bits set counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        public string Name { get; internal set; }

        protected ComponentOneFluidStream()
        {
        }
        public abstract void CalculatePerformance(UnitOperationMode operatingMode);
        public abstract List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao);
        public abstract List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao);
    }

}
