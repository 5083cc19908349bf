using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// A component with one fluid stream. FluidStreamLeaving has no setter because the component
    /// works out the leaving state itself.
    /// </summary>
    internal interface IComponentOneFluidStream : IComponent
    {
        /// <summary>
        /// Fluid state entering the component
        /// </summary>
        FluidStreamPoint FluidStreamEntering { get; set; }
        /// <summary>
        /// Fluid state leaving the component
        /// </summary>
        FluidStreamPoint FluidStreamLeaving { get; }

        /// <summary>
        /// Pressure drop of the fluid flowing inside this component
        /// </summary>
        double PressureDropFluidSide_psi { get; }
        /// <summary>
        /// Pressure drop of the fluid flowing inside this component
        /// </summary>
        double PressureDropFluidSide_ft { get; }
        /// <summary>
        /// The name of this component
        /// </summary>
        string Name { get; }
    }
}
