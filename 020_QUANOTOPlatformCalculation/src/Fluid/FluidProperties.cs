/*
 * Plain data holder that implements IFluidProperties with a public setter on every property, so a
 * property set can be filled in by hand rather than by an engine. It also includes a helper that
 * computes the Prandtl number from specific heat, dynamic viscosity and thermal conductivity.
 */
using QUANOTO.Platform.Calculation;

namespace QUANOTO.Platform.Calculation.Fluid
{
    public class FluidProperties : IFluidProperties
    {
        public double Conductivity { get; set; }

        public double Density { get; set; }

        public double Enthalpy { get; set; }

        public double Entropy { get; set; }

        public Domain.Enum.FluidType FluidName { get; set; }
        
        public double FreezingTemperature { get; set; }

        public double MassConcentration { get; set; }

        public double Prandtl { get; set; }
        
        public double Pressure { get; set; }

        public double Quality { get; set; }

        public bool IsSaturated { get; set; }

        public double SaturationTemperature { get; set; }

        public double SpecificHeat { get; set; }
        
        public FluidState State { get; set; }

        public double SurfaceTension { get; set; }

        public double Temperature { get; set; }

        public double Viscosity { get; set; }

        public double VolumetricConcentration { get; set; }
        public double PressureCritical { get; set; }

        public FluidProperties()
        {

        }

        /// <summary>
        /// Puts specific heat and conductivity on a per-Kelvin basis so their temperature units
        /// cancel, and turns viscosity from per second into per hour to match conductivity's hour,
        /// so Pr = cp·μ/k is dimensionless. The local named for °F holds the per-Kelvin value.
        /// </summary>
        internal static double CalculatePrandtlNumber(double specificHeat_btuLBMR, double dynamicViscosity_lbmFTSEC, double thermalConductivity_btuHOURFTR)
        {
            double specificHeat_btulbmDegreesF = UnitConversions.ConvertUnits(specificHeat_btuLBMR, Units.BTUperPoundMassTimesDegFahrenheit, Units.BTUperPoundMassTimesKelvin, UnitType.SpecificHeatCapacityConstantPressure);
            double dynamicViscosity_lbmFTSEC_converted = UnitConversions.ConvertUnits(dynamicViscosity_lbmFTSEC, Units.PoundMassPerFootTimesSecond, Units.PoundMassPerFootTimesHour, UnitType.DynamicViscosity);
            double thermalConductivity_btuHOURFTR_converted = UnitConversions.ConvertUnits(thermalConductivity_btuHOURFTR, Units.BTUperFootTimesHourTimesDegRankine, Units.BTUperFootTimesHourTimesKelvin, UnitType.ThermalConductivity);
            return specificHeat_btulbmDegreesF * dynamicViscosity_lbmFTSEC_converted / thermalConductivity_btuHOURFTR_converted;
        }
    }
}
