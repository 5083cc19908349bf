/*
 * Covers how PerformanceValues formats values in English and Metric with or without unit labels,
 * and how it round-trips through JSON. It also checks that an older JSON form with a misspelled
 * key loads and that blank input is rejected. Smaller tests cover the error codes of
 * ExceptionService.CheckDataIsSingle, SoundPoint energy addition and parsing, PathHelper,
 * staging-step parsing, and BaseEntity curve deserialization. Build gives a dictionary with two
 * numeric values and one text value, and Read sets the unit system and label flag before each
 * read.
 */
using QUANOTO.Platform;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using Xunit;

namespace QUANOTO.Tests.PlatformDomain;

public class PerformanceValuesTests
{
    private static PerformanceValues Build()
    {
        var values = PerformanceValues.CreateInstance();
        values.Add(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross, 120.0);
        values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, 4000.0);
        values.Add(ReportDictionaryGeneralInformation.UnitTag, "RTU-1");
        return values;
    }

    private static string Read(PerformanceValues values, object key, PerformanceValuesOutputUnitSystem system, bool labels)
    {
        // Both settings are reset on every read, so a previous read's system or label choice
        // cannot leak into the next assertion.
        values.OutputUnitSystem = system;
        values.IncludeUnitLabels = labels;
        Assert.True(values.TryGetValue(key, out string text));
        return text;
    }

    [Fact]
    public void Values_AreFormattedInBothUnitSystems()
    {
        var values = Build();
        Assert.Equal("120.0 MBH", Read(values, ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross, PerformanceValuesOutputUnitSystem.English, true));
        // 120 MBH is 120,000 Btu/h × 0.29307 W per Btu/h ≈ 35.17 kW, shown with two decimals.
        Assert.Equal("35.17", Read(values, ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross, PerformanceValuesOutputUnitSystem.Metric, false));
        Assert.Equal("4000 SCFM", Read(values, ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, PerformanceValuesOutputUnitSystem.English, true));
        // 4000 cfm × 0.47195 L/s per cfm ≈ 1887.8, shown rounded to "1888".
        Assert.Equal("1888", Read(values, ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, PerformanceValuesOutputUnitSystem.Metric, false));
    }

    [Fact]
    public void Values_SerializeAndReadBackEqual()
    {
        var values = Build();
        string json = values.Serialize();
        var back = PerformanceValues.CreateInstance(json);
        Assert.Equal(values.Count, back.Count);
        foreach (var system in new[] { PerformanceValuesOutputUnitSystem.English, PerformanceValuesOutputUnitSystem.Metric })
        {
            foreach (var key in new object[] { ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross, ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, ReportDictionaryGeneralInformation.UnitTag })
            {
                // Labels are on here, so unit text must also survive the round trip.
                Assert.Equal(Read(values, key, system, true), Read(back, key, system, true));
            }
        }
    }

    [Fact]
    public void Version1Json_WithTheOldMisspelledKey_Loads()
    {
        // This is an array of two JSON strings, the first mapping key names to values. The old
        // "Guage" spelling must resolve to the current Gauge key.
        var back = PerformanceValues.CreateInstance("""["{\"ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGuage\":\"350\"}","{}"]""");
        Assert.True(back.ContainsKey(ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge));
    }

    [Fact]
    public void EmptyJson_IsRejected()
    {
        // Whitespace-only input raises PlatformException rather than giving an empty dictionary.
        Assert.Throws<PlatformException>(() => PerformanceValues.CreateInstance(" "));
    }

    [Fact]
    public void ChargeDisclaimer_ShowsTheChargeInParentheses()
    {
        // The "{0:f0}" format gives no decimals, so 150 stays "150"; asking for parentheses adds
        // the unit label inside them.
        var pv = new PerformanceValue(150, "{0:f0}", Units.Mass_ozm);
        Assert.Equal("(150 ozm)", pv.GetFormattedValue(inParentheses: true));
        Assert.Equal("150", pv.GetFormattedValue(includeUnitLabel: false));
    }
}

public class ExceptionServiceTests
{
    [Fact]
    public void CheckDataIsSingle_RaisesTheAssignedCodes()
    {
        // An empty list raises DataNullException and two items raise DataExcessException, both
        // carrying the code passed in. One item returns without throwing.
        var none = Assert.Throws<DataNullException>(() => QUANOTO.Platform.Domain.Exceptions.ExceptionService.CheckDataIsSingle(new List<int>(), "none", "many", null, PlatformExceptionCode.E00007));
        Assert.Equal(PlatformExceptionCode.E00007, none.ErrorCode);
        var many = Assert.Throws<DataExcessException>(() => QUANOTO.Platform.Domain.Exceptions.ExceptionService.CheckDataIsSingle(new List<int> { 1, 2 }, "none", "many", null, PlatformExceptionCode.E00007));
        Assert.Equal(PlatformExceptionCode.E00007, many.ErrorCode);
        QUANOTO.Platform.Domain.Exceptions.ExceptionService.CheckDataIsSingle(new List<int> { 1 }, "none", "many", null, PlatformExceptionCode.E00007);
    }
}

public class SoundPointTests
{
    [Fact]
    public void Adding_CombinesLevelsAsEnergies()
    {
        var a = new SoundPoint(60, 60, 60, 60, 60, 60, 60, 60);
        // Levels add as energies: 60 + 60 dB = 10·log10(2·10^6) ≈ 63.01, and 60 + 50 dB =
        // 10·log10(1.1·10^6) ≈ 60.41. The 0 dB band adds almost nothing, so 60 stays 60.0.
        var b = new SoundPoint(60, 50, 60, 60, 60, 60, 60, 0);
        var sum = a + b;
        Assert.Equal(63.01, sum[0], 2);
        Assert.Equal(60.41, sum[1], 2);
        // Adding null returns the same instance, not a copy.
        Assert.Same(a, SoundPoint.Add(a, null));
        Assert.True(sum > a);
        Assert.Equal("63.0, 60.4, 63.0, 63.0, 63.0, 63.0, 63.0, 60.0", sum.ToString());
    }

    [Fact]
    public void Parsing_NeedsEightBands()
    {
        // Eight space-separated levels parse in order, so index 5 holds 55.
        Assert.Equal(55, new SoundPoint("50 51 52 53 54 55 56 57")[5]);
        // Three values are too few for eight bands and raise FormatException.
        Assert.Throws<FormatException>(() => new SoundPoint("1,2,3"));
    }
}

public class DomainHelperTests
{
    [Fact]
    public void PathHelper_DropsCharactersAFileNameCannotHold()
    {
        // By default the slash is removed; with a replacement character it is substituted instead.
        Assert.Equal("ab.txt", PathHelper.SanitizeFileName("a/b.txt"));
        Assert.Equal("a_b.txt", PathHelper.SanitizeFileName("a/b.txt", '_'));
    }

    [Fact]
    public void StagingStep_LetterPicksTheTandemCompressor()
    {
        // The letter after the system number picks the tandem compressor: "a" gives the lead and
        // "b" the lag.
        Assert.Equal(TargetCompressor.TandemLead, new RefrigerationStagingStep(new[] { "+1a" }).RefrigerationSystemsToStage[0].TargetCompressor);
        Assert.Equal(TargetCompressor.TandemLag, new RefrigerationStagingStep(new[] { "+1b" }).RefrigerationSystemsToStage[0].TargetCompressor);
    }
}

public class EntityTests
{
    [Fact]
    public void CurveColumn_SingleNumberIsAVerticalLine_ListIsSortedByY()
    {
        // A single number becomes a vertical line at X = 55, running from Y = 150 down to Y = 40
        // for this mode.
        var line = QUANOTO.Platform.Entity.BaseEntity.DeserializePoints("55", UnitOperationMode.AC_Cooling_Mode);
        Assert.Equal(new[] { (55.0, 150.0), (55.0, 40.0) }, line.Select(p => (p.X, p.Y)));
        // Points given as a JSON list come back ordered by Y from high to low (9 then 2), whatever
        // their input order.
        var curve = QUANOTO.Platform.Entity.BaseEntity.DeserializePoints("[{\"X\":1,\"Y\":2},{\"X\":3,\"Y\":9}]", UnitOperationMode.BH_Blower_Heating_Mode);
        Assert.Equal(new[] { 9.0, 2.0 }, curve.Select(p => p.Y));
    }
}
