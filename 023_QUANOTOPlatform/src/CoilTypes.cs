/*
 * Declares enums that classify coils by application, material, type, circuit pattern, fin pattern
 * factor and fin treatment. Many members are aliases assigned from an earlier member, so they
 * share its underlying value. Comparing, switching on or storing an alias is the same as using the
 * member it names. Turning such a value back into text may give either name.
 */
namespace QUANOTO.Platform;

internal enum CoilApplication
{
    Evaporator,
    Condenser,
    Reheat,
    EvaporativeCondenser,
    Steam,
    ChilledWater,
    HotWater,
    Outdoor,
    Indoor,
    FluidCooler,
    ElectricHeat,
    GasHeat,
    SteamPreheat = Steam,
    HotWaterPreheat = HotWater,
    ChilledWaterCoil = ChilledWater,
    WaterHeater = HotWater,
    AirCooled = Condenser,
    Evaporative = Evaporator,
    OutdoorHeatExchanger = Condenser,
    OutdoorHXCAutomatic = Condenser,
    IndoorHXCAutomatic = Evaporator,
    HeatPumpAirHeatExchanger = Indoor,
}

internal enum CoilMaterial
{
    Aluminum,
    Aluminum_1100O,
    Copper,
    Copper_C11000,
    CopperCu = Copper_C11000,
    CopperTubing = Copper_C11000,
    AluminumAl = Aluminum_1100O,
}

internal enum CoilType
{
    Evaporator,
    Condenser,
    ChilledWater,
    HotWater,
    Reheat,
    Steam,
}

internal enum FinAndTubeCircuitPattern
{
    SingleSerpentine,
    /// <summary>
    /// DoubleSerpentine follows this alias, so it takes the next value after it, 1, and the
    /// numbering stays unbroken.
    /// </summary>
    FullSerpentine = SingleSerpentine,
    DoubleSerpentine,
    HalfSerpentine,
    SerpentineFlatBottom,
    TwoPass = SerpentineFlatBottom,
}

internal enum FinAndTubeCoilFinPatternFactor
{
    Factor9,
    Factor12,
    Factor20,
    Factor30,
    Copper,
    Steel,
    Stainless,
    Undefined,
}

internal enum FinAndTubeCoilFinTreatment
{
    Corrugated,
    Louvered,
    SineWave,
    RaisedLanceSineWave,
    Bare,
    BareANACoated,
    BareElectroFin,
    BareAlphaCoated,
    FullyCleaned = Bare,
    Clean = Corrugated,
    Light = Louvered,
    Standard = SineWave,
    Rough = RaisedLanceSineWave,
}

internal enum MicrochannelFinTreatment
{
    Louvered,
    WhiteE,
}
