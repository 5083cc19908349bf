using QUANOTO.RefrigerantProperties;
using Xunit;

namespace QUANOTO.Tests.EcatBase;

// 021 QUANOTO.RefrigerantProperties: curve-fit fluids and the REFPROP-only path.
public class RefrigerantPropertiesTests
{
    [Fact]
    public void CalcFluidProp_UsesCurveFitsForGlycolWaterAndR410A()
    {
        var water = RefrigerantEngine.CalcFluidProp(Fluids.Water, 60);
        Assert.InRange(water.Density, 62.2, 62.5);
        Assert.Equal(32, water.FreezingPoint);
        Assert.Equal(0, water.Pressure_g, 9);

        var glycol = RefrigerantEngine.CalcFluidProp(Fluids.PropyleneGlycol, 60, 30f);
        Assert.True(glycol.Density > water.Density);
        Assert.InRange(glycol.FreezingPoint, 5, 15);
        // The curve fits take no unit system: SI and IP calls give the same values.
        Assert.Equal(glycol.Density, RefrigerantEngine.CalcFluidProp(Fluids.PropyleneGlycol, 60, 30f, 14.7, true).Density);

        // The vapour fit inverts the pressure fit: saturation near 40 F at 130 psia, so 50 F is vapour, 20 F liquid.
        Assert.InRange(RefrigerantEngine.CalcRefProp_Core(Fluids.R410A, double.NaN, 130, double.NaN, 1, double.NaN).Temperature, 38, 40);
        var vapor = RefrigerantEngine.CalcFluidProp(Fluids.R410A, 50, 10f, 130);
        var liquid = RefrigerantEngine.CalcFluidProp(Fluids.R410A, 20, 10f, 130);
        Assert.Equal((1.0, 0.0), (vapor.Quality, liquid.Quality));
        Assert.True(liquid.Density > 5 * vapor.Density);
        Assert.True(vapor.Enthalpy > liquid.Enthalpy);
        // 150 F at 250 psia (saturation near 80 F) is superheated vapour of a few lb/ft3.
        var hot = RefrigerantEngine.CalcFluidProp(Fluids.R410A, 150, 10f, 250);
        Assert.Equal(1.0, hot.Quality);
        Assert.InRange(hot.Density, 3, 5);
    }

    [Fact]
    public void CalcFluidProp_RefpropOnlyFluid_ReportsTheMissingEngine()
    {
        // R134a goes to the REFPROP library; its stand-in loads no fluid model, and the setup error
        // it returns is raised as the code raises it.
        Assert.Throws<ArithmeticException>(() => RefrigerantEngine.CalcFluidProp(Fluids.R134a, 60));
        // and again: the failed setup is not taken as a loaded fluid.
        Assert.Throws<ArithmeticException>(() => RefrigerantEngine.CalcFluidProp(Fluids.R134a, 60));
        Assert.Throws<ArgumentException>(() => RefrigerantEngine.CalcRefProp_Core(Fluids.PropyleneGlycol, 60, 14.7));
        Assert.Throws<Exception>(() => RefrigerantEngine.CalcFluidProp(Fluids.EthyleneGlycol, 60));
    }
}
