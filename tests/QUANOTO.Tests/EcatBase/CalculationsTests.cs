/*
 * Unit tests for the calculation library, each fact building its inputs directly and checking
 * outputs by exact value, tolerance or range. Conversions and print formatting are checked both
 * ways and on bad input. Fluid points for water, glycol mixes and refrigerants are compared with
 * each other. Psychrometric results are fed back in as inputs, and compressor polynomials are
 * checked against hand-worked sums. The facts share no state.
 */
using QUANOTO.Calculations.Domain;
using QUANOTO.Calculations.Domain.Objects;
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Domain.Objects;
using QUANOTO.Domain.Objects.Psychrometrics;
using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;
using QUANOTO.Ecat.Performance.Utilities.Compressors;
using Xunit;
using U = QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units;
using UT = QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.UnitTypes;

namespace QUANOTO.Tests.EcatBase;

// 024 QUANOTO.Calculations: unit conversions, print formatting, fluid, psychrometric and compressor calculations.
public class CalculationsTests
{
    [Fact]
    public void ConvertUnits_ConvertsWithinATypeByEnumOrSymbol()
    {
        // 100 °C is 100·9/5+32 = 212 °F; the last argument is the number of decimals compared.
        Assert.Equal(212, UnitConversions.ConvertUnits(100, U.temp_C, U.temp_F), 6);
        // String arguments also work: numeric text "212" with symbol strings, so 212 °F gives 100
        // °C, which is 373.15 K.
        Assert.Equal(373.15, UnitConversions.ConvertUnits("212", "°F", "K"), 6);
        // Enum-name strings parse too, and a string can be mixed with an enum argument.
        Assert.Equal(6.894757, UnitConversions.ConvertUnits(1.0, "pres_psi", U.pres_kPa), 5);
        // Converting between different unit types gives double.MinValue instead of throwing.
        Assert.Equal(double.MinValue, UnitConversions.ConvertUnits(1, U.temp_C, U.pres_kPa));
        // NaN input also yields double.MinValue, not NaN.
        Assert.Equal(double.MinValue, UnitConversions.ConvertUnits(double.NaN, "°C", "°F"));
        Assert.Equal(new[] { "ft", "in", "m", "mm" }, UnitConversions.GetListOfUnitStrings(UT.Length));
        // An unknown unit name throws rather than returning a sentinel.
        Assert.Throws<ArgumentOutOfRangeException>(() => UnitConversions.Units_FromString("furlong"));
    }

    [Fact]
    public void PrintFormatting_ConvertsBothWays()
    {
        // Source °F, desired °C, one decimal when rounding.
        var pf = new PrintFormatting(U.temp_F, U.temp_C, 1);
        Assert.Equal(100, pf.Convert_toDesired(212), 6);
        // 100 °F is 37.777… °C, which rounds to 37.8 at the one decimal given.
        Assert.Equal(37.8, pf.Convert_toDesired_Round(100));
        Assert.Equal(212, pf.Convert_ToSource(100), 6);
        // Empty text converts to NaN without throwing.
        Assert.True(double.IsNaN(pf.Convert_toDesired("")));
    }

    [Fact]
    public void FluidPoint_GivesPropertiesForEachFluid()
    {
        // IP units, as the 32 °F freezing point shows: 14.7 psia and 60 °F.
        var water = FluidPoint.CreateWater(FluidPointInputOption.PressureAndTemperature, 14.7, 60);
        Assert.InRange(water.Density, 62.0, 62.6);
        Assert.InRange(water.SpecificHeat, 0.98, 1.02);
        Assert.Equal(32, water.FreezingTemperature);

        // The 30 mix is checked only against water: it is denser and freezes below 32 °F.
        var glycol = FluidPoint.CreatePropyleneGlycol(30, FluidPointInputOption.PressureAndTemperature, 14.7, 60);
        Assert.True(glycol.Density > water.Density);
        Assert.True(glycol.FreezingTemperature < 32);
        var ethylene = FluidPoint.CreateEthyleneGlycol(30, FluidPointInputOption.PressureAndTemperature, 14.7, 60);
        Assert.True(ethylene.FreezingTemperature < 32);
        Assert.True(ethylene.Viscosity > 2 * water.Viscosity);
        Assert.True(FluidPoint.CreateMethanolGlycol(20, FluidPointInputOption.PressureAndTemperature, 14.7, 60).FreezingTemperature < 32);

        // Assert.Throws needs exactly Exception, so a subclass thrown here would fail the test.
        Assert.Throws<Exception>(() => FluidPoint.Create(CompressibleFluidType.R22, FluidPointInputOption.PressureAndTemperature, 100, 80));

        // Refrigerants: pressure (psia) and temperature (F) fix the phase against the saturation fits.
        var r410Vapor = FluidPoint.Create(CompressibleFluidType.R410A, FluidPointInputOption.PressureAndTemperature, 130, 80);
        // At 80 °F, 130 psia lies below saturation, so the point is vapour; 300 psia lies above
        // it, so the point is liquid.
        var r410Liquid = FluidPoint.Create(CompressibleFluidType.R410A, FluidPointInputOption.PressureAndTemperature, 300, 80);
        Assert.Equal((FluidState.Vapor, FluidState.Liquid), (r410Vapor.State, r410Liquid.State));
        Assert.InRange(r410Vapor.SaturationTemperature, 37, 41);
        Assert.InRange(r410Liquid.Density, 64, 68);
        Assert.True(r410Vapor.Enthalpy > r410Liquid.Enthalpy);
        // Halfway in entropy between saturated liquid and vapour at 40 F: two-phase, at 40 F.
        var r410Bubble = FluidPoint.Create(CompressibleFluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 40, 0);
        var r410Dew = FluidPoint.Create(CompressibleFluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 40, 1);
        // The dew point's pressure keeps the mixed point on the same saturation line.
        var r410Mixed = FluidPoint.Create(CompressibleFluidType.R410A, FluidPointInputOption.PressureAndEntropy, r410Dew.Pressure, (r410Bubble.Entropy + r410Dew.Entropy) / 2);
        // Inside the dome, temperature stays at saturation, so the result is 40 °F to zero
        // decimals.
        Assert.Equal(40, r410Mixed.Temperature, 0);
        var r134Liquid = FluidPoint.Create(CompressibleFluidType.R134a, FluidPointInputOption.PressureAndTemperature, 150, 80);
        Assert.Equal(FluidState.Liquid, r134Liquid.State);
        Assert.InRange(r134Liquid.SaturationTemperature, 103, 107);
        Assert.InRange(r134Liquid.Density, 74, 76.5);
    }

    [Fact]
    public void PsychrometricAndAirflowPoints_WithKnebelEngine()
    {
        var p = new PsychrometricPoint { EngineType = PsychrometricEngineType.KnebelEngine };
        // 95 °F dry bulb with 75 °F wet bulb; the properties below are checked in ranges.
        p.UpdateConditions(95, 75, 0, PsychrometricInputOption.DryBulbAndWetBulb);
        Assert.InRange(p.Grains, 97.5, 99.5);
        Assert.InRange(p.WetBulb, 74.8, 75.2);
        Assert.InRange(p.RelativeHumidity, 38, 41);
        Assert.InRange(p.Enthalpy, 38.0, 38.6);
        Assert.InRange(p.DewPoint, 66.3, 67.3);
        Assert.InRange(p.SpecificHeat, 0.245, 0.248);

        var fromDewPoint = new PsychrometricPoint { EngineType = PsychrometricEngineType.KnebelEngine };
        // The computed dew point is fed back in and must reproduce the grains to whole units.
        fromDewPoint.UpdateConditions(95, p.DewPoint, 0, PsychrometricInputOption.DryBulbAndDewPoint);
        Assert.Equal(p.Grains, fromDewPoint.Grains, 0);
        fromDewPoint.UpdateConditions(95, 40, 0, PsychrometricInputOption.DryBulbAndRelativeHumidity);
        double h = fromDewPoint.Enthalpy;
        // Enthalpy with RH must solve back to the 95 °F dry bulb, to two decimals.
        fromDewPoint.UpdateConditions(h, 40, 0, PsychrometricInputOption.EnthalpyAndRelativeHumidity);
        Assert.Equal(95, fromDewPoint.DryBulb, 2);
        Assert.Throws<NotImplementedException>(() => fromDewPoint.UpdateConditions(80, 50, 0, PsychrometricInputOption.GrainsAndRelativeHumidity));

        // Altitude thins the air: the same state at 5000 ft is less dense.
        var air = new AirflowPoint(95, p.Grains, 5000, 1000) { EngineType = PsychrometricEngineType.KnebelEngine };
        Assert.True(air.Density < p.Density * 0.85);
        // Mass flow must equal the fourth constructor argument × density × 60, to nine decimals.
        Assert.Equal(1000 * air.Density * 60, air.MassflowRate, 9);
    }

    [Fact]
    public void Compressor_PolynomialsAndRatios()
    {
        // C0 = 1000, C1 = 10, C2 = −5, and C3 to C9 are 0.
        var c = Enumerable.Range(0, 10).Select(i => new KeyValuePair<string, double>("C" + i, i == 0 ? 1000 : i == 1 ? 10 : i == 2 ? -5 : 0)).ToList();
        // 1000 + 10·40 − 5·110 = 850.
        Assert.Equal(1000 + 10 * 40 - 5 * 110, CompressorEngine.CalculateCapacity(40, 110, c));
        Assert.Throws<InvalidOperationException>(() => CompressorEngine.CalculatePower(40, 110, c));
        // Capacity over power: 36000 / 3000 = 12.
        Assert.Equal(12, CompressorEngine.CalculateEnergyEfficiencyRatio(36000, 3000), 6);

        var poly = new QUANOTO.Calculations.Domain.Objects.Maths.Objects.PolynominalCoefficients();
        poly.AddCoefficient(0, 1);
        poly.AddCoefficient(2, 3);
        // The coefficients give y = 1 + 3x², so y(2) = 1 + 12 = 13.
        Assert.Equal(13, poly.SolveY(2));
        Assert.Equal(3, poly.GetCoefficient(2));
    }

    [Fact]
    public void CompressorAndMotorObjects()
    {
        // Ten coefficients with only the constant and the two linear terms nonzero.
        List<double> Curve(double k0, double kEvap, double kCond) => new() { k0, kEvap, kCond, 0, 0, 0, 0, 0, 0, 0 };
        var c = new Compressor { CapacityCoefficients = Curve(1000, 10, -5), PowerCoefficients = Curve(500, 0, 10), CurrentCoefficients = Curve(5, 0, 0.05), MassFlowCoefficients = Curve(100, 2, 0) };
        // At 45 and 120: capacity 1000+450−600 = 850, power 500+1200 = 1700, current 5+6 = 11,
        // mass flow 100+90 = 190.
        c.Update(45, 120);
        Assert.Equal((850.0, 1700.0, 11.0, 190.0), (c.Capacity, c.Power, c.Current, c.MassFlow));
        // 850 / 1700 = 0.5, with no unit factor.
        Assert.Equal(0.5, c.EnergyEfficiencyRatio);
        Assert.True(c.ValidOperation);
        Assert.InRange(c.CompressionRatio, 2.8, 3.2);
        // A second temperature of 160 takes the point out of valid operation.
        c.Update(45, 160);
        Assert.False(c.ValidOperation);

        var rating = new ElectricalComponent { Model = "M-5", HP_nominal = 5, Voltage = 460, Phase = 3 };
        var copy = new ElectricalComponent();
        copy.Parse(rating);
        Assert.Equal(("M-5", 5.0, 460, 3), (copy.Model, copy.HP_nominal, copy.Voltage, copy.Phase));
    }
}
