/*
 * Defines the enumerations that classify feature strings, the modules of M3 and M2 units, and unit
 * options. Each member takes its value implicitly from its position, starting at zero. A member's
 * number is therefore fixed by how many members come before it, and any code that stores or casts
 * these values as numbers depends on that order. FeatureStringType is backed by long and the other
 * enums by int. A feature string class such as WSHPFeatureString records its kind by assigning one
 * FeatureStringType member to FsType when it is built.
 */
namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Enum that designates the type of Feature String
    /// </summary>
    public enum FeatureStringType : long
    {
        /// <summary>
        /// NotSet is 0, so it is the value of any FeatureStringType field or variable that has not
        /// been assigned, and it is what default(FeatureStringType) gives.
        /// </summary>
        NotSet,
        /// <summary>
        /// Standard opening tags are the same size, and the 5th spot in Unit Gen determines where a letter is used or a blank
        /// </summary>
        FS45,
        /// <summary>
        ///Standard opening tags are the same size, and the B01 field will always be before the 5th spot in the Unit Gen
        /// </summary>
        FS16,

        /// <summary>
        /// Rooftop Feature String
        /// </summary>
        RooftopFS,

        /// <summary>
        /// Condensing Unit FS
        /// </summary>
        CondensingUnitFS,

        /// <summary>
        ///Chiller Feature String
        /// </summary>
        ChillerFeatureString,
        /// <summary>
        /// M3 Submittal Module String
        /// </summary>
        FSM3,
        /// <summary>
        /// M3 Module 
        /// </summary>
        FSM3Module,

        /// <summary>
        /// M2 Submittal Module String
        /// </summary>
        FSM2,

        /// <summary>
        /// M2 Module 
        /// </summary>
        FSM2Module,

        /// <summary>
        /// General Feature String 
        /// </summary>
        FS19,

        /// <summary>
        /// Fluid Cooler Feature String 
        /// </summary>
        FluidCoolerFeatureString,

        /// <summary>
        ///WSHP Feature String
        /// </summary>
        WSHPFeatureString,

        /// <summary>
        ///Coil Configurator Feature String
        /// </summary>
        CoilConfigurator,

        /// <summary>
        /// Large Modular Feature String
        /// </summary>
        LMFS,

        /// <summary>
        /// Rooftop2 Feature string, custom Standard Rooftop
        /// </summary>
        Rooftop2FS,

        /// <summary>
        /// Data Center Feature String
        /// </summary>
        DataCenter,

        /// <summary>
        /// Members below are the further type names that callers across the suite use; they are
        /// appended so that the values above keep their positions.
        /// </summary>
        AC,
        /// <summary>
        /// Counting on from DataCenter at 16, AC is 17 and ACCA3 is 18. Each later member is one
        /// more than the one above it, so inserting a name anywhere in this list would renumber
        /// every member that follows.
        /// </summary>
        ACCA3,
        AH,
        AHRIStandardCooling,
        AHRIStandardHeating,
        Accessory,
        AirHandler,
        AirMover,
        AuxiliaryFilter,
        Base9,
        CBH_RCB,
        CC,
        CF,
        CFL_RFL,
        CFV_RFV,
        CU,
        CVan,
        Cabinet,
        Chiller,
        ClimateModule,
        ClimateModuleWithFeatures,
        Combined,
        CompatibleServiceParts,
        Condensing,
        CondensingUnit,
        CondensingUnitFeatureString,
        CoolingSystemFsm,
        Curb,
        DOAS,
        DOASDblWall,
        DOASSngWall,
        DV,
        DX,
        Damper,
        Dda6,
        EchoPower_EPCL,
        EchoPower_EPVRCW,
        ExceptionBasedGreenTagged,
        FU1_RF1,
        Fan,
        FluidCooler,
        Generic,
        Geothermal,
        H3,
        HP,
        HPHETable,
        HeatRecovery,
        HoriztonalAirHandler,
        Legacy,
        M2,
        M2FS,
        M2M3_CBH_RCB,
        M2M3_CCH_RCC,
        M2Module,
        Manual,
        Mark6,
        McQuayChiller,
        MiniSplit,
        ModularRaw,
        /// <summary>
        /// None is a separate, nonzero member. It is not the default value, which is NotSet, so
        /// comparing an unassigned value with None gives false.
        /// </summary>
        None,
        NorthAmericanRatingCooling,
        OsaModule,
        Other,
        Other2,
        OuChiller,
        OuCondensing,
        OuEquipment,
        OuPackaged,
        OuWshp,
        OutDoorCoil,
        Outdoor,
        PLUG,
        Package,
        PlatformFsUnit,
        Preconfiguration,
        Process,
        R3,
        RH,
        RLP,
        RN,
        RNA,
        RNE,
        RP,
        RQ,
        RT,
        RTE,
        RTU,
        RTUCatalog,
        RTUM,
        RZ,
        RZ_12Wide,
        Repair,
        Rooftop,
        Rooftop2,
        Rooftop2ModuleV2,
        Rooftop2Unit,
        RoomAir,
        RotaryCategory,
        SA_SZ,
        SizingRatingCooling,
        SizingRatingHeating,
        SkyKit,
        Split,
        SplitSystem,
        Standard,
        /// <summary>
        /// Undefined is also an ordinary member with its own number, distinct from both NotSet and
        /// None.
        /// </summary>
        Undefined,
        UnitM2,
        UnitMain,
        UnitModel,
        UnitProductCooling,
        Universal,
        V3,
        Verification,
        /// <summary>
        /// WSHP, WSHPFeatureString and WaterSourceHeatPump are three separate members with
        /// different numbers; WSHPFeatureString is the one the WSHP feature string class assigns to
        /// FsType.
        /// </summary>
        WSHP,
        WSHPCatalog,
        WW_Unit,
        WaterEvaporativeCooledHeatTrapVVT,
        WaterSourceHeatPump,
        WaterSourceHeatPumpCooling,
        /// <summary>
        /// rooftop and rooftop_2 differ from Rooftop and Rooftop2 only by case or underscore, yet
        /// each is its own member with its own number, and a case-sensitive Enum.Parse of the name
        /// tells them apart.
        /// </summary>
        rooftop,
        rooftop_2,
        SWC,
        /// <summary>
        /// Unit is the last member, so a name added after it takes the next number and leaves every
        /// existing value unchanged.
        /// </summary>
        Unit,

    };
}

/// <summary>
/// Module and submodule types of an M3 unit
/// </summary>
public enum M3ModuleType
{
    /// <summary>
    /// M3ModuleType is declared outside any namespace, so it lives in the global namespace and
    /// needs no using directive for QUANOTO.FeatureStrings; Not_Set is 0 and is its default value.
    /// </summary>
    Not_Set,
    SupplyFanModule,
    CoolingCoilModule,
    HeatingCoilModule,
    BlankModule,
    FilterModule,
    MixingBoxModule,
    DischargeModule,
    ControlPanelModule,
    ReturnFanModule,
    ExhaustFanModule,
    HeatWheelModule,
}

namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// M2ModuleType orders its modules differently from M3ModuleType. SupplyFanModule is 9 here but
    /// 1 there, and FilterModule is 3 here but 5 there, while ControlPanelModule is 8 in both.
    /// Converting between the two enums through their numbers therefore does not keep the module
    /// name.
    /// </summary>
    public enum M2ModuleType
    {
        Not_Set,
        BlankModule,
        WaterCooledMOdule,
        FilterModule,
        HeatWheelModule,
        MixingBoxModule,
        HeatingModule,
        CoolingCoilModule,
        ControlPanelModule,
        /// <summary>
        /// SupplyFanModule is the last M2 member, at 9. M2 lists no return fan, exhaust fan or
        /// discharge module, although M3ModuleType has all three.
        /// </summary>
        SupplyFanModule,
    }


    /// <summary>
    /// The Unit Options Enumeration
    /// </summary>
    /// <remarks>
    /// This is the set of options as defined in the Unit Options table in the QUANOTO Configurator
    /// Database.
    ///
    /// !!WARNING!!
    /// Do not change the order of options in this enumeration!
    /// </remarks>
    public enum UnitOption
    {
        /// <summary>
        /// Values run from One_Pump_VFD at 0 upward in declaration order. The number of an option
        /// can only be found by counting its position, and _508Panel_654 holds the highest value.
        /// </summary>
        One_Pump_VFD,
        TwoPositionActuator,
        TwoStepCompressor,
        Two_Pump_VFD,
        AdjustableCompressorLockouts,
        AirCooledCond,
        AirMixer,
        AirSourceHeatPump,
        AllDigitals,
        AllVariableBitzerCompressors,
        AlphaClassAirSourceHeatPumpEcoSeries,
        AlphaClassAirSourceHeatPumpExtremeSeries,
        AlphaClassAirSourceHeatPumpProSeries,
        AuxiliaryHeat,
        BitzerCompressor,
        BlowThruSupplyFan,
        BlowThruSupplyFanFilters,
        BuildingPump,
        CO2Control,
        ChilledWaterCoil,
        /// <summary>
        /// UnitOption.Chiller and FeatureStringType.Chiller share a name but belong to different
        /// enums with unrelated numbers. The same holds for Damper and WaterSourceHeatPump, so a
        /// value of one enum cannot stand in for the other.
        /// </summary>
        Chiller,
        CircuitBreaker,
        CloggedFilterSwitch,
        CompressorDelayTimers,
        CompressorInjection,
        CompressorIsolationValves,
        CompressorSoundBlanket,
        CompressorizedCooling,
        CondensateOverflowSwitch,
        CondenserECM,
        CondenserECMHeadPressureControl,
        CondenserFanVFD,
        CondenserVestibuleHeater,
        CondensingUnitOnly,
        ConstantVolumeOutsideAir,
        ControlsByOthers,
        ControlsSPA,
        CoolingCoil,
        CoolingCoilFilters,
        DorveZa,
        DXAirHandler,
        DXDOASControls,
        Damper,
        DigitalCompressor,
        DirectDriveFan,
        DirectFirePreheat,
        DisconnectSwitch,
        DrawThruSupplyFan,
        DualPointPower,
        DualSoundAttenuators,
        EAFan,
        ECMHeadPressureControl,
        Economizer,
        EconomizerFaultDetection,
        ElectricHeat,
        ElectricPreheat,
        EmptyHeatWheel,
        EnergyRecovery,
        EnergyRecoverySensibleHeatTransfer,
        EnergyRecoveryTotalHeatTransfer,
        EvapCooledCond,
        ExhaustECM,
        ExhaustFanBackDraftDampers,
        ExhaustODP,
        ExhaustPermMagnet,
        ExhaustSC,
        ExhaustTEAO,
        ExhaustTEFC,
        ExhaustVFD,
        ExhaustVFDBypass,
        ExhaustVFDFieldInstalled,
        ExportCrating,
        FactoryWiredConvenienceOutlet,
        FanCycleHeadPressureControl,
        FanSpeedDehumidification,
        FinalFilter,
        Firestat,
        FixedPlateEnergyRecovery,
        FreezeStats,
        FullWidthExhaustFan,
        FullWidthReturnFan,
        FullWidthSupplyFan,
        FusedDisconnectSwitch,
        GasHeat,
        GlycolAccessories,
        HGB,
        HGReheat,
        HalfDigitals,
        HalfVariableBitzerCompressors,
        Heat,
        HeatPump,
        HeatPump1Stage,
        HeatPump2Stage,
        HeatPump4Stage,
        HeatPumpModulating,
        HeatWheel,
        HeatWheelBypass,
        HeatWheelDefrost,
        HeatWheelPurge,
        HeatWheel_Aluminum,
        HeatWheel_Polymer,
        HeatwheelExhaustFilters,
        HeatwheelRotation,
        HeatwheelVFD,
        HighStaticSwitch,
        HighTurndownGasHeat,
        HorizontalDischarge,
        HotWaterHeat,
        HotWaterPreheat,
        InteriorCorrosionProtection,
        JACEControls,
        KMCControls,
        LeftAndRightIntake,
        LeftHandUnit,
        LeftIntake,
        LiquidLineSightGlass,
        LowAmbient,
        LowLimitControls,
        LowSoundHeadPressureControl,
        MABypass,
        MAPreHeat,
        MagnahelicGauge,
        MagnumControls,
        MainHeatAsReheat,
        MicroMagnumControls,
        MicroMagnumSupervisoryControls,
        MiniControllerControls,
        MixingModule,
        ModulatingActuator,
        ModulatingElectricHeat,
        ModulatingGasHeat,
        ModulatingHotGasReheat,
        MotorizedExhaustDampers,
        MotorizedVestibuleAir,
        NaturalGas,
        NaturalGasDirectFirePreheat,
        NoCooling,
        OAFilters,
        OAHeatWheelFilters,
        OAMeasuring,
        OAPreHeat,
        OneHundredPercentOutsideAirWithMotorizedDamper,
        OnePhaseExhaustMotor,
        OnePhaseSupplyMotor,
        OnePhaseUnitVoltage,
        OutsideAir,
        OutsideAirDampers,
        PhaseBrownOut,
        PoolPackage,
        PowderCoatedFanWheels,
        PowerBlock,
        PowerExhaustNoHW,
        PreHeat,
        Propane,
        PropaneDirectFirePreheat,
        Pump,
        R134a,
        R22,
        R410A,
        R454B,
        RABypass,
        RAFan,
        RAPerfLiner,
        RASmokeDetector,
        RecirculatingDirectFirePreheat,
        RecirculatingPump,
        Refrigerant,
        RefrigerantLeakDetector,
        RemoteShutdownTerminals,
        RemoteStartStopContacts,
        ReturnAir,
        ReturnECM,
        ReturnFanBackDraftDampers,
        ReturnFanMeasuring,
        ReturnODP,
        ReturnPermMagnet,
        ReturnSC,
        ReturnTEAO,
        ReturnTEFC,
        ReturnVFD,
        ReturnVFDBypass,
        ReturnVFDFactoryInstalled,
        ReturnVFDFieldInstalled,
        RightHandUnit,
        RightIntake,
        SAFan,
        SAPerfLiner,
        SASmokeDetector,
        SPA,
        SeparateExhaust,
        ServiceLights,
        ShaftGrounding,
        ShrinkWrap,
        /// <summary>
        /// ShrinkWrap and ShrinkWrapped are separate options with adjacent numbers; neither is an
        /// alias of the other.
        /// </summary>
        ShrinkWrapped,
        SimultaneousHeatCool,
        SinglePointPower,
        SixRowEvaporator,
        SoundAttenuator,
        SoundAttenuator3Foot,
        SoundAttenuator5Foot,
        SoundAttenuatorAfterCooling,
        SoundAttenuatorAfterFan,
        SoundAttenuatorAfterOutsideAir,
        SpecialPaint,
        SteamHeat,
        SteamPreheat,
        StratusController,
        SumpHeater,
        SupplyECM,
        SupplyFan,
        SupplyFanAuxiliaryContacts,
        SupplyFanBackDraftDampers,
        SupplyFanMeasuring,
        SupplyODP,
        SupplyPermMagnet,
        SupplySC,
        SupplyTEAO,
        SupplyTEFC,
        SupplyVFD,
        SupplyVFDBypass,
        SupplyVFDFieldInstalled,
        TerminalBlockControls,
        ThreePhaseExhaustMotor,
        ThreePhaseReturnMotor,
        ThreePhaseSupplyMotor,
        ThreePhaseUnitVoltage,
        ToiletExhaust,
        TurbocorCompressor,
        UVLights,
        VAV,
        VCBXControls,
        VCCXControls,
        VCMXControls,
        VFDHeadPressureControl,
        VariableCompacityCompressors,
        VariableSpeedCompressors,
        VerticalDischargeModule,
        VestibuleHeater,
        WaterBalancingValves,
        WaterCooledCond,
        WaterFlowSwitch,
        WaterHeadPressureControl,
        WaterMotorizedShutoffValve,
        WaterSourceHeatPump,
        WatersideEconomizer,
        /// <summary>
        /// From here on the list is no longer alphabetical. A new option therefore belongs after
        /// the final member, because placing it at its alphabetical position would shift the number
        /// of every option after it.
        /// </summary>
        ValtalixControls,
        ValtalixControlsModule,
        K_FactorBleedAirRegulators,
        StainlessSteelCasing,
        Ultra_QuietConstructionCasingPackage,
        DoubleWallConstruction,
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot begin with a digit; the
        /// same applies to _508Panel_654.
        /// </summary>
        _508EnergyEfficiencyMode,
        BackwardCurvedFan_ElectronicGenecOrEcobreeze,
        CGM4080_3ModulatingStepsReheat_2AantiCycleTimers,
        CGM4080_3ModulatingStepsReheat_2AantiCycleTimersWithDisconnect,
        LowNOx_NaturalGasHeat,
        E100_14_9kW,
        LowExhaustStaticPressureClimateilConnection,
        MultiSpeedDriveHeat,
        PoweredExhaust,
        CGM4080_1ModulatingHeatPerSourceIffCooling,
        CGM4080_1ModulatingHeatPerSourceIffCoolingWithDisconnect,
        HotGasModulatingReheatMHGR,
        NordyneE2XProtectorTouchScreenHMI,
        CMH_RefrigerantCircuit_CCN_3SystemOutput_200ReservedForFutureUse,
        CMH_RefrigerantCircuit_RapidRestart,
        CMH_RefrigerantCircuit_CCN_2SystemOutput,
        VariableCapacityScrollCompressor,
        TandemCompressors,
        V_IFan_AC_0to10VDCSpeedInputSignal,
        V_IFanMotor_MidGradeStainlessSteelLinerStandardDutyLifeCycle,
        V_IQuietFan_MidGradeStainlessSteelLinerUltraQuietConstruction,
        V_ICondenserFanMotor_1420rpm_controlledtoAbsoluteminimumBleed,
        LowAmbientCondenserFanControl,
        AirCooled_Condensor_Unit,
        HF_CoolingCircuit_KeepsBottomOfSplitCoilDry,
        PipedHotWater_StandardReheatCoil,
        PipedHotWater_StainlessSteelReheatCoil,
        CI54_FanPowerTransducer_1_5inchWc,
        NottoExceed6foot0inch,
        /// <summary>
        /// This is the last member and so has the highest value; an option added after it leaves
        /// all existing numbers as they were.
        /// </summary>
        _508Panel_654,
    };


}
