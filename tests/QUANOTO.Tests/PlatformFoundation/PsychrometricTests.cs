/*
 * Checks the moist-air state solver. One reference state is reached from every supported input
 * pair, and again at altitude, and the air-stream type is checked as it converts flows and mixes
 * streams by mass. The other pairs are fed values read back from the dry bulb and wet bulb point,
 * so passing shows that each inversion agrees with the forward path. Invalid, unsupported and NaN
 * inputs each lead to a different outcome: an exception, a not-supported error, and a NaN result.
 */
using QUANOTO.Platform;
using QUANOTO.Platform.Psychrometric;
using Xunit;

namespace QUANOTO.Tests.PlatformFoundation;

// Reference state 100 °F dry bulb, 65 °F wet bulb, 14.696 psia, worked by hand with the ASHRAE
// Handbook - Fundamentals (ch. 1) equations and its saturation table (pws = 0.30578 psia at 65 °F,
// 0.95052 psia at 100 °F, 0.12173 psia at 40 °F): W = 0.005191, h = 29.74 Btu/lb, RH = 12.8 %,
// dew point 40.0 °F, v = 14.227 ft³/lb.
public class PsychrometricTests
{
    /// <summary>
    /// Decimal tolerances differ per property: five for the humidity ratio, three for dry bulb, two
    /// for enthalpy, and one for relative humidity, dew point and wet bulb.
    /// </summary>
    private static void AssertHandbookState(PsychrometricPoint p)
    {
        Assert.Equal(0.005191, p.HumidityRatio_lbmLBM, 5);
        Assert.Equal(29.74, p.Enthalpy_btuLBM, 2);
        Assert.Equal(12.8, p.RelativeHumidity_percent, 1);
        Assert.Equal(40.0, p.DewPoint_F, 1);
        Assert.Equal(65.0, p.WetBulb_F, 1);
        Assert.Equal(100.0, p.DryBulb_F, 3);
    }

    [Fact]
    public void Each_supported_input_pair_gives_the_handbook_state()
    {
        var fromWetBulb = new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, 100, 65, 0);
        AssertHandbookState(fromWetBulb);
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.DryBulbAndDewPoint, 100, fromWetBulb.DewPoint_F, 0));
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.DryBulbAndRelativeHumidity, 100, fromWetBulb.RelativeHumidity_percent, 0));
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.DryBulbAndHumidityRatio, 100, fromWetBulb.HumidityRatio_lbmLBM, 0));
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.DryBulbAndGrains, 100, fromWetBulb.Grains_grainsLBM, 0));
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.EnthalpyAndHumidityRatio, fromWetBulb.Enthalpy_btuLBM, fromWetBulb.HumidityRatio_lbmLBM, 0));
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.EnthalpyAndRelativeHumidity, fromWetBulb.Enthalpy_btuLBM, fromWetBulb.RelativeHumidity_percent, 0));
        // Grains and density carry no temperature, yet they must still recover the 100 °F dry
        // bulb.
        AssertHandbookState(new PsychrometricPoint(PsychrometricInputs.GrainsAndDensity, fromWetBulb.Grains_grainsLBM, fromWetBulb.Density_lbmFT3, 0));
        // Moist-air density from the specific volume: (1 + W) / v.
        Assert.Equal(1.005191 / 14.227, fromWetBulb.Density_lbmFT3, 4);
    }

    [Fact]
    public void Altitude_lowers_the_pressure_as_the_standard_atmosphere()
    {
        var p = new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, 100, 65, 5000);
        // At 5000 ft the pressure drops from 14.696 to about 12.228 psia, a ratio near 0.832.
        Assert.Equal(12.228, p.AtmosphericPressure_psia, 2);
        Assert.Equal(12.228 / 14.696, p.AltitudeAdjustmentRatio, 3);
        // Less total pressure holds more water at the same wet bulb.
        Assert.True(p.HumidityRatio_lbmLBM > 0.0060);
    }

    [Fact]
    public void Invalid_and_unsupported_inputs_are_refused()
    {
        // A wet bulb of 70 above a dry bulb of 60 is refused with the psychrometric exception.
        Assert.Throws<PsychrometricInvalidInputException>(() => new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, 60, 70, 0));
        // This enum member is refused as unsupported rather than solved.
        Assert.Throws<NotSupportedException>(() => new PsychrometricPoint(PsychrometricInputs.DewPointAndWetBulb, 50, 60, 0));
        // A NaN dry bulb does not throw. The NaN carries through into the derived properties.
        var nan = new PsychrometricPoint(PsychrometricInputs.DryBulbAndWetBulb, double.NaN, 60, 0);
        Assert.True(double.IsNaN(nan.HumidityRatio_lbmLBM));
    }

    [Fact]
    public void Air_streams_convert_flows_and_mix_by_mass()
    {
        var a = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 1000, PsychrometricInputs.DryBulbAndRelativeHumidity, 70, 50, 0);
        // 1000 scfm × 60 × 0.075 = 4500 lbm/h, so standard air is taken at 0.075 lbm/ft³.
        Assert.Equal(4500, a.MassFlow_lbmHOUR, 6);
        // Actual airflow divides the same mass flow by the state's own density and then by 60.
        Assert.Equal(4500 / a.Density_lbmFT3 / 60, a.Airflow_ACFM, 6);

        var b = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, 13500, PsychrometricInputs.DryBulbAndRelativeHumidity, 90, 30, 0);
        var mix = a + b;
        // The masses add: 4500 + 13500. Dry bulb is weighted by mass, (70 × 4500 + 90 × 13500) /
        // 18000 = 85, and the humidity ratio takes the same 1 : 3 weighting.
        Assert.Equal(18000, mix.MassFlow_lbmHOUR, 6);
        Assert.Equal(85, mix.DryBulb_F, 6);
        Assert.Equal((a.HumidityRatio_lbmLBM + 3 * b.HumidityRatio_lbmLBM) / 4, mix.HumidityRatio_lbmLBM, 9);

        // Mixing two saturated streams would supersaturate; the mix lands on saturation.
        var cold = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, 1000, PsychrometricInputs.DryBulbAndRelativeHumidity, 30, 100, 0);
        var warm = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, 1000, PsychrometricInputs.DryBulbAndRelativeHumidity, 100, 100, 0);
        Assert.Equal(100, (cold + warm).RelativeHumidity_percent, 1);

        var high = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, 1000, PsychrometricInputs.DryBulbAndRelativeHumidity, 70, 50, 5000);
        // Streams at different altitudes cannot be mixed, so the operator throws.
        Assert.Throws<InvalidInputException>(() => a + high);
    }
}
