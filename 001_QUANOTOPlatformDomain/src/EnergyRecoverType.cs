namespace QUANOTO.Platform.Domain
{
	public enum EnergyRecoveryEngineType
	{
		AirX,
		EvroNix,
		Airxchange = AirX,
		AirxchangePlate = EvroNix
	}

	//NOTE: Do not change the values of this enum as it will break deserialization.
	enum EnergyRecoveryType
	{
		NotSet,
		Sensible,
		Total,
		/// <summary>
		/// An alias of Total with the same stored value, so it serializes and compares as Total.
		/// </summary>
		Enthalpy = Total,
		TotalHeatTransfer = Total,
		EnergyRecoveryWheel = Total,
		SensibleHeatRecovery = Sensible,
		HeatRecoveryWheel = Sensible
	}

	enum EnergyRecoveryVentilatorType
	{
		HeatWheel,
		FixedPlate
	}
}
