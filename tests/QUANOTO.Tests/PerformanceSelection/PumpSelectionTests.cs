using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using Xunit;

namespace QUANOTO.Tests.PerformanceSelection;

/// <summary>The chiller's building and recirculating pump lists (08-pumps.sql) and SavePump.</summary>
public class PumpSelectionTests
{
    const string Chiller = "LFA-015-C-A-3-DAA0E-0000:0E-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B";

    [Fact]
    public void Pumps_BuildingLoopDesignPoint_TrimmedImpellerPowerMotorsAndSave()
    {
        var fs = FeatureString.CreateInstance(Chiller);
        var um = new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration(), 0));
        um.PackagePumpsForUISelection();
        Assert.Single(um.RecirculatingPumpAssembliesForSelection);
        var pick = Assert.Single(um.BuildingPumpAssembliesForSelection);
        var op = pick.Pump.OperatingPoint;
        // The default building loop: 36 gpm at 40 ft.
        Assert.Equal((36.0, 40.0, 3500.0), (op.FlowRate_gpm, op.HeadPressure_ft, op.RPM));
        // 40 ft at 36 gpm lies between the 5.0 in (34.1 ft) and 5.5 in (42.1 ft) curves; along the
        // system curve (flow as head^0.48) they are crossed at about 33.6 and 36.8 gpm, so 5.37 in.
        Assert.Equal(5.37, op.ImpellerDiameter_in, 0.03);
        var trimmed = pick.Pump.SourceDataFanSinglePump.TrimmedImpellerDataPoints;
        double At(Func<QUANOTO.Platform.Domain.Interface.IPumpPoint, double> y) =>
            y(trimmed[1]) + (y(trimmed[2]) - y(trimmed[1])) * (36 - 20) / 20.0;
        Assert.Equal(40, At(p => p.HeadPressure_ft), 0.5);                  // the trimmed curve meets the design point
        Assert.Equal(At(p => p.BrakeHorsepower), op.BrakeHorsepower, 2);    // about 0.61 bhp
        // Pump efficiency = water horsepower (gpm x ft / 3960) over brake horsepower, about 60 %.
        Assert.Equal(36 * 40 / 3960.0 / op.BrakeHorsepower, op.Efficiency, 2);
        Assert.InRange(op.Efficiency, 0.55, 0.65);
        // Every motor of the group carries the 0.61 bhp; 1 hp is the smallest above the trimmed curve's 0.91 bhp peak.
        Assert.Equal(new[] { 1.0, 1.5, 2.0 }, pick.MotorList.Select(m => m.HP_nominal));
        Assert.Equal(1.0, op.NonOverloadingHp);

        um.SavePump(null!, pick, 1, ModuleID.Chiller01);
        Assert.Equal("BABB", string.Concat(new[] { "F3A", "F3B", "F3C", "F3D" }.Select(um.Fs1.FeatureByName)));
        // A modified feature string is copied in first: the recirculating pump option is dropped (F2 = A).
        um.SavePump(FeatureString.CreateInstance(Chiller.Replace(":0E-", ":0A-")), pick, 0, ModuleID.Chiller01);
        Assert.False(um.Fs1.UnitOptions.Has_RecirculatingPump);
        Assert.Equal("A", um.Fs1.FeatureByName("F3C"));
    }
}
