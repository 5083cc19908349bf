/*
 * Exercises the Parsers helpers in three steps. First, typed parsing of text and DBNull with
 * fallbacks, plus bit-flag tests. Second, turning a typed list into a DataTable by reflection over
 * its properties. Third, filtering catalogue-style rows by the conditions they carry against a
 * ListingModelFeatureString, then folding the kept rows into a listing model.
 */
using System.Data;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Objects.Methods;
using Xunit;

namespace QUANOTO.Tests.EcatBase;

// 036 QUANOTO.Utility.Objects: Parsers.
public class UtilityObjectsTests
{
    [Fact]
    public void Parser_FallsBackToDefaultsOnNullDbNullAndBadText()
    {
        Assert.Equal(7, Parsers.Parser("7", 0));
        Assert.Equal(-1, Parsers.Parser(DBNull.Value, -1));
        // The one-argument form has no default to fall back on, so unparsable text yields null.
        Assert.Null(Parsers.Parser("x"));
        Assert.Equal(2.5m, Parsers.Parser("2.5", 0m));
        Assert.Equal(9m, Parsers.Parser(DBNull.Value, 9m));
        Assert.True(Parsers.Parser("1", false));
        Assert.True(Parsers.Parser("0", true));
        Assert.Equal("d", Parsers.Parser(DBNull.Value, "d"));
        Assert.Equal('z', Parsers.Parser("", 'z'));
        Assert.Equal(new DateTime(2024, 3, 1), Parsers.Parser("2024-03-01", DateTime.MinValue));
        // All bits of the second value must be set in the first: 0b110 & 0b101 is 0b100, not
        // 0b101, so the second check fails.
        Assert.True(Parsers.EnumContains(0b110, 0b100));
        Assert.False(Parsers.EnumContains(0b110, 0b101));
    }

    public class Row { public string Name { get; set; } public int Qty { get; set; } }

    [Fact]
    public void BuildDataTable_MakesOneColumnPerPropertyAndOneRowPerItem()
    {
        var table = Parsers.BuildDataTable(new List<Row> { new Row { Name = "a", Qty = 1 }, new Row { Name = "b", Qty = 2 } });
        Assert.Equal("Row", table.TableName);
        Assert.Equal(typeof(int), table.Columns["Qty"].DataType);
        // ItemArray follows property declaration order, Name then Qty, and rows follow list order,
        // so index 1 is the second item.
        Assert.Equal(new object[] { "b", 2 }, table.Rows[1].ItemArray);
    }

    [Fact]
    public void FilterOldFeatureConditions_KeepsMatchingRowsAndBuildsListingModel()
    {
        var fs = new ListingModelFeatureString("RN0103ABCDEFGHIJKLM");
        var dt = new DataTable();
        foreach (var c in new[] { "CatID", "Category", "Option", "Condition1", "Condition2" }) dt.Columns.Add(c);
        dt.Rows.Add("3", "PWR", "4", "GEN-RNRQ", "");
        dt.Rows.Add("1", "CFG", "B", "GEN-RQ", "");
        dt.Rows.Add("2", "CH1", "C", "", "PWR-3");
        dt.Rows.Add("x", "CH2", "D", "", "");

        var rows = Parsers.FilterOldFeatureConditions(fs, dt);
        // The CFG row, whose Condition1 is GEN-RQ, is the only one dropped; CH2 carries no
        // conditions and is kept although its CatID is not numeric.
        Assert.Equal(new[] { "PWR", "CH1", "CH2" }, rows.Select(r => (string)r["Category"]));

        var listing = Parsers.ToListingModelFeatureString(fs, dt);
        Assert.Equal(("4", "C", "D"), (listing.FeatureByName("PWR"), listing.FeatureByName("CH1"), listing.FeatureByName("CH2")));
        Assert.Null(Parsers.ToListingModelFeatureString(rows.Where(r => (string)r["CatID"] == "x").ToList()));
        Assert.Empty(Parsers.FilterOldFeatureConditions(fs, new DataTable()));
    }
}
