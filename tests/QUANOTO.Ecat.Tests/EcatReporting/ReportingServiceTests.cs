using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.Reporting;
using Xunit;

namespace QUANOTO.Ecat.Tests.EcatReporting;

/// <summary>The eCat reports of an order (one PDF holding the parts the request asks for) and the unit pricing they show.</summary>
public class ReportingServiceTests
{
    // A rooftop with the extended warranty (F35 B), from the shipped catalogue database's defaults.
    private const string RooftopFs = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-0000B0B";
    private const string WshpFs = "WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000";

    private sealed class Steps : IProgress<ReportProgress>
    {
        public readonly List<ReportProgress> Seen = [];
        public void Report(ReportProgress value) => Seen.Add(value);
    }

    // A unit's stored performance values, the same in English and metric.
    private static string Values(params (string Key, string Value)[] entries)
    {
        string e = "{" + string.Join(",", entries.Select(e => $"\"{e.Key}\":{{\"Value\":\"{e.Value}\",\"Units\":null,\"IsCsv\":false}}")) + "}";
        return $"{{\"EnglishValues\":{e},\"MetricValues\":{e}}}";
    }

    // An order of a rooftop unit (2 at 10,000 list, 100 of it surcharge) and its roof curb, at a 0.5 multiplier and a 20 % markup.
    private static ReportingRequest Request(params ReportType[] types)
    {
        var unit = new OrderDetail { ProductDesc = RooftopFs, Tag = "RTU-1", Unit_Type = "Unit", OrdQty = 2, ListPrice = 10000m, SurchargePrice = 100m, Multiplier = 0.5 };
        unit.UnitPerformanceValues.Add(new UnitPerformanceValues { PerformanceValues = Values(("ReportDictionaryJobInformation.Altitude", "1000")) });
        var curb = new OrderDetail { ProductDesc = "RC-016", Tag = "Curb-1", Unit_Type = "Curb", OrdQty = 1, ListPrice = 800m, Multiplier = 0.5 };
        var scenario = new JobScenario { Name = "Base", ScenarioNbr = 1 };
        scenario.OrderDetails.AddRange([unit, curb]);
        var order = new OrderHeader { JobName = "Riverside School", JobNumber = "J-1001", CustomerName = "Acme Mechanical", RepMult = 0.5, MarkUp = 20m,
            PriceVer = 6.1, LastModifiedDate = 1_750_000_000, ShippingCharge = "150" };
        order.JobScenarios.Add(scenario);
        ReportingService.QuanotoEcatDbFileLocation = Path.Combine(AppContext.BaseDirectory, "data", "aaonecat.db");
        return new ReportingRequest
        {
            OrderHeader = order, SelectedJobScenarioId = 1, UserInformation = ReportingUserInformation.TestUser,
            EcatApplicationVersion = "6.1", EcatPricingVersion = "6.1", LastModifiedBy_Order = "tester", LastModifiedBy_Rest = "tester",
            IsMetric = false, Types = [.. types],
        };
    }

    // The text shown on each page, read from the page's content stream.
    private static List<string> PageTexts(byte[] pdf)
    {
        var doc = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import);
        return [.. doc.Pages.Cast<PdfPage>().Select(p => { var sb = new StringBuilder(); Collect(ContentReader.ReadContent(p), sb); return sb.ToString(); })];
    }

    private static void Collect(CSequence seq, StringBuilder sb)
    {
        foreach (var o in seq)
        {
            if (o is COperator op && op.OpCode.Name is "Tj" or "TJ") Collect(op.Operands, sb);
            else if (o is CString s) sb.Append(s.Value).Append('|');
            else if (o is CSequence q) Collect(q, sb);
        }
    }

    [Fact]
    public void GetReports_CombinesTheRequestedPartsIntoOnePdf_ReportingProgress()
    {
        var steps = new Steps();

        var result = new ReportingService(Request(ReportType.OrderForm, ReportType.OrderSummary, ReportType.CustomerQuote, ReportType.UnitRating,
            ReportType.UnitSubmittal, ReportType.UnitWorksheet, ReportType.Controls, ReportType.Drawings)).GetReports(steps);

        Assert.Equal(["Order Form", "Order Summary", "Customer Quote", "Platform Reports - RTU-1", "Unit Submittal - RTU-1", "Unit Worksheet - RTU-1",
            "Unit Drawings - RTU-1", "Accessory Drawing - RC-016"], steps.Seen.Select(s => s.CurrentReport));
        Assert.Equal(Enumerable.Range(1, 8), steps.Seen.Select(s => s.Current));
        Assert.All(steps.Seen, s => Assert.Equal(8, s.Total));
        // the parts in the order asked, each starting a page (the longer ones run on), then the unit's and the curb's drawings
        var pages = PageTexts(result.Contents);
        string[] titles = ["Order Form", "Order Summary", "Customer Quote", "Unit Rating", "Unit Submittal", "Controller Components", "Unit Worksheet"];
        Assert.Equal(titles, pages.Select(p => p.Split('|')[0]).Where(titles.Contains));
        Assert.Contains("|Riverside School - Base|", pages[0]);
        // billing: 2 × 10,000 + 800 at 0.5, plus 150 freight
        Assert.Contains("10,550.00|", pages[1]);
        Assert.Contains("RN-016 ROOFTOP UNIT", string.Concat(pages));
        // its VCCX controller (F16B A) with the parts of its configuration
        Assert.Contains("|VCCX-750C|VCCX main controller|BI:47|", string.Concat(pages));
        Assert.Contains("ROOF CURB RC-016", pages[^1]);
    }

    [Fact]
    public void PricingService_PricesTheUnitWithTheCatalogueWarrantyMarkup()
    {
        var request = new ReportingRequestInternal(Request(ReportType.UnitWorksheet));

        new ReportingService(request).Initialize();

        var od = request.SelectedOrderDetails_Unit.Single();
        var p = od.TotalPricing;
        // list without surcharge 9,900; at the 0.5 multiplier for the rep and with the 20 % markup for the customer
        Assert.Equal((9900m, 4950m, 5940m), (p.SubtotalList, p.SubtotalRep, p.SubtotalCustomer));
        Assert.Equal((100m, 50m, 60m), (p.SurchargeList, p.SurchargeRep, p.SurchargeCustomer));
        Assert.Equal((20000m, 10000m, 12000m), (p.TotalList, p.TotalRep, p.TotalCustomer));
        // the 5 % warranty share of the 9,900: 0.05 × 9,900 / 1.05, also set on the warranty feature (F35)
        Assert.Equal(471.43m, decimal.Round(p.WarrantyList, 2));
        var warranty = od.UnitDetails.FeatureOptions["F35"];
        Assert.Equal((471.43m, 235.71m, 282.86m), (decimal.Round(warranty.ListPrice, 2), decimal.Round(warranty.RepPrice, 2), decimal.Round(warranty.CustomerPrice, 2)));
    }

    [Fact]
    public void GetReports_WaterSourceHeatPump_ShowsItsCatalogueOptionsTerminalsAndDrawing()
    {
        var request = Request(ReportType.UnitSubmittal, ReportType.Controls, ReportType.Drawings);
        request.OrderHeader.JobScenarios[0].OrderDetails[0].ProductDesc = WshpFs;

        var pages = string.Concat(PageTexts(new ReportingService(request).GetReports().Contents));

        // the options from the catalogue's WSHP feature master, and the heat pump's terminal block
        Assert.Contains("|SIZE|Unit Size|024|2 ton|", pages);
        Assert.Contains("|VOLTAGE|Voltage|1|208-230V/1Ph/60Hz|", pages);
        Assert.Contains("|TB1-2|Heat pump thermostat|Y1 O G|", pages);
        // its unit sheet, dimensioned 44 long, 21 wide and 21 high
        Assert.Contains("|44|21|21|PLAN VIEW|ELEVATION VIEW|WH-024 WATER-SOURCE HEAT PUMP|", pages);
    }
}
