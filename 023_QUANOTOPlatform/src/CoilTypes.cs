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
}

internal enum CoilMaterial
{
    Aluminum,
    Aluminum_1100O,
    Copper,
    Copper_C11000,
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

/// <summary>
/// FullSerpentine is an alias with the same value as SingleSerpentine, so the two cannot be told
/// apart when converted to string or parsed.
/// </summary>
internal enum FinAndTubeCircuitPattern
{
    SingleSerpentine,
    FullSerpentine = SingleSerpentine,
    DoubleSerpentine,
    HalfSerpentine,
}

/// <summary>
/// The members take default values 0 to 3; their numeric value is not the factor in the name.
/// </summary>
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
}

internal enum MicrochannelFinTreatment
{
    Louvered,
}
