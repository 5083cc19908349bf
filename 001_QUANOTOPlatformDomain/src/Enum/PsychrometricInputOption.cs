namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Each member names the pair of known properties from which the rest of the air state is
    /// worked out. Members have no explicit values, so the order fixes the numbers.
    /// </summary>
    public enum PsychrometricInputOption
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
