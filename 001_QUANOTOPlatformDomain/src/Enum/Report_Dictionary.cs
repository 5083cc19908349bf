namespace QUANOTO.Platform.Domain.Enum{
    /// <summary>
    /// Enum for the generic static pressure values.
    /// </summary>
    [Obsolete("Do not use", true)]
    public enum ReportDictionaryGenericStaticPressure
    {
        /// <summary>
        /// Default
        /// </summary>
        NotSet = -1,
        /// <summary>
        /// The name of the first component.
        /// </summary>
        Component1Name,
        /// <summary>
        /// The pressure drop of the first component.
        /// </summary>
        Component1PressureDrop,
        /// <summary>
        /// The name of the second component.
        /// </summary>
        Component2Name,
        /// <summary>
        /// The pressure drop of the second component.
        /// </summary>
        Component2PressureDrop,
        /// <summary>
        /// The name of the third component.
        /// </summary>
        Component3Name,
        /// <summary>
        /// The pressure drop of the third component.
        /// </summary>
        Component3PressureDrop,
        /// <summary>
        /// The name of the fourth component.
        /// </summary>
        Component4Name,
        /// <summary>
        /// The pressure drop of the fourth component.
        /// </summary>
        Component4PressureDrop,
        /// <summary>
        /// The name of the fifth component.
        /// </summary>
        Component5Name,
        /// <summary>
        /// The pressure drop of the fifth component.
        /// </summary>
        Component5PressureDrop,
        /// <summary>
        /// The name of the sixth component.
        /// </summary>
        Component6Name,
        /// <summary>
        /// The pressure drop of the sixth component.
        /// </summary>
        Component6PressureDrop,
        /// <summary>
        /// The name of the seventh component.
        /// </summary>
        Component7Name,
        /// <summary>
        /// The pressure drop of the seventh component.
        /// </summary>
        Component7PressureDrop,
        /// <summary>
        /// The name of the eighth component.
        /// </summary>
        Component8Name,
        /// <summary>
        /// The pressure drop of the eighth component.
        /// </summary>
        Component8PressureDrop,
        /// <summary>
        /// The name of the ninth component.
        /// </summary>
        Component9Name,
        /// <summary>
        /// The pressure drop of the ninth component.
        /// </summary>
        Component9PressureDrop,
        /// <summary>
        /// The name of the tenth component.
        /// </summary>
        Component10Name,
        /// <summary>
        /// The pressure drop of the tenth component.
        /// </summary>
        Component10PressureDrop,
        /// <summary>
        /// The name of the eleventh component.
        /// </summary>
        Component11Name,
        /// <summary>
        /// The pressure drop of the eleventh component.
        /// </summary>
        Component11PressureDrop,
        /// <summary>
        /// The name of the twelfth component.
        /// </summary>
        Component12Name,
        /// <summary>
        /// The pressure drop of the twelfth component.
        /// </summary>
        Component12PressureDrop,
        /// <summary>
        /// The name of the thirteenth component.
        /// </summary>
        Component13Name,
        /// <summary>
        /// The pressure drop of the thirteenth component.
        /// </summary>
        Component13PressureDrop,
        /// <summary>
        /// The name of the fourteenth component.
        /// </summary>
        Component14Name,
        /// <summary>
        /// The pressure drop of the fourteenth component.
        /// </summary>
        Component14PressureDrop,
        /// <summary>
        /// The name of the fifteenth component.
        /// </summary>
        Component15Name,
        /// <summary>
        /// The pressure drop of the fifteenth component.
        /// </summary>
        Component15PressureDrop,
        /// <summary>
        /// The name of the sixteen component.
        /// </summary>
        Component16Name,
        /// <summary>
        /// The pressure drop of the sixteenth component.
        /// </summary>
        Component16PressureDrop,
        /// <summary>
        /// The name of the seventeenth component.
        /// </summary>
        Component17Name,
        /// <summary>
        /// The pressure drop of the seventeenth component.
        /// </summary>
        Component17PressureDrop,
        /// <summary>
        /// The name of the eighteenth component.
        /// </summary>
        Component18Name,
        /// <summary>
        /// The pressure drop of the eighteenth component.
        /// </summary>
        Component18PressureDrop,
        /// <summary>
        /// The name of the nineteenth component.
        /// </summary>
        Component19Name,
        /// <summary>
        /// The pressure drop of the nineteenth component.
        /// </summary>
        Component19PressureDrop,
        /// <summary>
        /// The name of the twentieth component.
        /// </summary>
        Component20Name,
        /// <summary>
        /// The pressure drop of the twentieth component.
        /// </summary>
        Component20PressureDrop,
    }

    /// <summary>
    /// Enum for the Fan report fields.
    /// </summary>
    [Obsolete("Use ReportDictionaryBlowerRating instead", true)]
    public enum ReportDictionaryFan
    {
        /// <summary>
        /// Fan name.
        /// </summary>
        Name,
        /// <summary>
        /// Fan quantity.
        /// </summary>
        Quantity,
        /// <summary>
        /// FanDriveStyle
        /// </summary>
        DriveStyle,
        ///<summary>
        ///Fan drive type
        ///</summary>
        DriveType,
        /// <summary>
        /// Actual air volume at the fan midpoint.
        /// </summary>
        AirFlowActual,
        /// <summary>
        /// Actual pressure drop across the fan.
        /// </summary>
        StaticPressure,
        /// <summary>
        /// Static pressure at the fan maximum airflow and maximum pressure point for dampers.
        /// </summary>
        StaticPressureMaxDuctBlockedAirway,
        /// <summary>
        /// Sum of static pressure losses to the point of analysis from the fan midpoint.
        /// </summary>
        TotalStaticPressure,
        /// <summary>
        /// Total pressure minus dynamic pressure at the point of analysis at sea level. 
        /// </summary>
        TotalStaticPressureSeaLevel,
        /// <summary>
        /// Pressure drop across relieve dampers.
        /// </summary>
        PressureDropReliefDampers,
        /// <summary>
        /// Operating power of the fan.
        /// </summary>
        OperatingPower,
        /// <summary>
        /// Operating fan RPM from the fan midpoint.
        /// </summary>
        OperatingRPM,
        /// <summary>
        /// Fan Energy Index
        /// </summary>
        FanEnergyIndex,
        /// <summary>
        /// Maximum RPM of the fan wheel.
        /// </summary>
        WheelRPMMax,
        /// <summary>
        /// AMCA tip speed category.
        /// </summary>
        WheelBandSize,
        /// <summary>
        /// Fan wheel width.
        /// </summary>
        WheelWidth,
        /// <summary>
        /// Fan wheel diameter.
        /// </summary>
        WheelDiameter,
        /// <summary>
        /// Fan wheel inertia.
        /// </summary>
        WheelInertia,
        /// <summary>
        /// Nameplate hp of the fan motor.
        /// </summary>
        MotorRatedPower,
        /// <summary>
        /// Selected frame size of the fan motor.
        /// </summary>
        MotorFrameSize,
        /// <summary>
        /// "Managed" when using a variable frequency drive.
        /// </summary>
        MotorBypass,
        /// <summary>
        /// Selected voltage of the fan motor from input.
        /// </summary>
        MotorVoltage,
        /// <summary>
        /// Phase of the motor.
        /// </summary>
        MotorVoltagePhase,
        /// <summary>
        /// Frequency of the motor.
        /// </summary>
        MotorVoltageFrequency,
        /// <summary>
        /// Selected encolsure type of the fan motor.
        /// </summary>
        MotorEncolosureType,
        /// <summary>
        /// Maximum inertial load relative to metor inertia.
        /// </summary>
        MotorMaxInertialLoad,
        /// <summary>
        /// Sound generated in a dB at the inlet of the motor.
        /// </summary>
        SoundInlet,
        /// <summary>
        /// Sound generated in a dB at the outlet of the motor.
        /// </summary>
        SoundOutlet
    }

    /// <summary>
    /// Cooling section 2 step reduced stage rating output
    /// </summary>
    [Obsolete("Do not use", true)]
    public enum ReportDictionaryCoolingSectionAirHandlerReducedCapacity
    {
        /// <summary>
        /// This enum is marked Obsolete with error set to true, so any reference to these members
        /// fails to compile. They are kept only as declarations.
        /// </summary>
        Compressor2StepReducedOutsideAirCFM,
        Compressor2StepReducedMixedAirDryBulb,
        Compressor2StepReducedMixedAirWetBulb,
        Compressor2StepActualEvaporatorCFM,
        Compressor2StepCapacityTotal,
        Compressor2StepCapacityTotalNet,
        Compressor2StepCapacitySensible,
        Compressor2StepCapacitySensibleNet,
        Compressor2StepLeavingAirDryBulb,
        Compressor2StepLeavingAirWetBulb,
        Compressor2StepLeavingAirNetDryBulb,
        Compressor2StepLeavingAirNetWetBulb,
        Compressor2StepReducedAirCFM
    };

}
