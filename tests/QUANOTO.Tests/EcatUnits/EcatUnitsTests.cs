/*
 * Builds the catalogue SQLite database once for the EcatUnits collection from the shipped SQL
 * script in a temporary folder. It then copies the file over the catalogue in the QUANOTO folder
 * under local application data. Units builds rooftop feature strings in two layouts, with the F4
 * and F16 options as parameters. ControlsTests check which control service the factory picks for
 * an F16 option, and the boards, parts, SPAs, prices and serialized output that service builds
 * from the catalogue. DefaultsAndPerformanceTests check unit defaults, run conditions, AHRI data,
 * heat wheels, warranty, fan rows and motors read through the same catalogue.
 */
using System.Xml.Linq;
using Microsoft.Data.Sqlite;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.FeatureStrings;
using Motor = QUANOTO.Motors.Motor;
using QUANOTO.UnitControls;
using Xunit;

namespace QUANOTO.Tests.EcatUnits;

/// <summary>
/// The catalogue database built from the SQL text shipped with 053, installed where the program
/// keeps it (the QUANOTO folder under local application data, which 007 reads).
/// </summary>
public sealed class CatalogueFixture
{
    /// <summary>
    /// The field initializer runs before the constructor, so each fixture has its own temporary
    /// folder and path before the database is built there.
    /// </summary>
    public readonly string Path = System.IO.Path.Combine(Directory.CreateTempSubdirectory("ecatunits").FullName, "aaonecat.db");
    /// <summary>
    /// Each read creates a new repository over a new context that points at this fixture's file.
    /// </summary>
    public IAAONEcatRepository Repo => DataRepositoryFactory.GetQUANOTOEcatRepository(new Ctx { URI = Path });

    /// <summary>
    /// The connection is disposed at the end of the using block, before the copy, and pooling is
    /// off, so the file is closed when it is copied.
    /// </summary>
    public CatalogueFixture()
    {
        using (var c = new SqliteConnection($"Data Source={Path};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "data", "aaonecat.sql"));
            cmd.ExecuteNonQuery();
        }
        var installed = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUANOTO");
        Directory.CreateDirectory(installed);
        // Overwrite is on, so any catalogue already in that folder is replaced by this one.
        File.Copy(Path, System.IO.Path.Combine(installed, "aaonecat.db"), true);
    }

    /// <summary>
    /// Internal, so tests in this file can open a repository over their own copy of the database.
    /// </summary>
    internal sealed class Ctx : IDataContext
    {
        public DataContextTypes DataContextType { get; set; } = DataContextTypes.File;
        public string URI { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public Type DataType { get; set; }
        public object Data { get; set; }
    }
}

/// <summary>
/// xUnit creates one CatalogueFixture for all classes in this collection and does not run them in
/// parallel with each other, so the database is built and copied only once.
/// </summary>
[CollectionDefinition("EcatUnits")]
public sealed class EcatUnitsCollection : ICollectionFixture<CatalogueFixture> { }

internal static class Units
{
    /// <summary>An RN rooftop, size 016, voltage 3; F4 (heat wheel) and F16 (controls) vary.</summary>
    public static FeatureString Rooftop(string f4 = "E00", string f16 = "DA0B")
        => FeatureString.CreateInstance($"RNA-016-C-0-3-BAA05-00000:01-0000-{f4}-0000-0000-DA-0000-00-00-0-000-00-{f16}-00-000-A00000-C00000-000000B");

    /// <summary>
    /// The same rooftop in the longer layout (0000D and five-digit segments), with F4 fixed at E00;
    /// only f16 varies.
    /// </summary>
    public static FeatureString Rooftop2(string f16)
        => FeatureString.CreateInstance($"RNA-016-C-0-3-BAA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-{f16}-00-000-A00000-C00000-000000B");
}

[Collection("EcatUnits")]
public class ControlsTests(CatalogueFixture db)
{
    [Fact]
    public void Factory_PicksTheServiceOfTheUnitsControlOption()
    {
        var factory = ControlServiceFactory.GetInstance();
        // DK0B, D00B and, in the second layout, DN0B each select a service. The default DA0B
        // selects none, so the factory returns null.
        Assert.Equal("VccxControlService", factory.GetControlService(Units.Rooftop(f16: "DK0B"), db.Repo).GetType().Name);
        Assert.Equal("TerminalBlockControlService", factory.GetControlService(Units.Rooftop(f16: "D00B"), db.Repo).GetType().Name);
        Assert.Equal("StratusControlService", factory.GetControlService(Units.Rooftop2("DN0B"), db.Repo).GetType().Name);
        Assert.Null(factory.GetControlService(Units.Rooftop(), db.Repo));
    }

    [Fact]
    public void Vccx_ListsBoardsPartsRelaysAndPricesItsSpas()
    {
        var fs = Units.Rooftop(f16: "DK0B");
        var service = ControlServiceFactory.GetInstance().GetControlService(fs, db.Repo);

        var basic = service.GetControls();
        // The relay board gets no channel and is dropped; the configuration whose F4A condition
        // fails adds nothing.
        Assert.Equal(["C", "E"], basic.Parts.Cast<ControlsBoard>().Select(b => b.BoardCode));
        // Parts[0] is the main board C and Parts[1] is board E.
        var main = (ControlsBoard)basic.Parts[0];
        Assert.Equal(["SAT-1", "RAT-1"], main.AnalogInputs.Select(p => p.PartNumber));
        Assert.Equal(["FAN-RLY", "HEAT-RLY"], main.BinaryOutputs.Select(p => p.PartNumber));
        // The second binary output, HEAT-RLY, carries BACnet point BI:47.
        Assert.Equal("BI:47", main.BinaryOutputs[1].BacnetPoint);
        Assert.Empty(((ControlsBoard)basic.Parts[1]).BinaryOutputs);
        // Without SPAs, the total is just the base package price.
        Assert.Equal(817m, basic.BasePackagePrice);
        Assert.Equal(817m, basic.TotalPrice);

        // SPA-102 is for Stratus units only and is dropped; SPA-101's price is its list price,
        // its part and the board cost of its channel.
        var withSpa = service.GetControls(["SPA-101", "SPA-102", ""]);
        // The empty code and SPA-102 add nothing, so only SPA-101 is left.
        var spa = Assert.Single(withSpa.Spas);
        Assert.Equal(("SPA-101", 180m), (spa.Number, spa.TotalPrice));
        Assert.Equal(180m, withSpa.SpaPrice);
        // 997 is the 817 base package plus the 180 SPA.
        Assert.Equal(997m, withSpa.TotalPrice);
        // The SPA's CO2-1 part joins the package's parts with the SPA number as its description,
        // and it takes a place among board E's analog inputs.
        Assert.Contains(withSpa.Parts, p => p.PartNumber == "CO2-1" && p.Description == "SPA-101");
        Assert.Contains(((ControlsBoard)withSpa.Parts[1]).AnalogInputs, p => p.PartNumber == "CO2-1");

        Assert.Contains("Total Controls Price: 997", withSpa.ReportString);
        // The literal "E\\AI2" is E\AI2 in the text: board E, analog input 2.
        Assert.Contains("SPA-101 CO2 sensing E\\AI2", withSpa.ReportString);
        var xml = XDocument.Parse(withSpa.XMLString);
        Assert.Equal("VccxControls", xml.Root.Name.LocalName);
        // The XML carries the same total as the report string.
        Assert.Equal(997m, decimal.Parse(xml.Root.Element("TotalPrice").Value));
    }

    [Fact]
    public void Vccx_PlacesAChannelWhoseNameStartsAnotherOnTheBoard()
    {
        // A configuration before the unit's own puts AI10 on the main board; AI1 must still go there.
        var path = Path.Combine(Directory.CreateTempSubdirectory("ecatunits").FullName, "aaonecat.db");
        // The database is copied so the extra row never reaches the shared database the other
        // tests read.
        File.Copy(db.Path, path);
        using (var c = new SqliteConnection($"Data Source={path};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            // The row's channel C\AI10 names board C and AI10; SQL keeps the backslash as written.
            cmd.CommandText = "INSERT INTO QUANOTOControlsConfigurations (Id, FSType, Gen, QUANOTOControlsSeriesID, Condition0, Condition1, Channels, Byte, Parts) VALUES (200, 'RooftopFS', 'RN', 1, 'F16B-K', '', 'C\\AI10', '0x00', '')";
            cmd.ExecuteNonQuery();
        }
        var repo = DataRepositoryFactory.GetQUANOTOEcatRepository(new CatalogueFixture.Ctx { URI = path });

        var main = (ControlsBoard)ControlServiceFactory.GetInstance().GetControlService(Units.Rooftop(f16: "DK0B"), repo).GetControls().Parts[0];
        // AI1 still counts as free even though AI10, which starts with it, is taken, so SAT-1
        // stays among board C's analog inputs.
        Assert.Contains(main.AnalogInputs, p => p.PartNumber == "SAT-1");
    }

    [Fact]
    public void TerminalBlock_AndStratus_PriceTheirConfiguredParts()
    {
        var tb = ControlServiceFactory.GetInstance().GetControlService(Units.Rooftop(f16: "D00B"), db.Repo).GetControls();
        Assert.Equal("Terminal Block", tb.ControlsType);
        Assert.Equal(["TB1-1", "TB1-2"], tb.Parts.Select(p => p.PartNumber));
        // Terminal-block packages use no relays and price only their configured parts: 35 base and
        // 35 total.
        Assert.Equal((35m, 35m, 0), (tb.BasePackagePrice, tb.TotalPrice, tb.RelayCount));

        var stratus = ControlServiceFactory.GetInstance().GetControlService(Units.Rooftop2("DN0B"), db.Repo).GetControls();
        var board = Assert.Single(stratus.Parts.Cast<ControlsBoard>());
        // Stratus puts everything on the single board S, with one analog and one binary channel.
        Assert.Equal(("S", "STR-SAT", "STR-FAN"), (board.BoardCode, board.AnalogInputs.Single().PartNumber, board.BinaryOutputs.Single().PartNumber));
        Assert.Equal(705m, stratus.TotalPrice);
        // With its SPA the Stratus package serializes, the SPA under its own type.
        var withSpa = ControlServiceFactory.GetInstance().GetControlService(Units.Rooftop2("DN0B"), db.Repo).GetControls(["SPA-102"]);
        Assert.Equal("SPA-102", Assert.Single(withSpa.Spas).Number);
        var spaXml = XDocument.Parse(withSpa.XMLString).Descendants("ControlsSpa").Single();
        // The SPA element's type attribute is matched by local name, so its namespace prefix does
        // not matter; its value names the derived SPA type.
        Assert.Equal(("StratusSpa", "SPA-102"), (spaXml.Attributes().Single(a => a.Name.LocalName == "type").Value, spaXml.Element("Number").Value));
    }
}

[Collection("EcatUnits")]
public class DefaultsAndPerformanceTests(CatalogueFixture db)
{
    /// <summary>
    /// These run conditions are shared by every test here: 1200 outside-air cfm, 6000 total cfm, 95
    /// outside dry bulb, 30 gpm, 180 heating fluid temperature and 1.25 supply static pressure.
    /// </summary>
    private static SystemProperties Sp(FeatureString fs)
    {
        var sp = new SystemProperties { FeatureString = fs };
        sp.RLCond.iRedOACFM = 1200;
        sp.RLCond.iCFM = 6000;
        sp.RLCond.nOADB = 95;
        sp.RLCond.nFLGPM = 30;
        sp.RLCond.nHeatFLTemp = 180;
        sp.RLCond.nSupplySP = 1.25f;
        return sp;
    }

    [Fact]
    public void UnitConditions_TakeTheCatalogueDefaultsAndTheRunConditions()
    {
        var sp = Sp(Units.Rooftop());
        // Create also fills sp.ud with the size's catalogue defaults, which the next assertion
        // reads.
        var rc = UnitConditions.Create(sp);

        // GetUnitDefaults found the size 016 row: only entering air keeps its default airflow.
        Assert.Equal((6400, 4800, 8000), (sp.ud.lEvapDefaultCFM, sp.ud.lEvapMinCFM, sp.ud.lEvapMaxCFM));
        Assert.Equal(6400, rc.EnteringAir.Cfm);
        // Outside and mixed air take the run conditions: outside air at 1200 cfm and 95 dry bulb,
        // mixed air at the full 6000.
        Assert.Equal((1200d, 6000d, 95d), (rc.OutsideAir.Cfm, rc.MixedAir.Cfm, rc.OutsideAir.CoolingBulbs.DryBulb));
        // The chilled-water fluid temperature of 44 is not among the run conditions set above; the
        // 30 gpm and 180 come from them.
        Assert.Equal((44d, 30d, 180d), (rc.ChilledWaterCoil.WaterTemperatureManagement.FluidTemp, rc.ChilledWaterCoil.WaterTemperatureManagement.Gpm, rc.HotWaterHeat.WaterTemperatureManagement.FluidTemp));
        Assert.Equal((1.25, 45d, 80d), (rc.SupplyStaticPressure, rc.EnteringAir.HeatingBulbs.DryBulb, rc.GasHeat.LaDb));
        // Create gives the hot-water circuit type P, while CreateRZ gives Full for the same unit.
        Assert.Equal(CircuitType.P, rc.HotWaterHeat.CircuitType);
        Assert.Equal(CircuitType.Full, UnitConditions.CreateRZ(sp).HotWaterHeat.CircuitType);
    }

    [Fact]
    public void Ahri_ReadsTheUnitsListingAndNoListingGivesZeros()
    {
        var ahri = Sp(Units.Rooftop()).GetAhriData();
        // The listing model RN-016-3 is made of RN, 016 and 3 as they appear in the feature
        // string.
        Assert.Equal((192000d, 11.2, 13.1, "RN-016-3"), (ahri.CoolingCapacity, ahri.CoolingEER, ahri.CoolingIEER, ahri.ListingModel));
        Assert.Equal("Outside the scope of AHRI Standard 340/360.  Rated using procedure described in AHRI Standard 340/360", ahri.Message);

        // Size 025 has no listing, so capacity is 0 and the message and model are empty.
        var none = Sp(FeatureString.CreateInstance("RNA-025-C-0-3-BAA05-00000:01-0000-E00-0000-0000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B")).GetAhriData();
        Assert.Equal((0d, "", ""), (none.CoolingCapacity, none.Message, none.ListingModel));
    }

    [Fact]
    public void Heatwheel_SelectsTheAlternateWithTheSameFlagsAndItsCurve()
    {
        // F4 EC0 selects a heat wheel; the cast gives access to F4C.
        var fs = (RooftopUnitFeatureString)Units.Rooftop(f4: "EC0");
        var hw = Sp(fs).GetHeatwheelData("B");

        // The purge model shares the alternate but not the flags of the first match.
        Assert.Equal(("HW-52B", "QUANOTO", 52, 7500d, 6400d), (hw.Id, hw.Vendor, hw.Size, hw.MaxWheelCfm, hw.RatedSCFM));
        Assert.Equal((false, true, false), (hw.Purge, hw.Sensible, hw.ExhaustFilter));
        Assert.Equal((460d, 0.25, 0.6), (hw.Voltage, hw.Horsepower, hw.Amperage));
        Assert.Equal([4000d, 6000d], hw.Datapoints.Select(d => d.Cfm));
        Assert.Equal(0.82, hw.Datapoints[0].EffS);
        // The maximum bypass airflow of 1500 is read from the same selection.
        Assert.Equal(1500d, hw.MaxBypassCfm);
        // After the call, F4C holds the B that was passed in.
        Assert.Equal("B", fs.F4C);
    }

    [Fact]
    public void ExtendedWarranty_IsTheCodesPercentIncrease()
    {
        var sp = Sp(Units.Rooftop());
        // Code B raises the price by 4.75 %, and an unknown code gives 0.
        Assert.Equal(4.75, sp.GetExtendedWarrantyMultiplier("B"));
        Assert.Equal(0d, sp.GetExtendedWarrantyMultiplier("Z"));
        Assert.Equal(100001d, sp.GetExtendedWarrantyMultiplier());
    }

    [Fact]
    public void Fan_FromAQueryRowTakesTheModelThenItsFigures()
    {
        var t = new System.Data.DataTable();
        foreach (var c in new[] { "Model", "Bhp", "Rpm", "MinHP", "MotorRpm" }) t.Columns.Add(c);
        // Columns added by name are string columns, so every value arrives as text. The explicit
        // DataRow conversion parses Bhp, Rpm and MotorRpm into numbers and keeps MinHP as the
        // string 7.5.
        var fan = (Fan)t.Rows.Add("18 STAR", "5.6", "1500", "7.5", "1800");

        Assert.Equal(("18 STAR", 5.6, 1500, "7.5", 1800), (fan.Model, fan.Bhp, fan.Rpm, fan.MinimumMotorHP, fan.NominalMotorRPM));
    }

    [Fact]
    public void Motor_LoadsFromTheCatalogueAndScalesPowerWithSpeed()
    {
        // Pooling is off, so the fixture's file is not held open after the test.
        using var conn = new SqliteConnection($"Data Source={db.Path};Pooling=false");
        // Voltage code 4 picks the 460 V row.
        var motor = new Motor("M-10-1800", conn, "4");
        Assert.Equal((10d, 1800, 460, "215T"), (motor.HP_nominal, motor.RPM_nominal, motor.Voltage, motor.FrameSize));

        motor.RPM_operating = 900;
        // At half the nominal 1800 rpm, the motor offers half its 10 hp: 5 hp, and 5 × 0.746 ≈
        // 3.73 kW.
        Assert.Equal((5f, 3.73f, false), (motor.HP_available, motor.kW_available, motor.IsOverSped));
        motor.RPM_operating = 2400;
        // Above nominal speed, the available power stays at 10 hp and the motor counts as
        // over-sped.
        Assert.Equal((10f, true), (motor.HP_available, motor.IsOverSped));

        // Voltage code 3 matches two rows; an unknown motor matches none.
        Assert.Throws<Exception>(() => new Motor("M-10-1800", conn, "3"));
        // Throws checks the exact exception type: two matching rows raise a plain Exception, and
        // no matching row raises an ArgumentException.
        Assert.Throws<ArgumentException>(() => new Motor("M-99", conn, "4"));
    }
}
