using System.ComponentModel;
using Newtonsoft.Json;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

/// <summary>
/// Repricing an order prices its chiller line on the shipped catalogue.
/// </summary>
[Collection("CoreLibProcessState")]
public class RepriceChillerTests
{
    // The LF chiller of the chiller page's test, with its building and recirculating pumps.
    const string Chiller = "LFA-015-C-A-3-DAA0E-0000:0E-BABB-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B";

    /// <summary>An order whose one line is the chiller as the unit page saves it (its operating conditions and price details, and its dimensions when asked).</summary>
    static (OrderHeader Order, UnitBase Unit) ChillerOrder(OrdersHarness h, bool withDimensions)
    {
        _ = System.Windows.Application.Current ?? new System.Windows.Application();
        var order = h.NewOrder("Plant", "LF");
        var unit = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo).CreateUnit(Chiller, 0);
        var line = order.JobScenarios[0].OrderDetails.Single();
        (line.ProductDesc, line.OperatingConditions, line.UnitPriceDetail) = (Chiller, JsonConvert.SerializeObject(unit.OperatingConditions), PriceDetails(line.Id));
        if (withDimensions)
            (line.Unit_Length, line.Unit_Width, line.Unit_Height) = (unit.UnitLength, unit.UnitWidth, unit.UnitHeight);
        h.Repo.UpdateOrderDetail(line);
        return (order, unit);
    }

    /// <summary>The price-detail row a line's unit page stores with it.</summary>
    static List<UnitPriceDetail> PriceDetails(long lineId = 0) => [new() { Type = "Base", Category = "SIZE", Option = "", OptionDescription = "", CategoryDescription = "", OptionPrice = 60000m, OrderDetailId = lineId }];

    /// <summary>As the order list opens the reprice dialog on the order's scenario and the dialog runs it.</summary>
    static RepriceOrderViewModel Reprice(OrdersHarness h, long orderId)
    {
        var reprice = new RepriceOrderViewModel { ForceReprice = true };
        reprice.SetData(h.Reload(orderId).JobScenarios[0]);
        reprice.SetNationalAcctId(0);
        reprice.RepriceOrderWork(null!, new DoWorkEventArgs(null));
        return reprice;
    }

    [Fact]
    public void Repricing_an_order_prices_its_chiller_line()
    {
        using var h = new OrdersHarness();
        var (order, _) = ChillerOrder(h, withDimensions: true);

        Assert.Equal("Repriced", Reprice(h, order.Id).RepriceData.Single().Status);
        // The model's price column (LF015C): the 15-ton base and the A1 D compressors.
        var saved = h.Reload(order.Id);
        var priced = saved.JobScenarios[0].OrderDetails.Single();
        Assert.Equal((61200m + 4350m, 61200m + 4350m, 61200m + 4350m), (priced.ListPrice, priced.ListTotal, saved.TotalListPrice));
    }

    [Fact]
    public void A_line_repriced_once_its_dimensions_are_given_loses_its_missing_dimensions_row()
    {
        // An LF chiller line saved without its dimensions, then given them, repriced each time.
        using var h = new OrdersHarness();
        var (order, unit) = ChillerOrder(h, withDimensions: false);
        OrderDetail Saved() => h.Reload(order.Id).JobScenarios[0].OrderDetails.Single();

        var item = Reprice(h, order.Id).RepriceData.Single();
        Assert.Equal(("Errors", "Unit dimensions missing."), (item.Status, item.Errors));
        Assert.Equal([(7, "Unit dimensions missing")], Saved().OrderDetailError.Select(e => (e.ErrorCode, e.ErrorMessage)));

        var line = Saved();
        (line.Unit_Length, line.Unit_Width, line.Unit_Height) = (unit.UnitLength, unit.UnitWidth, unit.UnitHeight);
        h.Repo.UpdateOrderDetail(line);
        Assert.Equal("Repriced", Reprice(h, order.Id).RepriceData.Single().Status);
        Assert.Equal((61200m + 4350m, 0), (Saved().ListPrice, Saved().OrderDetailError.Count));
    }

    [Fact]
    public void Repricing_an_order_whose_two_rooftops_lack_dimensions_prices_its_chiller_and_gives_each_rooftop_its_row()
    {
        // The chiller line, then two rooftop lines without dimensions, each saved with its price details.
        using var h = new OrdersHarness();
        var (order, _) = ChillerOrder(h, withDimensions: true);
        var js = order.JobScenarios[0];
        var rooftop = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo).CreateUnit(Units.UnitConfigurationTests.Rooftop, 0);
        foreach (var tag in new[] { "RTU-2", "RTU-3" })
            h.Repo.AddOrderDetail(new(new OrderDetail(js.Id) { JobScenario = js, JobID = js.JobId, Tag = tag, OrdQty = 1, ListPrice = 60000m, Unit_Type = "RN", ProductDesc = Units.UnitConfigurationTests.Rooftop, OperatingConditions = JsonConvert.SerializeObject(rooftop.OperatingConditions), UnitPriceDetail = PriceDetails() }));
        List<OrderDetail> Saved() => h.Reload(order.Id).JobScenarios[0].OrderDetails;

        // No error for the order list to show, so it updates the price version and reloads.
        var reprice = Reprice(h, order.Id);
        Assert.False(reprice.Result.IsError);
        Assert.Equal(["Errors", "Errors", "Repriced"], reprice.RepriceData.Select(d => d.Status));
        Assert.Equal([(60000m, 7), (60000m, 7), (61200m + 4350m, null)], Saved().Select(l => (l.ListPrice, l.OrderDetailError.SingleOrDefault()?.ErrorCode)));

        foreach (var line in Saved().Where(l => l.Unit_Type == "RN"))
        {
            (line.Unit_Length, line.Unit_Width, line.Unit_Height) = (rooftop.UnitLength, rooftop.UnitWidth, rooftop.UnitHeight);
            h.Repo.UpdateOrderDetail(line);
        }
        Assert.Equal(["Repriced", "Repriced", "Repriced"], Reprice(h, order.Id).RepriceData.Select(d => d.Status));
        Assert.Equal([(46870m, 0), (46870m, 0), (61200m + 4350m, 0)], Saved().Select(l => (l.ListPrice, l.OrderDetailError.Count)));
    }
}
