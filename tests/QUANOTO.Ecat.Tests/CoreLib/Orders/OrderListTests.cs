using Newtonsoft.Json.Linq;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

// The order list's own commands, Save of the status dialog and the importer's progress log run
// through WPF (SortDescription, Application.Current); they are followed through the code. These
// tests drive the dialog models the list opens as far as they run without WPF.
[Collection("CoreLibProcessState")]
public class OrderListTests
{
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
    }
}
