using QUANOTO.Platform.Domain.Enum.Attributes;
using System;

namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Every enum in this file takes its member values from position, with none written out except
    /// NotSet. Inserting, removing or reordering a member changes the number of every member after
    /// it, so any stored or compared numeric value would then refer to a different key. New members
    /// are added at the end.
    /// </summary>
    public enum ReportDictionaryJobInformation
    {
        Altitude,
        RefrigerantName,
        AirHandlerIndoorCoilVolume,
        AirHandlerIndoorCoilQuantity,
        AirHandlerReheatCoilVolume,
        AirHandlerReheatCoilQuantity,
        /// <summary>
        /// This key holds the coil circuit volumes together under one key, separate from the
        /// per-coil volume and quantity keys above.
        /// </summary>
        AirHandlerCoilCircuitVolumes,
        A2LRefrigerantChargeDisclaimer,
        MaximumPerCircuitRefrigerantCharge,
        OverPerCircuitMaximumRefrigerantChargeDisclaimer,
    }

    public enum ReportDictionaryReheatCoil
    {
        ReheatCapacity,
        ReheatLeavingAirDryBulb,
        ReheatLeavingAirWetBulb,
        ReheatLeavingRelativeHumdityPercent,
        TargetLeavingAirDryBulb
    }

    /// <summary>
    /// Keys fall into four runs: reheat, cooling gas, heating gas and liquid. Each run starts with
    /// elbow quantity and length. The suffix names the unit: _in for inches, _ft for feet, _F for
    /// degrees Fahrenheit, _fpm for feet per minute, and _tons.
    /// </summary>
    public enum ReportDictionaryLineSizing
    {
        ReheatLineElbowQty,
        /// <summary>
        /// Length is in inches, while equivalent length uses feet. A value copied between the two
        /// needs converting, for example 120 in is 10 ft.
        /// </summary>
        ReheatLineLength_in,
        ReheatLineNote,
        ReheatLinePipeOD_in,
        ReheatLineEquivLength_ft,
        ReheatLineTempLoss_F,
        ReheatLineVelocity_fpm,
        ReheatLineMinOilReturn_tons,

        GasLineCoolingElbowQty,
        GasLineCoolingLength_in,
        GasLineCoolingFlowDirection,
        GasLineCoolingPipeOD_in,
        GasLineCoolingEquivLength_ft,
        GasLineCoolingTempLoss_F,
        GasLineCoolingVelocity_fpm,
        GasLineCoolingMinOilReturn_tons,
        /// <summary>
        /// Only the gas line runs have a QtyReqTrap key. The liquid run has vertical lift and
        /// subcooling keys instead.
        /// </summary>
        GasLineCoolingQtyReqTrap,

        GasLineHeatingElbowQty,
        GasLineHeatingLength_in,
        GasLineHeatingFlowDirection,
        GasLineHeatingPipeOD_in,
        GasLineHeatingEquivLength_ft,
        GasLineHeatingTempLoss_F,
        GasLineHeatingVelocity_fpm,
        GasLineHeatingMinOilReturn_tons,
        GasLineHeatingQtyReqTrap,

        LiquidLineElbowQty,
        LiquidLineLength_in,
        LiquidLineVerticalLift_ft,
        LiquidLinePipeOD_in,
        LiquidLineEquivLength_ft,
        LiquidLineTempLoss_F,
        LiquidLineVelocity_fpm,
        LiquidLineMinVerticalLiftSubCooling_F
    }

    /// <summary>
    /// Each component repeats one fixed group of suffixes: Quantity, Horsepower, Voltage, Phase,
    /// RPM and FullLoadAmperage. Compressors use RunLoadAmperage instead of FullLoadAmperage. Code
    /// that builds key names from a component and a suffix needs each group complete.
    /// </summary>
    public enum ReportDictionaryNameplate
    {
        UnitVoltage,
        UnitPhase,
        UnitFrequency,
        FullLoadAmperage,
        MinimumCircuitAmpacity,
        MaximumOvercurrentProtection,
        SCCRText,
        Compressor1Quantity,
        Compressor1Horsepower,
        Compressor1Voltage,
        Compressor1Phase,
        Compressor1RPM,
        Compressor1RunLoadAmperage,
        Compressor2Quantity,
        Compressor2Horsepower,
        Compressor2Voltage,
        Compressor2Phase,
        Compressor2RPM,
        Compressor2RunLoadAmperage,
        Compressor3Quantity,
        Compressor3Horsepower,
        Compressor3Voltage,
        Compressor3Phase,
        Compressor3RPM,
        Compressor3RunLoadAmperage,
        Compressor4Quantity,
        Compressor4Horsepower,
        Compressor4Voltage,
        Compressor4Phase,
        Compressor4RPM,
        Compressor4RunLoadAmperage,
        CondenserFanMotorQuantity,
        CondenserFanMotorHorsepower,
        CondenserFanMotorVoltage,
        CondenserFanMotorPhase,
        CondenserFanMotorRPM,
        CondenserFanMotorFullLoadAmperage,
        CondenserFan2MotorQuantity,
        CondenserFan2MotorHorsepower,
        CondenserFan2MotorVoltage,
        CondenserFan2MotorPhase,
        CondenserFan2MotorRPM,
        CondenserFan2MotorFullLoadAmperage,
        CondenserPumpQuantity,
        CondenserPumpHorsepower,
        CondenserPumpVoltage,
        CondenserPumpPhase,
        CondenserPumpRPM,
        CondenserPumpFullLoadAmperage,
        CondenserPump2Quantity,
        CondenserPump2Horsepower,
        CondenserPump2Voltage,
        CondenserPump2Phase,
        CondenserPump2RPM,
        CondenserPump2FullLoadAmperage,
        SupplyFanQuantity,
        SupplyFanHorsepower,
        SupplyFanVoltage,
        SupplyFanPhase,
        SupplyFanRPM,
        SupplyFanFullLoadAmperage,
        ReturnFanQuantity,
        ReturnFanHorsepower,
        ReturnFanVoltage,
        ReturnFanPhase,
        ReturnFanRPM,
        ReturnFanFullLoadAmperage,
        ExhaustFanQuantity,
        ExhaustFanHorsepower,
        ExhaustFanVoltage,
        ExhaustFanPhase,
        ExhaustFanRPM,
        ExhaustFanFullLoadAmperage,
        BuildingPumpQuantity,
        BuildingPumpHorsepower,
        BuildingPumpVoltage,
        BuildingPumpPhase,
        BuildingPumpRPM,
        BuildingPumpFullLoadAmperage,
        RecirculatingPumpQuantity,
        RecirculatingPumpHorsepower,
        RecirculatingPumpVoltage,
        RecirculatingPumpPhase,
        RecirculatingPumpRPM,
        RecirculatingPumpFullLoadAmperage,
        BoilerBuildingPumpQuantity,
        BoilerBuildingPumpHorsepower,
        BoilerBuildingPumpVoltage,
        BoilerBuildingPumpPhase,
        BoilerBuildingPumpRPM,
        BoilerBuildingPumpFullLoadAmperage,
        BoilerRecirculatingPumpQuantity,
        BoilerRecirculatingPumpHorsepower,
        BoilerRecirculatingPumpVoltage,
        BoilerRecirculatingPumpPhase,
        BoilerRecirculatingPumpRPM,
        BoilerRecirculatingPumpFullLoadAmperage,
        CombustionMotorQuantity,
        CombustionMotorHorsepower,
        CombustionMotorVoltage,
        CombustionMotorPhase,
        CombustionMotorRPM,
        CombustionMotorFullLoadAmperage,
        CombustionMotorSecondaryQuantity,
        CombustionMotorSecondaryHorsepower,
        CombustionMotorSecondaryVoltage,
        CombustionMotorSecondaryPhase,
        CombustionMotorSecondaryRPM,
        CombustionMotorSecondaryFullLoadAmperage,
        EnergyRecoveryQuantity,
        EnergyRecoveryHorsepower,
        EnergyRecoveryVoltage,
        EnergyRecoveryPhase,
        EnergyRecoveryRPM,
        EnergyRecoveryFullLoadAmperage,
        VestibuleHeaterQuantity,
        VestibuleHeaterHorsepower,
        VestibuleHeaterVoltage,
        VestibuleHeaterPhase,
        VestibuleHeaterRPM,
        VestibuleHeaterFullLoadAmperage,
        SumpHeaterQuantity,
        SumpHeaterHorsepower,
        SumpHeaterVoltage,
        SumpHeaterPhase,
        SumpHeaterRPM,
        SumpHeaterFullLoadAmperage,
        ControlCircuitQuantity,
        ControlCircuitHorsepower,
        ControlCircuitVoltage,
        ControlCircuitPhase,
        ControlCircuitRPM,
        ControlCircuitFullLoadAmperage,
        BoilerQuantity,
        BoilerHorsepower,
        BoilerVoltage,
        BoilerPhase,
        BoilerRPM,
        BoilerFullLoadAmperage,
        /// <summary>
        /// Electric heat has only quantity and amperage here. Its power, voltage and phase keys
        /// come later, after the Point2 block.
        /// </summary>
        ElectricHeatQuantity,
        ElectricHeatFullLoadAmperage,
        Name,
        RefrigerationChargeC1,
        RefrigerationChargeC2,
        RefrigerationChargeC3,
        RefrigerationChargeC4,
        RefrigerationChargeC5,
        RefrigerationChargeC6,
        MinimumRoomArea,
        MinimumCeilingHeight,
        MinimumCirculationAirflow,
        R454BSafetyMessage,
        SafetyMessageSimultaneousHeatCool,

        /// <summary>
        /// These six members keep their slots and carry Obsolete, so any use raises a compiler
        /// warning with the given message. Deleting them would lower the numeric value of every
        /// member after them, including the whole Point2 block.
        /// </summary>
        [Obsolete("Create second nameplate dictionary")]
        CUVoltage,
        [Obsolete("Create second nameplate dictionary")]
        CUPhase,
        [Obsolete("Create second nameplate dictionary")]
        CUFrequency,
        [Obsolete("Create second nameplate dictionary")]
        CUFullLoadAmperage,
        [Obsolete("Create second nameplate dictionary")]
        CUMinimumCircuitAmpacity,
        [Obsolete("Create second nameplate dictionary")]
        CUMaximumOvercurrentProtection,

        /// <summary>
        /// The ReturnFan2 keys are marked so that any code still using them warns at compile time.
        /// The message lists the return fan and exhaust fan keys to use instead.
        /// </summary>
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2Quantity,
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2Horsepower,
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2Voltage,
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2Phase,
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2RPM,
        [Obsolete("Do not use the ReturnFan2 enums.  Use either return fan or exhaust fan.")]
        ReturnFan2FullLoadAmperage,

        /// <summary>
        /// These CondenserFan2 keys sit next to CondenserFan2Motor keys of the same meaning. The
        /// Obsolete message points uses to the Motor form.
        /// </summary>
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2Quantity,
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2Horsepower,
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2Voltage,
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2Phase,
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2RPM,
        [Obsolete("Use CondenserFan2Motor")]
        CondenserFan2FullLoadAmperage,

        /// <summary>
        /// The Point2 block is a second set of nameplate keys alongside the first, one per key
        /// above. Their numbers come after the obsolete members, so they depend on those members
        /// staying in place.
        /// </summary>
        UnitVoltagePoint2,
        UnitPhasePoint2,
        UnitFrequencyPoint2,
        FullLoadAmperagePoint2,
        MinimumCircuitAmpacityPoint2,
        MaximumOvercurrentProtectionPoint2,
        SCCRTextPoint2,
        Compressor1QuantityPoint2,
        Compressor1HorsepowerPoint2,
        Compressor1VoltagePoint2,
        Compressor1PhasePoint2,
        Compressor1RPMPoint2,
        Compressor1RunLoadAmperagePoint2,
        Compressor2QuantityPoint2,
        Compressor2HorsepowerPoint2,
        Compressor2VoltagePoint2,
        Compressor2PhasePoint2,
        Compressor2RPMPoint2,
        Compressor2RunLoadAmperagePoint2,
        Compressor3QuantityPoint2,
        Compressor3HorsepowerPoint2,
        Compressor3VoltagePoint2,
        Compressor3PhasePoint2,
        Compressor3RPMPoint2,
        Compressor3RunLoadAmperagePoint2,
        Compressor4QuantityPoint2,
        Compressor4HorsepowerPoint2,
        Compressor4VoltagePoint2,
        Compressor4PhasePoint2,
        Compressor4RPMPoint2,
        Compressor4RunLoadAmperagePoint2,
        CondenserFanMotorQuantityPoint2,
        CondenserFanMotorHorsepowerPoint2,
        CondenserFanMotorVoltagePoint2,
        CondenserFanMotorPhasePoint2,
        CondenserFanMotorRPMPoint2,
        CondenserFanMotorFullLoadAmperagePoint2,
        CondenserFan2MotorQuantityPoint2,
        CondenserFan2MotorHorsepowerPoint2,
        CondenserFan2MotorVoltagePoint2,
        CondenserFan2MotorPhasePoint2,
        CondenserFan2MotorRPMPoint2,
        CondenserFan2MotorFullLoadAmperagePoint2,
        CondenserPumpQuantityPoint2,
        CondenserPumpHorsepowerPoint2,
        CondenserPumpVoltagePoint2,
        CondenserPumpPhasePoint2,
        CondenserPumpRPMPoint2,
        CondenserPumpFullLoadAmperagePoint2,
        CondenserPump2QuantityPoint2,
        CondenserPump2HorsepowerPoint2,
        CondenserPump2VoltagePoint2,
        CondenserPump2PhasePoint2,
        CondenserPump2RPMPoint2,
        CondenserPump2FullLoadAmperagePoint2,
        SupplyFanQuantityPoint2,
        SupplyFanHorsepowerPoint2,
        SupplyFanVoltagePoint2,
        SupplyFanPhasePoint2,
        SupplyFanRPMPoint2,
        SupplyFanFullLoadAmperagePoint2,
        ReturnFanQuantityPoint2,
        ReturnFanHorsepowerPoint2,
        ReturnFanVoltagePoint2,
        ReturnFanPhasePoint2,
        ReturnFanRPMPoint2,
        ReturnFanFullLoadAmperagePoint2,
        ExhaustFanQuantityPoint2,
        ExhaustFanHorsepowerPoint2,
        ExhaustFanVoltagePoint2,
        ExhaustFanPhasePoint2,
        ExhaustFanRPMPoint2,
        ExhaustFanFullLoadAmperagePoint2,
        BuildingPumpQuantityPoint2,
        BuildingPumpHorsepowerPoint2,
        BuildingPumpVoltagePoint2,
        BuildingPumpPhasePoint2,
        BuildingPumpRPMPoint2,
        BuildingPumpFullLoadAmperagePoint2,
        RecirculatingPumpQuantityPoint2,
        RecirculatingPumpHorsepowerPoint2,
        RecirculatingPumpVoltagePoint2,
        RecirculatingPumpPhasePoint2,
        RecirculatingPumpRPMPoint2,
        RecirculatingPumpFullLoadAmperagePoint2,
        BoilerBuildingPumpQuantityPoint2,
        BoilerBuildingPumpHorsepowerPoint2,
        BoilerBuildingPumpVoltagePoint2,
        BoilerBuildingPumpPhasePoint2,
        BoilerBuildingPumpRPMPoint2,
        BoilerBuildingPumpFullLoadAmperagePoint2,
        BoilerRecirculatingPumpQuantityPoint2,
        BoilerRecirculatingPumpHorsepowerPoint2,
        BoilerRecirculatingPumpVoltagePoint2,
        BoilerRecirculatingPumpPhasePoint2,
        BoilerRecirculatingPumpRPMPoint2,
        BoilerRecirculatingPumpFullLoadAmperagePoint2,
        CombustionMotorQuantityPoint2,
        CombustionMotorHorsepowerPoint2,
        CombustionMotorVoltagePoint2,
        CombustionMotorPhasePoint2,
        CombustionMotorRPMPoint2,
        CombustionMotorFullLoadAmperagePoint2,
        CombustionMotorSecondaryQuantityPoint2,
        CombustionMotorSecondaryHorsepowerPoint2,
        CombustionMotorSecondaryVoltagePoint2,
        CombustionMotorSecondaryPhasePoint2,
        CombustionMotorSecondaryRPMPoint2,
        CombustionMotorSecondaryFullLoadAmperagePoint2,
        EnergyRecoveryQuantityPoint2,
        EnergyRecoveryHorsepowerPoint2,
        EnergyRecoveryVoltagePoint2,
        EnergyRecoveryPhasePoint2,
        EnergyRecoveryRPMPoint2,
        EnergyRecoveryFullLoadAmperagePoint2,
        VestibuleHeaterQuantityPoint2,
        VestibuleHeaterHorsepowerPoint2,
        VestibuleHeaterVoltagePoint2,
        VestibuleHeaterPhasePoint2,
        VestibuleHeaterRPMPoint2,
        VestibuleHeaterFullLoadAmperagePoint2,
        SumpHeaterQuantityPoint2,
        SumpHeaterHorsepowerPoint2,
        SumpHeaterVoltagePoint2,
        SumpHeaterPhasePoint2,
        SumpHeaterRPMPoint2,
        SumpHeaterFullLoadAmperagePoint2,
        ControlCircuitQuantityPoint2,
        ControlCircuitHorsepowerPoint2,
        ControlCircuitVoltagePoint2,
        ControlCircuitPhasePoint2,
        ControlCircuitRPMPoint2,
        ControlCircuitFullLoadAmperagePoint2,
        BoilerQuantityPoint2,
        BoilerHorsepowerPoint2,
        BoilerVoltagePoint2,
        BoilerPhasePoint2,
        BoilerRPMPoint2,
        BoilerFullLoadAmperagePoint2,
        ElectricHeatQuantityPoint2,
        ElectricHeatFullLoadAmperagePoint2,
        NamePoint2,
        RefrigerationChargeC1Point2,
        RefrigerationChargeC2Point2,
        RefrigerationChargeC3Point2,
        RefrigerationChargeC4Point2,
        RefrigerationChargeC5Point2,
        RefrigerationChargeC6Point2,
        MinimumRoomAreaPoint2,
        MinimumCeilingHeightPoint2,
        MinimumCirculationAirflowPoint2,
        R454BSafetyMessagePoint2,
        SafetyMessageSimultaneousHeatCoolPoint2,
        /// <summary>
        /// The C7 and C8 charge keys and the electric heat and preheat keys come after the Point2
        /// block, not beside their related keys. Adding them at the end left the numbers of all
        /// earlier members unchanged, and new members go here for the same reason.
        /// </summary>
        RefrigerationChargeC7,
        RefrigerationChargeC8,
        RefrigerationChargeC7Point2,
        RefrigerationChargeC8Point2,
        ElectricHeatPower,
        ElectricHeatVoltage,
        ElectricHeatPhase,
        ElectricHeatPowerPoint2,
        ElectricHeatVoltagePoint2,
        ElectricHeatPhasePoint2,
        ElectricPreheatQuantity,
        ElectricPreheatPower,
        ElectricPreheatVoltage,
        ElectricPreheatPhase,
        ElectricPreheatFullLoadAmperage,
        ElectricPreheatQuantityPoint2,
        ElectricPreheatPowerPoint2,
        ElectricPreheatVoltagePoint2,
        ElectricPreheatPhasePoint2,
        ElectricPreheatFullLoadAmperagePoint2
    }

    /// <summary>
    /// This enum holds a subset of the nameplate keys under the same names, ending with its own
    /// Point2 set. Its numbers do not match ReportDictionaryNameplate past FullLoadAmperage's
    /// group: Name here is 43, not 216. A key cannot be converted between the two by its number,
    /// only by its name.
    /// </summary>
    public enum ReportDictionaryNameplateSecondary
    {
        UnitVoltage,
        UnitPhase,
        UnitFrequency,
        FullLoadAmperage,
        MinimumCircuitAmpacity,
        MaximumOvercurrentProtection,
        SCCRText,
        Compressor1Quantity,
        Compressor1Horsepower,
        Compressor1Voltage,
        Compressor1Phase,
        Compressor1RPM,
        Compressor1RunLoadAmperage,
        Compressor2Quantity,
        Compressor2Horsepower,
        Compressor2Voltage,
        Compressor2Phase,
        Compressor2RPM,
        Compressor2RunLoadAmperage,
        Compressor3Quantity,
        Compressor3Horsepower,
        Compressor3Voltage,
        Compressor3Phase,
        Compressor3RPM,
        Compressor3RunLoadAmperage,
        Compressor4Quantity,
        Compressor4Horsepower,
        Compressor4Voltage,
        Compressor4Phase,
        Compressor4RPM,
        Compressor4RunLoadAmperage,
        CondenserFanMotorQuantity,
        CondenserFanMotorHorsepower,
        CondenserFanMotorVoltage,
        CondenserFanMotorPhase,
        CondenserFanMotorRPM,
        CondenserFanMotorFullLoadAmperage,
        CondenserFan2MotorQuantity,
        CondenserFan2MotorHorsepower,
        CondenserFan2MotorVoltage,
        CondenserFan2MotorPhase,
        CondenserFan2MotorRPM,
        CondenserFan2MotorFullLoadAmperage,
        Name,
        UnitVoltagePoint2,
        UnitPhasePoint2,
        UnitFrequencyPoint2,
        FullLoadAmperagePoint2,
        MinimumCircuitAmpacityPoint2,
        MaximumOvercurrentProtectionPoint2,
        SCCRTextPoint2,
        Compressor1QuantityPoint2,
        Compressor1HorsepowerPoint2,
        Compressor1VoltagePoint2,
        Compressor1PhasePoint2,
        Compressor1RPMPoint2,
        Compressor1RunLoadAmperagePoint2,
        Compressor2QuantityPoint2,
        Compressor2HorsepowerPoint2,
        Compressor2VoltagePoint2,
        Compressor2PhasePoint2,
        Compressor2RPMPoint2,
        Compressor2RunLoadAmperagePoint2,
        Compressor3QuantityPoint2,
        Compressor3HorsepowerPoint2,
        Compressor3VoltagePoint2,
        Compressor3PhasePoint2,
        Compressor3RPMPoint2,
        Compressor3RunLoadAmperagePoint2,
        Compressor4QuantityPoint2,
        Compressor4HorsepowerPoint2,
        Compressor4VoltagePoint2,
        Compressor4PhasePoint2,
        Compressor4RPMPoint2,
        Compressor4RunLoadAmperagePoint2,
        CondenserFanMotorQuantityPoint2,
        CondenserFanMotorHorsepowerPoint2,
        CondenserFanMotorVoltagePoint2,
        CondenserFanMotorPhasePoint2,
        CondenserFanMotorRPMPoint2,
        CondenserFanMotorFullLoadAmperagePoint2,
        CondenserFan2MotorQuantityPoint2,
        CondenserFan2MotorHorsepowerPoint2,
        CondenserFan2MotorVoltagePoint2,
        CondenserFan2MotorPhasePoint2,
        CondenserFan2MotorRPMPoint2,
        CondenserFan2MotorFullLoadAmperagePoint2,
        NamePoint2
    }

    public enum ReportDictionaryPreHeatSectionElectric
    {
        /// <summary>
        /// NotSet is fixed at -1 so the first real key gets 0. Code can use NotSet as a "no key"
        /// value without it matching a real entry.
        /// </summary>
        NotSet = -1,
        PreheatDescription,
        CapacityOutput_kW,
        CapacityUsed_kW,
        OutsideAirDryBulb_F,
        OutsideAirWetBulb_F,
        FullLoadAmperage,
        MaxDischargeDryBulb_F,
        MaxOperatingAmbient_F,
        HeaterLeavingAirDryBulb_F,
        HeaterLeavingAirWetBulb_F,
        CapacityInput
    }

    /// <summary>
    /// The hot water and steam preheat enums share their member names with each other, but the
    /// members have different numbers. For example, ReturnAirDryBulb_F is 2 here and 4 in the steam
    /// enum.
    /// </summary>
    public enum ReportDictionaryPreHeatSectionHotWater
    {
        NotSet = -1,
        PreheatDescription,
        CapacityOutput_MBH,
        ReturnAirDryBulb_F,
        ReturnAirWetBulb_F,
        EnteringAirDryBulb_F,
        EnteringAirWetBulb_F,
        LeavingAirDryBulb_F,
        LeavingAirWetBulb_F,
        EnteringFluidTemp_F,
        LeavingFluidTemp_F,
        FluidFlowRate_GPM,
        FluidPressureDrop_ft,
        FluidType,
        FluidGlycolPercent,
        FluidTubeVelocity_ftSEC,
        CoilFaceArea_FT2,
        CoilRows,
        CoilFinsPerInch,
        CoilFaceVelocity_ftMIN,
        OperatingMode
    }

    /// <summary>
    /// This enum has only the description key, so a report section with no preheat has a single
    /// entry.
    /// </summary>
    public enum ReportDictionaryPreHeatSectionNoPreheat
    {
        NotSet = -1,
        PreheatDescription
    }

    public enum ReportDictionaryPreHeatSectionSteam
    {
        NotSet = -1,
        PreheatDescription,
        CapacityOutput_MBH,
        OutsideAirDryBulb_F,
        OutsideAirWetBulb_F,
        ReturnAirDryBulb_F,
        ReturnAirWetBulb_F,
        EnteringAirDryBulb_F,
        EnteringAirWetBulb_F,
        LeavingAirDryBulb_F,
        LeavingAirWetBulb_F,
        SteamPressureGauge_psi,
        SteamCondensate_lbHR,
        CoilFaceArea_FT2,
        CoilRows,
        CoilFinsPerInch,
        CoilFaceVelocity_ftMIN,
        OperatingMode
    }

    /// <summary>
    /// Capacity is given both as MBH and as kW. Both keys can be filled for one heater, so one
    /// value does not replace the other.
    /// </summary>
    public enum ReportDictionaryHeatingSectionElectricHeat
    {
        NotSet = -1,
        CapacityOutput_MBH,
        CapacityOutput_kW,
        CapacityOutputEmergencyMode_kW,
        CapacityOutputSupplementalMode_kW,
        HeaterEnteringAirDryBulb,
        HeaterEnteringAirWetBulb,
        HeaterLeavingAirDryBulb,
        HeaterLeavingAirWetBulb,
        BypassCFM,
        FullLoadAmperage,
        HeaterQuantityHigh,
        HeaterQuantityLow,
        CapacityInput,
        SupplementalModeEnteringAirDryBulb_F,
        SupplementalModeEnteringAirWetBulb_F,
        SupplementalModeLeavingAirDryBulb_F,
        SupplementalModeLeavingAirWetBulb_F,
        SupplementalModeCapacityInput_kW,
        OpeningArea,
        MinimumAirflow
    }

    /// <summary>
    /// This enum has no NotSet member, unlike the other heating and preheat enums, so its first
    /// member is 0. It is also the default value of a field of this type. Adding NotSet = -1 here
    /// would keep the other values the same. Adding it any other way would shift them.
    /// </summary>
    public enum ReportDictionaryHeatingSectionGasHeat
    {
        HeaterEnteringAirDryBulb,
        HeaterEnteringAirWetBulb,
        HeaterLeavingAirDryBulb,
        HeaterLeavingAirWetBulb,
        CapacityInputMBH,
        CapacityOutputMBH,
        Consumption,
        Operation,
        HeaterQuantityHigh,
        HeaterQuantityLow,
        TurndownRatio,
        /// <summary>
        /// Emergency and supplemental mode keys mirror those in the electric heat enum, but here
        /// capacities are in MBH, not kW.
        /// </summary>
        CapacityOutputEmergencyMode_MBH,
        CapacityOutputSupplementalMode_MBH,
        SupplementalModeEnteringAirDryBulb_F,
        SupplementalModeEnteringAirWetBulb_F,
        SupplementalModeLeavingAirDryBulb_F,
        SupplementalModeLeavingAirWetBulb_F,
        SupplementalModeCapacityInput_MBH,
        OpeningArea,
        MinimumAirflow
    }

    /// <summary>
    /// Pressure drop exists twice, as _ft and _psi, and each is its own key.
    /// </summary>
    public enum ReportDictionaryHeatingSectionHotWaterHeat
    {
        NotSet = -1,
        CapacityTotal,
        CoilEnteringAirDryBulb,
        CoilEnteringAirWetBulb,
        CoilLeavingAirDryBulb,
        CoilLeavingAirWetBulb,
        CoilEnteringFluidTemp,
        CoilLeavingFluidTemp,
        FluidFlowRate,
        FluidPressureDrop_ft,
        FluidType,
        FluidPressureDrop_psi,
        FluidTubeVelocity,
        FluidGlycolPercent,
        HeatingCoilFaceArea,
        HeatingCoilRows,
        HeatingCoilFinsPerInch,
        HeatingCoilFaceVelocity
    }

    public enum ReportDictionaryHeatingSectionSteamHeat
    {
        NotSet = -1,
        CapacityOutput_MBH,
        HeaterEnteringAirDryBulb,
        HeaterEnteringAirWetBulb,
        HeaterLeavingAirDryBulb,
        HeaterLeavingAirWetBulb,
        Pressure,
        Condensate,
        HeatingCoilFaceArea,
        HeatingCoilRows,
        HeatingCoilFinsPerInch,
        HeatingCoilFaceVelocity
    }
}
