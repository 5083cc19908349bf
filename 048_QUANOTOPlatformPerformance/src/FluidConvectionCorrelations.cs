/*
 * Converts a water or refrigerant segment's fluid properties from SI to inch-pound units and
 * passes them, with the geometry and correction factors given by the caller, to
 * HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod, whose value is returned
 * unchanged. The water overload reads the segment's Inlet state and the refrigerant overload reads
 * its Outlet state, so the matching Update method must have run first.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class FluidConvectionCorrelations
	{
		/// <summary>Wannirachchi's method with Beta adjustment, from the HEX_Performance_Model Excel spreadsheet.</summary>
		internal static double WannirachchisMethod( HeatExchangerWaterSegment segment,
			double De,
			double A_c_w,
			double Beta,
			double phi,
			double mult
			)
		{
			// Viscosity goes from Pa·s to lbf·s/ft² and conductivity from W/(m·K) to Btu/(h·ft·°F)
			// before the call.
			double mu = UnitConversions.ConvertUnits( segment.Inlet.Viscosity,
					Units.PascalSecond,
					Units.PoundForceSecondPerSquareFoot,
					UnitType.Viscosity );

			double k = UnitConversions.ConvertUnits( segment.Inlet.Conductivity,
					Units.WattPerMeterKelvin,
					Units.BtuH_Per_FtDegF,
					UnitType.Thermalconductivity );

			double cp = UnitConversions.ConvertUnits( segment.Inlet.SpecificHeat,
					Units.KiloJoulePerKgK,
					Units.BtuPerLbDegF,
					UnitType.IdealGasSpecificHeat );

			// Prandtl is dimensionless, so it is passed without conversion.
			double pr = segment.Inlet.Prandtl;

			return QUANOTO.Platform.Performance.HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod( segment.MassFlow_SI,
				De,
				A_c_w,
				mu,
				pr,
				k,
				Beta,
				phi,
				mult );
		}

		/// <summary>
		/// Refrigerant counterpart of the water overload; properties come from Outlet rather than
		/// Inlet, so UpdateOutlet must be current before this is called.
		/// </summary>
		internal static double WannirachchisMethod( HeatExchangerRefrigerantSegment segment,
			double De,
			double A_c_ref,
			double Beta,
			double phi,
			double mult )
		{
			double mu = UnitConversions.ConvertUnits( segment.Outlet.Viscosity,
					Units.PascalSecond,
					Units.PoundForceSecondPerSquareFoot,
					UnitType.Viscosity );

			double pr = segment.Outlet.Prandtl;

			double k = UnitConversions.ConvertUnits( segment.Outlet.Conductivity,
					Units.WattPerMeterKelvin,
					Units.BtuH_Per_FtDegF,
					UnitType.Thermalconductivity );

			double cp = UnitConversions.ConvertUnits( segment.Outlet.SpecificHeat,
					Units.KiloJoulePerKgK,
					Units.BtuPerLbDegF,
					UnitType.IdealGasSpecificHeat );

			return QUANOTO.Platform.Performance.HeatExchangerPerformanceEngine.FluidConvectionWannirachchisMethod( segment.MassFlow_SI,
				De,
				A_c_ref,
				mu,
				pr,
				k,
				Beta,
				phi,
				mult );
		}
	}
}
