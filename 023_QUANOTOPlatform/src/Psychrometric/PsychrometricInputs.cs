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
        EnthalpyAndHumidityRatio,
        HumidityRatio_Altitude,
        Enthalpy_Altitude,
        DryBulb_Altitude,
        RelativeHumidity_Altitude,
        WetBulb_HumidityRatio,
        WetBulb_Grains,
        Enthalpy_Grains,
        Grains_Altitude,
        HumidityRatio_RelativeHumidity,
        WetBulb_Altitude,
        // Names that the calculation library's PsychrometricPoint maps onto, for the pairs above.
        DryBulb_Grains = DryBulbAndGrains,
        DryBulb_WetBulb = DryBulbAndWetBulb,
        DryBulb_RelativeHumidity = DryBulbAndRelativeHumidity,
        DryBulb_DewPoint = DryBulbAndDewPoint,
        DryBulb_HumidityRatio = DryBulbAndHumidityRatio,
        WetBulb_RelativeHumidity = WetBulbAndRelativeHumidity,
        Enthalpy_RelativeHumidity = EnthalpyAndRelativeHumidity,
        Enthalpy_HumidityRatio = EnthalpyAndHumidityRatio,
        DryBulbTemperature = DryBulbAndWetBulb,
    }
}
