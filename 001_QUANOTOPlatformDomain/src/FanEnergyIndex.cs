namespace QUANOTO.Platform.Domain
{
	enum FanEnergyIndexAirPressureBasis
	{
		Static,
		Total
	}

	/// <summary>
	/// The fan energy index standard to calculate against.
	/// </summary>
	public enum FanEnergyIndexCalculationStandard
	{
		AMCA208,
		AMCA214,
		Amca208_18 = AMCA208,
		Amca214_21 = AMCA214,
	}

	public enum FanEnergyIndexMotorEfficiencyCalculation
	{
		ABB,
		NAIC
	}
}
