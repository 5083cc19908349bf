namespace QUANOTO.Platform.Domain
{
	enum FanEnergyIndexAirPressureBasis
	{
		Static,
		Total,
		// The pressure basis sets the coefficient: 0.60 for static, 0.66 for total, which the
		// calculator names by inlet and outlet.
		StaticAirPressureChange = Static,
		InletTotalPressure = Static,
		TotalFanPressure = Total,
		OutletTotalPressure = Total,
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
		EER,
		AMCA_208_18 = AMCA208,
		AMCA_214_21 = AMCA214,
		Amca208 = AMCA208,
		Amca214 = AMCA214,
	}

	public enum FanEnergyIndexMotorEfficiencyCalculation
	{
		ABB,
		NAIC,
		Amca214,
		Design,
		Abb = ABB,
		Default = ABB,
	}
}
