using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Services;
using Xunit;
using static QUANOTO.Tests.PerformanceDb.PerformanceDbTests;

namespace QUANOTO.Tests.PerformanceDb;

/// <summary>Performance database jobs: nameplates, feature string conversion, unit builder data.</summary>
public class PerformanceServicesTests
{
    private static FeatureString Fs(string code) => FeatureString.CreateInstance(code);

    [Fact]
    public void Nameplate_RooftopFromRows_FullLoadMinimumCircuitAndOvercurrentAmps()
    {
        var fs = Fs(Rooftop);
        var np = Assert.Single(NameplateService.GetNameplates(fs, new PerformanceDAO()));

        // Compressor 19.2 RLA (11.2 kW, x1.25), supply fan 7.6 (largest motor, x1.25), condenser fans 2 x 1.8,
        // transformer 230 W / 460 V, electric heat 85.6 A in heating only.
        Assert.Equal(NameplatePowerPoint.Point1, np.Nameplate.PowerPoint);
        Assert.Equal(38, np.Cooling.MCA);
        Assert.Equal(117, np.Nameplate.FullLoadAmperage);
        Assert.Equal(123, np.Nameplate.MinimumCircuitAmpacity);
        Assert.Equal(125, np.Nameplate.MaximumOvercurrentProtection);   // 126 A rounds down to a device rating
        Assert.Equal(0.5, np.Nameplate.LineItems.Single(i => i.Type == NameplateLineItemType.TransformerMotor).FullLoadAmperage!.Value, 3);
        Assert.Equal("R-454B", np.Nameplate.Refrigerant_Name);
        Assert.Equal("1.0", np.Nameplate.DatabaseVersion);

        var web = NameplateService.GetNameplatesForWeb(fs, NameplateService.GetNameplateData(fs, new PerformanceDAO())!);
        Assert.Null(web.Exception);
        Assert.Equal(123, Assert.Single(web.Calculations!).Nameplate.MinimumCircuitAmpacity);
        Assert.IsType<ArgumentNullException>(NameplateService.GetNameplatesForWeb(fs, (NameplateDataResult)null!).Exception);
        // A rooftop variant the database holds no power-point row for (A2 = B): the data error comes back in the result.
        Assert.NotNull(new PerformanceDataService(Fs(Rooftop.Replace("-FAA05-", "-FBA05-")), new PerformanceDAO()).GetNameplateData().Exception);
    }

    [Fact]
    public void Nameplate_AlternateMop_RoundedDownBelowMca_RaisedAboveIt()
    {
        // Fan 20 A, compressor 44.4 A: MCA 80.5 (81), MOP 89.4 rounds down to 80, below the MCA.
        List<NameplateLineItem> items =
        [
            new() { Type = NameplateLineItemType.SupplyFanMotor, Quantity = 1, FullLoadAmperage = 20 },
            new() { Type = NameplateLineItemType.CompressorRLA, Quantity = 1, RunLoadAmperage = 44.4, Power_kW = 10 },
        ];
        var np = NameplateService.GetNameplateFromNameplateLineItems(Fs(Rooftop), items, NameplatePowerPoint.Point1, MopCalculationMethod.Alternate).Nameplate;

        Assert.Equal(81, np.MinimumCircuitAmpacity);
        Assert.Equal(90, np.MaximumOvercurrentProtection);
    }

    [Fact]
    public void Conversion_RooftopToFs45_ConvertedCodeAndWorkbook()
    {
        var fs = Fs(Rooftop.Replace(":01-", ":0A-"));   // vertical discharge (F2 = A)
        var data = FeatureStringConversionService.GetData(fs, new PerformanceDAO(), FeatureStringType.Rooftop2Unit);
        var result = FeatureStringConversionService.ConvertFeatureString(fs, data, FeatureStringType.Rooftop2Unit)!;
        Assert.Null(result.Exception);

        // Buckets: A = A1..A4, B = B1..B3; categories no row writes are "?".
        Assert.EndsWith("-A-A2??", result.OutputBuckets[1].Name);
        Assert.EndsWith("-B-4??", result.OutputBuckets[2].Name);
        Assert.Contains("*", result.ConvertedFeatureStringMask);                   // approximate match
        Assert.Equal(Rooftop.Replace(":01-0000D", ":0A-0000!"), result.InputFeatureStringMask);   // F3E not mapped

        FeatureStringConversionService.AddWorkbook(result);
        using var doc = SpreadsheetDocument.Open(new MemoryStream(Convert.FromBase64String(result.Workbook)), false);
        string Cell(string sheet, string cell)
        {
            var id = doc.WorkbookPart!.Workbook.Descendants<Sheet>().Single(s => s.Name == sheet).Id!;
            var ws = ((WorksheetPart)doc.WorkbookPart.GetPartById(id)).Worksheet;
            return ws.Descendants<Cell>().Single(c => c.CellReference == cell).CellValue!.Text;
        }
        Assert.Equal(result.ConvertedFeatureString, Cell("Conversion", "A7"));
        Assert.Equal("BASE BILL", Cell("Conversion", "E12"));
        Assert.Equal("Electric heat, nearest size", Cell("Data", "I4"));
        // Rows A3..A9 go before the template's row 11: sheet rows must stay in index order, or the file is corrupt.
        var rows = ((WorksheetPart)doc.WorkbookPart!.GetPartById(doc.WorkbookPart.Workbook.Descendants<Sheet>().Single(s => s.Name == "Conversion").Id!)).Worksheet.Descendants<Row>().Select(r => r.RowIndex!.Value).ToList();
        Assert.Equal(rows.Order(), rows);

        // Horizontal discharge (F2 = 1) is not converted: the input comes back as is.
        var horizontal = FeatureStringConversionService.ConvertFeatureString(Fs(Rooftop), data, FeatureStringType.Rooftop2Unit)!;
        Assert.Equal(Rooftop, horizontal.ConvertedFeatureString);
        Assert.Null(FeatureStringConversionService.ConvertFeatureString(Fs(CondensingUnit), data, FeatureStringType.Rooftop2Unit));
    }

    [Fact]
    public void UnitBuilderData_RooftopAndSplitPair_WhatTheEngineReads()
    {
        var rtu = PerformanceDataService.GetUnitBuilderData(Fs(Rooftop), new PerformanceDAO());
        Assert.Equal("ZX15", Assert.Single(rtu.Systems!).CompressorModel);
        Assert.Equal("EH-20", Assert.Single(rtu.HeaterMasters_Main!).Model);
        Assert.Single(rtu.Filters!);
        Assert.Equal(4, rtu.ValidationsPreFs1!.Count);
        Assert.Equal(480, rtu.Constants![ConstantName.MaxRefCharge]);

        var split = PerformanceDataService.GetUnitBuilderData(Fs(AirHandler), Fs(CondensingUnit), new PerformanceDAO());
        Assert.Equal("COND-CF002", Assert.Single(split.Systems!).OutdoorHeatExchangerData.FinTube.Model);
        Assert.Single(split.ValidationsPreFs2!);
    }
}
