/*
 * Builds orders in a fresh orders database through OrdersHarness, then drives the dialog view
 * models to write an order's documents and checks the files they produce. RooftopOrder saves a
 * header with one rooftop line and returns it reloaded by Id, and the spec, sequence and preview
 * tests start from it. Collect walks a PDF page's content stream so the preview test can search
 * the text it draws. The class joins the collection whose definition turns off parallel runs,
 * since the harness and AppSettings act process-wide.
 */
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Tests.CoreLib.Orders;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Infrastructure;

/// <summary>
/// The order's documents as the dialogs make them: the spec document (.docx and its HTML), the
/// preview PDF and the schedule CSV, from the shipped catalogue and a fresh orders database.
/// </summary>
[Collection("CoreLibProcessState")]
public class ReportsTests
{
    internal const string Rooftop = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";

    /// <summary>A saved order holding one rooftop line.</summary>
    internal static OrderHeader RooftopOrder(OrdersHarness h, string name, string tag)
    {
        // The repository hands back a task; .Result waits on it, and the cast gives the header
        // whose first job scenario takes the line.
        var order = (OrderHeader)h.Repo.CreateNewOrderHeader().Result;
        order.JobName = name;
        h.Repo.AddOrderHeader(order);
        var js = order.JobScenarios[0];
        // The line is tied to that scenario through both JobScenario and JobID; ListTotal 20000 is
        // OrdQty 2 times ListPrice 10000.
        h.Repo.AddOrderDetail(new(new OrderDetail(js.Id) { JobScenario = js, JobID = js.JobId, Tag = tag, OrdQty = 2, ListPrice = 10000m, ListTotal = 20000m, ProductDesc = Rooftop, Unit_Type = "Unit", PriorityIndex = 1 }));
        return h.Reload(order.Id);
    }

    /// <summary>
    /// Strings shown by Tj, and those inside TJ arrays, are appended with a '|' after each so
    /// neighbouring runs stay apart. Nested sequences are searched recursively, while operands of
    /// other operators are skipped.
    /// </summary>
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
    public void The_spec_document_of_an_orders_rooftops_is_written_as_docx_and_html()
    {
        using var h = new OrdersHarness();
        var order = RooftopOrder(h, "School", "RTU-2");

        var vm = new SpecDocViewModel();
        // The tuple holds the order Id, the generation "RN" and the document kind "spec"; the tag
        // list is keyed by each line's tag.
        vm.SetData(Tuple.Create(order.Id, "RN", "spec"));
        Assert.Equal(new[] { "RTU-2" }, vm.SelectedTagList.Keys);
        // GetDocument returns the HTML path, and spec.docx is written in the same folder.
        string htmlPath = vm.GetDocument();

        // The catalogue's RN spec rows, less the one whose condition (VOLTAGE-4) the unit fails.
        using (var docx = WordprocessingDocument.Open(Path.Combine(Path.GetDirectoryName(htmlPath)!, "spec.docx"), false))
        {
            var paragraphs = docx.MainDocumentPart!.Document.Body!.Elements<Paragraph>().ToList();
            Assert.Equal(new[] { "SECTION 23 74 13 - PACKAGED OUTDOOR CENTRAL-STATION AIR-HANDLING UNITS", "PART 1 - GENERAL", "Summary",
                "Section includes packaged rooftop units with cooling and heating.", "Electrical", "Units shall be wired for voltage 3." },
                paragraphs.Select(p => p.InnerText));
            Assert.Equal("Heading1", paragraphs[0].ParagraphProperties!.ParagraphStyleId!.Val!.Value);
            // The two list heads share one list; each sub-list starts a list of its own.
            var lists = paragraphs.Skip(2).Select(p => p.ParagraphProperties!.NumberingProperties!.NumberingId!.Val!.Value).ToList();
            Assert.Equal(lists[0], lists[2]);
            Assert.Equal(3, lists.Distinct().Count());
        }

        string html = File.ReadAllText(htmlPath);
        Assert.Matches("<h1[^>]*>\\s*<span[^>]*>SECTION 23 74 13", html);
        // The HTML spells the numbering out as spans: heads are lettered A. and B., and each
        // sub-list starts again at 1.
        Assert.Matches(">A\\.\t</span>\\s*<span>Summary<", html);
        Assert.Matches(">1\\.\t</span>\\s*<span>Section includes", html);
        Assert.Matches(">B\\.\t</span>\\s*<span>Electrical<", html);
        Assert.Matches(">1\\.\t</span>\\s*<span>Units shall be wired for voltage 3\\.<", html);
        Assert.DoesNotContain("voltage 4", html);
    }

    [Fact]
    public void The_sequence_document_of_a_gen_with_no_sequence_specs_says_so()
    {
        using var h = new OrdersHarness();
        var order = RooftopOrder(h, "School", "RTU-2");

        // The catalogue holds no control sequence specs for RN.
        var vm = new SpecDocViewModel();
        vm.SetData(Tuple.Create(order.Id, "RN", "seq"));
        string htmlPath = vm.GetDocument();

        // No message is shown to the user; the empty case is reported in the document itself.
        Assert.Empty(h.Ui.Shown);
        Assert.Contains("There are no Custom Sequence Specs available", File.ReadAllText(htmlPath));
    }

    [Fact]
    public void The_preview_writes_the_orders_summary_pdf()
    {
        using var h = new OrdersHarness();
        var order = RooftopOrder(h, "Riverside School", "RTU-7");

        var vm = new PreviewViewModel();
        vm.SetData(new PrintInfo(order, order.JobScenarios[0].Id, order.JobScenarios[0].OrderDetails));
        string path = vm.GenerateRatingReports();

        Assert.Equal(Path.Combine(Path.GetTempPath(), "ECAT", "Combined"), Path.GetDirectoryName(path));
        Assert.Empty(h.Ui.Shown);
        using var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import);
        var text = new StringBuilder();
        // Text is gathered from every page, so the job name and tag may sit on any page.
        foreach (var page in pdf.Pages)
            Collect(ContentReader.ReadContent(page), text);
        Assert.Contains("Riverside School", text.ToString());
        Assert.Contains("RTU-7", text.ToString());
    }

    [Fact]
    public void The_schedule_of_the_orders_quanoto_units_is_written_as_csv_in_the_saved_column_order()
    {
        using var h = new OrdersHarness();
        // The saved selection: catalogue schedule rows by index.
        AppSettings.GetInstance().ScheduleGen = "3;1;2;5;6";
        var unit = new OrderDetail { ProductDesc = Rooftop, Tag = "RTU-1", OrdQty = 2, Unit_Type = "Unit", UnitInputSourceId = 1 };
        // For ("Altitude", "1000") this gives
        // "ReportDictionaryJobInformation.Altitude":{"Value":"1000","Units":null,"IsCsv":false},
        // and the same dictionary serves as both the English and the metric values.
        string values = "{" + string.Join(",", new[] { ("Altitude", "1000"), ("RefrigerantName", "R-454B") }
            .Select(v => $"\"ReportDictionaryJobInformation.{v.Item1}\":{{\"Value\":\"{v.Item2}\",\"Units\":null,\"IsCsv\":false}}")) + "}";
        unit.UnitPerformanceValues.Add(new UnitPerformanceValues { PerformanceValues = $"{{\"EnglishValues\":{values},\"MetricValues\":{values}}}" });
        // Only RTU-1's row is expected, so this line with input source 2 and the curb line must
        // stay out of the CSV.
        var other = new OrderDetail { ProductDesc = Rooftop, Tag = "RAL-1", OrdQty = 1, Unit_Type = "Unit", UnitInputSourceId = 2 };
        var curb = new OrderDetail { ProductDesc = "RC-016", Tag = "Curb-1", OrdQty = 1, Unit_Type = "Curb", UnitInputSourceId = 1 };
        var scenario = new JobScenario { Name = "Base", ScenarioNbr = 1 };
        scenario.OrderDetails.AddRange([unit, other, curb]);
        var order = new OrderHeader { JobName = "Riverside School" };
        order.JobScenarios.Add(scenario);
        string csv = Path.Combine(Path.GetTempPath(), "eschedule.csv");
        // The path is fixed, so it is deleted first to keep an earlier run's file from passing the
        // check.
        File.Delete(csv);

        var vm = new ScheduleGenViewModel(order);
        Assert.Equal(new[] { "Model String", "Unit Tag", "Unit Quantity", "Site Altitude", "Refrigerant" }, vm.SelList);
        vm.ExportToExcel();

        Assert.Empty(h.Ui.Shown);
        // The model string column keeps only the part before ':', and every value is quoted.
        Assert.Equal(new[] { "Model String,Unit Tag,Unit Quantity,Site Altitude,Refrigerant", "\"RNA-016-C-0-3-FAA05-A0000\",\"RTU-1\",\"2\",\"1000\",\"R-454B\"" },
            File.ReadAllLines(csv));
    }
}
