/*
 * Defines the bubble-point (saturated liquid) engine as a set of lookups keyed by bubble-point
 * temperature in °F, plus a few keyed by pressure in psia, each returning the unit in its name. It
 * gets grid bounds, index lookup and window interpolation from PropertyEngineBubbleDew.
 */
namespace QUANOTO.Platform.Fluid
{
    internal abstract class PropertyEngineBubble : PropertyEngineBubbleDew
    {
        /// <summary>
        /// Together with CalculatePressureFromBubblePoint_psia, this maps between pressure and
        /// bubble-point temperature, so the properties keyed on bubble point can also be reached
        /// from a pressure.
        /// </summary>
        internal abstract double CalculateBubblePointFromPressure_F(double pressure_psia);
        internal abstract double CalculateDensityFromBubblePoint_lbmFT3(double bubblePoint_F);
        internal abstract double CalculateDynamicViscosityFromBubblePoint_lbmFTSEC(double bubblePoint_F);
        internal abstract double CalculateEnthalpyFromBubblePoint_btuLBM(double bubblePoint_F);
        internal abstract double CalculateEnthalpyFromPressure_btuLBM(double pressure_psia);
        internal abstract double CalculateEntropyFromBubblePoint_btuLBMR(double bubblePoint_F);
        internal abstract double CalculateEntropyFromPressure_btuLBMR(double pressure_psia);
        internal abstract double CalculatePrandtlNumberFromBubblePoint(double bubblePoint_F);
        internal abstract double CalculatePressureFromBubblePoint_psia(double bubblePoint_F);
        internal abstract double CalculateSpecificHeatCapacityFromBubblePoint_btuLBMR(double bubblePoint_F);
        internal abstract double CalculateSurfaceTensionFromBubblePoint_lbfFT(double bubblePoint_F);
        internal abstract double CalculateThermalConductivityFromBubblePoint_btuHOURFTR(double bubblePoint_F);
    }
}
