// Build step of QUANOTO.Platform.Services: MakeConversionTemplate OUTFILE writes the feature string
// conversion template that FeatureStringConversionService.AddWorkbook fills: a "Conversion" sheet
// (feature strings in A3/A5/A7/A9, buckets from row 12) and a "Data" sheet (conversion rows from
// row 2), with a stylesheet holding the two fonts and two cell formats the service refers to.
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: MakeConversionTemplate OUTFILE");
    return 1;
}

Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[0]))!);
// Written aside and moved into place, so two builds at once never share a half-made file.
var temp = args[0] + "." + Environment.ProcessId + ".tmp";
using (var doc = SpreadsheetDocument.Create(temp, SpreadsheetDocumentType.Workbook))
{
    var wb = doc.AddWorkbookPart();
    wb.Workbook = new Workbook(new Sheets());
    wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
        new Fonts(new Font(), new Font(new Bold())) { Count = 2 },
        new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
                  new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2 },
        new Borders(new Border()) { Count = 1 },
        new CellStyleFormats(new CellFormat()) { Count = 1 },
        new CellFormats(new CellFormat(), new CellFormat { FontId = 1, ApplyFont = true }) { Count = 2 },
        new CellStyles(new CellStyle { Name = "Normal", FormatId = 0, BuiltinId = 0 }) { Count = 1 });

    AddSheet(wb, 1, "Conversion", [
        ("A1", "Feature string conversion"), ("A2", "Input feature string"), ("A4", "Input feature string mask"),
        ("A6", "Converted feature string"), ("A8", "Converted feature string mask"),
        ("A11", "Input bucket"), ("B11", "Description"), ("C11", "Output bucket"), ("D11", "Output mask"), ("E11", "Description")]);
    AddSheet(wb, 2, "Data", [
        ("A1", "FsTypeInput"), ("B1", "FsTypeOutput"), ("C1", "Gen"), ("D1", "ConditionString"), ("E1", "Category"),
        ("F1", "Option"), ("G1", "OptionMask"), ("H1", "MatchType"), ("I1", "Notes")]);
}
File.Move(temp, args[0], true);
Console.WriteLine("MakeConversionTemplate: " + args[0]);
return 0;

static void AddSheet(WorkbookPart wb, uint id, string name, (string Ref, string Text)[] headings)
{
    var part = wb.AddNewPart<WorksheetPart>();
    var data = new SheetData();
    foreach (var row in headings.GroupBy(h => uint.Parse(h.Ref[1..])))
    {
        data.AppendChild(new Row(row.Select(h => new Cell { CellReference = h.Ref, DataType = CellValues.String, StyleIndex = 1, CellValue = new CellValue(h.Text) })) { RowIndex = row.Key });
    }
    part.Worksheet = new Worksheet(data);
    wb.Workbook.Sheets!.AppendChild(new Sheet { Id = wb.GetIdOfPart(part), SheetId = id, Name = name });
}
