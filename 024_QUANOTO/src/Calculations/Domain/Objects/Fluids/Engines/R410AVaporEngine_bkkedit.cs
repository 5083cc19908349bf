/*
 * Builds an IVaporEngine for R410A vapor by pointing each delegate at a static property method of
 * this class, and computes the Prandtl number from three of those properties.
 */
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public partial class R410AVaporEngine_bkkedit
    {
        /// <summary>
        /// CalculateSpecificVolume is left null, so callers must test it before invoking it.
        /// Pressure is computed from temperature alone. The returned engine is tagged Ecat, R410A
        /// and Vapor.
        /// </summary>
        public static IVaporEngine GetEngine()
        {
            VaporEngine ve = new VaporEngine();

            ve.CalculateConductivity = (P, T) => Conductivity_VaporState(P, T);
            ve.CalculateDensity = (P, T) => Density_VaporState(P, T);
            ve.CalculateEnthalpy = (P,T) => Enthalpy_VaporState(P, T);
            ve.CalculateEntropy = (P, T) => Entropy_VaporState(P, T);
            ve.CalculatePrandtl = (P, T) => PrandtlNumber_VaporState(P, T);
            ve.CalculatePressure = T => Pressure_VaporState(T);
            ve.CalculateSpecificHeat = (P, T) => SpecificHeat_VaporState(P, T);
            ve.CalculateSpecificVolume = null;
            ve.CalculateViscosity = (P, T) => DynamicVisocity_VaporState(P, T);

            ve.EngineType = FluidEngineType.Ecat;
            ve.FluidType = FluidType.R410A;
            ve.FluidState = FluidState.Vapor;

            return ve;
        }

        /// <summary>
        /// Pr = Cp * mu / k, with all three properties evaluated at the same pressure and
        /// temperature.
        /// </summary>
        public static double PrandtlNumber_VaporState(double Pressure, double Temperature)
        {
            var Cp = SpecificHeat_VaporState(Pressure, Temperature);
            var K = Conductivity_VaporState(Pressure, Temperature);
            var Mu = DynamicVisocity_VaporState(Pressure, Temperature);
            var Pr = Cp * Mu / K;

            return Pr;
        }
    }
}
