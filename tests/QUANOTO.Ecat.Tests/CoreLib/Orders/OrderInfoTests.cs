using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.Tests.CoreLib.Units;
using QUANOTO.Unit.Services.Factories;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

[Collection("CoreLibProcessState")]
public class OrderInfoTests
{
    /// <summary>Where the screen goes when it closes.</summary>
    sealed class Back : INavigationService
    {
        public int Count;
        public bool CanClose() => true;
        public bool CanGoBack() => true;
        public INavigableViewModel CurrentViewModel => null!;
        public INavigationController NavigationController { get; set; } = null!;
        public void Configure(string key, Type viewModelType) { }
        public INavigableViewModel NavigateBack(object parameter = null!, bool canDispose = false) { Count++; return null!; }
        public INavigableViewModel NavigateTo(INavigableViewModel viewModel, object parameter = null!) => viewModel;
        public INavigableViewModel NavigateTo(string key, object parameter = null!) => null!;
    }

    internal static OrderInfoViewModel Open(OrderHeader order, INavigationService back)
    {
        // The screen as the view opens it: its lists load once the view has loaded.
        var info = new OrderInfoViewModel { NavigationService = back };
        info.SetData(order);
        // The view's loaded handler finishes on the UI thread, as the dispatcher would run it.
        var ui = new UiThread();
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(ui);
        info.OnViewLoaded();
        SynchronizationContext.SetSynchronizationContext(previous);
        Assert.True(ui.Posted.TryTake(out var work, 10000));
        work();
        return info;
    }

    internal sealed class UiThread : SynchronizationContext
    {
        public readonly System.Collections.Concurrent.BlockingCollection<Action> Posted = [];
        public override void Post(SendOrPostCallback d, object? state) => Posted.Add(() => d(state));
        public override void OperationStarted() { }
        public override void OperationCompleted() { }
    }

    // The order list's Add Order opens this screen on a new header; saving adds it to the orders
    // database with the catalogue's price version.
    [Fact]
    public void A_new_orders_header_is_saved_with_its_rep_customer_and_price_version()
    {
        using var h = new OrdersHarness();
        var earlier = h.NewOrder("Clinic");
        (earlier.CustomerName, earlier.CustomerCity, earlier.CustomerState) = ("Acme Mechanical", "Tulsa", "OK");
        h.Repo.UpdateOrderHeader(earlier);
        // The main window's cache of recent order headers, which the customer pickers list.
        StaticData.OrderInfoHeaders = [h.Reload(earlier.Id)];
        var back = new Back();
        var info = Open((OrderHeader)h.Repo.CreateNewOrderHeader().Result, back);
        Assert.Equal("New Order", info.SelectedOrder.JobName);
        info.SelectedOrder.JobName = "Museum";
        // The customer picker offers the customers of earlier orders.
        info.CustomerInformation = info.CustNames.Single(c => c.CustomerName == "Acme Mechanical");
        // Rep 1's firm comes from the rep contacts the main window reads from the CRM.
        StaticData.RepContactRecords = [new() { Name = "Bob Rep", RepFirmRecord = new() { AccountNumber = "0101", Name = "Rep One" } }];
        info.SelectedRep1 = 101;
        info.SaveAndNavigateBack();

        // The screen closes only after a save without errors.
        Assert.Equal(1, back.Count);
        var saved = h.Reload(info.SelectedOrder.Id);
        Assert.Equal(("Museum", "6.372.1", 372.1, "ann"), (saved.JobName, saved.VersionCheck, saved.PriceVer, saved.Owner));
        Assert.Equal(("Acme Mechanical", "Tulsa"), (saved.CustomerName, saved.CustomerCity));
        var rep = saved.RepOrderInfos.Single();
        Assert.Equal(("Rep One", 101, 1L), (rep.CompanyName, rep.AccountID, rep.RepOrderInfoTypeId));
    }

    // Pricing: a surcharge entered on an existing order reprices its units when it is saved.
    [Fact]
    public void A_surcharge_saved_on_an_order_reprices_its_units()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Arena", "RN");
        StaticData.OrderInfoHeaders = [];
        StaticData.RepContactRecords = [new() { Name = "Bob Rep", RepFirmRecord = new() { AccountNumber = "101", Name = "Rep One" } }];
        var info = Open(order, new Back());
        info.SelectedRep1 = 101;
        info.SurchargePct = "5";
        info.SaveAndNavigateBack();

        Assert.Contains("A surcharge percent change will reprice all units.", h.Ui.Shown);
        var saved = h.Reload(order.Id);
        var line = saved.JobScenarios[0].OrderDetails.Single();
        Assert.Equal((50m, 1050m, 1050m, 1050m), (line.SurchargePrice, line.ListPrice, line.ListTotal, saved.TotalListPrice));
    }

    // Scenarios: the order's Add Scenario saves a new, numbered scenario beside the primary one.
    [Fact]
    public void A_scenario_added_to_an_order_is_numbered_after_the_primary_one()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Arena");
        var scenario = new EditJobScenarioViewModel();
        scenario.SetData(order);
        Assert.Equal("Scenario [2]", scenario.Name);
        scenario.Name = "Alternate";
        scenario.Save();

        var saved = h.Reload(order.Id).JobScenarios.OrderBy(js => js.ScenarioNbr).ToList();
        Assert.Equal(new[] { (1, true), (2, false) }, saved.Select(js => (js.ScenarioNbr, js.IsPrimary)));
        Assert.Equal("Alternate", saved[1].Name);
    }

    // Edit Scenario: a unit dragged in from another scenario is copied into the edited one on save.
    [Fact]
    public void A_unit_added_to_an_existing_scenario_is_copied_into_it()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Arena");
        var add = new EditJobScenarioViewModel();
        add.SetData(order);
        add.Save();

        var edit = new EditJobScenarioViewModel();
        edit.SetData(h.Reload(order.Id).JobScenarios.Single(js => js.ScenarioNbr == 2));
        edit.ApplyDroppedData(edit.Scenarios.Single().Units.Single());
        edit.Save();
        Assert.Single(h.Reload(order.Id).JobScenarios.Single(js => js.ScenarioNbr == 2).OrderDetails);
    }

    // Control SPAs (Units menu): saving the dialog keeps the line's other SPAs.
    [Fact]
    public void Saving_the_control_SPAs_keeps_the_lines_custom_SPA()
    {
        using var h = new OrdersHarness();
        var line = h.NewOrder("Arena").JobScenarios[0].OrderDetails.Single();
        line.SpecialInfoRecs = [new() { SBA = "SPA-7", SpaType = "Custom", AddDeduct = 150 }];
        var unit = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo).CreateUnit(UnitConfigurationTests.Rooftop, 0);
        new EditControlSpaViewModel(line, unit).Save();
        Assert.Equal("SPA-7", line.SpecialInfoRecs.Single().SBA);
    }

    // Order comments (Units menu): the selected line's order shows its notes; Add Comment appends
    // the new text and OK stores it on the order, its disclaimer kept.
    [Fact]
    public void A_comment_added_to_an_order_is_stored_beside_its_disclaimer()
    {
        using var h = new OrdersHarness();
        var order = h.NewOrder("Arena");
        order.SpecialNotes = "[DisclaimerStart]Net items[DisclaimerEnd]\n\nCall before delivery.";
        h.Repo.UpdateOrderHeader(order);
        var comments = new OrderCommentsViewModel();
        comments.SetData(new QUANOTO.Ecat.CoreLib.Models.Presentation.UnitModel(order.JobScenarios[0].OrderDetails.Single()));
        Assert.Equal("Call before delivery.", comments.Comments);

        comments.NewComments = "  Crane on site.  ";
        comments.AddCommentCmd.Execute(null);
        comments.NewComments = " ";
        comments.AddCommentCmd.Execute(null);
        Assert.Equal("Call before delivery." + Environment.NewLine + "Crane on site.", comments.Comments);
        comments.OkCmd.Execute(null);

        var saved = h.Reload(order.Id).SpecialNotes;
        Assert.Equal("Net items", QUANOTO.Ecat.CoreLib.Helpers.SpecialNotesHelper.GetDisclaimer(saved));
        Assert.Equal("Call before delivery." + Environment.NewLine + "Crane on site.", QUANOTO.Ecat.CoreLib.Helpers.SpecialNotesHelper.GetCustomerNotes(saved));
    }
}
