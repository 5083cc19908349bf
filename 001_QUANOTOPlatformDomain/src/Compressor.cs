namespace QUANOTO.Platform.Domain
{
	enum CompressorInjectionState
	{
		Off,
		Vapor,
		Wet,
		NoInjection = Off,
		Cooling = Off,
		Full = Vapor,
		FULL = Vapor,
		Partial = Wet,
	}

	enum CompressorStagingDirection
	{
		NotSet,
		StageDown,
		StageUp,
		Stage = StageUp,
		Unstage = StageDown,
	}

	enum CompressorStyle
	{
		OnOff,
		TwoStep,
		Tandem,
		Digital,
		// The piping rules' names for these styles, by the smallest step that must return oil:
		// on/off 100 %, two-step 67 %, tandem 50 %, digital 100 % with 1500 fpm rising suction.
		Standard = OnOff,
		NonStageScroll = OnOff,
		UNLOADING_SCREW = OnOff,
		TwoStage = TwoStep,
		DCSingleScrollStage = TwoStep,
		SCROLL = TwoStep,
		DCThreeStageScroll = Tandem,
		RECIPROCATING = Tandem,
		DigitalScroll = Digital,
		DCTwoStageScroll = Digital,
		STEP_CONTROLLED_SCREW = Digital,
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
		// The engine's names for the types above; the compressor record's type id selects the class.
		TenTerm = TenTermCompressor,
		twentyTerm = TwentyTermPWMCompressor,
		ThirtyTerm = ThirtyTermVariableSpeedCompressor,
		TwentyTermInjectionOn = TwentyTermVariableSpeedInjectionCompressor,
		TenTermInjectionOn = TenTermInjectionCompressor,
		TwentyTermVariableSpeed = TwentyTermVariableSpeedCompressor,
		variableSpeed = TwentyTermVariableSpeedCompressor,
		twoStep = MultiStageComp,
	}

	enum CompressorUsageType
	{
		Standalone,
		TandemCompressor1,
		TandemCompressor2
	}
}
