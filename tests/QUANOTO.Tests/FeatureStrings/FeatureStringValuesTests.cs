using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using Xunit;

namespace QUANOTO.Tests.FeatureStrings;

/// <summary>The chosen option per category kept in step with the code, and option prices.</summary>
public class FeatureStringValuesTests
{
    private const string Code = "CB-A-012-3-BA:C000000";

    private static FeatureOption Opt(string cat, string code, string condition = "", string fallback = null) =>
        new(code, "CB", cat, code, cat + " " + code, "1", conditionString: condition,
            fallbackOptions: fallback == null ? null : new List<KeyValuePair<string, string>> { new("", fallback) });

    /// <summary>A FeatureString16 catalogue: F1 "A", "C" need A1-B, "D" needs A1-A; "C" falls back to D, then 0.</summary>
    private static FeatureStringInfo Info()
    {
        var fs = new FeatureString16(Code);
        var categories = fs.CategoryCodes.Select(code => new FeatureStringCategory
        {
            Code = code,
            Options = code switch
            {
                "SIZE" => [Opt(code, "012"), Opt(code, "024")],
                "A1" => [Opt(code, "A"), Opt(code, "B")],
                "F1" => [Opt(code, "0"), Opt(code, "A", "A1-B"), Opt(code, "C", "A1-B", "D,0"), Opt(code, "D", "A1-A")],
                _ => [Opt(code, fs.FeatureByName(code))]
            }
        }).ToList();
        return new FeatureStringInfo(fs, categories);
    }

    [Fact]
    public void ChangingACategory_CorrectsInvalidatedOptions_ThroughTheFallback()
    {
        var fsv = FeatureStringValues.CreateFromFeatureStringInfo(Info(), Code);

        fsv.SetCategoryValue("A1", "A");

        // F1 "C" no longer holds; its fallback list picks "D" before the first valid option "0".
        Assert.Equal("D", fsv.CategoryValues["F1"].Option);
        Assert.Equal("D", fsv.FsString.FeatureByName("F1"));
        Assert.Equal(fsv.FsString.BareFeatureString, fsv.GetFeatureStringOnly());
        Assert.Empty(fsv.GetInvalidOptions());

        // An edit made on the feature string flows back into the chosen options, also after a
        // change made without events.
        fsv.SetCategoryValue("A1", "B", false, false);
        fsv.FsString.SetFeatureByName("SIZE", "024");
        Assert.Equal("024", fsv.CategoryValues["SIZE"].Option);
    }

    [Fact]
    public void FeatureStringInfo_FindsValidAndInvalidOptions()
    {
        var info = Info();
        var fsv = FeatureStringValues.CreateFromFeatureStringInfo(info, Code.Replace("-BA:", "-AA:"));

        Assert.Equal(6, info.ModelCategories.Count);
        Assert.Equal(new[] { "F1" }, info.DetermineInvalidOptions(fsv).Select(o => o.Category));
        Assert.Null(info.GetValidOption(fsv, "F1", "A"));
        Assert.Equal("D", info.GetValidOption(fsv, "F1", "D").Option);
        // Categories learn which unit options their positions decide (FS16 CB: A1-0ABCDFH9).
        Assert.Contains(UnitOption.AirCooledCond, info.Categories.First(c => c.Code == "A1").AffectedUnitOptions);
    }

    [Fact]
    public void GetCurrentPrice_BySizeAndQuantity_WithSetupCharge()
    {
        var option = new FeatureOption("1", "CB", "F2", "A", "", "1",
            pricesBySize: new Dictionary<string, OptionPrice> { ["012"] = new OptionPrice { CalculatedPrice = 500M } },
            setupCharge: 100M);

        Assert.Equal(425M, option.GetCurrentPrice(new FeatureString16(Code), 4));
        Assert.Equal(500M, option.GetCurrentPrice(new FeatureString16(Code)));
        Assert.Equal(888888M, option.GetCurrentPrice(new FeatureString16(Code.Replace("012", "024"))));
    }
}
