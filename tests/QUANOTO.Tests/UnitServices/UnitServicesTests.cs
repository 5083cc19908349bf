/*
 * Builds units through the factory and the unit repository on a shared catalogue fixture, then
 * checks what comes back. The checks cover the class chosen for a code, dimensions, category
 * prices and operating conditions, and units created from an order line, a type or a split-system
 * pairing. They also cover numbered tags, supported-unit checks, length-scaled option pricing, fan
 * and motor pricing, and the mapping into the performance engine. Shipped keeps three codes the
 * tests reuse, and With derives variants of them by setting named features. Classes in the
 * EcatUnits collection receive the same CatalogueFixture through their constructor, and xUnit runs
 * one collection's tests one after another.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Tests.EcatUnits;
using QUANOTO.Unit.Services.Enums;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Unit.Services.Services;
using Xunit;

namespace QUANOTO.Tests.UnitServices;

/// <summary>
/// 041's unit services on the shipped catalogue (053's aaonecat.sql) and performance database
/// (026): the packaged rooftop, the DX air handler and the condensing unit that both ship.
/// </summary>
internal static class Shipped
{
    public const string Packaged = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    public const string AirHandler = "RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    public const string Condenser = "CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B";

    /// <summary>
    /// Parses the code and then sets each pair in order, so a later pair for the same name
    /// overwrites an earlier one. It returns the FeatureString itself; callers that need text read
    /// FullFeatureString.
    /// </summary>
    public static FeatureString With(string code, params (string Name, string Value)[] features)
    {
        var fs = FeatureString.CreateInstance(code);
        foreach (var (name, value) in features) fs.SetFeatureByName(name, value);
        return fs;
    }
}

/// <summary>
/// Expects one unit class per code family, with null for an unrecognised or empty code.
/// </summary>
public class UnitFactoryTests
{
    [Theory]
    [InlineData(Shipped.Packaged, typeof(RNUnit))]
    [InlineData("RZA-145-D-0-3-HAA0A-00000:N0-00000-E00-00000-00000-DE-0000-00-00-B-000-00-DA00-00-000-A00000-E00000-00000DB", typeof(RZAUnit))]
    [InlineData("H3-BRB-3-0-441D-000:E11C-000-000-0A0-00A00B0-00-000000D00", typeof(H3V3Unit))]
    [InlineData("SB-007-3-0-L70A-000:0000-000-E42-0A0-000000Z-J0-00E00B0VB", typeof(SBUnit))]
    [InlineData(Shipped.Condenser, typeof(CFUnit))]
    [InlineData("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000", typeof(WSHPUnit))]
    [InlineData("LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B", typeof(LFLNLZUnit))]
    [InlineData("CB-A-012-3-AB:0000000", typeof(CBUnit))]
    [InlineData("HD-O-420-3-D-U:3S6THA2X4O", null)]
    [InlineData("", null)]
    public void CreateUnit_PicksTheClassByGen(string code, Type? expected)
    {
        // The null-conditional GetType lets a null unit compare equal to an expected null type.
        Assert.Equal(expected, UnitFactory.CreateUnit(FeatureString.CreateInstance(code))?.GetType());
    }
}

[Collection("EcatUnits")]
public class UnitRepositoryTests(CatalogueFixture db)
{
    /// <summary>
    /// The expression-bodied property asks the factory again on every access, with null as its
    /// first argument.
    /// </summary>
    private IUnitRepository Repo => RepositoryFactory.GetInstance().GetUnitRepository(null, db.Repo);

    [Fact]
    public void FromFeatureString_ComputesDimensionsPricesAndOperatingConditions()
    {
        var unit = Repo.CreateUnit(Shipped.Packaged, 0);

        Assert.IsType<RNUnit>(unit);
        // Length, width, height and air-tunnel length in inches: 180 in is 15 ft and 150 in is
        // 12.5 ft, the lengths the paint pricing test scales by.
        Assert.Equal((180d, 84d, 56d, 150d), (unit.UnitLength, unit.UnitWidth, unit.UnitHeight, unit.AirTunnelLengthIn));
        // One category for each of the 80 positions, 16 of them before the colon.
        Assert.Equal((80, 16), (unit.FsInfo.Categories.Count, unit.FsInfo.ModelCategories.Count));
        // Prices are read for the unit's own feature string, so they reflect the options it
        // currently has selected.
        Assert.Equal((42000m, 1850m), (unit.FsValues.CategoryValues["SIZE"].GetCurrentPrice(unit.FeatureString), unit.FsValues.CategoryValues["A1"].GetCurrentPrice(unit.FeatureString)));
        Assert.NotEmpty(unit.OperatingConditions);
        // Every operating condition starts at the same 6000 standard cfm of mixed air.
        Assert.All(unit.OperatingConditions, oc => Assert.Equal(6000d, oc.MixedAirStreamPoint.StandardVolumetricFlowRate));
    }

    [Fact]
    public void FromOrderLineAndFromType()
    {
        // The air-handler code with two options changed becomes the order line's description,
        // which CreateUnit parses.
        var code = Shipped.With(Shipped.AirHandler, ("F16B", "N"), ("F36", "B")).FullFeatureString;
        var line = new OrderDetail { ProductDesc = code, OrderDetailGUID = Guid.NewGuid().ToString(), Tag = "AHU", OrdQty = 2, ListPrice = 51000m };
        var unit = Repo.CreateUnit(line, 0);
        // No stored length: the dimensions come from the drawing data of the air handler.
        Assert.Equal((120d, 120d, "AHU", 2L, 51000m), (unit.UnitLength, unit.AirTunnelLengthIn, unit.Tag, unit.OrderQty, unit.ListPrice));
        // The code survives the round trip through the order line unchanged.
        Assert.Equal(code, unit.FeatureString.FullFeatureString);

        // Options at their computed prices (the warranty is priced apart), then the Stratus controls.
        var price = Repo.GetUnitPriceDetail(line, 0).Select(r => (r.Item1, r.Item2, r.Item3)).ToList();
        // F36 option B costs 400 here: 40 a foot over the air handler's 120 in (10 ft), with no
        // special.
        Assert.Equal([("SIZE", "016", 42000m), ("F36", "B", 400m)], price.Where(r => r.Item1 is "SIZE" or "F36"));
        Assert.DoesNotContain(price, r => r.Item1 == "F35");
        // Controls appear as a total row plus per-item rows such as the main controller.
        Assert.Contains(("Controls", "Total", 705m), price);
        Assert.Contains(("STR-MAIN", "Stratus main controller", 650m), price);

        // The catalogue's default for the type wins over the class's built-in one.
        var byType = Repo.CreateUnit(UnitType.RNEUnit, 0);
        Assert.IsType<RNEUnit>(byType);
        Assert.Equal(Shipped.Packaged, byType.FeatureString.FullFeatureString);
    }

    [Fact]
    public void SplitUnit_PairsTheDefaultAirHandlerAndCondensingUnit()
    {
        // Only the altitude and the split type are given; the pair of units comes from the
        // catalogue.
        var split = new SplitUnit { Altitude = 2500, SplitUnitDetail = new SplitUnitDetail { SplitUnitTypeId = (long)SplitUnitType.DOAS } };
        var units = Repo.CreateSplitUnits(split);

        // The result is an ordered list of keyed units, with the air handler first.
        Assert.Equal(["ahu", "cu"], units.Select(u => u.Key));
        Assert.Equal((Shipped.AirHandler, typeof(RNUnit)), (units[0].Value.FeatureString.FullFeatureString, units[0].Value.GetType()));
        Assert.Equal((Shipped.Condenser, typeof(CFUnit)), (units[1].Value.FeatureString.FullFeatureString, units[1].Value.GetType()));
        // The altitude is copied to both units, and 2500 maps to the High option of their Altitude
        // feature.
        Assert.All(units, u => Assert.Equal((2500, "High"), (u.Value.Altitude, u.Value.FeatureString.FeatureByName("Altitude"))));
    }

    [Fact]
    public void Tags_NumberTheUnitsUnderThePrefix()
    {
        var line = new OrderDetail { Tag = "RTU", OrdQty = 1, OrderDetailGUID = "D-1" };
        // Arguments are the order line, the new quantity and the prefix that CheckForTagPrefix
        // extracts from the current tag.
        var (tag, tags) = Repo.UpdateUnitTags(line, 3, Repo.CheckForTagPrefix(line.Tag));
        Assert.Equal("RTU-1,2,3", tag);
        Assert.Equal(["RTU-1", "RTU-2", "RTU-3"], tags.Select(t => t.Tag));

        // The second call sees the first call's tag and tag list, as a saved order line would hold
        // them.
        line = new OrderDetail { Tag = tag, OrdQty = 3, OrderDetailTags = tags };
        (tag, tags) = Repo.UpdateUnitTags(line, 2, Repo.CheckForTagPrefix(line.Tag));
        // Going from 3 units to 2 trims the joined tag, and the dropped tag is flagged deleted
        // rather than removed.
        Assert.Equal(("RTU-1,2", 1), (tag, tags.Count(t => t.IsDeleted != 0)));
    }

    [Fact]
    public void Tags_WithNoNewPrefixGiven_KeepThePrefix()
    {
        var (tag, tags) = Repo.UpdateUnitTags(new OrderDetail { Tag = "RTU", OrdQty = 1, OrderDetailGUID = "D-1" }, 3);
        (tag, tags) = Repo.UpdateUnitTags(new OrderDetail { Tag = tag, OrdQty = 3, OrderDetailTags = tags }, 2);
        // Without a new prefix the old one is kept; the second remaining tag is still RTU-2.
        Assert.Equal(("RTU-1,2", "RTU-2"), (tag, tags[1].Tag));
    }

    [Fact]
    public void Tags_ANewPrefixReplacesOnlyTheOldOne()
    {
        var (tag, tags) = Repo.UpdateUnitTags(new OrderDetail { Tag = "1", OrdQty = 1, OrderDetailGUID = "D-1" }, 11, "1");
        (tag, _) = Repo.UpdateUnitTags(new OrderDetail { Tag = tag, OrdQty = 11, OrderDetailTags = tags }, 11, "12");
        // Only the prefix changes from 1 to 12; the unit numbers 1, 10 and 11 keep their digit 1.
        Assert.Equal("12-1,2,3,4,5,6,7,8,9,10,11", tag);
    }

    [Fact]
    public void SupportedCheck_RefusesASizeOrFamilyTheCatalogueDoesNotList()
    {
        // A feature string passes only if the catalogue lists its family and size.
        Assert.True(Repo.IsUnitSupported(FeatureString.CreateInstance(Shipped.Packaged)));
        Assert.True(Repo.IsUnitSupported(FeatureString.CreateInstance(Shipped.Condenser)));
        Assert.False(Repo.IsUnitSupported(Shipped.With(Shipped.Packaged, ("SIZE", "025"))));
        Assert.False(Repo.IsUnitSupported(Units.Rooftop()));
        // With no feature string, a part number is looked up directly instead.
        Assert.True(Repo.IsUnitSupported(null, "RN-CURB-14"));
        Assert.False(Repo.IsUnitSupported(null, "NO-SUCH-PART"));
    }
}

[Collection("EcatUnits")]
public class UnitPricingTests(CatalogueFixture db)
{
    [Fact]
    public void FeatureMaster_PaintAddersScaleWithTheUnitsLengthAndAddTheSpecialPrice()
    {
        var repo = RepositoryFactory.GetInstance().GetUnitRepository(null, db.Repo);
        var unit = repo.CreateUnit(Shipped.With(Shipped.Packaged, ("F36", "B")), 0);
        var paint = unit.FsInfo.Categories.Single(c => c.Code == "F36");
        // Reads the option's calculated price for size 016 from the category objects captured
        // here, so later repricing must update these same objects.
        decimal Price(string option) => paint.Options.Single(o => o.Option == option).PricesBySize["016"].CalculatedPrice;

        // 40 a foot over 15 ft, plus the 250 special; ductwork at 12.5 a foot of 12.5 ft of air tunnel.
        Assert.Equal((850m, 156.25m, 0m), (Price("B"), Price("C"), Price("0")));
        // The price the unit reports for its selected option B matches that option's calculated
        // price.
        Assert.Equal(850m, unit.FsValues.CategoryValues["F36"].GetCurrentPrice(unit.FeatureString));

        // The feature editor makes it the 10 ft air handler, whose configuration takes no special.
        unit.FeatureString.SetFeatureByName("A2", "P");
        // Changing A2 turns the unit into the 10 ft air handler. UpdateUnitDimensions returns true
        // because the dimensions changed, and pricing is recomputed only by the next call.
        Assert.True(repo.UpdateUnitDimensions(unit));
        repo.UpdateUnitCategoryPricing(unit);
        // B = 40 × 10 ft = 400 with no special, and C = 12.5 × 10 ft = 125.
        Assert.Equal((400m, 125m), (Price("B"), Price("C")));
        // A second call finds the dimensions already current and reports no change.
        Assert.False(repo.UpdateUnitDimensions(unit));
    }

    [Fact]
    public void Fans_PriceFansMotorsAndDrives_AndGiveTheMaximumVfdHorsepower()
    {
        var fans = RepositoryFactory.GetInstance().GetFanRepository(db.Repo);
        // Two supply fans with one VFD each: 2 x 1240 for the fans; motors (620 base + 85) x 2
        // and two 10 HP drives for the 7.5 HP motors at 900.
        var prices = fans.GetCurrentFanAndMotorPricesForFS(Shipped.With(Shipped.Packaged, ("F3A", "A"), ("F3B", "A")));
        // Motors: (620 + 85) × 2 = 1410, plus two drives at 900 = 1800, giving 3210.
        Assert.Equal((2480m, 3210m), (prices["Supply"]["Fan"], prices["Supply"]["Motor"]));
        // The code has no exhaust fan, so that entry is priced at zero rather than left out.
        Assert.Equal((0m, 0m), (prices["Exhaust"]["Fan"], prices["Exhaust"]["Motor"]));

        // The unmodified code's single supply fan is priced at 980.
        Assert.Equal(980m, fans.GetCurrentFanAndMotorPricesForFS(FeatureString.CreateInstance(Shipped.Packaged))["Supply"]["Fan"]);
        // The largest VFD horsepower is given for each supply-fan option, keyed by category and
        // option.
        Assert.Equal(new Dictionary<string, decimal> { ["F3B-A"] = 10m, ["F3B-B"] = 15m }, fans.GetMaxVfdHPConditions(FeatureString.CreateInstance(Shipped.Packaged)));
    }
}

[Collection("EcatUnits")]
public class PlatformMappingTests(CatalogueFixture db)
{
    [Fact]
    public void MapsTheUnitToTheEnginesInputs_AndTheEngineRunsOnThem()
    {
        var unit = RepositoryFactory.GetInstance().GetUnitRepository(null, db.Repo).CreateUnit(Shipped.Packaged, 0);

        // 035's water settings become the fluid stream of the unit's cooling condition.
        unit.OCCooling.ChilledWaterCoilFluidStreamPoint = WaterTemperatureManagement.Create(25, 44, 30).ToFluidStreamPointInput();
        var chw = unit.OCCooling.ChilledWaterCoilFluidStreamPoint;
        Assert.Equal((30d, 44d, 25d, FluidType.EthyleneGlycol_Water), (chw.VolumetricFlowRate, chw.FluidPoint.Temperature, chw.FluidPoint.VolumetricConcentration, chw.FluidPoint.FluidType));
        // A zero concentration yields plain water instead of glycol.
        Assert.Equal(FluidType.Water, WaterTemperatureManagement.Create(0, 180, 12).ToFluidStreamPointInput().FluidPoint.FluidType);

        // The engine runs on these conditions and they break no rule (the A2L circulation minimum
        // of the unit's refrigerant charge lies far below its default airflow).
        var manager = new UnitManager(unit.FeatureString, unit.OperatingConditions, new PerformanceConfiguration());
        // Pre-build validation runs first, and the performance results are merged into the same
        // result set before checking for errors.
        var validation = manager.RunPreBuildValidation();
        validation.AddValidationResults(manager.RunPerformance());
        Assert.DoesNotContain(validation.ValidationResults, r => r.Status == ValidationEnum.Error);

        // The selected supply fan comes back as the catalogue's fan, at the unit's 6000 scfm as
        // actual airflow at the warmer inlet, on a motor that carries its power.
        var result = new EngineResult { FansSupplyAir = manager.SupplyFanAssembliesForSelection, UnitOutput = manager.GetUnitOutput() };
        Fan fan = null;
        Motor motor = null;
        bool belt = false;
        List<Fan> fans = [];
        // The fan, motor, belt flag and fan list are all filled in through the ref arguments.
        RepositoryFactory.GetInstance().GetFanRepository(db.Repo).SetSupplyFanData(result, unit, ref fan, ref motor, ref belt, ref fans);
        Assert.Equal(("PF-18", 1), (fan.Description, fan.Qty));
        Assert.InRange(fan.Cfm, 6000, 6400);
        Assert.InRange(fan.Rpm, 1000, 3000);
        // The brake horsepower must lie between 1 and the selected motor's rating.
        Assert.InRange(fan.Bhp, 1, motor.Hp);
        // The reported speed is the engine's NewRPM rounded, and the motor's rating is the
        // engine's MtrHP.
        Assert.Equal((fan.Rpm, fan.Output.MtrHP), ((int)Math.Round(fan.Output.NewRPM), motor.Hp));
        Assert.NotEmpty(fans);
    }
}
