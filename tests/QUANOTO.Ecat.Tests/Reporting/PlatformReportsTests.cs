/*
 * Runs a rooftop unit, a heat pump variant and a split pair through the performance engine and
 * renders their reports to PDF, then checks the text each page shows. RunUnit builds the values
 * the way the eCat view does, Reports hands them to ReportingService, and PageTexts with Collect
 * turns every page into one '|'-separated string. The tests compare those strings with values read
 * back from the same PerformanceValues, so a report and the engine must agree cell for cell.
 */
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Platform.Reporting;
using Xunit;

namespace QUANOTO.Ecat.Tests.Reporting;

/// <summary>The platform rating reports of a unit run through the performance engine, as the eCat reports ask for them.</summary>
public class PlatformReportsTests
{
    private const string Rooftop = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";

    // The unit run as the eCat performance view runs it: run, save the first offered supply fan while one is wanted and run again, then the
    // report values.
    private static (FeatureString Fs, PerformanceValues Values) RunUnit(string code = Rooftop)
    {
        // The operating conditions come from the feature string and config, and the same
        // conditions object is later passed to GetPerformanceValues, so the report sees the inputs
        // the run used.
        var fs = FeatureString.CreateInstance(code);
        var config = new PerformanceConfiguration();
        var oc = UnitManager.GetDefaultOperatingConditions(fs, config, 1000);
        var um = new UnitManager(fs, oc, config);
        um.RunPerformance();
        // A unit that still wants a fan would report without one, so the first offered supply fan
        // is saved and the performance is run again before output is read.
        if (um.HasFanToSelect())
        {
            var fan = um.SupplyFanAssembliesForSelection.First();
            um.SaveFan(fs, fan, 0, fan.ModuleID);
            um.RunPerformance();
        }
        var output = um.GetUnitOutputWithSummaryValues("RTU-1");
        // No second feature string is given, so the values describe a single unit under the tag
        // RTU-1.
        return (fs, new PerformanceValuesManager().GetPerformanceValues(output, fs, null, oc, "RTU-1", "", "1"));
    }

    // The text shown on each page, read from the page's content stream.
    private static List<string> PageTexts(byte[] pdf)
    {
        // Import mode opens the bytes read-only, which is all the text extraction needs.
        var doc = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import);
        // One string per page, in page order, so a test can pick a page by the title its text
        // starts with.
        return [.. doc.Pages.Cast<PdfPage>().Select(p => { var sb = new StringBuilder(); Collect(ContentReader.ReadContent(p), sb); return sb.ToString(); })];
    }

    private static void Collect(CSequence seq, StringBuilder sb)
    {
        foreach (var o in seq)
        {
            // Only the operands of the text-showing operators Tj and TJ are kept; TJ carries its
            // strings inside an array, which the CSequence branch walks. Each string gets a '|'
            // after it, so "Tag|RTU-1|" means two adjacent text runs.
            if (o is COperator op && op.OpCode.Name is "Tj" or "TJ") Collect(op.Operands, sb);
            else if (o is CString s) sb.Append(s.Value).Append('|');
            else if (o is CSequence q) Collect(q, sb);
        }
    }

    private static List<string> Reports(FeatureString fs, PerformanceValues values, bool isMetric, params ReportType[] types) => Reports(fs, null, values, isMetric, types);

    /// <summary>
    /// Tag2 is set only when a second unit is given, and a call naming no report types asks for the
    /// unit rating alone.
    /// </summary>
    private static List<string> Reports(FeatureString fs, FeatureString fs2, PerformanceValues values, bool isMetric, params ReportType[] types)
    {
        var result = new ReportingService(new ReportingRequest
        {
            Fs1 = fs, Fs2 = fs2, Tag1 = "RTU-1", Tag2 = fs2 is null ? null : "CU-1", EcatApplicationVersion = "1", PerformanceValues = values,
            SupplyFanData = null, ReturnFanData = null, ExhaustFanData = null, Types = types.Length > 0 ? [.. types] : [ReportType.UnitRating], IsMetric = isMetric,
            Job = new() { Name = "Riverside School", Number = "J-1001", ScenarioName = "Base", LastModifiedBy = "tester", LastModifiedDateTime = new DateTime(2026, 1, 2) },
            User = new() { Name = "tester", Role = ReportingUserRole.Engineer, DimensionTypes = DimensionTypes.NoDimensions },
        }).GetReports();
        // GetReports reports a failure through Exception rather than by throwing, so the test
        // checks it before reading Contents.
        Assert.Null(result.Exception);
        return PageTexts(result.Contents);
    }

    [Fact]
    public void GetReports_UnitRatingOfARunUnit_HoldsItsComputedValues_AndAMetricRequestAppendsAnImperialCopy()
    {
        var (fs, values) = RunUnit();
        // Labels off makes GetValue return bare numbers that double.Parse accepts and that match
        // the report cells exactly.
        values.IncludeUnitLabels = false;
        string mca = values.GetValue(ReportDictionaryNameplate.MinimumCircuitAmpacity), mop = values.GetValue(ReportDictionaryNameplate.MaximumOvercurrentProtection);
        Assert.True(double.Parse(mca) > 0 && double.Parse(mop) >= double.Parse(mca));

        var imperial = Reports(fs, values, false);
        var metric = Reports(fs, values, true);

        // A metric request yields the metric pages followed by an imperial copy, so it has exactly
        // twice the pages of the imperial request.
        Assert.Equal(2 * imperial.Count, metric.Count);
        var rating = Assert.Single(imperial, t => t.StartsWith("Unit Rating|"));
        Assert.Contains($"Tag|RTU-1|Feature String|{Rooftop}|", rating);
        Assert.Contains($"|MCA|{mca}|MOP|{mop}|", rating);
        var metricRatings = metric.Where(t => t.StartsWith("Unit Rating|")).ToList();
        // The second Unit Rating page of the metric output is the imperial copy and must match the
        // imperial report text; the first, in metric units, must differ.
        Assert.Equal(rating, metricRatings[1]);
        Assert.NotEqual(rating, metricRatings[0]);
    }

    [Fact]
    public void GetReports_UnitRatingShowsTheEngineCapacitiesAndCompressors_AndTheA2LPageItsNotes()
    {
        var (fs, values) = RunUnit();
        // Labels stay on here, so the capacity is compared with its unit text, while the
        // compressor amperage is read without its label.
        values.IncludeUnitLabels = true;
        string total = values.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross);
        string rla = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1RunLoadAmperage);

        var pages = Reports(fs, values, false, ReportType.UnitRating, ReportType.A2LRequirements);

        var rating = Assert.Single(pages, t => t.StartsWith("Unit Rating|"));
        // The gross total capacity appears in two adjacent cells of the rating.
        Assert.Contains($"Total Capacity|{total}|{total}|", rating);
        // The electrical table runs on to the rating's next page.
        Assert.Contains($"Compressor|1|1|460|3|3500|{rla}|", string.Concat(pages.TakeWhile(t => !t.StartsWith("A2L"))));
        var a2l = Assert.Single(pages, t => t.Contains("Minimum Circulation Airflow and Room Area"));
        // The engine's notes, read under the report's subtitle names (its height titles head the table).
        Assert.Contains("Minimum heating airflow is", a2l);
        Assert.StartsWith("A2L Requirements|Unit|Minimum Circulation Airflow and Room Area|", a2l);
    }

    [Fact]
    public void GetReports_SplitPair_RendersWithEachUnitsChargeAndNameplate()
    {
        // The air handler and condensing unit codes are run as one pair by the two-feature-string
        // UnitManager, with no fan selection step.
        FeatureString ah = FeatureString.CreateInstance("RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B");
        FeatureString cu = FeatureString.CreateInstance("CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B");
        var config = new PerformanceConfiguration();
        var oc = UnitManager.GetDefaultOperatingConditions(ah, config, 0);
        var um = new UnitManager(ah, cu, oc, config);
        um.RunPerformance();
        var values = new PerformanceValuesManager().GetPerformanceValues(um.GetUnitOutputWithSummaryValues("RTU-1", "CU-1"), ah, cu, oc, "RTU-1", "CU-1", "1");
        values.IncludeUnitLabels = false;
        string mca = values.GetValue(ReportDictionaryNameplate.MinimumCircuitAmpacity), cuMca = values.GetValue(ReportDictionaryNameplateSecondary.MinimumCircuitAmpacity);
        // Each unit's charge under its own key: the air handler's first circuit, the condensing unit's secondary.
        Assert.True(double.Parse(values.GetValue(ReportDictionaryNameplate.RefrigerantChargeSecondary)) > double.Parse(values.GetValue(ReportDictionaryNameplate.RefrigerantCharge)));

        // All pages are joined so the checks still pass when a table spans a page break.
        var rating = string.Concat(Reports(ah, cu, values, false));
        Assert.Contains("|Split System Rating|", rating);
        // Each unit's power point shows its own MCA, read from the primary and secondary nameplate
        // keys.
        Assert.Contains($"Air Handler Power Point 1|Rating|460/3/60|FLA|8|MCA|{mca}|", rating);
        Assert.Contains($"Condensing Unit Power Point 1|Rating|460/3/60|FLA|23|MCA|{cuMca}|", rating);
    }

    [Fact]
    public void GetReports_HeatPump_ListsItsAhriRatingAndHeatPumpTable_AndGetsTheUnitSheet()
    {
        // The rooftop code with one segment swapped is run through the same RunUnit path.
        string code = Rooftop.Replace("-FAA05-A0000:", "-FJA05-00000:");
        var (fs, values) = RunUnit(code);
        values.IncludeUnitLabels = false;
        // The fourth entry of the COP list is the value expected in the row that the pattern below
        // anchors.
        string cop47 = values.GetListValue(ReportDictionaryHeatPumpTable.Cop)[3];

        var pages = Reports(fs, values, false, ReportType.UnitRating, ReportType.HeatPumpTable);

        Assert.Contains("|AHRI Listing|Listed For|USA / Canada|Listing Model|RN-016-3|", Assert.Single(pages, t => t.StartsWith("Unit Rating|")));
        var table = Assert.Single(pages, t => t.StartsWith("Heat Pump Table|"));
        // The row must start with the four fixed values, then hold any four numeric cells, then
        // that COP.
        Assert.Matches($@"\|47\.0\|42\.6\|70\.0\|60\.0\|[0-9.]+\|[0-9.]+\|[0-9.]+\|[0-9.]+\|{cop47}\|", table);
        // The drawing service gives this unit a unit sheet followed by corner weights.
        Assert.Equal([DrawingTypes.Unit, DrawingTypes.CornerWeights], QUANOTO.Platform.Drawing.DrawingService.GetDrawings(fs, QUANOTO.Platform.Drawing.DrawingService.GetDefaultDimensionTypes(), null).Drawings.Select(d => d.DrawingType));
    }
}
