/*
 * Builds a new orders database and catalogue for each test from the SQL scripts in the data folder
 * beside the tests, brings the orders schema up to date through the order repository, and writes
 * one order through it. NewOrder returns both data contexts, a report request aimed at the first
 * line, and the saved lines. Order wraps these in an EcatDataService for a line picked by index.
 * The tests read report models from that service, or render them with ReportEngine to PDF and
 * search the drawn text. They check totals worked out from the order's prices, quantities,
 * multipliers and charges.
 */
using Microsoft.Data.Sqlite;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Engine.Report;
using QUANOTO.Engine.Report.DataService;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Engine.Report.Shared;
using Xunit;

namespace QUANOTO.Tests.EcatReports;

/// <summary>
/// The orders database as the program makes it (shipped schema, the repository's updates, an
/// order written through the repository) and the shipped catalogue, read by EcatDataService.
/// </summary>
public class EcatReportsTests
{
    /// <summary>
    /// A minimal file data context. The orders context also carries an e-mail address in Data; the
    /// catalogue context carries only a path.
    /// </summary>
    private sealed class Ctx : IDataContext
    {
        public DataContextTypes DataContextType { get; set; } = DataContextTypes.File;
        public string URI { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public Type DataType { get; set; }
        public object Data { get; set; }
    }

    /// <summary>
    /// Runs the whole named script as one command against a new SQLite file in dir, named after the
    /// script with a .db extension (aaonorders.sql gives aaonorders.db), and returns its path.
    /// Pooling is off, so disposing the connection closes the file instead of keeping it open in
    /// the pool.
    /// </summary>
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
    /// The line index follows the order in which lines were added: 0 is RTU-1, 1 is RTU-2 and 2 is
    /// the recycled RTU-OLD. The service is built for the order's GUID, so the request's line GUID
    /// picks the line within that order.
    /// </summary>
    static (EcatDataService Service, ReportRequest Request) Order(int line = 0, Action<OrderHeader> header = null)
    {
        var (orders, catalogue, request, lines) = NewOrder(header: header);
        request.OrderDetailGuid = Guid.Parse(lines[line].OrderDetailGUID);
        return (new EcatDataService(catalogue, orders, null, "Ann", "Ann", "2026.1", request.OrderGuid), request);
    }

    /// <summary>
    /// A direct-sell order (10 % markup, shipping 75, outside items 100 + 50, third-party
    /// freight) with two lines at different multipliers and one recycled line; mixed adds a
    /// split-system condensing unit, a water-source heat pump and an unpriced boiler.
    /// </summary>
    static (IDataContext Orders, IDataContext Catalogue, ReportRequest Request, List<OrderDetail> Lines) NewOrder(bool mixed = false, Action<OrderHeader> header = null)
    {
        // Each call gets its own temporary folder, so tests never share or reuse a database file.
        var dir = Directory.CreateTempSubdirectory("ecatreports").FullName;
        var orders = new Ctx { URI = Db(dir, "aaonorders.sql"), Data = "ann@rep.test" };
        var repo = DataRepositoryFactory.GetOrderRepository(orders);
        // Every update process the repository lists runs in the order given before anything is
        // written, so the shipped schema matches what the repository expects.
        if (repo.RequiresDBUpdate())
            foreach (var update in repo.GetUpdateProcesses())
                update(repo, null);

        // Result waits for the header to be created; the cast exposes the concrete properties set
        // below.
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
        // The test's changes run after the defaults above and before the save, so they can replace
        // the markup or set a rep total.
        header?.Invoke(oh);
        Assert.True(repo.AddOrderHeader(oh).ResultCode > 0);
        // Saving the header is expected to have created exactly one job scenario, and every line
        // is attached to it.
        var js = Assert.Single(oh.JobScenarios);

        var lines = new List<OrderDetail>();
        // Adds and saves one line under that scenario. When fs is given it is the whole feature
        // string, and its first two characters become the unit type (CFA-... gives CF). Otherwise
        // an RN rooftop string is built with f16 in its controls field.
        OrderDetail Line(string tag, decimal price, int qty, double mult, int recycled = 0, string f16 = "DA0B", string fs = null)
        {
            var od = new OrderDetail(js.Id) { JobScenario = js, JobID = js.JobId, Tag = tag, OrdQty = qty, ListPrice = price, Multiplier = mult, IsRecycled = recycled, Unit_Type = fs?[..2] ?? "RN",
                ProductDesc = fs ?? $"RNA-016-C-0-3-BAA05-00000:01-0000-E00-0000-0000-DA-0000-00-00-0-000-00-{f16}-00-000-A00000-C00000-000000B" };
            lines.Add(od);
            // The engine's stored values for the line (version 1 form: values, then lists).
            od.UnitPerformanceValues.Add(new UnitPerformanceValues(0, od.OrderDetailGUID)
            {
                PerformanceValues = "[\"{\\\"ReportDictionaryJobInformation.Altitude\\\":\\\"1200\\\"}\",\"{}\"]"
            });
            // The adder must return a positive result code; if it does not, the message and result
            // appear in the failure.
            var r = repo.AddOrderDetail(new OrderDetailAdderPair(od));
            Assert.True(r.ResultCode > 0, r.Message + r.Result);
            return od;
        }
        // RTU-1 is the shipped Rooftop2FS rooftop; RTU-2 has terminal-block controls (F16 D00B).
        var rtu = Line("RTU-1", 1000m, 2, 0.5, fs: "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B");
        Line("RTU-2", 400m, 1, 0.25, f16: "D00B");
        Line("RTU-OLD", 9999m, 1, 1, recycled: 1);
        if (mixed)
        {
            Line("CU-1", 800m, 1, 0.5, fs: "CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B");
            Line("WSHP-1", 600m, 1, 0.5, fs: "WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000");
            Line("BL-1", 0m, 1, 0.5, fs: "BLA-040-A-0-3-0000-00000:0000-000-000000-00000-00000000A");
        }

        var catalogue = new Ctx { URI = Db(dir, "aaonecat.sql") };
        // The request starts on RTU-1; Order and the tests overwrite OrderDetailGuid to read
        // another line.
        return (orders, catalogue, new ReportRequest { OrderGuid = Guid.Parse(oh.OrderGUID), OrderDetailGuid = Guid.Parse(rtu.OrderDetailGUID) }, lines);
    }

    [Fact]
    public void OrderForm_TotalsTheLiveLinesWithMarkupOutsideItemsAndShipping()
    {
        var (service, request) = Order();
        var form = service.GetOrderFormModel(request);

        // Only two of the three lines count, because the recycled RTU-OLD is left out.
        Assert.Equal(2, form.OrderDetailsDomain.Count());
        // List is price times quantity: 1000 × 2 + 400 × 1 = 2400.
        Assert.Equal(2400m, form.TotalListPrice);
        // Net is list times multiplier: 2000 × 0.5 + 400 × 0.25 = 1000 + 100 = 1100.
        Assert.Equal(1100m, form.TotalNetPrice);
        Assert.Equal(150m, form.OutsideNetItems);
        // Billing adds the outside items (100 + 50), shipping of 75 and the 10 % markup on net,
        // which is 110.
        Assert.Equal(1100m + 150m + 75m + 110m, form.TotalBilling);
        Assert.Equal("10%", form.CommissionPercentage);
        Assert.False(form.IsJobMultiplier);
        // The expected 0.375 is the plain mean of the two multipliers, (0.5 + 0.25) / 2. It is not
        // net over list, which would be 1100 / 2400 ≈ 0.458.
        Assert.Equal(0.375, form.Multiplier, 6);
        Assert.Equal("Taxable", form.SalesTax);
        Assert.Equal("Third Party", form.ShippingMethod);
        Assert.Equal("Order Form", form.Header.Title);
        // The logo bytes must begin with the PNG signature. Latin-1 maps each byte to one
        // character, so the check works on the raw bytes.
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
    public void CustomerQuote_WithARepTotalPrice_TotalsToThatPriceLikeTheOrderForm()
    {
        // With no markup and a rep total of 2000, both reports bill the rep's price instead of
        // 1100 + 150 + 75 = 1325.
        var (service, request) = Order(header: oh => { oh.MarkUp = 0m; oh.RepTotalOrderPrice = 2000m; });

        Assert.Equal(2000m, service.GetCustomerQuoteModel(request).Total);
        Assert.Equal(2000m, service.GetOrderFormModel(request).TotalBilling);
    }

    [Fact]
    public void Submittal_ReadsTheJobAndTagOfTheRequestedLineFromTheOrdersDatabase()
    {
        var (service, request) = Order();
        var submittal = service.GetM2SubmittalModel(request);

        Assert.Equal("School", submittal.JobInfo[0].LeftValue);
        Assert.Equal("RTU-1", submittal.UnitTag);
        Assert.StartsWith("RNA-016", submittal.FeatureString);

        // The M2 rating takes the altitude from the line's stored performance values.
        var rating = service.GetM2UnitRatingModel(request);
        Assert.Equal("RTU-1", rating.UnitTag);
        // JobInfo[1] is the altitude taken from the first of the line's two stored performance
        // strings.
        Assert.Equal("1200", rating.JobInfo[1].LeftValue);
    }

    [Fact]
    public void FanReport_InletSoundRowShowsTheInletAWeightedPower()
    {
        var (orders, catalogue, request, lines) = NewOrder();
        var rtu = lines[0];
        var output = new QUANOTO.Ecat.SystemPerformance.FanOutputData { LWCI = [80, 81, 82, 83, 84, 85, 86, 87, 88], LWCO = [90, 91, 92, 93, 94, 95, 96, 97, 98] };
        // The fan data is stored on the line as JSON and saved before a new service is built, so
        // the report reads it back from the database.
        rtu.SupplyFanSPData = Newtonsoft.Json.JsonConvert.SerializeObject(new QUANOTO.Ecat.Domain.Objects.SpFanData { FanOutputData = output });
        Assert.True(DataRepositoryFactory.GetOrderRepository(orders).UpdateOrderDetail(rtu).ResultCode > 0);

        var sound = new EcatDataService(catalogue, orders, null, "Ann", "Ann", "2026.1", request.OrderGuid).GetFanReportModel(request, "Supply").FanSoundPowers;
        // Each row shows the last of its nine band values: 88 from the inlet list LWCI and 98 from
        // the outlet list LWCO.
        Assert.Equal(["88", "98"], sound.Select(s => s.SoundPowerAWeighted));
    }

    [Fact]
    public void ThermostatTerminal_ListsTheUnitsTerminalPartsFromTheCatalogue()
    {
        // Index 1 is RTU-2, whose F16 option D00B gives terminal-block controls.
        var (service, request) = Order(1);
        var model = service.GetThermostatTerminalModel(request);

        Assert.Equal("RTU-2", model.UnitTag);
        Assert.Equal("School", model.JobInformation[0].Field1);
        Assert.Equal(["TB1-1 Power", "TB1-2 Cooling"], model.TerminalInformation.Select(t => t.Field0 + " " + t.Field3));
        // 35 is the catalogue price of the terminal-block package with no SPA.
        Assert.Equal(35, model.ListPriceWithoutSPA);
    }

    [Fact]
    public void BLUnitRating_FillsTheBoilersSections()
    {
        var (orders, catalogue, request, lines) = NewOrder(mixed: true);
        // BL-1 has a list price of 0, so the rating is built for a line with nothing to price.
        request.OrderDetailGuid = Guid.Parse(lines.Single(l => l.Tag == "BL-1").OrderDetailGUID);
        var rating = new EcatDataService(catalogue, orders, null, "Ann", "Ann", "2026.1", request.OrderGuid).GetBLUnitRatingModel(request);

        Assert.Equal("School", Assert.Single(rating.JobInfo).LeftValue);
    }

    [Fact]
    public void ReportEngine_RendersTheOrdersReportsToPdfsHoldingTheModelsValues()
    {
        var (orders, catalogue, request, lines) = NewOrder(mixed: true);
        var engine = ReportEngine.Create(null, orders, catalogue, "Ann", "Ann", "2026.1", request.OrderGuid);
        var dir = Directory.CreateTempSubdirectory("ecatpdf").FullName;
        // Renders one report for the line with the given tag to a PDF in the temp folder and
        // returns the text it draws. The feature-string report is built from the line's product
        // description alone; every other type is built from the order, the report type and the
        // line.
        string Pdf(EcatReport type, string tag)
        {
            var line = lines.First(l => l.Tag == tag);
            var model = type == EcatReport.FeatureString ? engine.MakeReportModel(line.ProductDesc)
                : engine.MakeReportModel(request.OrderGuid, new EcatReportType(type), Guid.Parse(line.OrderDetailGUID));
            var source = (Telerik.Reporting.InstanceReportSource)engine.MakeReport(new EcatReportType(type), model);
            var path = Path.Combine(dir, $"{tag}-{type}.pdf");
            // SaveAs writes the file and also returns its bytes; the next line checks that the two
            // agree.
            var bytes = ((Telerik.Reporting.Report)source.ReportDocument).SaveAs(path);
            Assert.Equal(bytes, File.ReadAllBytes(path));
            // Latin-1 turns each byte into one character, so the PDF can be searched as text. The
            // pattern takes the operand of each "(...) Tj" text operator, up to the first closing
            // parenthesis. Wrapping each piece in '|' lets a Contains check match a whole string
            // rather than part of one.
            var pdf = System.Text.Encoding.Latin1.GetString(bytes);
            Assert.StartsWith("%PDF", pdf);
            // The text shown, one string a drawing operator, joined by '|'.
            return "|" + string.Join("|", System.Text.RegularExpressions.Regex.Matches(pdf, @"\((.*?)\) Tj").Select(m => m.Groups[1].Value)) + "|";
        }

        // The order form lists the live lines (not the recycled one) and bills 1800 net + 180
        // markup + 150 outside items + 75 shipping.
        var form = Pdf(EcatReport.OrderForm, "RTU-1");
        // The 1800 net is 1000 + 100 from the rooftops, 400 for CU-1, 300 for WSHP-1 and 0 for the
        // boiler; 10 % of it gives the 180 markup.
        Assert.All(new[] { "|School|", "|RTU-1|", "|CU-1|", "|WSHP-1|", "2,205.00|" }, v => Assert.Contains(v, form));
        Assert.DoesNotContain("RTU-OLD", form);
        var quote = Pdf(EcatReport.CustomerQuote, "RTU-1");
        // The RNA-016-C-0-3-BAA05 string belongs to RTU-2; RTU-1's string has FAA05 in that place.
        Assert.All(new[] { "|School|", "|Roof crane by others|", "|Curb|", "|RNA-016-C-0-3-BAA05" }, v => Assert.Contains(v, quote));
        Assert.Contains("|Power|", Pdf(EcatReport.ThermostatTerminal, "RTU-2"));
        // The rooftop's submittal sets out its feature string option by option from the catalogue.
        Assert.All(new[] { "|RTU-1|", "|Base unit|", "|Electric heat|", "|RNA-016-C-0-3-FAA05" }, v => Assert.Contains(v, Pdf(EcatReport.UnitSubmittal, "RTU-1")));
        foreach (var tag in new[] { "CU-1", "WSHP-1" })
            Assert.All(new[] { $"|{tag}|", "|School|", "|Unit Rating|" }, v => Assert.Contains(v, Pdf(EcatReport.UnitRating, tag)));
        // The feature-string sheet sets out the split condensing unit's and the rooftop's strings one character a box.
        Assert.Contains("|C|F|A|-|0|0|2|-|A|-|A|-|3|-|H|", Pdf(EcatReport.FeatureString, "CU-1"));
        // RTU-1's string uses the longer rooftop layout, so this checks the box layout for a
        // second feature-string form.
        Assert.Contains("|R|N|A|-|0|1|6|-|C|-|0|-|3|-|F|", Pdf(EcatReport.FeatureString, "RTU-1"));
    }
}
