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
    }
}
