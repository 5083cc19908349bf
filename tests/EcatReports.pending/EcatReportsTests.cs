// Waits for 041 (QUANOTO.Unit.Services) to build: then it moves to tests/QUANOTO.Tests/EcatReports/
// beside a ProjectReference to 032 (checked passing against a scratch build of 032).
using Microsoft.Data.Sqlite;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Engine.Report.DataService;
using QUANOTO.Engine.Report.DataService.Model;
using Xunit;

namespace QUANOTO.Tests.EcatReports;

/// <summary>
/// The orders database as the program makes it (shipped schema, the repository's updates, an
/// order written through the repository) and the shipped catalogue, read by EcatDataService.
/// </summary>
public class EcatReportsTests
{
    private sealed class Ctx : IDataContext
    {
        public DataContextTypes DataContextType { get; set; } = DataContextTypes.File;
        public string URI { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public Type DataType { get; set; }
        public object Data { get; set; }
    }

    static string Db(string dir, string sql)
    {
        var path = Path.Combine(dir, Path.ChangeExtension(sql, "db"));
        using var c = new SqliteConnection($"Data Source={path};Pooling=false");
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", sql));
        cmd.ExecuteNonQuery();
        return path;
    }

    /// <summary>
    /// A direct-sell order (10 % markup, shipping 75, outside items 100 + 50, third-party
    /// freight) with two lines at different multipliers and one recycled line.
    /// </summary>
    static (EcatDataService Service, ReportRequest Request) Order()
    {
        var dir = Directory.CreateTempSubdirectory("ecatreports").FullName;
        var orders = new Ctx { URI = Db(dir, "orders.sql"), Data = "ann@rep.test" };
        var repo = DataRepositoryFactory.GetOrderRepository(orders);
        if (repo.RequiresDBUpdate())
            foreach (var update in repo.GetUpdateProcesses())
                update(repo, null);

        var oh = (OrderHeader)repo.CreateNewOrderHeader().Result;
        oh.JobName = "School";
        oh.DirectSell = 1;
        oh.MarkUp = 10m;
        oh.ShippingCharge = "75";
        oh.NetItem1_Desc = "Curb";
        oh.NetItem1_Price = 100m;
        oh.NetItem2_Price = 50m;
        oh.ThirdParty = 1;
        oh.SpecialNotes = "Roof crane by others";
        Assert.True(repo.AddOrderHeader(oh).ResultCode > 0);
        var js = Assert.Single(oh.JobScenarios);

        OrderDetail Line(string tag, decimal price, int qty, double mult, int recycled = 0, string f16 = "DA0B")
        {
            var od = new OrderDetail(js.Id) { JobScenario = js, JobID = js.JobId, Tag = tag, OrdQty = qty, ListPrice = price, Multiplier = mult, IsRecycled = recycled, Unit_Type = "RN",
                ProductDesc = $"RNA-016-C-0-3-BAA05-00000:01-0000-E00-0000-0000-DA-0000-00-00-0-000-00-{f16}-00-000-A00000-C00000-000000B" };
            od.UnitPerformanceValues.Add(new UnitPerformanceValues(0, od.OrderDetailGUID)
            {
                PerformanceValues = "[\"{}\",\"{}\"]"
            });
            var r = repo.AddOrderDetail(new OrderDetailAdderPair(od));
            Assert.True(r.ResultCode > 0, r.Message + r.Result);
            return od;
        }
        // RTU-1 has terminal-block controls (F16 D00B).
        var rtu = Line("RTU-1", 1000m, 2, 0.5, f16: "D00B");
        Line("RTU-2", 400m, 1, 0.25);
        Line("RTU-OLD", 9999m, 1, 1, recycled: 1);

        var catalogue = new Ctx { URI = Db(dir, "aaonecat.sql") };
        var service = new EcatDataService(catalogue, orders, null, "Ann", "Ann", "2026.1", Guid.Parse(oh.OrderGUID));
        return (service, new ReportRequest { OrderGuid = Guid.Parse(oh.OrderGUID), OrderDetailGuid = Guid.Parse(rtu.OrderDetailGUID) });
    }

    [Fact]
    public void OrderForm_TotalsTheLiveLinesWithMarkupOutsideItemsAndShipping()
    {
        var (service, request) = Order();
        var form = service.GetOrderFormModel(request);

        Assert.Equal(2, form.OrderDetailsDomain.Count());
        Assert.Equal(2400m, form.TotalListPrice);
        Assert.Equal(1100m, form.TotalNetPrice);
        Assert.Equal(150m, form.OutsideNetItems);
        Assert.Equal(1100m + 150m + 75m + 110m, form.TotalBilling);
        Assert.Equal("10%", form.CommissionPercentage);
        Assert.False(form.IsJobMultiplier);
        Assert.Equal(0.375, form.Multiplier, 6);
        Assert.Equal("Taxable", form.SalesTax);
        Assert.Equal("Third Party", form.ShippingMethod);
        Assert.Equal("Order Form", form.Header.Title);
        Assert.StartsWith("\x89PNG", System.Text.Encoding.Latin1.GetString(form.Header.QuanotoLogo));
    }

    [Fact]
    public void CustomerQuote_TotalsLikeTheOrderForm()
    {
        var (service, request) = Order();
        var quote = service.GetCustomerQuoteModel(request);

        Assert.Equal(1100m + 110m + 75m + 150m, quote.Total);
        Assert.Equal("Roof crane by others", quote.Note);
        Assert.Equal("Curb", quote.NetItems.First().Description);
    }

    [Fact]
    public void Submittal_ReadsTheJobAndTagOfTheRequestedLineFromTheOrdersDatabase()
    {
        var (service, request) = Order();
        var submittal = service.GetM2SubmittalModel(request);

        Assert.Equal("School", submittal.JobInfo[0].LeftValue);
        Assert.Equal("RTU-1", submittal.UnitTag);
        Assert.StartsWith("RNA-016", submittal.FeatureString);
    }

    [Fact]
    public void ThermostatTerminal_ListsTheUnitsTerminalPartsFromTheCatalogue()
    {
        var (service, request) = Order();
        var model = service.GetThermostatTerminalModel(request);

        Assert.Equal("RTU-1", model.UnitTag);
        Assert.Equal("School", model.JobInformation[0].Field1);
        Assert.Equal(["TB1-1 Power", "TB1-2 Cooling"], model.TerminalInformation.Select(t => t.Field0 + " " + t.Field3));
        Assert.Equal(35, model.ListPriceWithoutSPA);
    }
}
