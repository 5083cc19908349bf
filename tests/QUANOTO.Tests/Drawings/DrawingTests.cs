/*
 * Checks the drawing services on the shipped drawing databases and performance rows.
 * DrawingService builds a package of sheets for a feature string, and its AsPdf variants return
 * those sheets merged into one PDF, whose pages are counted with PdfSharp. Sheet contents are
 * decoded as UTF-8 text so that labels can be searched for. Other tests cover the dimension and
 * weight services, catalogue and accessory lookups, rating certificates, PdfService merging and
 * the exception raised for a feature string with no drawing rows.
 */
using System.IO;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Drawing;
using Xunit;

namespace QUANOTO.Tests.Drawings;

/// <summary>Jobs of the unit drawings, on the shipped drawing databases and performance rows.</summary>
public class DrawingTests
{
    private const string Rooftop = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    /// <summary>
    /// This differs from Rooftop only in its fifth section and is paired with CondensingUnit as the
    /// split system's indoor unit.
    /// </summary>
    private const string AirHandler = "RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    private const string CondensingUnit = "CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B";

    private static FeatureString Fs(string code) => FeatureString.CreateInstance(code);
    private static int Pages(byte[] pdf) => PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import).PageCount;
    private static string Text(byte[] contents) => Encoding.UTF8.GetString(contents);

    [Fact]
    public void GetDrawings_Rooftop_UnitSheetAndCornerWeightsFilledIn_PdfHoldsBoth()
    {
        var package = DrawingService.GetDrawings(Fs(Rooftop), DrawingService.GetDefaultDimensionTypes(), null);

        // The rooftop gives exactly two sheets, the unit sheet first and the corner weights
        // second.
        Assert.Equal([DrawingTypes.Unit, DrawingTypes.CornerWeights], package.Drawings.Select(d => d.DrawingType));
        var unit = Text(package.Drawings[0].Contents);
        Assert.Contains("DIMENSION", unit);
        Assert.Contains("ALL DIMENSIONS IN INCHES", unit);
        var weights = Text(package.Drawings[1].Contents);
        Assert.Contains("1500 lbs", weights);              // TOTALWEIGHTNUMBER: shipping weight
        // No unfilled FRONTRIGHT label may remain on the weights sheet.
        Assert.DoesNotContain("FRONTRIGHT", weights);
        Assert.True(package.Drawings[1].IsLandscape);       // kept when the weights sheet is rebuilt

        var pdf = DrawingService.GetDrawingsAsPdf(Fs(Rooftop), DrawingService.GetDefaultDimensionTypes(), null);
        // The PDF variant returns one file that holds both sheets as two pages.
        var file = Assert.Single(pdf.Drawings);
        Assert.True(file.IsPdf);
        Assert.Equal(2, Pages(file.Contents));
    }

    [Fact]
    public void SplitSystem_HoldsBothUnitsAndThePipingSchematic_PdfHoldsTheirPages()
    {
        var package = DrawingService.GetSplitSystemDrawings(Fs(AirHandler), Fs(CondensingUnit), DrawingService.GetDefaultDimensionTypes(), SplitSystemSuctionLineFlow.Down);

        // The package order is the air handler's unit and weights sheets, then the condensing
        // unit's sheet, then the piping schematic, which shows the chosen suction flow.
        Assert.Equal([DrawingTypes.Unit, DrawingTypes.CornerWeights, DrawingTypes.Unit, DrawingTypes.PipingSchematic], package.Drawings.Select(d => d.DrawingType));
        Assert.Contains("CF-002", Text(package.Drawings[2].Contents));
        Assert.Contains("SUCTION LINE FLOWS DOWN", Text(package.Drawings[3].Contents));
        Assert.True(package.WeightsCondensingUnit.ShippingWeight > 0);

        var pdf = Assert.Single(DrawingService.GetSplitSystemDrawingsAsPdf(Fs(AirHandler), Fs(CondensingUnit), DrawingService.GetDefaultDimensionTypes(), SplitSystemSuctionLineFlow.Down).Drawings);
        Assert.Equal(4, Pages(pdf.Contents));
    }

    [Fact]
    public void UnitDimensions_WaterSourceHeatPump_ReadsItsSizesRow()
    {
        var ud = UnitDimensionsService.GetUnitDimensions(Fs("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000"));
        Assert.Equal((44.0, 21.0, 21.0), (ud.Length_in, ud.Width_in, ud.Height_in));
        // Sizes 024 and 036 read different rows: length 44 against 52 inches.
        Assert.Equal(52.0, UnitDimensionsService.GetUnitDimensions(Fs("WHA-036-C-0-1-1-000-00:00-0A-00-00-B0000-00000")).Length_in);
    }

    [Fact]
    public void CatalogueAndAccessoryDrawings_ByIdAndPartNumber_AsDxfAndPdf_UnknownGivesNull()
    {
        // These lookups may return null, hence the null-forgiving operators; unknown IDs or part
        // numbers give null rather than throwing.
        Assert.Contains("RN-016 ROOFTOP UNIT", Text(DrawingService.GetUnitCatalogDrawingById(1)!.Contents));
        Assert.Contains("ROOF CURB RC-016", Text(DrawingService.GetAccessoryDrawingByPartNumber("RC-016")!.Contents));
        Assert.Equal(1, Pages(DrawingService.GetUnitCatalogDrawingByIdAsPdf(2)!.Contents));
        Assert.Equal(1, Pages(DrawingService.GetAccessoryDrawingByPartNumberAsPdf("RC-016")!.Contents));

        Assert.Null(DrawingService.GetUnitCatalogDrawingById(99));
        Assert.Null(DrawingService.GetAccessoryDrawingByPartNumberAsPdf("NO-SUCH-PART"));
    }

    [Fact]
    public void RatingCertificates_WindAndLiveLoad_ArePdfs_NoneForAUnitWithoutOne()
    {
        var wind = DrawingService.GetWindRatingCertificate(Fs(Rooftop), false)!;
        var live = DrawingService.GetLiveLoadRatingCertificate(Fs(Rooftop), false)!;
        Assert.Equal(DrawingTypes.WindRatingCertificate, wind.DrawingType);
        Assert.Equal(DrawingTypes.LiveLoadRatingCertificate, live.DrawingType);
        Assert.Equal(1, Pages(wind.Contents));
        // A condensing unit has no wind certificate, so null is returned.
        Assert.Null(DrawingService.GetWindRatingCertificate(Fs(CondensingUnit), false));
    }

    [Fact]
    public void UnitDimensionsAndCornerWeights_ComputedFromTheDatabase()
    {
        var dims = UnitDimensionsService.GetUnitDimensions(Fs(Rooftop));
        Assert.Equal((180.0, 84.0, 56.0), (dims.Length_in, dims.Width_in, dims.Height_in));

        var w = WeightService.GetUnitWeights(Fs(Rooftop), new PerformanceDAO());
        Assert.Equal(1500, w.ShippingWeight, 6);          // cabinet + coil; condensate is operating only
        Assert.Equal(1520, w.OperatingWeight, 6);
        Assert.Equal(79.5, w.Cg.X);                       // 120800 / 1520 = 79.47, rounded to the half inch
        Assert.Equal(42, w.Cg.Y);
        // The four corner weights add up to the operating weight when compared to zero decimal
        // places.
        Assert.Equal(w.OperatingWeight, w.Corner1Weight + w.Corner2Weight + w.Corner3Weight + w.Corner4Weight, 0);
        Assert.True(w.Corner1Weight > w.Corner3Weight);   // the CG lies towards the X = 0 end
    }

    [Fact]
    public void CombinePdfs_MergesPagesInOrder_SkipsNonPdfAndEmpty()
    {
        var a = DrawingService.GetWindRatingCertificate(Fs(Rooftop), false)!.Contents;
        var b = DrawingService.GetLiveLoadRatingCertificate(Fs(Rooftop), false)!.Contents;
        // Of the four inputs only the two PDFs add pages: the DXF file is skipped and so is the
        // null entry.
        var merged = PdfService.CombinePdfs(new PlatformFile(PlatformFileType.Pdf, a), new PlatformFile(PlatformFileType.Pdf, b),
            new PlatformFile(PlatformFileType.DXF, Encoding.UTF8.GetBytes("0\nEOF\n")), null!);
        Assert.Equal(2, Pages(merged.Contents));
        // Input with no PDF at all gives null rather than an empty document.
        Assert.Null(PdfService.CombinePdfs(new PlatformFile(PlatformFileType.DXF, [1])));
    }

    /// <summary>
    /// A size with no drawing-method, weight or unit-block rows must surface as a
    /// PlatformException.
    /// </summary>
    [Fact]
    public void FeatureStringWithNoDrawingRows_IsAnsweredWithTheDataException()
    {
        // A condensing unit of another size has no drawing-method, weight or unit-block rows.
        Assert.ThrowsAny<PlatformException>(() => DrawingService.GetDrawings(Fs(CondensingUnit.Replace("-002-", "-003-")), DrawingService.GetDefaultDimensionTypes(), null));
    }

    [Fact]
    public void DrawingPdf_Rooftop_DimensionLinesShowTheirLengths()
    {
        var pdf = Assert.Single(DrawingService.GetDrawingsAsPdf(Fs(Rooftop), DrawingService.GetDefaultDimensionTypes(), null).Drawings);
        var page = PdfReader.Open(new MemoryStream(pdf.Contents), PdfDocumentOpenMode.Import).Pages[0];
        var shown = new List<string>();
        // Walks the page content in order and descends into nested sequences, gathering the string
        // operands of each Tj text operator.
        void Collect(PdfSharp.Pdf.Content.Objects.CSequence seq)
        {
            foreach (var o in seq)
                if (o is PdfSharp.Pdf.Content.Objects.COperator { OpCode.Name: "Tj" } op) shown.AddRange(op.Operands.OfType<PdfSharp.Pdf.Content.Objects.CString>().Select(c => c.Value));
                else if (o is PdfSharp.Pdf.Content.Objects.CSequence q) Collect(q);
        }
        Collect(PdfSharp.Pdf.Content.ContentReader.ReadContent(page));

        // length and width on the plan, height on the elevation (inches)
        Assert.Equal(["180", "84", "56"], shown.Take(3));
    }
}
