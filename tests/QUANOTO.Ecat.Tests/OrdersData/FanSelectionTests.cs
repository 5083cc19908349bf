using QUANOTO.Ecat.Orders.Data;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's fan selection for a unit's rating (UnitServices.GetFanList through FanRepository) on the
// shipped fan database: the feature string's F2 code picks the fan, its curve gives the point.
[Collection("OrdersData")]
public class FanSelectionTests
{
    const string Rn = "RN-015-3-0-BA02-000:0000-B00-DSG-000-0000000-00-00000000B";

    [Fact]
    public void GetFanList_SelectsTheCodedFanAtTheUnitsAirflow()
    {
        var db = new OrderServicesTests();
        try
        {
            // RN150 (code B) between its 4000 and 4500 CFM curve points; RN182 (code C) is left out.
            var unit = new Domain.Objects.Unit { FsString = FeatureString.CreateInstance(Rn), ItemDescription = Rn, OperatingConditions = new OperatingConditions() };
            unit.OperatingConditions.Summer.MA.ACFM = 4200;
            var fan = Assert.Single(UnitServices.GetFanList(unit));
            Assert.Equal(("RN150", "B", 1, 1000), (fan.Model, fan.Output.FanCode, fan.Qty, fan.Rpm));
            Assert.Equal(1.58, fan.SpAtSeaLevel, 6);
            Assert.Equal(1.74, fan.BhpAtSeaLevel, 6);
            Assert.Equal(4200 * 1.58 / (1.74 * 6346) * 100, fan.Efficiency, 6);
            Assert.Equal((2000d, 6500d, 10), (fan.CfmMin, fan.CfmMax, fan.FanCurveDataPointsAtSeaLevel.Count));
        }
        finally { db.Dispose(); }
    }
}
