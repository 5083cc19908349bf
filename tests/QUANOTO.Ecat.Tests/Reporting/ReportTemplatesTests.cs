/*
 * Loads every shipped report layout from its XML template and checks that each one declares the
 * odsModel object data source the reports bind their model to. A second test renders the
 * electrical sub-report for a filled model to PDF through Telerik's ReportProcessor and checks it
 * renders without errors.
 */
using QUANOTO.Platform.Reporting;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Xunit;

namespace QUANOTO.Ecat.Tests.Reporting;

/// <summary>The shipped report layouts: each loads with its model data source, and a sub-report renders its model to PDF.</summary>
public class ReportTemplatesTests
{
    [Theory]
    [InlineData(UnitRatingReport.Template)]
    [InlineData(BlowerRatingReport.Template)]
    [InlineData(ElectricalRatingSubReport.Template)]
    [InlineData(EnergyRecoveryRatingReport.Template)]
    [InlineData(HeatPumpTableReport.Template)]
    [InlineData(SplitSystemLineSizingReport.Template)]
    [InlineData(A2LRequirementsReport.Template)]
    [InlineData(FeatureStringSubReport.Template)]
    public void Template_LoadsWithTheModelDataSource(string template)
    {
        var report = Templates.LoadFromXml(template);

        // A template that loads but lacks the odsModel source would never receive its model.
        Assert.True(report.GetObjectDataSources().ContainsKey("odsModel"));
    }

    [Fact]
    public void ElectricalSubReport_RendersTheRatingToPdf()
    {
        var model = new ElectricalRatingModel { Title = "Power Point 1", Rating = "460/3/60", FLA = "38.2", MCA = "42.0", MOP = "50", LineItems = [] };

        // The "pdf" format name picks the renderer; null passes no device info.
        var result = new ReportProcessor().RenderReport("pdf", ElectricalRatingSubReport.CreateReportSource(model), null);

        Assert.Empty(result.Errors);
        // Every PDF file begins with the ASCII bytes %PDF, so the first four bytes show a real
        // document came back.
        Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(result.DocumentBytes, 0, 4));
    }
}
