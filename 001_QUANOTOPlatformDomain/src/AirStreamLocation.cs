namespace QUANOTO.Platform.Domain
{
	//NOTE: Do not change the values of this enum as it will break deserialization.
	public enum AirStreamLocation
	{
		/// <summary>
		/// Values are fixed for deserialization; zero means not set.
		/// </summary>
		NotSet = 0,
		SupplyAir = 1,
		MixedAirHeatExchanger = 2,
		MixedAirBypass = 3,
		ReturnAirBypass = 4,
		MixedAir = 5,
		RecirculatedAir = 6,
		ReturnAir = 7,
		ExhaustAir = 8,
		ExhaustAirEnergyRecovery = 9,
		ExhaustAirEnergyRecoveryBypass = 10,
		OutsideAir = 11,
		OutsideAirEnergyRecovery = 12,
		OutsideAirEnergyRecoveryBypass = 13,
		UserDefined = 14
	}
}
