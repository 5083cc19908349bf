/*
 * Abstract base for air-side pressure drop results, holding the drop in both psi and inches of
 * water as given, plus the Reynolds number and characteristic length; each subclass adds the
 * correlation that produced them.
 */
namespace QUANOTO.Platform.Performance
{
	internal abstract class PressureDropAirSideOutput
	{
		internal readonly double PressureDrop_psi;
		internal readonly double PressureDrop_inwg;
		internal readonly double Reynolds;
		internal readonly double CharacteristicLength_ft;

		protected PressureDropAirSideOutput( double pressureDrop_psi, double pressureDrop_inwg, double Re, double characteristicLength_ft )
		{
			this.PressureDrop_psi = pressureDrop_psi;
			this.PressureDrop_inwg = pressureDrop_inwg;
			this.Reynolds = Re;
			this.CharacteristicLength_ft = characteristicLength_ft;
		}
	}
}
