/*
 * Three enums: filter locations, MERV or HEPA ratings and filter constructions; AirFilterLocation
 * has no access modifier and so is internal.
 */
namespace QUANOTO.Platform.Domain
{
	enum AirFilterLocation
	{
		OutsideAir,
		EnergyRecoveryOutsideAir,
		EnergyRecoveryExhaustAir,
		CoilPre,
		CoilMain,
		FinalPre,
		FinalMain,
		OutdoorAirFilter,
		OutdoorAirHeatWheelFilter,
		ExhaustAirHeatWheelFilter,
		CoilPreFilter,
		CoilFilter,
		FinalPreFilter,
		FinalFilter,
	}

	public enum AirFilterRating
	{
		MERV8,
		MERV11,
		MERV13,
		MERV14,
		HEPA
	}

	public enum AirFilterType
	{
		FrameOnly,
		Pleated,
		Cartridge,
		Bag,
		ReplaceableMedia,
		MetalMesh,
		LintScreen
	}

}
