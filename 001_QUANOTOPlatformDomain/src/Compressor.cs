namespace QUANOTO.Platform.Domain
{
	enum CompressorInjectionState
	{
		Off,
		Vapor,
		Wet
	}

	enum CompressorStagingDirection
	{
		NotSet,
		StageDown,
		StageUp
	}

	enum CompressorStyle
	{
		OnOff,
		TwoStep,
		Tandem,
		Digital
	}

	enum CompressorType
	{
		NotSet,
		TenTermCompressor,
		TwentyTermPWMCompressor,
		MultipleTenCoefficientCompressor,
		/// <summary>
		/// Value 4 is skipped, and the members after this one continue as 6, 7 and 8.
		/// </summary>
		TwentyTermVariableSpeedCompressor = 5, //keeping values the same as enginetype to avoid migration misery
		ThirtyTermVariableSpeedCompressor,
		TwentyTermVariableSpeedInjectionCompressor,
		TenTermInjectionCompressor,
		VariableSpeed,
		VariableSpeed7QS,
		MultiStageComp,
		HalfStageComp,
		MultiStageNoInj,
	}

	enum CompressorUsageType
	{
		Standalone,
		TandemCompressor1,
		TandemCompressor2
	}
}
