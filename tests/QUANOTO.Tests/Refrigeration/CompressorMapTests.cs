using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using Xunit;

namespace QUANOTO.Tests.Refrigeration;

public class CompressorMapTests
{
    [Fact]
    public void Ten_term_compressor_rates_its_map_at_the_saturated_temperatures_with_the_subcooling_gain()
    {
        // One stage of a catalogue compressor: capacity 20000 + 500 SST - 100 SDT, power 1000 + 30 SDT,
        // mass flow 600 lbm/h, rated at 20 °F superheat and 15 °F subcooling.
        var definition = new CompressorDefinition
        {
            Model = "ZP-1", EnvelopeGroupName = "E", Refrigerant = "R410A", CompressorTypeId = (int)CompressorType.TenTermCompressor,
            SuperHeatRated = 20, SubCoolRated = 15, C0 = 20000, C1 = 500, C2 = -100, P0 = 1000, P2 = 30, A0 = 12, M0 = 600,
            M1 = 0, M2 = 0, M3 = 0, M4 = 0, M5 = 0, M6 = 0, M7 = 0, M8 = 0, M9 = 0,
            A1 = 0, A2 = 0, A3 = 0, A4 = 0, A5 = 0, A6 = 0, A7 = 0, A8 = 0, A9 = 0,
        };
        var compressor = new CompressorService(new PerformanceConfiguration()).CreateCompressor(new CompressorData("ZP-1") { Compressor = definition });
        Assert.IsType<CompressorTenTerm>(compressor);

        compressor.SaturatedSuctionTemp_F = 45;
        compressor.SaturatedDischargeTemp_F = 115;
        compressor.Subcool_dF = 25;
        compressor.CalculatePerformance(UnitOperationMode.Cooling);

        // 31000 BTU/h at the map, plus 0.25 % per °F of subcooling above the rating.
        Assert.Equal(31000 * 1.025, compressor.Capacity_btuHOUR, 6);
        Assert.Equal(4450, compressor.InputPower_W, 6);
        Assert.Equal(12, compressor.Current_A, 6);
        Assert.Equal(600, compressor.MassFlow_lbmHOUR, 6);
        Assert.Equal(31000 * 1.025 + 4450 * 3.412141285851795, compressor.HeatOfRejection_btuHOUR, 6);
        Assert.True(compressor.Leaving.RefrigerationStreamPoint.Pressure > compressor.Entering.RefrigerationStreamPoint.Pressure);
    }

    [Fact]
    public void Thirty_term_compressor_over_its_run_load_amps_slows_and_rates_its_map_at_that_speed()
    {
        // A 20 to 100 rps compressor: capacity 500, power 100 W and mass flow 10 lbm/h per rps. At
        // full speed it draws 10000 W, 13.2 A on 460 V three-phase, over its 10 A run load amps.
        var definition = new CompressorDefinition
        {
            Model = "VS-1", EnvelopeGroupName = "E", Refrigerant = "R410A", CompressorTypeId = (int)CompressorType.ThirtyTerm,
            SuperHeatRated = 20, SubCoolRated = 15, ModulationValueMinimum = 20, ModulationValueMaximum = 100, C16 = 500, P16 = 100, M16 = 10,
            MotorData = new MotorDefinition { Voltage_VAC = 460, Phase = 3, AmpsRunLoad = 10 },
        };
        var compressor = new CompressorService(new PerformanceConfiguration()).CreateCompressor(new CompressorData("VS-1") { Compressor = definition });

        compressor.SaturatedSuctionTemp_F = 45;
        compressor.SaturatedDischargeTemp_F = 115;
        compressor.CalculatePerformance(UnitOperationMode.Cooling);

        // The speed drops until the current is the run load amps, about 76 rps, and capacity and
        // mass flow follow the power at that speed.
        Assert.Equal(10, compressor.Current_A, 0.05);
        Assert.Equal(10 * 460 * Math.Sqrt(3) * 0.95, compressor.InputPower_W, 0.05 * 760);
        Assert.Equal(5, compressor.Capacity_btuHOUR / compressor.InputPower_W, 6);
        Assert.Equal(0.1, compressor.MassFlow_lbmHOUR / compressor.InputPower_W, 6);
    }
}
