/*
 * Checks the catalogue repositories against a database built from the shipped SQL. The first test
 * covers category maps, option price modifiers, fan and pump prices and national-account options
 * for the RN rooftop. The second covers accessories, air handlers and their paired condensers.
 * Each test builds its own uniquely named file through the shared fixture, so no test sees
 * another's rows.
 */
using QUANOTO.DataAccess.Models.Misc;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Models.UnitData;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>
/// Catalogue lookups for the shipped rooftop (RooftopFS, RN) and split system (F1 with CF), on a
/// catalogue database built from the shipped SQL text, through the repositories the factory hands out.
/// </summary>
[Collection("EcatData")]
public class CatalogueDataTests(EcatServerFixture fx)
{
    static readonly UnitTypeRec Rooftop = new("RooftopFS", "RN");

    [Fact]
    public void Categories_prices_fans_pumps_and_national_account_options_of_the_rooftop()
    {
        var ctx = new Ctx { URI = fx.CreateDb("aaonecat.sql", "cat-" + Guid.NewGuid() + ".db") };
        var ecat = DataRepositoryFactory.GetQUANOTOEcatRepository(ctx);

        Assert.Equal(["A1", "B1", "PAINT"], ecat.GetFsCategoryMap("RN", "RooftopFS").Select(m => m.CategoryCode));
        var mods = ecat.GetOptionPriceModifiersForCategory(new FsCatOptInput("RooftopFS", "RN", "B1", id: 1));
        // Ordering by option makes the comparison independent of the order the repository returns
        // rows in.
        Assert.Equal([("B", PriceModifierType.Pricing, 1.10m), ("C", PriceModifierType.PricingPerFT, 12.5m)],
            mods.OrderBy(m => m.Option).Select(m => (m.Option, m.PriceModType, m.Multiplier)));
        // Fan prices are keyed by category and option joined with a hyphen.
        Assert.Equal(1240m, ecat.GetFanPrices(Rooftop, "Supply")["B1-C"]);
        Assert.Equal(new Dictionary<string, string> { ["B1"] = "C", ["PAINT"] = "D" }, ecat.GetNationalAccountOptions(70, Rooftop));

        // Pump prices come back in condition order, one entry per condition.
        var pumps = DataRepositoryFactory.GetPumpRepository(ctx).GetPumpPriceData(Rooftop, "Condenser");
        Assert.Equal([("F4A-A", 1450m), ("F4A-B", 1980m)], pumps.Select(p => (p.Condition, p.Price)));
    }

    [Fact]
    public void Accessories_and_split_pairings_and_unknown_codes()
    {
        var ctx = new Ctx { URI = fx.CreateDb("aaonecat.sql", "cat-" + Guid.NewGuid() + ".db") };
        var acc = DataRepositoryFactory.GetAccessoryRepository(ctx);
        var curb = (Accessory)acc.GetAccessory("RN-CURB-14").Result;
        Assert.Equal((975m, "A1-C"), (curb.Price, Assert.Single(curb.Conditions).ConditionString));
        // An unknown accessory code gives a null result rather than an exception.
        Assert.Null(acc.GetAccessory("NO-SUCH").Result);

        var ecat = DataRepositoryFactory.GetQUANOTOEcatRepository(ctx);
        var ahu = Assert.Single((List<SplitUnitOptionStatus>)ecat.GetAirHandlers(SplitUnitType.Comfort, false).Result);
        Assert.Equal(("F1", "015"), (ahu.Gen, ahu.Size));
        // The internal-only pairing shows only when internal pairings are asked for.
        Assert.Equal(["002"], ((List<SplitUnitOptionStatus>)ecat.GetAirHandlerCondensers(ahu.Id, "CF", SplitUnitType.Comfort, false).Result).Select(c => c.Size));
        // Passing true for the last argument adds the internal-only size 003 to the public 002.
        Assert.Equal(["002", "003"], ((List<SplitUnitOptionStatus>)ecat.GetAirHandlerCondensers(ahu.Id, "CF", SplitUnitType.Comfort, true).Result).Select(c => c.Size));
        // A unit code with no rows gives an empty map rather than null.
        Assert.Empty(ecat.GetFsCategoryMap("ZZ", "RooftopFS"));
    }
}
