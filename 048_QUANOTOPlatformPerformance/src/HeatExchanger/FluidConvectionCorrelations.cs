using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class FluidConvectionCorrelations
    {
        /// <summary>
        /// Wannirachchi's Method for Calculating Fluid Side Heat Transfer.
        /// </summary>
        internal static double WannirachchisMethod(HeatExchangerWaterSegment segment, double De, double A_c_w,
            double Beta, double phi, double mult)
        {
            // The water side uses the segment's inlet properties, so UpdateInlet must have run
            // first. The cast throws if the point does not implement IFluidProperties.
            double Mu_w = ((IFluidProperties)segment.Inlet).Viscosity;

            double k_w = UnitConversions.ConvertUnits(((IFluidProperties)segment.Inlet).Conductivity,
                Units.WATTS_PER_M_K, Units.BTU_PER_FT_F_HR, UnitType.THERMAL_CONDUCTIVITY);

            // Cp_w is computed but not passed to the engine call below.
            double Cp_w = UnitConversions.ConvertUnits(((IFluidProperties)segment.Inlet).SpecificHeat,
                Units.J_PER_KG_KELVIN, Units.BTU_PER_LBM_F, UnitType.SPECIFIC_HEAT);

            double Pr_w = ((IFluidProperties)segment.Inlet).Prandtl;

            // Mass flow and viscosity are passed in SI (the engine's Reynolds number needs both in
            // SI) while conductivity has been converted to IP units.
            return HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(segment.MassFlow_SI,
               De, A_c_w, Mu_w, Pr_w, k_w, Beta, phi, mult);
        }

        /// <summary>
        /// Wannirachchi's Method for Calculating Fluid Side Heat Transfer.
        /// </summary>
        internal static double WannirachchisMethod(HeatExchangerRefrigerantSegment segment, double De, double A_c_ref, double Beta, double phi, double mult)
        {
            // The refrigerant side uses the outlet properties, unlike the water side, so
            // UpdateOutlet must have run first. The cast throws if the point does not implement
            // IFluidProperties.
            double Mu_ref = ((IFluidProperties)segment.Outlet).Viscosity;

            double Pr_ref = ((IFluidProperties)segment.Outlet).Prandtl;

            double k_ref = UnitConversions.ConvertUnits(((IFluidProperties)segment.Outlet).Conductivity,
                Units.WATTS_PER_M_K, Units.BTU_PER_FT_F_HR, UnitType.THERMAL_CONDUCTIVITY);

            double Cp_ref = UnitConversions.ConvertUnits(((IFluidProperties)segment.Outlet).SpecificHeat,
                Units.J_PER_KG_KELVIN, Units.BTU_PER_LBM_F, UnitType.SPECIFIC_HEAT);

            // Cp_ref is computed but not passed to this call.
            return HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod(segment.MassFlow_SI, De,
                A_c_ref, Mu_ref, Pr_ref, k_ref, Beta, phi, mult);
        }

    }//end class FluidConvectionCorrelations

}//end namespace
