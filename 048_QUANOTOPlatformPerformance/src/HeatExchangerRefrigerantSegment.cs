
/*
 * Stores one refrigerant segment's SI state and refreshes its Inlet and Outlet FluidPoints from
 * it, converting pressure from Pa to psia and enthalpy from J/kg to Btu/lb and setting each point
 * by pressure and enthalpy. Inlet and Outlet must be assigned before either Update method runs,
 * since both call UpdateConditions on them.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Fluid;
using FluidPoint = QUANOTO.Platform.Calculation.Fluid.FluidPoint;


namespace QUANOTO.Platform.Performance
{
	internal class HeatExchangerRefrigerantSegment
	{
		internal void UpdateOutlet()
		{
			this.Outlet.UpdateConditions(
				FluidPointInputOption.HP,
				UnitConversions.ConvertUnits( OutletPressure_SI,
					Units.PascalAbsolute,
					Units.PoundFoceSquareInchAbsolute,
					UnitType.PressureAbs ),
				UnitConversions.ConvertUnits( OutletEnthalpy_SI,
					Units.JoulePerKilogram,
					Units.BtuPerPoundMass,
					UnitType.Enthalpy ) );
		}

		/// <summary>
		/// These start as NaN, so a field that was never set carries NaN into the FluidPoint and
		/// any later result instead of a plausible zero.
		/// </summary>
		internal double MassFlow_SI = double.NaN,
		InletEnthalpy_SI = double.NaN,
		InletPressure_SI = double.NaN,
		OutletEnthalpy_SI = double.NaN,
		OutletPressure_SI = double.NaN,
		Q = double.NaN;

		internal FluidPoint Inlet,
			Outlet;
		internal int ID;

		internal void UpdateInlet()
		{
			this.Inlet.UpdateConditions(
				FluidPointInputOption.HP,
				UnitConversions.ConvertUnits( this.InletPressure_SI,
					Units.PascalAbsolute,
					Units.PoundFoceSquareInchAbsolute,
					UnitType.PressureAbs ),
				UnitConversions.ConvertUnits( this.InletEnthalpy_SI,
					Units.JoulePerKilogram,
					Units.BtuPerPoundMass,
					UnitType.Enthalpy ) );
		}
	}
}
