/*
 * Builds refrigerant-to-water heat exchangers through HeatExchangerManager from HeatExchangerData,
 * runs CalculatePerformance and checks the leaving streams. It covers a detailed brazed-plate
 * model, an E4 curve-fit model checked against the effectiveness formula, and the
 * maximum-condenser-temperature validation over a two-circuit exchanger. Each test sets
 * WaterEntering first and fills the refrigerant circuits before calculating. Only the tests that
 * set ActiveModesOfOperation expect heat to move.
 */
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
        // No refrigerant and no active mode are set, so only the water side is rated.
        var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger("BP", new HeatExchangerData("BP-40") { BrazedPlate = new()
        {
            PlateLength = 20, PlateWidth = 5, PlatePitch = 0.09, PlateThickness = 0.016, NumberOfPlates = 40,
            HeatExchangerAreaPerPlate = 100, SurfaceEnhancementFactor = 1.2, ChevronAngle = 60, NumberOfCircuits = 1,
        } });
        hx.WaterEntering = Water();
        hx.CalculatePerformance(UnitOperationMode.Cooling);

        Assert.InRange(hx.PressureDropWaterSide_psi, 1, 50);
        // Leaving pressure is the 50 psia entering pressure less the rated drop, and the
        // temperature stays at 54 °F.
        Assert.Equal(50 - hx.PressureDropWaterSide_psi, hx.WaterLeaving.Pressure, 6);
        Assert.Equal(54, hx.WaterLeaving.Temperature, 6);
    }

    [Fact]
    public void E4_curve_fit_as_an_evaporator_cools_the_water_and_warms_the_refrigerant()
    {
        // The expected heat below uses UADesign as it stands, with C1 = 1 and the other
        // coefficients 0.
        var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger("E4", new HeatExchangerData("E4-1") { BrazedPlateE4CurveFit = new()
        {
            UADesign = 20000, C1 = 1, C2 = 0, C3 = 0, DP2 = 0.05, DP3 = 0.002, GPMDesign = 60, NumberOfCircuits = 1,
        } });
        hx.WaterEntering = Water();
        // R410A at 40 °F saturation, 20% quality, 1500 lb/h: it leaves superheated.
        var refrigerant = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, 1500, FluidType.R410A, FluidPointInputOption.TemperatureAndQuality, 40, 0.2);
        hx.RefrigerationCircuits[0].Entering.RefrigerationStreamPoint = refrigerant;
        // Without an active mode the exchanger stays idle, as in the first test.
        hx.ActiveModesOfOperation = UnitOperationMode.Cooling;
        hx.CalculatePerformance(UnitOperationMode.Cooling);

        // Effectiveness 1 - e^(-UA / (500 gpm)) against the 14 °F approach.
        double q = (1 - Math.Exp(-20000 / (500 * 60.0))) * 500 * 60 * (54 - 40);
        // The water side divides the same heat by the stream's actual mass flow and specific heat,
        // not by the 500 factor.
        Assert.Equal(54 - q / (hx.WaterEntering.MassFlowRatePoundsPerHour * hx.WaterEntering.SpecificHeat), hx.WaterLeaving.Temperature, 6);
        // The refrigerant gains q / 1500 lb/h, about 136 Btu/lb, in enthalpy.
        Assert.Equal(refrigerant.Enthalpy + q / 1500, hx.RefrigerationCircuits[0].Leaving.RefrigerationStreamPoint.Enthalpy, 6);
    }

    [Fact]
    public void Condenser_check_covers_every_circuit_a_hot_second_circuit_fails()
    {
        var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger("E4", new HeatExchangerData("E4-2") { BrazedPlateE4CurveFit = new()
        {
            UADesign = 20000, C1 = 1, C2 = 0, C3 = 0, DP2 = 0.05, DP3 = 0.002, GPMDesign = 60, NumberOfCircuits = 2,
        } });
        hx.WaterEntering = Water();
        // Superheated R410A at 105 and 160 °F saturation: only the second circuit is above a 150 °F maximum.
        hx.RefrigerationCircuits[0].Entering.RefrigerationStreamPoint = new(FluidStreamFlowInputOption.MassFlow, 1500, FluidType.R410A, FluidPointInputOption.TemperatureAndSaturationTemperature, 150, 105);
        hx.RefrigerationCircuits[1].Entering.RefrigerationStreamPoint = new(FluidStreamFlowInputOption.MassFlow, 1500, FluidType.R410A, FluidPointInputOption.TemperatureAndSaturationTemperature, 190, 160);
        hx.ActiveModesOfOperation = UnitOperationMode.Cooling;
        hx.CalculatePerformance(UnitOperationMode.Cooling);

        var limit = new ValidationDefinition { Code = ValidationCode.CondenserTemperature_Maximum, Value = 150 };
        // One circuit over the limit is enough for Fail, so the check must look at every circuit
        // and not only the first.
        Assert.Equal(ValidationEnum.Fail, ValidationService.ValidateMaximumCondenserTemperature([hx], [limit]).Status);
    }
}
