using System.Windows;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Newtonsoft.Json.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.Tests.CoreLib.Infrastructure;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

// The order list and the dialogs it opens, as the main window drives them; WPF's dispatcher is the
// test-time stand-in (stubs/WindowsBase), which runs the work on the calling thread.
[Collection("CoreLibProcessState")]
public class OrderListTests
{
    /// <summary>The main window's navigation: the screen asked for and what it was handed.</summary>
    internal sealed class Nav : INavigationService
    {
        public object? Parameter;
        public bool CanClose() => true;
        public bool CanGoBack() => true;
        public INavigableViewModel CurrentViewModel => null!;
        public INavigationController NavigationController { get; set; } = null!;
        public void Configure(string key, Type viewModelType) { }
        public INavigableViewModel NavigateBack(object parameter = null!, bool canDispose = false) => null!;
        public INavigableViewModel NavigateTo(INavigableViewModel viewModel, object parameter = null!) => viewModel;
        public INavigableViewModel NavigateTo(string key, object parameter = null!) { Parameter = parameter; return null!; }
    }

    /// <summary>The order list as the main window opens it, with the orders database's orders loaded.</summary>
    internal static OrderListViewModel OpenList(Nav nav)
    {
        _ = Application.Current ?? new Application();
        var list = new OrderListViewModel { NavigationService = nav };
        list.LoadOrders();
        return list;
    }

    [Fact]
    public async Task The_list_creates_copies_changes_status_archives_deletes_and_imports_orders()
    {
        using var h = new OrdersHarness();
        // An order with one of the catalogue's accessories.
        h.NewOrder("Clinic", partNo: "CO2-WALL");
        var nav = new Nav();
        using var list = OpenList(nav);
        Assert.Equal("Clinic", list.SelectedOrder!.JobName);

        // Add Order opens the order info screen on a new header; its save lists the new order.
        list.AddOrderCmd.Execute(null);
        StaticData.OrderInfoHeaders = [];
        StaticData.RepContactRecords = [new() { Name = "Bob Rep", RepFirmRecord = new() { AccountNumber = "101", Name = "Rep One" } }];
        var info = OrderInfoTests.Open((OrderHeader)nav.Parameter!, nav);
        info.SelectedOrder.JobName = "Museum";
        info.SelectedRep1 = 101;
        info.SaveAndNavigateBack();
        Assert.Equal("Museum", list.SelectedOrder!.JobName);
        long museum = list.SelectedOrder.Id;

        list.CopyOrderCmd.Execute(null);
        var copy = h.Reload(list.SelectedOrderRow!.Id);
        Assert.NotEqual(museum, copy.Id);
        Assert.Equal("Museum-Copy", copy.JobName);

        // Change Status: the user picks Quote in the dialog and saves.
        h.Ui.Act = vm =>
        {
            var status = (ChangeOrderStatusViewModel)vm;
            status.SetStatus("Quote");
            (status.OrderDate, status.ShipToZipcode) = (DateTime.Today.AddDays(30), "74107");
            status.Save();
        };
        list.ChangeOrdStatusCmd.Execute(null);
        h.Ui.Act = null;
        Assert.Equal("Quote", h.Reload(copy.Id).Status);

        await ((IAsyncRelayCommand)list.ArchiveOrderCmd).ExecuteAsync(null);
        Assert.Equal("Archive", h.Reload(copy.Id).Status);
        Assert.DoesNotContain(list.Orders, o => o.Id == copy.Id);

        // Delete asks twice; the order leaves the database and the list.
        list.SelectedOrderRow = list.Orders.Single(o => o.Id == museum);
        await ((IAsyncRelayCommand)list.DeleteOrderCmd).ExecuteAsync(null);
        Assert.Null(h.Reload(museum));
        Assert.DoesNotContain(list.AllOrders, o => o.Id == museum);

        // Export the remaining order and import the file back: a new order with its line.
        var clinic = list.SelectedOrder!;
        string file = Path.Combine(h.Dir, "Clinic.aefx");
        h.Ui.Act = vm => { var export = (ExportOrderViewModel)vm; export.FileName = file; export.ExportOrder(); };
        list.ExportOrderCmd.Execute(null);
        // The user picks the file in the import folder the settings remember.
        AppSettings.GetInstance().AEFLocation = h.Dir;
        ImportDataItem? item = null;
        h.Ui.Act = vm =>
        {
            if (vm is not ImportOrderViewModel import)
                return;
            import.ImportData.Add(item = new ImportDataItem(-1, "Pending", file, ""));
            // The import runs on a worker, which hands its completion back to the UI thread: there
            // the imported order is listed and opened.
            var ui = new OrderInfoTests.UiThread();
            SynchronizationContext.SetSynchronizationContext(ui);
            import.StartImport();
            SynchronizationContext.SetSynchronizationContext(null);
            Assert.True(ui.Posted.TryTake(out var completed, 10000));
            completed();
        };
        list.ImportOrderCmd.Execute(null);
        Assert.Equal("Success", item!.Status);
        var imported = h.Reload(list.AllOrders[0].Id);
        Assert.NotEqual(clinic.Id, imported.Id);
        Assert.Equal(("Clinic", "RTU-1"), (imported.JobName, imported.JobScenarios[0].OrderDetails.Single().Tag));
    }

    // Update Lead Time: each unit's lead time from the catalogue's definitions (the longest base
    // plus the largest adder), the scenario's from its units; the list shows it on the order.
    [Fact]
    public void Update_lead_time_stores_the_units_and_the_scenarios_lead_time_the_list_shows()
    {
        using var h = new OrdersHarness();
        var order = ReportsTests.RooftopOrder(h, "School", "RTU-2");
        // The definitions the main window reads from the cache database at start-up.
        StaticData.LeadTimes = [new() { FsType = "Rooftop2FS", Gen = "RN", BaseLeadTime = 8 }, new() { FsType = "Rooftop2FS", Gen = "RN", BaseLeadTime = 12, Condition = "VOLTAGE-4" },
            new() { FsType = "Rooftop2FS", Gen = "RN", AdditionalLeadTime = 2 }, new() { FsType = "Rooftop2FS", Gen = "RN", AdditionalLeadTime = 3 }];
        using var list = OpenList(new Nav());
        Assert.Equal("-", list.ScenarioLeadTime);

        // The progress dialog runs the update and closes when it is done.
        h.Ui.Act = vm =>
        {
            using var done = new ManualResetEventSlim();
            WeakReferenceMessenger.Default.Register<ManualResetEventSlim, DialogCloseMessage>(done, (r, m) => r.Set());
            ((ProcessUpdatesViewModel)vm).ProcessUpdates();
            Assert.True(done.Wait(10000));
            WeakReferenceMessenger.Default.UnregisterAll(done);
        };
        list.UpdateLeadTimeCmd.Execute(null);

        Assert.Equal(11, h.Repo.GetJobScenarioLeadTimeForScenario(order.JobScenarios[0].Id).Data<JobScenarioLeadTime>().LeadTime);
        using var reopened = OpenList(new Nav());
        Assert.Equal(("11", "11"), (reopened.ScenarioLeadTime, reopened.Orders.Single().LeadTime));
        StaticData.LeadTimes = [];
    }

    [Fact]
    public void Export_writes_the_order_encrypted_to_an_aefx_file_the_importer_reads()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Library");
        var export = new ExportOrderViewModel();
        export.SetData(order);
        export.FileName = Path.Combine(h.Dir, "Library.aefx");
        Assert.True(export.CanExport, export.Message);
        export.ExportOrder();

        // The file holds the order encrypted; the importer's first step decrypts and parses it.
        var text = File.ReadAllText(export.FileName);
        Assert.DoesNotContain("Library", text);
        var json = JObject.Parse(PelneVan.Crypto.Decrypt(text));
        Assert.Equal(("Library", "6.372.1", "RTU-1"), ((string)json["JobName"], (string)json["VersionCheck"], (string)json["JobScenarios"]![0]!["OrderDetails"]![0]!["Tag"]));
    }

    [Fact]
    public void Export_is_refused_for_an_archived_order()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Depot");
        order.OrderStatus[0].StatusID = 6;
        h.Repo.UpdateOrderHeader(order);
        var export = new ExportOrderViewModel();
        export.SetData(h.Reload(order.Id));
        export.FileName = Path.Combine(h.Dir, "Depot.aefx");
        Assert.False(export.CanExport);
        Assert.Equal("Archived job with out of date pricing", export.MsgTitle);
    }

    // An order saved before status times were kept, now in Order status: opening it shows no
    // status dialog, and a double-click goes on to the order editor.
    [Fact]
    public void An_order_in_Order_status_with_no_status_time_opens_without_the_status_dialog()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Arena");
        order.OrderStatus[0].StatusID = 5;
        h.Repo.UpdateOrderHeader(order);
        h.Repo.DeleteOrderStatusUpdateTime(order.Id);
        using var list = OpenList(new Nav());
        Assert.Equal("Order", list.SelectedOrder!.Status);
        Assert.Null(h.Ui.Dialog);
        Assert.False(list.ProcessStatusCheck());
    }

    [Fact]
    public void The_status_dialog_requires_a_future_order_date_and_a_valid_ship_zip_for_a_quote()
    {
        using var h = new OrdersHarness();
        var status = new ChangeOrderStatusViewModel();
        status.SetData(h.NewOrder("Clinic"));
        status.SetStatus("Quote");
        status.ShipToZipcode = "74107";
        Assert.False(status.Validation());
        Assert.Equal("Required for Quote status", status.ErrorReason);

        status.OrderDate = DateTime.Today.AddDays(-1);
        Assert.False(status.Validation());
        Assert.Equal("Invalid Order Date", status.ErrorReason);

        status.OrderDate = DateTime.Today.AddDays(30);
        status.ShipToZipcode = "7410";
        Assert.False(status.Validation());
        Assert.Equal("Invalid Zipcode", status.ErrorReason);

        status.ShipToZipcode = "74107";
        Assert.True(status.Validation(), status.ErrorMsg);

        // An order with no ship zip at all is refused the same way.
        status.ShipToZipcode = null;
        Assert.False(status.Validation());
        Assert.Equal("Invalid Zipcode", status.ErrorReason);
    }

    [Fact]
    public void A_bulk_status_row_needs_both_a_future_order_date_and_a_valid_ship_zip()
    {
        // A row as the main window loads it: last week's order date and a valid zip.
        var row = new JobStatusBulkModel { OrderStatus = new OrderStatus(Guid.NewGuid()) { OrderHeader = new OrderHeader { JobName = "Clinic" },
            OrderDate = new DateTimeOffset(DateTime.Today.AddDays(-7)).ToUnixTimeSeconds(), ShipToZipCode = "74107" } };
        Assert.False(row.IsValid);

        row.ShipToZipCode = "7410";
        row.OrderDate = DateTime.Today.AddDays(30);
        Assert.False(row.IsValid);
        row.ShipToZipCode = "74107";
        Assert.True(row.IsValid);

        // A cleared order date is stored as none.
        row.OrderDate = null;
        Assert.Null(row.OrderStatus.OrderDate);
    }
}
