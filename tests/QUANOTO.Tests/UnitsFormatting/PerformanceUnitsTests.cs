/*
 * Tests the static ConvertUnits(value, from, to, type) conversion. Each theory row converts one
 * value forward and must land within 0.1% of the expected result. It then converts back and must
 * match the start value to nine decimal places. One theory uses the IP, SI and METRIC system
 * selectors, the other uses named unit pairs, and a fact shows that IP is refused for a quantity
 * type with no mapping.
 */
using Xunit;
using PU = QUANOTO.Platform.Units;
using PT = QUANOTO.Platform.UnitType;
using PC = QUANOTO.Platform.UnitConversions;

namespace QUANOTO.Tests.UnitsFormatting;

/// <summary>Conversions the performance engine's coil and plate models make with ConvertUnits.</summary>
public class PerformanceUnitsTests
{
    // Units.IP and Units.SI (METRIC) take the unit the fluid code works in for the quantity passed.
    [Theory]
    [InlineData(32.0, (int)PT.Temperature, 273.15)]
    [InlineData(14.6959, (int)PT.Pressure, 101325.0)]
    [InlineData(1.0, (int)PT.SpecificEnthalpy, 2324.4)]
    [InlineData(1.0, (int)PT.SpecificHeat, 4184.0)]
    [InlineData(1.0, (int)PT.ThermalConductivity, 1.7307)]
    [InlineData(1.0, (int)PT.Density, 16.018)]
    [InlineData(1.0, (int)PT.DynamicViscosity, 4.1338e-4)]
    [InlineData(1.0, (int)PT.HeatTransferCoefficientResistance, 0.17611)]
    public void IP_and_SI_are_the_fluid_units_of_the_quantity(double ip, int unitType, double si)
    {
        // The inline data carries the quantity type as an int, so it is cast back to the enum
        // here.
        var type = (PT)unitType;
        // The tolerance is relative to the expected value: for 101325.0 the result may be off by
        // up to 101.325.
        Assert.Equal(si, PC.ConvertUnits(ip, PU.IP, PU.SI, type), si * 1e-3);
        // No expected METRIC value is given, so this only proves that IP to METRIC and back is
        // lossless.
        Assert.Equal(ip, PC.ConvertUnits(PC.ConvertUnits(ip, PU.IP, PU.METRIC, type), PU.METRIC, PU.IP, type), 9);
    }

    [Theory]
    [InlineData((int)PU.CentiPoise, (int)PU.PascalSecond, (int)PT.viscosity, 1.0, 0.001)]
    [InlineData((int)PU.PascalSecond, (int)PU.PoundForceSecondPerSquareFoot, (int)PT.Viscosity, 47.880, 1.0)]
    [InlineData((int)PU.DynePerCm, (int)PU.NewtonPerMeter, (int)PT.surfaceTension, 72.0, 0.072)]
    [InlineData((int)PU.JoulePerGram, (int)PU.JoulePerKilogram, (int)PT.specificenergy, 1.0, 1000.0)]
    [InlineData((int)PU.KiloJoulePerKgK, (int)PU.BtuPerLbDegF, (int)PT.IdealGasSpecificHeat, 4.184, 1.0)]
    [InlineData((int)PU.Fluid_PSIA, (int)PU.Fluid_Feet, (int)PT.Pressure, 1.0, 2.3067)]
    [InlineData((int)PU.FINSPERINCH, (int)PU.FINSPERMETER, (int)PT.DensityFin, 14.0, 551.18)]
    [InlineData((int)PU.IP_HRCF, (int)PU.SI_HRCF, (int)PT.FoulingResistance_ASH2017, 0.0005, 8.8055e-5)]
    public void Named_units_convert_as_their_names_say(int fromUnits, int toUnits, int unitType, double value, double expected)
    {
        PU from = (PU)fromUnits, to = (PU)toUnits;
        var type = (PT)unitType;
        Assert.Equal(expected, PC.ConvertUnits(value, from, to, type), expected * 1e-3);
        // Converting the forward result from `to` back to `from` checks that the reverse direction
        // is the exact inverse.
        Assert.Equal(value, PC.ConvertUnits(PC.ConvertUnits(value, from, to, type), to, from, type), 9);
    }

    [Fact]
    public void IP_for_a_quantity_without_a_fluid_unit_is_refused()
    {
        // If Power gains an IP mapping, this call stops throwing and the test fails.
        Assert.Throws<NotImplementedException>(() => PC.ConvertUnits(1, PU.IP, PU.SI, PT.Power));
    }
}
