using QUANOTO.Connection;
using QUANOTO.Ecat.BusinessService;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.Orders.Objects;
using QUANOTO.Ecat.Tests.OrdersData;
using QUANOTO.FeatureStrings;
using QUANOTO.Setting.Properties;
using Xunit;

namespace QUANOTO.Ecat.Tests.BusinessService;

/// <summary>
/// The business service creates a water-source heat pump from its feature string,
/// prices it and its controls from the catalogues, refuses a job missing a required field, saves the
/// unit in an order, validates it and submits the order to the stand-in order service (the
/// synchronisation tests' server and order database).
/// </summary>
[Collection("OrdersData")]
public class EcatServiceTests : IAsyncLifetime
{
    // The shipped WH unit: size 024, voltage 1, efficiency level 1 (priced as options a + b).
    const string Wshp = "WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000";
    const string Rz = "RZA-016-C-0-3-BAA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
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
    public async Task CreatesAWshpUnit_PricesItAndItsControls_ValidatesAndSubmitsItsOrder()
    {
        using var service = new EcatService();
        var unit = service.CreateUnit(Wshp);
        Assert.Equal(FeatureStringType.WSHPFeatureString, unit.FsType);
        Assert.Equal("2 ton", unit.FsValues.CategoryValues["SIZE"].Description);
        Assert.NotNull(unit.UnitConditions.WaterSourceHeatPump);

        // F6A 0 is the terminal-block controls option: its package is the catalogue's WH terminals
        // (unit enable 40, and the thermostat 25 that F6A 0 asks).
        Assert.Equal(40m + 25m, service.GetControlPrice(unit.FsString));
        // Size, voltage 1 (not 2), the two parts of efficiency level 1 and the controls, times the quantity.
        unit.OrderQty = 2;
        Assert.Equal(2 * (3150m + 120m + 240m + 95m + 65m), service.GetWshpPricing(unit));
        // Voltage 2 stays voltage 2 and is priced at its own row.
        var volt2 = service.CreateUnit(Wshp.Replace("-C-0-1-1-", "-C-0-2-1-"));
        volt2.OrderQty = 3;
        Assert.Equal(("2", 3 * (3150m + 185m + 240m + 95m + 65m)), (volt2.FsValues.CategoryValues["VOLTAGE"].Option, service.GetWshpPricing(volt2)));
        // Level 2 combines a with c; with c switched off the unavailable-combination marker is added once.
        ConnectionGroup.EcatConnection.ExecuteNonQuery("UPDATE DisplayMaster_WSHP SET OnOff = 0 WHERE SelectionCode = 'c'");
        var level2 = (WSHPFeatureString)FeatureString.CreateInstance(Wshp.Replace("-C-0-1-1-", "-C-0-1-2-"));
        Assert.Equal(3150m + 120m + 989898m + 50m + 65m, service.GetWshpPricing(1, 50m, level2));

        // A job without the shipping-notification phone is refused with the validator's message.
        var job = new Job { Name = "Clinic", Number = "J-7", QUANOTOContact = "Manager", MarketingCode = "M1", NewConstruction = true, NotifyName = "Pat" };
        var issue = Assert.Single(service.PreMainframeValidation(job));
        Assert.Equal(("NotifyPhone", "Shipping notification contact name and telephone number must be provided to process this order."), (issue.Code, issue.Description));

        Assert.True(SynchronizationServices.AuthenticateUser("ann", "pw-a").IsValid);
        var orderGuid = Guid.NewGuid();
        unit.OrderGuid = orderGuid;
        unit.JobId = OrderServicesTests.NewOrder(orderGuid, "Clinic");
        unit.ListPrice = service.GetWshpPricing(unit);
        unit.Multiplier = 0.45m;
        // The save uploads the order unawaited and stores the reply through the order connection on
        // the caller's context: the test goes on once that upload is done.
        var ui = SynchronizationContext.Current;
        var uploaded = new TaskCompletionSource();
        EventHandler<AppActivityStatus> done = (_, s) => { if (s.ConnectionStatusEnum == ConnectionStatusEnum.Uploaded) uploaded.TrySetResult(); };
        SynchronizationServices.OnAppActivityStatusChanged += done;
        service.SaveUnit(unit);
        await uploaded.Task.WaitAsync(TimeSpan.FromSeconds(10));
        SynchronizationServices.OnAppActivityStatusChanged -= done;
        SynchronizationContext.SetSynchronizationContext(ui);
        var line = Assert.Single(OrderServices.GetOrderTransferBy(orderGuid).OrderDetails);
        Assert.Equal((Wshp, 7340m), (line.ProductDesc, line.ListPrice));

        // Once uploaded the order validates, its line at its own multiplier, and is submitted; one
        // the service never received is refused, and once uploaded its nameless job is. An upload
        // hands its reply to the caller's context (the app's UI thread); the awaits resume without.
        Assert.True(await SynchronizationServices.ProcessUploadingOrderTransferAsync(orderGuid, true));
        var model = new Mach1OrderModel { OrderGuid = orderGuid, Details = { new() { OrdDetailGuid = line.OrderDetailGUID, ListPrice = 7340m } } };
        var detail = Assert.Single((await service.ValidateOrderAsync(model)).Details);
        Assert.Equal((0.45m, 3303m, "Passed", true), (detail.Multiplier, detail.NetPrice, detail.Status, model.IsOrderEligible));
        var other = Guid.NewGuid();
        OrderServicesTests.NewOrder(other, "");
        Assert.False((await service.SubmitOrderAsync(new Mach1OrderModel { OrderGuid = other })).IsValid);
        SynchronizationContext.SetSynchronizationContext(ui);
        Assert.True(await SynchronizationServices.ProcessUploadingOrderTransferAsync(other, true));
        Assert.Equal("JobName is required.", (await Assert.ThrowsAsync<Exception>(() => service.ValidateOrderAsync(new Mach1OrderModel { OrderGuid = other }))).Message);
        Assert.True((await service.SubmitOrderAsync(new Mach1OrderModel { OrderGuid = orderGuid })).IsValid);
    }

    // An RZ unit and its default conditions from the performance database's defaults: design
    // airflow and the chilled- and hot-water coil flows.
    [Fact]
    public void CreatesAnRzUnitFromItsModelDefaults()
    {
        using var service = new EcatService();
        var unit = service.CreateRZAUnitInstance(Rz);
        Assert.Equal((6000, 6000, 38.4f, 20f, 1f), (unit.Sp.RLCond.iCFM, unit.Sp.RLCond.iRACfm, unit.Sp.RLCond.nFLGPM, unit.Sp.RLCond.nHeatGpm, unit.Sp.RLCond.nSupplySP));
        var conditions = service.CreateDefaultRZAUnitCondition(FeatureString.CreateInstance(Rz));
        Assert.Equal(6000, conditions.MixedAir.Cfm);
    }

    // A Rooftop2 unit created as the service creates RZ units is saved with its entered airflow.
    [Fact]
    public void SavesARooftop2UnitAsAnOrderLine()
    {
        using var service = new EcatService();
        var unit = service.CreateDefaultRZAtUnit(FeatureString.CreateInstance(Rz));
        Assert.Equal((FeatureStringType.Rooftop2FS, "16 ton"), (unit.FsType, unit.FsValues.CategoryValues["SIZE"].Description));
        unit.UnitConditions.MixedAir.Cfm = 6000;
        var orderGuid = Guid.NewGuid();
        unit.OrderGuid = orderGuid;
        unit.JobId = OrderServicesTests.NewOrder(orderGuid, "School");
        unit.ListPrice = 52000m;
        service.SaveUnit(unit);
        var line = Assert.Single(OrderServices.GetOrderTransferBy(orderGuid).OrderDetails);
        Assert.Equal((Rz, 52000m, 6000), (line.ProductDesc, line.ListPrice, line.CFM));
    }
}
