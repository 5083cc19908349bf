namespace QUANOTO.Platform.Domain
{
	public enum EnergyRecoveryEngineType
	{
		AirX,
		EvroNix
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
		Enthalpy = Total
	}

	enum EnergyRecoveryVentilatorType
	{
		HeatWheel,
		FixedPlate
	}
}
