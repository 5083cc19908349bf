/*
 * Defines the dew-point (saturated vapor) engine, with the same lookups as the bubble engine keyed
 * by dew-point temperature in °F or by pressure in psia. The grid bounds and interpolation window
 * come from PropertyEngineBubbleDew.
 */
namespace QUANOTO.Platform.Fluid
{
    internal abstract class PropertyEngineDew : PropertyEngineBubbleDew
    {
        internal abstract double CalculateDensityFromDewPoint_lbmFT3(double dewPoint_F);
        /// <summary>
        /// Together with CalculatePressureFromDewPoint_psia, this maps between pressure and
        /// dew-point temperature, so the dew-point lookups can start from a pressure.
        /// </summary>
        internal abstract double CalculateDewPointFromPressure_F(double pressure_psia);
        internal abstract double CalculateDynamicViscosityFromDewPoint_lbmFTSEC(double dewPoint_F);
        internal abstract double CalculateEnthalpyFromDewPoint_btuLBM(double dewPoint_F);
        internal abstract double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia);
        internal abstract double CalculateEntropyFromDewPoint_btuLBMR(double dewPoint_F);
        internal abstract double CalculateEntropyFromPressure_btuLBMR(double pressure_psia);
        internal abstract double CalculatePrandtlNumberFromDewPoint(double dewPoint_F);
        internal abstract double CalculatePressureFromDewPoint_psia(double dewPoint_F);
        internal abstract double CalculateSpecificHeatCapacityFromDewPoint_btuLBMR(double dewPoint_F);
        internal abstract double CalculateSurfaceTensionFromDewPoint_lbfFT(double dewPoint_F);
        internal abstract double CalculateThermalConductivityFromDewPoint_btuHOURFTR(double dewPoint_F);
    }
}
