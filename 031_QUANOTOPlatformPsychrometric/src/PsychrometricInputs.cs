/*
 * Lists the pairs of known properties that can fix a psychrometric state. Each member names two
 * quantities, and a caller passes it with two numbers and an altitude to the UpdateConditions
 * methods below.
 */
namespace QUANOTO.Platform.Psychrometric
{
    internal enum PsychrometricInputs
    {
        DryBulbAndGrains,
        DryBulbAndWetBulb ,
        DryBulbAndRelativeHumidity ,
        DryBulbAndEnthalpy ,
        DryBulbAndDensity ,
        DryBulbAndDewPoint ,
        DryBulbAndHumidityRatio ,
        GrainsAndDensity ,
        GrainsAndRelativeHumidity ,
        GrainsAndWetBulb ,
        GrainsAndEnthalpy ,
        WetBulbAndRelativeHumidity ,
        EnthalpyAndRelativeHumidity ,
        DewPointAndRelativeHumidity ,
        EnthalpyAndWetBulb ,
        DewPointAndWetBulb ,
        DewPointAndEnthalpy ,
        EnthalpyAndHumidityRatio
    }
}
