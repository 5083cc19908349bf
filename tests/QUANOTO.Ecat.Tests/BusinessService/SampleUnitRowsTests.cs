using QUANOTO.Ecat.BusinessService;
using QUANOTO.Ecat.Tests.OrdersData;
using QUANOTO.Setting.Properties;
using Xunit;

namespace QUANOTO.Ecat.Tests.BusinessService;

/// <summary>
/// The sample rows a WH line at efficiency level 2 and an RZ rooftop with a
/// water-cooled condenser are built from, through the business service.
/// </summary>
[Collection("OrdersData")]
public class SampleUnitRowsTests
{
    [Fact]
    public void WshpAtEfficiencyLevel2_KeepsTheLevelAndIsPricedAsItsCombination()
    {
        var db = new OrderServicesTests();
        try
        {
            // The controls are priced from the shipped eCat catalogue.
            Settings.Default.Ecat32DBPath = Path.Combine(AppContext.BaseDirectory, "data", "aaonecat.db");
            using var service = new EcatService();
            var unit = service.CreateUnit("WHA-024-C-0-2-2-000-00:00-0A-00-00-B0000-00000");
            unit.OrderQty = 1;
            Assert.Equal("2", unit.FsValues.CategoryValues["EFFLEVEL"].Option);
            // Size, voltage 2, level 2 as options a + c, and the terminal-block controls.
            Assert.Equal(3150m + 185m + 240m + 60m + 65m, service.GetWshpPricing(unit));
        }
        finally { db.Dispose(); }
    }

    [Fact]
    public void RzWithAWaterCooledCondenser_TakesTheCondenserFlowFromItsDefaults()
    {
        var db = new OrderServicesTests();
        try
        {
            using var service = new EcatService();
            var unit = service.CreateRZAUnitInstance("RZA-016-C-0-3-BEA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B");
            Assert.Equal("E", unit.FsValues.CategoryValues["A2"].Option);
            // 3 gpm a ton of condenser water at 85 F for the 16-ton unit.
            Assert.Equal((48f, 85f), (unit.Sp.RLCond.nFLGPM, unit.Sp.RLCond.nFLTemp));
        }
        finally { db.Dispose(); }
    }
}
