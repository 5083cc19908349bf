namespace QUANOTO.Platform.Psychrometric
{
    /// <summary>
    /// Each member names the pair of known air properties that fixes a psychrometric state. The
    /// first property in the name is the first input.
    /// </summary>
    internal enum PsychrometricInputs
    {
        DryBulbAndGrains,
        DryBulbAndWetBulb,
        DryBulbAndRelativeHumidity,
        DryBulbAndEnthalpy,
        DryBulbAndDensity,
        DryBulbAndDewPoint,
        DryBulbAndHumidityRatio,
        GrainsAndDensity,
        GrainsAndRelativeHumidity,
        GrainsAndWetBulb,
        GrainsAndEnthalpy,
        WetBulbAndRelativeHumidity,
        EnthalpyAndRelativeHumidity,
        DewPointAndRelativeHumidity,
        EnthalpyAndWetBulb,
        DewPointAndWetBulb,
        DewPointAndEnthalpy,
        EnthalpyAndHumidityRatio
    }
}
