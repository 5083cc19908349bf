/*
 * Chooses whether a fluid stream's flow is given as mass flow or as gallons per minute; every
 * other name is an alias of one of those two values.
 */
namespace QUANOTO.Platform.Domain
{
	public enum FluidStreamFlowInputOption
	{
		/// <summary>
		/// MassFlow is 0 and so is the default value.
		/// </summary>
		MassFlow,
		GallonsPerMinute,
		VolumetricFlow = GallonsPerMinute,
		// Names the performance engine uses, by the flow its callers pass.
		Mass = MassFlow,
		MassFlowRate = MassFlow,
		MassFlow_lbmHour = MassFlow,
		MASS_LBS_HR = MassFlow,
		totalMassFlow = MassFlow,
		SpecifiedTotalMassFlowRate = MassFlow,
		StreamFlow = MassFlow,
		NoFlowInput = MassFlow,
		PercentOfRatedFlow = MassFlow,
		TOTAL_WEIGHT_PERCENT = MassFlow,
		GPM = GallonsPerMinute,
		VolumetricFlowRate = GallonsPerMinute,
		DoNotUseMassFlow = GallonsPerMinute,
		VolumetricFlow__Type__VolumetricConcentration__Pressure_PSIG__Temperature_F = GallonsPerMinute
	}
}
