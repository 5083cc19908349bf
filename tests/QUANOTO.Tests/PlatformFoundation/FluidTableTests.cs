/*
 * Compares the table-based FluidPoint with the curve-fit FluidPoint at off-grid points, for two
 * refrigerants and for water. The two libraries use their own enums for fluids and input options,
 * so each test builds a pair from matching inputs. Agree then checks temperature, pressure,
 * enthalpy and density within fixed tolerances.
 */
using QUANOTO.Platform.Fluid;
using Xunit;
using Calc = QUANOTO.Platform.Calculation.Fluid.FluidPoint;
using CalcInputs = QUANOTO.Platform.Domain.FluidPointInputOption;
using CalcType = QUANOTO.Platform.Domain.Enum.FluidType;

namespace QUANOTO.Tests.PlatformFoundation;

// 008 (QUANOTO.Platform.Fluid) interpolates its embedded tables (data/QUANOTO.Platform.Fluid.dat,
// written from 020's curve fits by tools/FluidTableGenerator); between grid points it must agree with
// 020 within the tables' resolution (1 °R and 1 psi saturation rows, 10 psi by 2 Btu/lb grids).
public class FluidTableTests
{
    /// <summary>
    /// Tolerances are 0.05 °F, a pressure band set by the argument with 0.1 psi by default, 0.1
    /// Btu/lb, and density within 0.5 % of the fit's value.
    /// </summary>
    private static void Agree(FluidPoint table, Calc fit, double pressureTolerance = 0.1)
    {
        Assert.Equal(fit.Temperature_F, table.Temperature_F, 0.05);
        Assert.Equal(fit.Pressure_psia, table.Pressure_psia, pressureTolerance);
        Assert.Equal(fit.Enthalpy_btuLBM, table.Enthalpy_btuLBM, 0.1);
        Assert.Equal(fit.Density, table.Density_lbmFT3, fit.Density * 0.005);
    }

    [Theory]
    [InlineData("R410A", 131, 0.1)]
    [InlineData("R454B", 215, 0.7)] // the two-phase pressure across R454B's glide
    public void Refrigerant_tables_agree_with_the_curve_fits(string name, double vapourEnthalpy, double twoPhasePressure)
    {
        // Both enums are parsed from the same name, so each must have a member spelled alike.
        var type = Enum.Parse<FluidType>(name);
        var fluid = Enum.Parse<CalcType>(name);
        // 60.3 °F is off the grid, so the table must interpolate.
        Agree(new FluidPoint(type, FluidStateInputs.PressureAndActualTemperature, 300, 60.3), new Calc(fluid, CalcInputs.PressureAndTemperature, 300, 60.3));
        Agree(new FluidPoint(type, FluidStateInputs.PressureAndActualTemperature, 100, 60.3), new Calc(fluid, CalcInputs.PressureAndTemperature, 100, 60.3));
        Agree(new FluidPoint(type, FluidStateInputs.PressureAndEnthalpy, 155, vapourEnthalpy), new Calc(fluid, CalcInputs.PressureAndEnthalpy, 155, vapourEnthalpy));
        // The two-phase point gets its own pressure tolerance, 0.7 psi for R454B against 0.1 for
        // R410A.
        Agree(new FluidPoint(type, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 40.4, 0.5), new Calc(fluid, CalcInputs.TemperatureAndQuality, 40.4, 0.5), twoPhasePressure);
        var bubble = new FluidPoint(type, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 40.4, 0);
        var dew = new FluidPoint(type, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 40.4, 1);
        // Quality 0 and 1 are reported as Bubble and Dew.
        Assert.Equal(FluidState.Bubble, bubble.State);
        Assert.Equal(FluidState.Dew, dew.State);
        Agree(bubble, new Calc(fluid, CalcInputs.TemperatureAndQuality, 40.4, 0));
        Agree(dew, new Calc(fluid, CalcInputs.TemperatureAndQuality, 40.4, 1));
        // Entropy is compared only at the dew point, within 0.001.
        Assert.Equal(new Calc(fluid, CalcInputs.TemperatureAndQuality, 40.4, 1).Entropy, dew.Entropy_btuLBMR, 0.001);

        // Saturation at 300 °F is outside the tables and throws FluidInputOutOfRangeException.
        Assert.Throws<FluidInputOutOfRangeException>(() => new FluidPoint(type, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 300, 0));
    }

    [Fact]
    public void Water_tables_agree_with_the_curve_fits()
    {
        Agree(new FluidPoint(FluidType.Water, FluidStateInputs.PressureAndActualTemperature, 50, 60.3), new Calc(CalcType.Water, CalcInputs.PressureAndTemperature, 50, 60.3));
        var bubble = new FluidPoint(FluidType.Water, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 212.4, 0);
        Agree(bubble, new Calc(CalcType.Water, CalcInputs.TemperatureAndQuality, 212.4, 0));
        Agree(new FluidPoint(FluidType.Water, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 212.4, 1), new Calc(CalcType.Water, CalcInputs.TemperatureAndQuality, 212.4, 1));
        var twoPhase = new FluidPoint(FluidType.Water, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, 212.4, 0.5);
        Assert.Equal(new Calc(CalcType.Water, CalcInputs.TemperatureAndQuality, 212.4, 0.5).Enthalpy_btuLBM, twoPhase.Enthalpy_btuLBM, 0.1);
        // Liquid by pressure and enthalpy: the temperature the liquid fit gives that enthalpy.
        var liquid = new FluidPoint(FluidType.Water, FluidStateInputs.PressureAndEnthalpy, 50, 100);
        // The table's temperature, fed back into the fit at 50 psia, must reproduce 100 Btu/lb
        // within 0.1.
        Assert.Equal(100, new Calc(CalcType.Water, CalcInputs.PressureAndTemperature, 50, liquid.Temperature_F).Enthalpy_btuLBM, 0.1);
    }
}
