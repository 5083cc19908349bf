/*
 * Holds one water segment's SI pressures, temperatures, heat rate and mass flow, and refreshes its
 * Inlet and Outlet FluidPoints from them by converting Pa to psia and kelvin to °F and setting
 * each point by pressure and temperature. Both FluidPoints must be assigned before UpdateInlet or
 * UpdateOutlet is called, and SI fields left unset stay NaN.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Fluid;
using FluidPoint = QUANOTO.Platform.Calculation.Fluid.FluidPoint;


namespace QUANOTO.Platform.Performance
{
	internal class HeatExchangerWaterSegment
	{
		internal int ID;
		internal double InletPressure_SI = double.NaN,
			InletTemperature_SI = double.NaN,
			OutletPressure_SI = double.NaN,
			OutletTemperature_SI = double.NaN,
			Q = double.NaN,
			MassFlow_SI = double.NaN;

		internal FluidPoint Inlet,
			Outlet;

		internal void UpdateOutlet()
		{
			// For example, an OutletTemperature_SI of 300 K is passed as about 80.33 °F.
			this.Outlet.UpdateConditions( FluidPointInputOption.PressureTemperature,
				UnitConversions.ConvertUnits( this.OutletPressure_SI,
					Units.PascalAbsolute,
					Units.PoundFoceSquareInchAbsolute,
					UnitType.PressureAbs ),
				UnitConversions.ConvertUnits( this.OutletTemperature_SI,
					Units.Kelvin,
					Units.DegF,
					UnitType.Temperature ) );
		}

		internal void UpdateInlet()
		{
			this.Inlet.UpdateConditions( FluidPointInputOption.PressureTemperature,
				UnitConversions.ConvertUnits( this.InletPressure_SI,
					Units.PascalAbsolute,
					Units.PoundFoceSquareInchAbsolute,
					UnitType.PressureAbs ),
				UnitConversions.ConvertUnits( this.InletTemperature_SI,
					Units.Kelvin,
					Units.DegF,
					UnitType.Temperature ) );
		}
	}
}
