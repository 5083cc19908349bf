/*
 * Read-only view of one fluid point's state and properties, exposed publicly while the internal
 * engine that extends it sets the point.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation
{
    public interface IFluidProperties
    {

        FluidType FluidName { get; }

        double Temperature { get; }

        double Pressure { get; }

        double Quality { get; }

        /// <summary>
        /// Volumetric and mass concentration are both exposed, though the engine's setup call takes
        /// a single concentration value.
        /// </summary>
        double VolumetricConcentration { get; }

        FluidState State { get; }

        bool IsSaturated { get; }

        double Conductivity { get; }

        double Density { get; }

        double SpecificHeat { get; }

        double Enthalpy { get; }

        double Viscosity { get; }

        double Entropy { get; }

        double SaturationTemperature { get; }

        double FreezingTemperature { get; }

        double Prandtl { get; }

        double SurfaceTension { get; }

        double MassConcentration { get; }

        double PressureCritical { get; }
    }
}
