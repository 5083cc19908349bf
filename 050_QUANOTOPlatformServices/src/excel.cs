/*
 * Wraps an OpenXML spreadsheet held in a memory stream so callers can reach sheets by name, rows
 * by number and cells by A1-style reference, creating missing rows and cells in sorted position.
 * ExcelWorkbook opens the package for editing and caches stylesheet parts; its indexer yields
 * ExcelWorksheet, whose indexers yield ExcelRow and ExcelCell, each keeping a link back to its
 * parent. ExcelCell.Value chooses a cell data type from the text it is given. Save has to be the
 * last call, since it disposes the package before copying the stream out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Stream = System.IO.MemoryStream;

namespace QUANOTO.Platform.Services {
  internal class ExcelWorkbook {
    internal readonly Stream Stream;
    internal readonly SpreadsheetDocument Doc;
    internal readonly Workbook Workbook;
    internal readonly Stylesheet Stylesheet;
    internal readonly Fills Fills;
    internal readonly CellFormats CellFormats;
    internal readonly Fonts Fonts;

    /// <summary>
    /// Opens the package for editing, and expects the workbook to already have a styles part,
    /// because its stylesheet is read without a null check.
    /// </summary>
    internal ExcelWorkbook(Stream stream) {
      Stream = stream;
      Doc = SpreadsheetDocument.Open(stream, true);
      Workbook = Doc.WorkbookPart.Workbook;

      var styles = Doc.WorkbookPart.WorkbookStylesPart;
      Stylesheet = styles.Stylesheet;
      Fills = Stylesheet.Fills;
      CellFormats = Stylesheet.CellFormats;
      Fonts = Stylesheet.Fonts;
    }

    internal byte[] Save() {
      // Saves the workbook part, then the package, and closes the package so the stream holds the
      // edits before it is copied out.
      Workbook.Save();
      Doc.Save();
      Doc.Dispose();
      return Stream.ToArray();
    }

    internal ExcelWorksheet this[string name] {
      get {
        // Sheet names compare case-sensitively and the first match wins; its relationship id then
        // leads to the worksheet part.
        string id = Workbook.Descendants<Sheet>().FirstOrDefault(s => (string)s.Name == name)?.Id;
        if (id == null) {
          throw new KeyNotFoundException($"'{name}' was not present in the worksheets");
        }
        return new ExcelWorksheet((Workbook.WorkbookPart.GetPartById(id) as WorksheetPart).Worksheet, this);
      }
    }
  }

  internal class ExcelWorksheet {
    internal readonly Worksheet Worksheet;
    internal readonly ExcelWorkbook Parent;

    internal ExcelWorksheet(Worksheet ws, ExcelWorkbook parent) {
      Worksheet = ws;
      Parent = parent;
    }

    internal ExcelRow this[int index] {
      get {
        var data = Worksheet.GetFirstChild<SheetData>();
        // Takes the last row with a matching index; a missing row is inserted before the first row
        // with a higher index, or appended at the end of the sheet data.
        var row = data.Elements<Row>().ToList().LastOrDefault(r => r.RowIndex == index);
        if (row == null) {
          // A created row starts with no cells; cells are added later by the worksheet's string
          // indexer.
          row = new Row() { RowIndex = (uint)index };
          var nextRow = data.Elements<Row>().FirstOrDefault(r => r.RowIndex > index);
          if (nextRow != null) {
            data.InsertBefore(row, nextRow);
          } else {
            data.AppendChild(row);
          }
        }

        return new ExcelRow(row, this);
      }
    }

    /// <summary>
    /// Shorter column names sort first, and names of equal length compare ordinally after
    /// upper-casing. For example, "B" against "AA" gives -1 because 1 &lt; 2, while "ab" and "AB"
    /// compare equal.
    /// </summary>
    private static int CompareColumns(string a, string b) {
      a = a.ToUpperInvariant();
      b = b.ToUpperInvariant();
      return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
    }

    internal ExcelCell this[string cell] {
      get {
        // Splits a reference such as "C12" into ("C", 12), and the row is fetched or created
        // first.
        var (column, rowIndex) = ExcelCell.ParseCellName(cell);

        var row = this[rowIndex];
        // The whole reference is matched case-insensitively, so "c12" finds an existing "C12".
        var excelCell = row.Cells.FirstOrDefault(c => string.Compare(c.Reference, cell, true) == 0);
        if (excelCell == null) {
          // New cells start empty and typed as string, with style index 1. Format on such a cell
          // therefore reads the second entry of CellFormats.
          var c = new Cell {
            CellReference = cell,
            CellValue = new CellValue(),
            DataType = CellValues.String,
            StyleIndex = 1U
          };
          // The cell is inserted before the first existing cell with a later column, so the row
          // stays in column order.
          var nextCell = row.Row.Elements<Cell>().FirstOrDefault(x => x.CellReference != null
            && CompareColumns(ExcelCell.ParseCellName(x.CellReference.Value).Item1, column) > 0);
          if (nextCell != null) {
            row.Row.InsertBefore(c, nextCell);
          } else {
            row.Row.AppendChild(c);
          }

          excelCell = new ExcelCell(c, this);
        }

        return excelCell;
      }
    }
  }

  internal class ExcelRow {
    internal readonly Row Row;
    internal readonly ExcelWorksheet Parent;
    internal Worksheet Worksheet => Parent.Worksheet;

    internal ExcelRow(Row row, ExcelWorksheet parent) {
      Row = row;
      Parent = parent;
    }

    /// <summary>
    /// Builds a new wrapper list on each call. The wrappers share the underlying Cell elements, but
    /// adding to or removing from the list leaves the row unchanged.
    /// </summary>
    internal List<ExcelCell> Cells => Row.Elements<Cell>().Select(c => new ExcelCell(c, Parent)).ToList();

    internal ExcelCell this[string column] {
      get {
        // The argument is compared case-insensitively with each cell's whole reference, such as
        // "B3", not only a column. Nothing is created here, so a miss throws.
        var cell = Cells.FirstOrDefault(c => string.Compare(c.Reference, column, true) == 0);
        
        if (cell == null) {
          throw new IndexOutOfRangeException($"{column} was not found in the worksheet row");
        }

        return cell;
      }
    }
  }

  internal class ExcelCell {
    internal readonly Cell Cell;
    internal readonly ExcelWorksheet Parent;

    internal string Reference {
      get => Cell.CellReference?.Value;
      set {
        // A cell with no reference gets one created before the value is set.
        if (Cell.CellReference == null) Cell.CellReference = new StringValue();
        Cell.CellReference.Value = value;
      }
    }

    internal string Value {
      get => Cell.CellValue?.Text;
      set {
        if (Cell.CellValue == null) Cell.CellValue = new CellValue();
        Cell.CellValue.Text = value;

        // The order of the checks decides the type: "1" becomes a number, "true" becomes a
        // boolean, and only text that fails both is tried as a date. Numbers parse with the
        // invariant culture; dates parse with the current culture and are stored as ISO 8601 text,
        // booleans as 1 or 0.
        if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _)
            || decimal.TryParse(value, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _)) {
          Cell.DataType = CellValues.Number;
        } else if (bool.TryParse(value, out var flag)) {
          Cell.CellValue.Text = flag ? "1" : "0";
          Cell.DataType = CellValues.Boolean;
        } else if (DateTime.TryParse(value, out var date)) {
          Cell.CellValue.Text = date.ToString("s", CultureInfo.InvariantCulture);
          Cell.DataType = CellValues.Date;
        } else {
          Cell.DataType = CellValues.String;
        }
      }
    }

    internal CellValues Type {
      get => Cell.DataType;
      set { Cell.DataType = value; }
    }

    internal CellFormat Format {
      get {
        // A cell without a style index uses format 0. An index past the end of CellFormats throws
        // from ElementAt.
        var styleIndex = Cell.StyleIndex?.Value ?? 0U;
        return Parent.Parent.CellFormats.ElementAt((int)styleIndex) as CellFormat;
      }
    }

    internal uint StyleIndex {
      get { return Cell.StyleIndex?.Value ?? 0U; }
      set { Cell.StyleIndex = value; }
    }

    internal ExcelCell(Cell cell, ExcelWorksheet parent) {
      Cell = cell;
      Parent = parent;
    }

    /// <summary>
    /// Every character before the first digit becomes the column, kept in its original case, and
    /// the rest must parse as a positive int. For example, "AB12" gives ("AB", 12). "AB" leaves an
    /// empty rest and "A1B" leaves "1B", so both fail int.Parse and are rethrown with the text.
    /// "A0" passes parsing but is rejected as a row index.
    /// </summary>
    internal static (string, int) ParseCellName(string cell) {
      if (cell.Contains(':')) {
        throw new NotSupportedException("This method does not parsing ranges");
      }

      // Only the ASCII digits 0 to 9 end the column part.
      const string NumStr = "0123456789";

      var col = new System.Text.StringBuilder(cell.Length);

      int i;
      for (i = 0; i < cell.Length; i++) {
        char c = cell[i];
        if (NumStr.Contains(c)) {
          break;
        }

        col.Append(c);
      }

      string column = col.ToString();
      int index;
      try {
        index = int.Parse(cell[i..]);
      } catch (Exception ex) {
        throw new Exception($"Unable to parse {cell[i..]} as a row index", ex);
      }

      if (index <= 0) {
        throw new ArgumentException($"Received invalid row index: ({index} [{cell}])");
      }

      return (column, index);
    }
  }
}
