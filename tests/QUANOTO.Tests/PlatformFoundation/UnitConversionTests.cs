/*
 * Checks two parallel unit-conversion APIs, aliased here as PU/PT/PC and EU/ET/EC, each of which
 * converts a value between two units of one unit type. Every case also converts the result back
 * and requires the starting value to six decimals, so each factor and its inverse must agree. The
 * refusal tests fix what happens when a unit does not belong to the stated type.
 */
using Xunit;
using PU = QUANOTO.Platform.Units;
using PT = QUANOTO.Platform.UnitType;
using PC = QUANOTO.Platform.UnitConversions;
using EU = QUANOTO.Platform.EngineeringConstants.Units;
using ET = QUANOTO.Platform.EngineeringConstants.UnitType;
using EC = QUANOTO.Platform.EngineeringConstants.UnitConversions;

namespace QUANOTO.Tests.PlatformFoundation;

public class UnitConversionTests
{
    [Theory]
    [InlineData(212.0, (int)PU.Temperature_F, (int)PU.Temperature_C, (int)PT.Temperature, 100.0)]
    [InlineData(1.0, (int)PU.Pressure_psi, (int)PU.Pressure_kPa, (int)PT.Pressure, 6.894757)]
    [InlineData(1000.0, (int)PU.FlowRateVolumetric_cfm, (int)PU.FlowRateVolumetric_m3HOUR, (int)PT.FlowRateVolumetric, 1699.011)]
    [InlineData(7.480519, (int)PU.gpm, (int)PU.ft3_minute, (int)PT.FlowRateVolumetric, 1.0)]
    [InlineData(12000.0, (int)PU.Power_btuHOUR, (int)PU.Power_tons, (int)PT.Power, 1.0)]
    [InlineData(10.0, (int)PU.Length_ft, (int)PU.Length_m, (int)PT.Length, 3.048)]
    [InlineData(3600.0, (int)PU.kg_hour, (int)PU.kg_sec, (int)PT.FlowRateMass, 1.0)]
    public void Platform_ConvertUnits_converts_within_each_unit_type(double value, int fromUnits, int toUnits, int unitType, double expected)
    {
        // The theory data hold the platform enums as int, and they are cast back here.
        PU from = (PU)fromUnits, to = (PU)toUnits;
        PT type = (PT)unitType;
        // Three decimals on the forward value, e.g. 212 °F to 100 °C and 12000 Btu/h to 1 ton.
        Assert.Equal(expected, PC.ConvertUnits(value, from, to, type), 3);
        Assert.Equal(value, PC.ConvertUnits(PC.ConvertUnits(value, from, to, type), to, from, type), 6);
    }

    [Fact]
    public void Platform_ConvertUnits_refuses_units_of_another_type()
    {
        // A from-unit outside the type throws, but a to-unit outside it only gives NaN, so callers
        // meet two different outcomes.
        Assert.Throws<NotImplementedException>(() => PC.ConvertUnits(1, PU.Length_ft, PU.Temperature_C, PT.Temperature));
        Assert.True(double.IsNaN(PC.ConvertUnits(1, PU.Temperature_F, PU.Length_m, PT.Temperature)));
        // The gas-constant type throws even between two of its own units.
        Assert.Throws<NotImplementedException>(() => PC.ConvertUnits(1, PU.GasConstant_JoulePerKilogramKelvin, PU.GasConstant_KiloJoulePerKilogramKelvin, PT.GasConstant));
    }

    [Theory]
    [InlineData(0.0, EU.Temperature_C, EU.Temperature_F, ET.Temperature, 32.0)]
    [InlineData(14.696, EU.Pressure_lbfIN2, EU.Pressure_kPa, ET.Pressure, 101.325)]
    [InlineData(1.0, EU.FlowRateVolumetric_m3SEC, EU.FlowRateVolumetric_ft3MIN, ET.FlowRateVolumetric, 2118.88)]
    [InlineData(1.0, EU.Power_kW, EU.Power_btuHOUR, ET.Power, 3412.14)]
    [InlineData(1.0, EU.Length_m, EU.Length_in, ET.Length, 39.3701)]
    public void EngineeringConstants_ConvertUnits_converts_within_each_unit_type(double value, EU from, EU to, ET type, double expected)
    {
        // Only one decimal on the forward value, against rounded figures such as 2118.88 cfm per
        // m³/s or 3412.14 Btu/h per kW.
        Assert.Equal(expected, EC.ConvertUnits(value, from, to, type), 1);
        Assert.Equal(value, EC.ConvertUnits(EC.ConvertUnits(value, from, to, type), to, from, type), 6);
    }

    [Fact]
    public void EngineeringConstants_ConvertUnits_refuses_units_of_another_type()
    {
        // The same split as the platform API: a wrong from-unit throws, and a wrong to-unit gives
        // NaN.
        Assert.Throws<NotImplementedException>(() => EC.ConvertUnits(1, EU.Length_ft, EU.Temperature_C, ET.Temperature));
        Assert.True(double.IsNaN(EC.ConvertUnits(1, EU.Temperature_F, EU.Length_m, ET.Temperature)));
    }
}
