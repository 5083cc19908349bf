using QUANOTO.Ecat.BusinessService;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.Orders.Objects;
using QUANOTO.Ecat.Tests.OrdersData;
using QUANOTO.FeatureStrings;
using QUANOTO.Setting.Properties;
using Xunit;

namespace QUANOTO.Ecat.Tests.BusinessService;

/// <summary>
/// Issue 23 job 6: the business service creates a water-source heat pump from its feature string,
/// prices it and its controls from the catalogues, saves it in an order and submits the order to
/// the stand-in order service (the synchronisation tests' server and order database).
/// </summary>
[Collection("OrdersData")]
public class EcatServiceTests : IAsyncLifetime
{
    // The shipped WH unit: size 024, voltage 1, efficiency level 1 (priced as options a + b).
    const string Wshp = "WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000";
    private readonly SynchronizationTests _server = new();
    private readonly string _catalogue = Path.Combine(Path.GetTempPath(), "controls-" + Guid.NewGuid().ToString("N") + ".db");

    public Task InitializeAsync()
    {
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "aaonecat.db"), _catalogue);
        Settings.Default.Ecat32DBPath = _catalogue;
        return _server.InitializeAsync();
    }

    public async Task DisposeAsync()
    {
        await _server.DisposeAsync();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_catalogue);
    }

    [Fact]
    public async Task CreatesAWshpUnit_PricesItAndItsControls_AndSubmitsItsOrder()
    {
        using var service = new EcatService();
        var unit = service.CreateUnit(Wshp);
        Assert.Equal(FeatureStringType.WSHPFeatureString, unit.FsType);
        Assert.Equal("2 ton", unit.FsValues.CategoryValues["SIZE"].Description);
        Assert.NotNull(unit.UnitConditions.WaterSourceHeatPump);

        // The heat pump has no controls option (VCCX, terminal block, Stratus): no control package.
        Assert.Equal(0m, service.GetControlPrice(unit.FsString));
        // Size, voltage 1 (not 2) and the two parts of efficiency level 1, times the quantity.
        unit.OrderQty = 2;
        Assert.Equal(2 * (3150m + 120m + 240m + 95m), service.GetWshpPricing(unit));
        // Level 2 combines a with c, which is off: the unavailable-combination marker is added once.
        var level2 = (WSHPFeatureString)FeatureString.CreateInstance(Wshp.Replace("-C-0-1-1-", "-C-0-1-2-"));
        Assert.Equal(3150m + 120m + 989898m + 50m, service.GetWshpPricing(1, 50m, level2));

        Assert.True(SynchronizationServices.AuthenticateUser("ann", "pw-a").IsValid);
        var orderGuid = Guid.NewGuid();
        unit.OrderGuid = orderGuid;
        unit.JobId = OrderServicesTests.NewOrder(orderGuid, "Clinic");
        unit.ListPrice = service.GetWshpPricing(unit);
        service.SaveUnit(unit);
        var line = Assert.Single(OrderServices.GetOrderTransferBy(orderGuid).OrderDetails);
        Assert.Equal((Wshp, 7210m), (line.ProductDesc, line.ListPrice));

        // Once uploaded the order is submitted; one the service never received is refused.
        Assert.True(await SynchronizationServices.ProcessUploadingOrderTransferAsync(orderGuid, true));
        var other = Guid.NewGuid();
        OrderServicesTests.NewOrder(other, "Depot");
        Assert.False((await service.SubmitOrderAsync(new Mach1OrderModel { OrderGuid = other })).IsValid);
        Assert.True((await service.SubmitOrderAsync(new Mach1OrderModel { OrderGuid = orderGuid })).IsValid);
    }
}
