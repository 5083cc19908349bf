/*
 * Sorts Fluids values into pure, mixture and other groups by fixed numeric ranges of the enum
 * value, and gives each fluid a display name. The range bounds are 0–499, 500–999 and 1000–1499.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
namespace QUANOTO.RefrigerantProperties
{
	public class FluidConst
	{
		internal const short FluidStart = 0;

		private const short FluidEnd = 499;

		internal const short MixtureStart = 500;

		private const short MixtureEnd = 999;

		internal const short OthersStart = 1000;

		private const short OthersEnd = 1499;

		internal static bool IsPureFluid(Fluids Fluid)
		{
			bool Result = false;
			// Water and PropyleneGlycol are excluded here whatever their numeric value, and
			// IsOtherFluid counts them instead.
			Result = (int)Fluid >= FluidStart && (int)Fluid <= FluidEnd && Fluid != Fluids.Water && Fluid != Fluids.PropyleneGlycol;
			return Result;
		}

		internal static bool IsMixtureFluid(Fluids Fluid)
		{
			bool Result = false;
			Result = (int)Fluid >= MixtureStart && (int)Fluid <= MixtureEnd;
			return Result;
		}

		internal static bool IsOtherFluid(Fluids Fluid)
		{
			bool Result = false;
			Result = ((int)Fluid >= OthersStart && (int)Fluid <= OthersEnd) || Fluid == Fluids.Water || Fluid == Fluids.PropyleneGlycol;
			return Result;
		}

		public static string GetName(Fluids Fluid)
		{
			// Only PropyleneGlycol gets a spaced name; every other value returns its enum member
			// name.
			if (Fluid != Fluids.PropyleneGlycol)
			{
			}
			else
			{
				return "Propylene Glycol";
			}
			return Enum.GetName(typeof(Fluids), Fluid).ToString();
		}
	}
}
