/*
 * Checks PerformanceDAO and PerformanceDataService against the SQLite performance database shipped
 * with the build. The three feature-string codes are internal so that other test classes can reuse
 * them. They model a packaged rooftop unit, and an air handler paired with a condensing unit. The
 * tests cover packaged-unit lookups, split-system pairing, coded exceptions when no row matches,
 * and the choice between stand-alone and paired rows. They also cover the A2L charge, room-area
 * and airflow figures.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Services;
using Xunit;

namespace QUANOTO.Tests.PerformanceDb;

/// <summary>Jobs of the performance database, on the shipped QUANOTO.PerformanceData.sqlite.</summary>
public class PerformanceDbTests
{
    internal const string Rooftop = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    internal const string AirHandler = "RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    internal const string CondensingUnit = "CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B";

    private static FeatureString Fs(string code) => FeatureString.CreateInstance(code);

    [Fact]
    public void Dao_PackagedUnit_FanCompressorCoilsHeaterFilterValidations()
    {
        var dao = new PerformanceDAO();
        var fs = Fs(Rooftop);

        // The supply-fan assembly comes back as one fan with its motor list and fan curve.
        var fan = dao.GetFanAssemblyData_Single(fs, FanScopeEnum.Supply);
        Assert.Equal("PF-18", fan.Quantity.Fan.Name);
        Assert.Equal("SFM-5HP", Assert.Single(fan.Motors).MotorName);     // F3E = D
        // The curve points come back in ascending CFM order.
        Assert.Equal([2000.0, 4000, 6000, 8000, 9500], fan.Quantity.Fan.Curve.Select(p => p.CFM));   // to free delivery at 0 in.

        var dx = Assert.Single(dao.GetDxSystem(fs));
        Assert.Equal("CMP-ZX15", dx.CompressorData.Compressor.MotorData!.MotorName);
        Assert.Equal("EVAP-016", dx.IndoorHeatExchangerData.FinTube.Model);
        Assert.Equal("COND-016", dx.OutdoorHeatExchangerData.FinTube.Model);
        Assert.Equal("CFM-1HP", dx.OutdoorFanBank!.OutdoorFanMotor.MotorName);

        var heater = Assert.Single(dao.GetHeaterSelectionMasters(fs, HeaterApplication.Main));
        Assert.Equal(68.2, heater.Heater!.Input);
        Assert.NotNull(dao.GetFilter(fs, AirFilterLocation.CoilFilter));
        // A coil filter row exists for this code and a final filter row does not. A missing filter
        // gives null, not an exception.
        Assert.Null(dao.GetFilter(fs, AirFilterLocation.FinalFilter));
        Assert.Equal(4, dao.GetValidations(fs, ValidationStage.Pre).Count);   // coil and unit-airflow rules
        Assert.Equal(480, dao.GetConstant(ConstantName.MaxRefCharge));
    }

    [Fact]
    public void Dao_SplitSystem_JoinsAirHandlerAndCondensingUnitSystems()
    {
        var dao = new PerformanceDAO();
        // The two-code overload pairs the systems. The indoor coil comes from the air handler, and
        // the outdoor coil and compressor come from the condensing unit.
        var dx = Assert.Single(dao.GetDxSystem(Fs(AirHandler), Fs(CondensingUnit)));

        Assert.Equal("EVAP-016", dx.IndoorHeatExchangerData.FinTube.Model);
        Assert.Equal("COND-CF002", dx.OutdoorHeatExchangerData.FinTube.Model);
        Assert.Equal("ZX15", dx.CompressorData.Compressor.Model);
        // The packaged-unit rows (A2-A) are not the air handler's.
        Assert.Throws<DataNullException>(() => dao.GetDxSystemCondensingUnit(Fs(Rooftop)));
    }

    [Fact]
    public void Dao_NoMatchingRow_GivesTheCodedExceptionOrEmpty()
    {
        var dao = new PerformanceDAO();
        var fs = Fs(AirHandler);

        var e = Assert.Throws<DataNullException>(() => dao.GetModelDefaultInputs(Fs(Rooftop.Replace("-016-", "-025-"))));   // no size-025 row
        // ErrorCode tells which lookup found no row, beyond the exception type.
        Assert.Equal(PlatformExceptionCode.DataModelDefaultInputNotFound, e.ErrorCode);
        Assert.Empty(dao.GetHeaterSelectionMasters(fs, HeaterApplication.Main));   // no heat
        // An enum value with no shipped constant throws instead of returning a default.
        Assert.Throws<DataNullException>(() => dao.GetConstant((ConstantName)999));              // not shipped
    }

    [Fact]
    public void Dao_NoCondensingUnit_TakesTheStandAloneRowNotThePairedOne()
    {
        // A copy of the shipped database with a stand-alone and a paired row for the RN-016 unit.
        var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".sqlite");
        // The rows are inserted into a temp copy, so the shipped file stays unchanged for the
        // other tests.
        System.IO.File.Copy(Static.PerformanceDbFileLocation, path);
        // Pooling=false lets Microsoft.Data.Sqlite close the file when the connection is disposed,
        // before the DAO opens it again.
        using (var c = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={path};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            // In each table the first row leaves the condensing-unit column empty and the second
            // names CondensingUnitFS. The resistances are 0.1 and 0.3, and the heating losses are
            // 10 and 30.
            cmd.CommandText = """
                INSERT INTO "HeatExchangerResistance" VALUES (1, 0.1, 0, 0, 0.1, 0, '', '', 'RN', '', '016', '', 'Rooftop2FS'),
                    (2, 0.3, 0, 0, 0.3, 1, 'CondensingUnitFS', '', 'RN', '', '016', '', 'Rooftop2FS');
                INSERT INTO "CabinetTemperatureLoss" VALUES (1, 40, 80, 10, 0, '', '', '', '', '', '', 'RN', '', '016', '', 'Rooftop2FS'),
                    (2, 40, 80, 30, 0, '', '', '', '', '', 'CondensingUnitFS', 'RN', '', '016', '', 'Rooftop2FS');
                """;
            cmd.ExecuteNonQuery();
        }
        // The DAO reads the copy through an explicit context instead of the shipped file.
        var dao = new PerformanceDAO(new PerformanceSqliteContext(path));

        // A single code picks the stand-alone row (0.1, 10), and a pair of codes picks the paired
        // row (0.3, 30).
        Assert.Equal(0.1, dao.GetHeatExchangerResistance(Fs(Rooftop))!.CoolingIndoorHxcResistance);
        Assert.Equal(0.3, dao.GetHeatExchangerResistance(Fs(AirHandler), Fs(CondensingUnit))!.CoolingIndoorHxcResistance);
        Assert.Equal(10, dao.GetCabinetTemperatureLoss(Fs(Rooftop))!.HeatingPercentLoss);
        Assert.Equal(30, dao.GetCabinetTemperatureLoss(Fs(AirHandler), Fs(CondensingUnit))!.HeatingPercentLoss);
    }

    [Fact]
    public void A2L_MinimumRoomAreaAndAirflow_FromChargeAndHeater()
    {
        var (rtu, _) = new PerformanceDataService(Fs(Rooftop), new PerformanceDAO()).GetA2LRequirementsChartData();

        Assert.Equal(184, rtu!.Charges!.ChargeC1_oz);
        // 4 ft² × 0.09290304 m²/ft² × 3600 s/h ≈ 1337.8 m³/h, which is 1 m/s through the heater
        // opening.
        Assert.Equal(4 * 0.09290304 * 3600, rtu.MinimumAirflow_m3HOUR!.Value, 6);   // heater opening area 4 ft2
        Assert.Equal(173, NameplateHelper.CalculateMinimumRoomArea_ft2(184));
        // 184 oz is 5.216 kg. 528.7 m³/h is about 311.2 cfm, and the asserted value is 312.
        Assert.Equal(312, NameplateHelper.CalculateMinimumCirculationAirflow_cfm(184));   // 30 x 5.216 kg / 0.296 kg/m³ = 528.7 m³/h

        var (ah, cu) = new PerformanceDataService(Fs(AirHandler), Fs(CondensingUnit), new PerformanceDAO()).GetA2LRequirementsChartData();
        Assert.Equal(30, ah!.Charges!.ChargeC1_oz);
        // The condensing unit's charge is adjusted: 210 oz × 1.1 = 231 oz.
        Assert.Equal(Math.Round(210 * 1.1), cu!.Charges!.ChargeC1_oz);   // adjusted charge
        Assert.Null(ah.MinimumAirflow_cfm);                               // no main heat
    }
}
