using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using Xunit;

namespace QUANOTO.Tests.HeatExchangers;

public class BrazedPlateTests
{
    // 60 gpm of water at 54 °F and 50 psia.
    static FluidStreamPoint Water() => new(FluidStreamFlowInputOption.GallonsPerMinute, 60, FluidType.Water, FluidPointInputOption.PressureAndTemperature, 50, 54);

    [Fact]
    public void Detailed_model_idle_on_its_first_call_still_rates_the_water_pressure_drop()
    {
        var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger("BP", new HeatExchangerData("BP-40") { BrazedPlate = new()
        {
            PlateLength = 20, PlateWidth = 5, PlatePitch = 0.09, PlateThickness = 0.016, NumberOfPlates = 40,
            HeatExchangerAreaPerPlate = 100, SurfaceEnhancementFactor = 1.2, ChevronAngle = 60, NumberOfCircuits = 1,
        } });
        hx.WaterEntering = Water();
        hx.CalculatePerformance(UnitOperationMode.Cooling);

        Assert.InRange(hx.PressureDropWaterSide_psi, 1, 50);
        Assert.Equal(50 - hx.PressureDropWaterSide_psi, hx.WaterLeaving.Pressure, 6);
        Assert.Equal(54, hx.WaterLeaving.Temperature, 6);
    }
}
