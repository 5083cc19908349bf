/*
 * Checks air-stream mixing and flow options, two psychrometric engines against the handbook state
 * in the header, and fluid property curve fits for water, refrigerants and brines. Each test
 * builds points from raw inputs and compares them with reference numbers, either to a number of
 * decimal places or within a range. Invalid inputs are checked for the specific exception each
 * calculation raises.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using Xunit;
using FluidState = QUANOTO.Platform.Calculation.Fluid.FluidState;

namespace QUANOTO.Tests.PlatformFoundation;

using Engine = QUANOTO.Platform.Calculation.Psychrometric.Engine;

// 020 (QUANOTO.Platform.Calculation): air streams and psychrometric engines, fluid curve fits.
// Psychrometric reference: 100 °F dry bulb, 65 °F wet bulb at sea level (ASHRAE Handbook -
// Fundamentals ch. 1): W = 0.005191, h = 29.74 Btu/lb, RH = 12.8 %, dew point 40.0 °F.
public class CalculationTests
{
    [Fact]
    public void Mixing_two_air_streams_conserves_mass_and_moisture()
    {
        // Sea-level streams of 1000 and 3000 SCFM give mass flows of 4500 and 13500 lb/h, 18000
        // lb/h in total.
        var warm = new AirStreamPoint(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, 1000, PsychrometricInputOption.DryBulb_WetBulb, 95, 75, 0);
        var cool = new AirStreamPoint(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, 3000, PsychrometricInputOption.DryBulb_WetBulb, 75, 62.5, 0);
        var mix = AirStreamPoint.MixTwoAirStreamPoints(warm, cool);

        Assert.Equal(4500, warm.MassFlow_lbmHOUR, 6); // 1000 SCFM × 0.075 lb/ft³ × 60
        Assert.Equal(warm.MassFlow_lbmHOUR + cool.MassFlow_lbmHOUR, mix.MassFlow_lbmHOUR, 6);
        // Humidity ratio mixes by mass: each stream's ratio is weighted by its lb/h over the 18000
        // total.
        Assert.Equal((4500 * warm.HumidityRatio_lbmLBM + 13500 * cool.HumidityRatio_lbmLBM) / 18000, mix.HumidityRatio_lbmLBM, 6);
        // (4500 × 95 + 13500 × 75) / 18000 = 80 °F.
        Assert.Equal(80, mix.DryBulb_F, 2);
        Assert.Equal(4000, mix.Airflow_SCFM, 6);
        // Actual airflow follows from mass flow per minute divided by the mix's own density.
        Assert.Equal(mix.MassFlow_lbmHOUR / 60 / mix.Density_lbmFT3, mix.Airflow_ACFM, 6);
    }

    [Fact]
    public void Flow_options_at_altitude_and_the_psychrometric_point()
    {
        var p = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, 100, 65, 0);
        Assert.Equal(0.005191, p.HumidityRatio_lbmLBM, 4);
        Assert.Equal(29.74, p.Enthalpy_btuLBM, 1);
        Assert.Equal(40.0, p.DewPoint_F, 0);

        // At 5000 ft, standard flow at altitude is scaled by AltitudeAdjustmentRatio, which is
        // below 0.9, to give the sea-level SCFM.
        var high = new AirStreamPoint(AirStreamPointFlowInputOption.StandardVolumetricFlowRateAtAltitude, 1000, PsychrometricInputOption.DryBulb_RelativeHumidity, 70, 50, 5000);
        Assert.True(high.AltitudeAdjustmentRatio < 0.9);
        Assert.Equal(1000 * high.AltitudeAdjustmentRatio, high.Airflow_SCFM, 6);
        var actual = new AirStreamPoint(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, 1000, PsychrometricInputOption.DryBulb_RelativeHumidity, 70, 50, 5000);
        // For actual flow, mass flow is the given cfm times the local density times 60 minutes.
        Assert.Equal(1000 * actual.Density_lbmFT3 * 60, actual.MassFlow_lbmHOUR, 6);
        // The GrainsAndDensity input option raises NotImplementedException.
        Assert.Throws<NotImplementedException>(() => new PsychrometricPoint(PsychrometricInputOption.GrainsAndDensity, 50, 0.07, 0));
    }

    [Fact]
    public void Knebel_and_PsychroLib_engines_give_the_handbook_state_and_refuse_a_wet_bulb_above_the_dry_bulb()
    {
        // The two engines name the same dry-bulb/wet-bulb input with different enum members.
        var knebel = new Engine.KnebelEngine();
        knebel.UpdateConditions(PsychrometricInputOption.Input_DryBulbAndWetBulb, 100, 65, 0);
        var psychroLib = new Engine.PsychrometricProperties_PsychroLib();
        psychroLib.UpdateConditions(PsychrometricInputOption.DryBulbWetBulb, 100, 65, 0);
        foreach (var e in new QUANOTO.Platform.Domain.Interface.IPsychrometricProperties[] { knebel, psychroLib })
        {
            Assert.Equal(0.005191, e.HumidityRatio, 4);
            // Enthalpy is matched only to whole Btu/lb here, looser than the one-decimal check on
            // PsychrometricPoint.
            Assert.Equal(29.74, e.Enthalpy, 0);
            Assert.Equal(40.0, e.DewPoint, 0);
        }
        // Relative humidity is in percent, and the range brackets the 12.8 % reference.
        Assert.InRange(knebel.RelativeHumidity, 12, 13.5);

        // Grains: 1/7000 lb per grain.
        psychroLib.UpdateConditions(PsychrometricInputOption.GrainsEnthalpy, 70, 29.74, 0);
        // 70 grains / 7000 = 0.01 lb/lb; the second input, 29.74, is the enthalpy.
        Assert.Equal(0.01, psychroLib.HumidityRatio, 6);
        // A wet bulb of 75 above a dry bulb of 70 is rejected with
        // InvalidInputsCalculationException by both engines.
        Assert.Throws<InvalidInputsCalculationException>(() => knebel.UpdateConditions(PsychrometricInputOption.Input_DryBulbAndWetBulb, 70, 75, 0));
        Assert.Throws<InvalidInputsCalculationException>(() => psychroLib.UpdateConditions(PsychrometricInputOption.DryBulbWetBulb, 70, 75, 0));
    }

    [Fact]
    public void Curve_fits_give_liquid_vapour_and_saturated_states()
    {
        // Water at 60 °F, 50 psia (steam tables: h 28.1 Btu/lb, ρ 62.37 lb/ft³).
        var water = new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndTemperature, 50, 60);
        // At 50 psia and 60 °F, water is below its boiling point and so reads as liquid.
        Assert.Equal(FluidState.Liquid, water.State);
        Assert.Equal(28.1, water.Enthalpy, 0);
        Assert.Equal(62.37, water.Density, 1);

        // Steam engine: saturation pressure at 212 °F.
        Assert.Equal(14.696, new FluidPoint(FluidType.Water, FluidPointInputOption.TemperatureAndQuality, 212, 1).Pressure, 1);
        // and back: saturation temperature from pressure (steam tables: 212 °F, 327.8 °F at 100 psia).
        Assert.Equal(212, new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndQuality, 14.696, 1).Temperature, 0);
        // The range brackets the 327.8 °F reference at 100 psia.
        Assert.InRange(new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndQuality, 100, 0).Temperature, 325.5, 330);

        // R134a saturated at 40 °F: 49.7 psia.
        Assert.Equal(49.7, new FluidPoint(FluidType.R134a, FluidPointInputOption.TemperatureAndQuality, 40, 0.5).Pressure, 0);
        // 30 psia is below R134a's saturation pressure at 60 °F (already 49.7 psia at 40 °F), so
        // the state is vapour.
        Assert.Equal(FluidState.Vapor, new FluidPoint(FluidType.R134a, FluidPointInputOption.PressureAndTemperature, 30, 60).State);

        // R410A at 40 °F: bubble above dew pressure (glide), liquid below vapour enthalpy.
        var bubble = new FluidPoint(FluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 40, 0);
        var dew = new FluidPoint(FluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 40, 1);
        Assert.InRange(bubble.Pressure, 130, 136);
        // Glide shows as the bubble pressure exceeding the dew pressure at the same temperature,
        // with more than 85 Btu/lb between the liquid and vapour enthalpies.
        Assert.True(bubble.Pressure > dew.Pressure && dew.Enthalpy - bubble.Enthalpy > 85);
        // The midpoint enthalpy is taken at the dew pressure, which is below the bubble pressure,
        // so the quality is only checked to lie within 0.45–0.55.
        var mid = new FluidPoint(FluidType.R410A, FluidPointInputOption.PressureAndEnthalpy, dew.Pressure, (bubble.Enthalpy + dew.Enthalpy) / 2);
        Assert.Equal(FluidState.Saturated, mid.State);
        Assert.InRange(mid.Quality, 0.45, 0.55);
        // Halfway in entropy at the same pressure: two-phase, at the saturation temperature.
        Assert.Equal(40, new FluidPoint(FluidType.R410A, FluidPointInputOption.PressureAndEntropy, dew.Pressure, (bubble.Entropy + dew.Entropy) / 2).Temperature, 0);

        // R454B: the EES fits and the piecewise fits agree on the saturation pressure.
        var ees = new FluidPoint(FluidType.R454B, FluidPointInputOption.TemperatureAndQuality, 40, 0.5);
        // The extra argument selects PiecewiseCurveFit; without it the other fit is used, and the
        // pressures agree to whole psia.
        var piecewise = new FluidPoint(FluidType.R454B, FluidPointInputOption.TemperatureAndQuality, 40, 0.5, FluidEngineType.PiecewiseCurveFit);
        Assert.Equal(ees.Pressure, piecewise.Pressure, 0);
        Assert.Equal(FluidState.Vapor, new FluidPoint(FluidType.R454B, FluidPointInputOption.PressureAndTemperature, 100, 60, FluidEngineType.PiecewiseCurveFit).State);
    }

    [Fact]
    public void Brines_by_concentration_and_their_range_checks()
    {
        // 30 % propylene glycol at 40 °F: ρ ≈ 64.5 lb/ft³, cp ≈ 0.90 Btu/lb·°F.
        var glycol = new FluidPoint(FluidType.PropyleneGlycol_Water, 30, FluidPointInputOption.PressureAndTemperature, 14.7, 40);
        Assert.Equal(FluidState.LiquidMixture, glycol.State);
        Assert.Equal(64.5, glycol.Density, 0);
        Assert.Equal(0.90, glycol.SpecificHeat, 1);
        var ethylene = new FluidPoint(FluidType.EthyleneGlycol_Water, 30, FluidPointInputOption.PressureAndTemperature, 14.7, 40);
        // At the same concentration and temperature, ethylene glycol is less viscous than
        // propylene glycol.
        Assert.True(ethylene.Viscosity < glycol.Viscosity);
        // 30 % ethylene glycol at 40 °F: μ ≈ 4 cP (9.7 lb/ft·h), k ≈ 0.25 Btu/h·ft·°F.
        Assert.Equal(9.7, ethylene.Viscosity, 1);
        Assert.Equal(0.25, ethylene.Conductivity, 2);
        var methanol = new FluidPoint(FluidType.Methanol_Water, 30, FluidPointInputOption.PressureAndTemperature, 14.7, 40);
        Assert.True(methanol.Density < ethylene.Density);

        // 400 °F is outside the methanol mixture's range and raises ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => new FluidPoint(FluidType.Methanol_Water, 30, FluidPointInputOption.PressureAndTemperature, 14.7, 400).Density);
        // A brine built without a concentration argument also raises ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => new FluidPoint(FluidType.PropyleneGlycol_Water, FluidPointInputOption.PressureAndTemperature, 14.7, 40));
    }
}
