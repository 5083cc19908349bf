using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;

/// <summary>
/// This object is used to hold results for the heat exchanger program
/// for each inlet and outlet for a refrigerant segment.  Used for debugging.
/// </summary>
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class HeatExchangerRefrigerantSegment
    {
        /// <summary>
        /// Mass flow of refrigerant for the segment.
        /// </summary>
        internal double MassFlow_SI = double.NaN;
        /// <summary>
        /// Inlet Enthalpy for segment
        /// </summary>
        internal double InletEnthalpy_SI = double.NaN;
        /// <summary>
        /// Inlet Pressure for segment.
        /// </summary>
        internal double InletPressure_SI = double.NaN;
        /// <summary>
        /// Outlet Refrigerant Enthalpy.
        /// </summary>
        internal double OutletEnthalpy_SI = double.NaN;
        /// <summary>
        /// Outlet Pressure for refrigerant.
        /// </summary>
        internal double OutletPressure_SI = double.NaN;
        /// <summary>
        /// Capacity of the segment.
        /// </summary>
        internal double Q = double.NaN;
        /// <summary>
        /// Inlet and Outlet must be assigned before UpdateInlet or UpdateOutlet is called, since
        /// both methods call through these references.
        /// </summary>
        internal IFluidPoint Inlet;
        internal IFluidPoint Outlet;
        /// <summary>
        /// Segment ID Number.  Starts at 1.
        /// </summary>
        internal int ID;

        /// <summary>
        /// This updates the outlet point for the segment based on the 
        /// calculated properties.  This allows for access
        /// to all of the other properties of the point based on
        /// pressure and enthalpy.
        /// </summary>
        internal void UpdateOutlet()
        {
            // The stored SI values are converted to psia and Btu/lbm before the update, so the
            // point's properties read back afterwards are in those units, not SI. Set both
            // OutletPressure_SI and OutletEnthalpy_SI first; a field still at its NaN default is
            // passed on as NaN.
            Outlet.UpdateConditions(FluidPointInputOption.PressureEnthalpy,
                UnitConversions.ConvertUnits(OutletPressure_SI, 
                Units.PA_ABSOLUTE, Units.PSIA_ABSOLUTE, UnitType.PRESSURE),
                UnitConversions.ConvertUnits(OutletEnthalpy_SI, 
                Units.J_PER_KG, Units.BTU_PER_LBM_DRY, UnitType.ENTHALPY_ADA));
        }

        /// <summary>
        /// If you change the Pressure or Enthalpy of the inlet
        /// point, you must update the inlet point to include the
        /// other properties of that point.
        /// </summary>
        internal void UpdateInlet()
        {
            // Same unit conversion as the outlet. Call this after changing either inlet field, or
            // the point keeps its old derived properties.
            Inlet.UpdateConditions(FluidPointInputOption.PressureEnthalpy,
                 UnitConversions.ConvertUnits(InletPressure_SI, 
                 Units.PA_ABSOLUTE, Units.PSIA_ABSOLUTE, UnitType.PRESSURE),
                 UnitConversions.ConvertUnits(InletEnthalpy_SI, 
                 Units.J_PER_KG, Units.BTU_PER_LBM_DRY, UnitType.ENTHALPY_ADA));
        }


    }//end class HeatExchangerRefrigerantSegment

}//end namespace
