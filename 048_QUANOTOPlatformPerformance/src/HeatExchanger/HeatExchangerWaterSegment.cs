using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This object is used to hold results for the heat exchanger program
    /// for each inlet and outlet for a water segment.  Used for debugging.
    /// </summary>
    internal class HeatExchangerWaterSegment
    {
        /// <summary>
        /// Segment ID Number.  Starts at 1.
        /// </summary>
        internal int ID;
        /// <summary>
        /// Inlet Pressure for the segment.
        /// </summary>
        internal double InletPressure_SI = double.NaN;
        /// <summary>
        /// Inlet Temperature for the segment.
        /// </summary>
        internal double InletTemperature_SI = double.NaN;
        /// <summary>
        /// Outlet Pressure for the segment.
        /// </summary>
        internal double OutletPressure_SI = double.NaN;
        /// <summary>
        /// Outlet Temperature for the segment.
        /// </summary>
        internal double OutletTemperature_SI = double.NaN;
        /// <summary>
        /// Capacity of the segment.
        /// </summary>
        internal double Q = double.NaN;
        /// <summary>
        /// Mass flow of the fluid for the segment.
        /// </summary>
        internal double MassFlow_SI = double.NaN;
        /// <summary>
        /// Inlet Point for the segment.
        /// </summary>
        internal IFluidPoint Inlet;
        /// <summary>
        /// Outlet Point for the segment.
        /// </summary>
        internal IFluidPoint Outlet;

        /// <summary>
        /// This updates the properties for the outlet point based
        /// on the calculated properties for the segment.  This allows
        /// us to access the other properties of the point based on the pressure
        /// and temperature of the outlet.
        /// </summary>
        internal void UpdateOutlet()
        {
            // The fluid point takes pressure in psia and temperature in °F. Readers such as the
            // debug writer treat the point's Temperature as °F. Set both outlet fields first; a
            // field still at its NaN default is passed on as NaN.
            Outlet.UpdateConditions(FluidPointInputOption.PressureTemperature,
                 UnitConversions.ConvertUnits(OutletPressure_SI, Units.PA_ABSOLUTE, Units.PSIA_ABSOLUTE, UnitType.PRESSURE),
                 UnitConversions.ConvertUnits(OutletTemperature_SI, Units.C, Units.F, UnitType.TEMPERATURE));
        }

        /// <summary>
        /// This updates the properties for the inlet of the segment.
        /// You MUST call this function after changing the pressure or
        /// temperature of the inlet.
        /// </summary>
        internal void UpdateInlet()
        {
            // Uses the same conversion as the outlet. The convection correlation reads the inlet
            // point, so call this before computing water side convection.
            Inlet.UpdateConditions(FluidPointInputOption.PressureTemperature,
                 UnitConversions.ConvertUnits(InletPressure_SI, Units.PA_ABSOLUTE, Units.PSIA_ABSOLUTE, UnitType.PRESSURE),
                 UnitConversions.ConvertUnits(InletTemperature_SI, Units.C, Units.F, UnitType.TEMPERATURE));
        }

    }//end class HeatExchangerWaterSegment

}//end namespace
