/*
 * Wraps one Fluids value so that Description and ToString show the text from FluidConst.GetName.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
namespace QUANOTO.RefrigerantProperties
{
	public class FluidItemBox
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Fluids _Fluid;

		public Fluids Fluid
		{
			get
			{
				return _Fluid;
			}
			set
			{
				_Fluid = value;
			}
		}

		public string Description
		{
			get
			{
				return FluidConst.GetName(Fluid);
			}
		}

		public FluidItemBox(Fluids myFluid)
		{
			Fluid = Fluids.NOT_SET;
			Fluid = myFluid;
		}

		public FluidItemBox(string myFluid)
		{
			Fluid = Fluids.NOT_SET;
			bool parsed = Enum.TryParse<Fluids>(myFluid, out Fluids result);
			Fluid = result;
			// A string that does not parse leaves NOT_SET. Enum.TryParse also accepts numeric
			// strings, so "7" succeeds even if no member has that value.
			if (!parsed)
			{
				Fluid = Fluids.NOT_SET;
			}
		}

		public override string ToString()
		{
			return Description;
		}
	}
}
