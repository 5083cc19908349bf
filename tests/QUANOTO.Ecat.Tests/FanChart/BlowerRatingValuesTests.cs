/*
 * Checks blower rating values built for the blower report in two ways: copied from one fan type's
 * entries in a unit's stored performance values, or derived from a fan selection's chart and
 * output data. Unit and Entries build the stored values as JSON that
 * PerformanceValues.CreateInstance reads back. Each test then reads the result under the blower
 * rating names, switching OutputUnitSystem on the result itself before reading metric values.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.FanChart;
using Xunit;

namespace QUANOTO.Ecat.Tests.FanChart;

/// <summary>The blower rating values that the blower rating report reads, copied from a unit's values per fan type.</summary>
public class BlowerRatingValuesTests
{
    /// <summary>
    /// Builds the JSON object of stored entries that CreateInstance reads, one object per key with
    /// its value, null units and IsCsv false; for example (("A", "1")) gives
    /// {"A":{"Value":"1","Units":null,"IsCsv":false}}. Keys and values are inserted as they are, so
    /// they must hold no quote or backslash.
    /// </summary>
    private static string Entries(params (string Key, string Value)[] entries) =>
        "{" + string.Join(",", entries.Select(e => $"\"{e.Key}\":{{\"Value\":\"{e.Value}\",\"Units\":null,\"IsCsv\":false}}")) + "}";

    // A unit's stored values (English and metric) under the names the performance values use, read back through PerformanceValues.CreateInstance.
    private static PerformanceValues Unit() => PerformanceValues.CreateInstance(
        "{\"EnglishValues\":" + Entries(("ReportDictionaryJobInformation.Altitude", "1000"), ("ReportDictionaryBlowerRatingSupply.Rpm", "1500"),
            ("ReportDictionaryBlowerRatingSupply.ChartPointsAirflow", "0,5000,10000"),
            ("ReportDictionaryBlowerRatingReturn.Rpm", "900"), ("ReportDictionaryBlowerRatingReturn.InternalStaticPressure", "0.40"))
        + ",\"MetricValues\":" + Entries(("ReportDictionaryJobInformation.Altitude", "305"), ("ReportDictionaryBlowerRatingSupply.Rpm", "1500"),
            ("ReportDictionaryBlowerRatingSupply.ChartPointsAirflow", "0,2360,4719"),
            ("ReportDictionaryBlowerRatingReturn.Rpm", "900"), ("ReportDictionaryBlowerRatingReturn.InternalStaticPressure", "99.6")) + "}");

    [Fact]
    public void FromUnitValues_CopiesTheFanTypesOwnEntriesInBothUnitSystems()
    {
        var values = Unit();
        // The caller's values are set to metric before the copies are made, so the English reads
        // below show that each copy keeps its own unit system rather than taking the caller's.
        values.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;

        var supply = BlowerRatingValuesService.GetBlowerRatingValues(values, FanType.Supply);
        var ret = BlowerRatingValuesService.GetBlowerRatingValues(values, FanType.Return);

        // read back under the names the blower report and chart use
        Assert.Equal("1500", supply.GetValue(ReportDictionaryBlowerRating.RPM));
        // The comma-separated chart airflows come back as a three-item list, in English units
        // because the copy has not been switched to metric.
        Assert.Equal(["0", "5000", "10000"], supply.GetListValue(ReportDictionaryBlowerRating.BlowerCurveAirflowRating));
        Assert.Equal("Supply", supply.GetValue(ReportDictionaryBlowerRating.Title));
        // Internal static pressure is stored only under the return fan's names, so the supply copy
        // holds no such key at all.
        Assert.False(supply.ContainsKey(ReportDictionaryBlowerRating.InternalStaticPressure));
        Assert.Equal("900", ret.GetValue(ReportDictionaryBlowerRating.Fan_RPM));
        Assert.Equal("Return", ret.GetValue(ReportDictionaryBlowerRating.Title));
        // Job information entries are copied into every fan type's values, not just the entries
        // carrying that fan type's prefix.
        Assert.Equal("1000", ret.GetValue(ReportDictionaryJobInformation.Altitude));
        Assert.Equal("0.40", ret.GetValue(ReportDictionaryBlowerRating.InternalStaticPressure));
        ret.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
        Assert.Equal("99.6", ret.GetValue(ReportDictionaryBlowerRating.InternalStaticPressure));
        // the caller's unit system comes back unchanged
        Assert.Equal(PerformanceValuesOutputUnitSystem.Metric, values.OutputUnitSystem);
        // A fan type outside the handled cases throws rather than returning empty values.
        Assert.Throws<NotImplementedException>(() => BlowerRatingValuesService.GetBlowerRatingValues(values, (FanType)99));
    }

    [Fact]
    public void FromFanSelection_GivesTheValuesTheBlowerReportReadsInBothUnitSystems()
    {
        var chart = new FanOperatingGraphData { FanName = "Fan 18", FanRPM = 1500.7, MinVAVSP = 0.5, MinCFMPoint_CFM = 2000, MinCFMPoint_SP = 3.1 };
        chart.FanChartPoints.Add(new FanDataPoint(1, 3.2, 0));
        chart.FanChartPoints.Add(new FanDataPoint(4, 1.2, 10000));
        chart.OperatingPoint = new FanDataPoint(2.8, 2.48, 6000);
        var fan = new SpFanData { FanChartData = chart, FanOutputData = new FanOutputData { FanQty = 2, CFM = 12000, TotalSP = 2.48, NewBHP = 5.6,
            FanDia = 24, FullWidth = 20, BandSize = 5, RPMMAX = 2500, MtrHP = 7.5, MtrRPM = 1760, MtrFrame = "213T", MtrVolt = "460/60/3", MtrBypass = "yes" } };
        var values = PerformanceValues.CreateInstance("{\"EnglishValues\":" + Entries(("ReportDictionaryJobInformation.Altitude", "1000"),
            ("ReportDictionaryCoolingSectionAirHandler.SupplyFanPlenum", "Plenum")) + ",\"MetricValues\":{}}");

        var ratings = BlowerRatingValuesService.GetBlowerRatingValues(values, fan, FanType.Supply);

        Assert.Equal("2", ratings.GetValue(ReportDictionaryBlowerRating.WheelCount));
        // FanRPM 1500.7 comes back as 1500, so the speed is cut to a whole number rather than
        // rounded.
        Assert.Equal("1500", ratings.GetValue(ReportDictionaryBlowerRating.RPM));
        Assert.Equal("24\" STAR Plenum", ratings.GetValue(ReportDictionaryBlowerRating.Model));
        // 12,000 cfm over FanQty 2 gives 6000 per fan, which also matches the operating point's
        // airflow.
        Assert.Equal("6000", ratings.GetValue(ReportDictionaryBlowerRating.AirflowPerFan));
        Assert.Equal("True", ratings.GetValue(ReportDictionaryBlowerRating.MotorBypass));
        // MtrVolt is read as voltage/hertz/phase: "460/60/3" gives 460 volts, 3 phase and 60
        // hertz.
        Assert.Equal(["460", "3", "60"], new[] { ReportDictionaryBlowerRating.MotorVoltage, ReportDictionaryBlowerRating.MotorPhase, ReportDictionaryBlowerRating.MotorHertz }.Select(k => ratings.GetValue(k)));
        Assert.Equal("1000", ratings.GetValue(ReportDictionaryJobInformation.Altitude));
        Assert.Equal(2, ratings.GetListValue(ReportDictionaryBlowerRating.BlowerCurveAirflowRating).Count);
        ratings.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
        // 2.48 × 249.09 Pa per in. w.g. ≈ 617.7, which is shown rounded to 618.
        Assert.Equal("618", ratings.GetValue(ReportDictionaryBlowerRating.DesignStaticPressure)); // 2.48 in. w.g.
        Assert.Equal("5663", ratings.GetValue(ReportDictionaryBlowerRating.DesignAirflow)); // 12,000 cfm in L/s
    }
}
