using System.IO;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Drawing;
using Xunit;

namespace QUANOTO.Tests.Drawings;

/// <summary>The CF-002 unit sheet is drawn at the size of its dimension rows.</summary>
public class CondensingUnitSheetTests
{
    [Fact]
    public void DrawingPdf_Cf002_ShowsItsLengthWidthAndHeight()
    {
        var fs = FeatureString.CreateInstance("CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B");
        var pdf = Assert.Single(DrawingService.GetDrawingsAsPdf(fs, DrawingService.GetDefaultDimensionTypes(), null).Drawings);
        var shown = new List<string>();
        void Collect(CSequence seq)
        {
            foreach (var o in seq)
                if (o is COperator { OpCode.Name: "Tj" } op) shown.AddRange(op.Operands.OfType<CString>().Select(c => c.Value));
                else if (o is CSequence q) Collect(q);
        }
        Collect(ContentReader.ReadContent(PdfReader.Open(new MemoryStream(pdf.Contents), PdfDocumentOpenMode.Import).Pages[0]));

        // length and width on the plan, height on the elevation: the unit's dimension row, 60 x 36 x 40 in
        var ud = UnitDimensionsService.GetUnitDimensions(fs);
        Assert.Equal([$"{ud.Length_in}", $"{ud.Width_in}", $"{ud.Height_in}"], shown.Take(3));
    }
}
