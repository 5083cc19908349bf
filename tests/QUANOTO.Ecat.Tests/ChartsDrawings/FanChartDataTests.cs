using Newtonsoft.Json;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.Unit.Services.Models.FanMotor;
using Xunit;
using ChartData = QUANOTO.Platform.ChartsDrawings.FanChartData;

namespace QUANOTO.Ecat.Tests.ChartsDrawings;

/// <summary>The fan chart data of 014 (the data its WPF fan-curve image plots), from a fan selection and from a saved order line.</summary>
public class FanChartDataTests
{
    // A supply fan selection of two wheels on a rooftop, as the fan selector wraps it: 12,000 cfm at 2.48 in. w.g., 5.6 bhp.
    private static FanModel Supply()
    {
        var fan = Fan.Create(FanType.Supply, 18, 90, "18 STAR", false, 2, 0, 1500, 5.6, 62, new int[9], 0m,
            [0, 6000, 9000], [3.2, 2.5, 1.1], [3.0, 4.1, 4.8], 12000, 0.5, 2.48);
        fan.FullFS = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
        fan.SoundOutletInformation = new int[9];
        fan.Description = "Supply fan";
        fan.CfmMax = 9500;
        fan.Output = new FanOutputData { RPMMAX = 2500, RPMTest = 1800, SPBaseMax = 4.2 };
        fan.StallLine = [new FanDataPoint(0, 1.0, 2000), new FanDataPoint(0, 3.0, 4000)];
        fan.FanChartDataPoints = fan.FanChartDataPointsAtSeaLevel;
        fan.FanChartOperatingPoint = new FanDataPoint(5.6, 2.48, 6000);
        return new FanModel(fan);
    }

    [Fact]
    public void FromFanModels_PlotsTheSeaLevelCurveAndThePerWheelOperatingPoint()
    {
        var data = new ChartData([Supply()]).GetFanChartData();

        var g = Assert.Single(data);
        Assert.Equal(("Supply", "18 STAR", 2, 1500d), (g.FanType, g.FanName, g.FanQTY, g.FanRPM));
        Assert.Equal([0d, 6000, 9000], g.FanChartPoints.Select(p => p.CFM));
        // the design airflow is shared by the two wheels
        Assert.Equal((5.6, 2.48, 6000d), (g.OperatingPoint.BHP, g.OperatingPoint.SP, g.OperatingPoint.CFM));
        Assert.Equal((2500d, 1800d, 9500d, 4.2), (g.RPM_Max, g.RPM_Test, g.CFM_Max, g.SP_Max));
        Assert.Equal([2000d, 4000], g.FanChartStallLinePoints.Select(p => p.CFM));
        Assert.True(g.IsSupplyFan);
        Assert.True(g.IsSelectedFan); // a lone fan is the selected one
    }

    [Fact]
    public void FromAnOrderLine_ReadsEachSavedFanInSupplyReturnExhaustOrder()
    {
        var supply = Supply().GetFanOperatingGraphData();
        var exhaust = Supply().GetFanOperatingGraphData();
        exhaust.FanType = "Exhaust";
        var line = new OrderDetail
        {
            SupplyFanSPData = JsonConvert.SerializeObject(new SpFanData { FanChartData = supply }),
            ExhaustFanSPData = JsonConvert.SerializeObject(new SpFanData { FanChartData = exhaust }),
        };

        var data = new ChartData().GetFanChartData(line);

        Assert.Equal(["Supply", "Exhaust"], data.Select(d => d.FanType));
        Assert.Equal((2.48, 6000d), (data[0].OperatingPoint.SP, data[0].OperatingPoint.CFM));
        Assert.Equal(3, data[1].FanChartPoints.Count);
    }
}
