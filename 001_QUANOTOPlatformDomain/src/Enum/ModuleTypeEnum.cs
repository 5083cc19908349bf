namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// No numbers are given, so values follow declaration order and inserting a member renumbers
    /// every later one.
    /// </summary>
    public enum ModuleTypeEnum
    {
        NotSet,

        OutsideAirOpening,
        OutsideAirFilters,
        OutsideAirPreheat,

        ReturnAirOpening,

        ReturnAirFan,

        ReturnAirBypassDiverting,

        ExhaustAirOpening,

        ExhaustAirDiverting,
        ExhaustAirFan,

        AirMixer,

        EnergyRecovery,

        Economizer,
        /// <summary>
        /// Economizer and EconomizerFake are separate module types.
        /// </summary>
        EconomizerFake,

        BlowThroughSupplyFan,
        DrawThroughSupplyFan,

        MixedAirBypassDiverting,
        MixedAirCoilFilters,
        MixedAirReturnAirMixing,
        MixedAirOpening,
        MixedAirPreheat,
        MixedAirCoolingCoil,
        MixedAirDXCoil,
        MixedAirReheat,
        MixedAirWatersideEconomizerCoil,

        SoundAttenuator,

        SupplyAirHeater,
        SupplyAirFinalFilters,

        SupplyAirDischargeOpening,

        /// <summary>
        /// The M2 box types form their own group after the air-path modules.
        /// </summary>
        M2MixingBox,
        M2DivertingBox,
        M2CoilBox,
        M2FilterBox,
        M2HeatBox,
        M2SupplyFanBox,
        M2ReturnFanBox,
        M2ExhaustFanBox,
        M2WaterCooledCondenserBox,
        M2ControlBox,
        M2BlankBox,
        M2EnergyRecoveryBox,

        CondensingUnit,
        Chiller,

        /// <summary>
        /// The engine's other names for module types. A name that plainly means a type above is
        /// an alias of it (Return_Fan = ReturnAirFan), so a module created under one name is
        /// found under the other; a type of its own follows in declaration order.
        /// </summary>
        Airhandler,
        Base,
        BypassCoil,
        Compressor,
        Condensate_Drain,
        Condenser,
        Damper,
        DamperMixingNoBypass,
        DamperRelief,
        DivertingAir,
        DownblastPlenumFan,
        DxCondenser,
        DxPackage,
        DxWc,
        EvaporatorFan,
        ExhaustAirDamper,
        Filter,
        Filter4,
        Filter60,
        FilterGroup,
        FilterPrefilter,
        GasElectric,
        HeatPipe,
        HeatRecovery,
        HeatRecoveryCoilGlycol,
        HeatWheel,
        HeatingCoilAnnualService,
        HeatingCoilGroup,
        HumidifierRequestOutput,
        HumidifierSpace,
        HumidifierSupplyAbsorptive,
        HumidifierSupplyAdiabatic,
        IndirectFiredHeat,
        MixedAirOutside,
        MixedAirReturn,
        MixingBox,
        MixingDamper,
        OutdoorAirDamper,
        OutdoorCoil,
        PackagedSupplyFan,
        PlugFan,
        Prewarm,
        RaupFan,
        ReturnAirDamper,
        ReturnCoil,
        SelectableFullFlowSupplyFan,
        SteamCoil,
        SupplyFan,
        ValveMixer,
        VariousHeatSizingMode,
        VfdReturnFan,
        VfdSupplyFan,
        WaterCoil,
        WaterCooledCondenserPackage,
        WaterCoolingSplitterCoil,
        WaterSensibleCoil,
        Unassigned = NotSet,
        Unknown = NotSet,
        Opening = OutsideAirOpening,
        OPENING = OutsideAirOpening,
        Outdoor = OutsideAirOpening,
        Filter_Section = OutsideAirFilters,
        SupplyAirHeating_OA = OutsideAirPreheat,
        OutsideAirCoil = OutsideAirPreheat,
        PreheatCoilWater = OutsideAirPreheat,
        Return_Air_Opening = ReturnAirOpening,
        ReturnFan = ReturnAirFan,
        Return_Fan = ReturnAirFan,
        ReturnAirBypass = ReturnAirBypassDiverting,
        Exhaust_Air_Opening = ExhaustAirOpening,
        FlueExhaust = ExhaustAirDiverting,
        ExhaustFan = ExhaustAirFan,
        Exhaust_Fan = ExhaustAirFan,
        Other_Coil_Section = AirMixer,
        MixingCham = AirMixer,
        ENERGY_RECOVERY = EnergyRecovery,
        ERV = EnergyRecovery,
        DamperMixingEconomizer = Economizer,
        FakeEconomizer = EconomizerFake,
        Blow_Thru_Supply_Fan = BlowThroughSupplyFan,
        Draw_Thru_Supply_Fan = DrawThroughSupplyFan,
        MixedAirBypass = MixedAirBypassDiverting,
        Filter_Coil_Section = MixedAirCoilFilters,
        ReturnOrMixedAirBypass = MixedAirReturnAirMixing,
        Mixed_Air = MixedAirPreheat,
        Preheat = MixedAirPreheat,
        PreheatCoil = MixedAirPreheat,
        PreheatCoilWaterOutdoorAirMixed = MixedAirPreheat,
        Cooling = MixedAirCoolingCoil,
        CoolingCoil = MixedAirCoolingCoil,
        CoolingCoilWater = MixedAirCoolingCoil,
        Cooling_Coil_Chilled_Water = MixedAirCoolingCoil,
        WaterCoolingCoil = MixedAirCoolingCoil,
        DxCoil = MixedAirDXCoil,
        WatersideEconomizer = MixedAirWatersideEconomizerCoil,
        WatersideEconomizerCoil = MixedAirWatersideEconomizerCoil,
        CoolingCoilWatersideEconomizer = MixedAirWatersideEconomizerCoil,
        Attenuator = SoundAttenuator,
        Sound_Attenuator = SoundAttenuator,
        Heater = SupplyAirHeater,
        HeatingCoil = SupplyAirHeater,
        HeatingCoilWater = SupplyAirHeater,
        Final_Filter_Section = SupplyAirFinalFilters,
        FilterFinal = SupplyAirFinalFilters,
        Supply_Air_Opening = SupplyAirDischargeOpening,
        Filters = Filter,
        FanSupply = SupplyFan,
        DxAirHandler = Airhandler,
        DX_Package = DxPackage,
        // One DX package module type: the engine finds it under these names too.
        DxPackageAirToAir = DxPackage,
        RefrigerationPackage = DxPackage,
        DxAc = DxPackageAirToAir,
        UIPC_Condensor = DxCondenser,
        DxCondenserAirToAir = DxCondenser,
        REFRIGERATION = RefrigerationPackage,
        HeatRecoveryWheel = HeatWheel,
    }
}
