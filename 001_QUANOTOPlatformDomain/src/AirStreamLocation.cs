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
		UserDefined = 14,
		/// <summary>
		/// The engine's own names for locations. A name for one of the streams above is an alias
		/// of it, so a branch chosen by one name is found under the other; the others are new.
		/// </summary>
		Space = 15,
		Downstream = 16,
		Interconnecting = 17,
		Left = 18,
		None = NotSet,
		Not_Applicable = NotSet,
		Unknown = NotSet,
		UnitSupply = SupplyAir,
		Supply = SupplyAir,
		Leaving_Unit_SAF = SupplyAir,
		Leaving_Fan_Coil = MixedAirHeatExchanger,
		Leaving_Mixed_Air_Bypass = MixedAirBypass,
		UnitReturnBypass = ReturnAirBypass,
		Leaving_Mixing_Bypass_Damper = ReturnAirBypass,
		Mixed = MixedAir,
		Leaving_OA_and_RA_Dampers = MixedAir,
		UnitReturn = ReturnAir,
		Return = ReturnAir,
		LeavingRAF = ReturnAir,
		Leaving_Return_Opening_Pressure_Drop = ReturnAir,
		UnitExhaust = ExhaustAir,
		LeavingExhaustAirPressureDrop = ExhaustAir,
		UnitOutdoor = OutsideAir,
		Outdoor = OutsideAir,
		Between_OA_Filter_and_OA_Damper = OutsideAir,
	}
}
