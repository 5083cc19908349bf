using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.FanChart;
using Xunit;

namespace QUANOTO.Ecat.Tests.FanChart;

/// <summary>The blower rating values that the blower rating report reads, copied from a unit's values per fan type.</summary>
public class BlowerRatingValuesTests
{
    private static string Entries(params (string Key, string Value)[] entries) =>
        "{" + string.Join(",", entries.Select(e => $"\"{e.Key}\":{{\"Value\":\"{e.Value}\",\"Units\":null,\"IsCsv\":false}}")) + "}";

    // A unit's stored values (English and metric), read back through PerformanceValues.CreateInstance.
    private static PerformanceValues Unit() => PerformanceValues.CreateInstance(
        "{\"EnglishValues\":" + Entries(("ReportDictionaryJobInformation.JobInformation", "Job 7"), ("ReportDictionaryBlowerRatingSupply.Fan_RPM", "1500"),
            ("ReportDictionaryBlowerRatingReturn.Fan_RPM", "900"), ("ReportDictionaryBlowerRatingReturn.InternalStaticPressure", "0.40"))
        + ",\"MetricValues\":" + Entries(("ReportDictionaryJobInformation.JobInformation", "Job 7"), ("ReportDictionaryBlowerRatingSupply.Fan_RPM", "1500"),
            ("ReportDictionaryBlowerRatingReturn.Fan_RPM", "900"), ("ReportDictionaryBlowerRatingReturn.InternalStaticPressure", "99.6")) + "}");

    [Fact]
    public void FromUnitValues_CopiesTheFanTypesOwnEntriesInBothUnitSystems()
    {
        var values = Unit();
        values.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;

        var supply = BlowerRatingValuesService.GetBlowerRatingValues(values, FanType.Supply);
        var ret = BlowerRatingValuesService.GetBlowerRatingValues(values, FanType.Return);

        Assert.Equal("1500", supply.GetValue(ReportDictionaryBlowerRating.Fan_RPM));
        Assert.Equal("Supply", supply.GetValue(ReportDictionaryBlowerRating.Title));
        Assert.False(supply.ContainsKey(ReportDictionaryBlowerRating.InternalStaticPressure));
        Assert.Equal("900", ret.GetValue(ReportDictionaryBlowerRating.Fan_RPM));
        Assert.Equal("Return", ret.GetValue(ReportDictionaryBlowerRating.Title));
        Assert.Equal("Job 7", ret.GetValue(ReportDictionaryJobInformation.JobInformation));
        Assert.Equal("0.40", ret.GetValue(ReportDictionaryBlowerRating.InternalStaticPressure));
        ret.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Metric;
        Assert.Equal("99.6", ret.GetValue(ReportDictionaryBlowerRating.InternalStaticPressure));
        // the caller's unit system comes back unchanged
        Assert.Equal(PerformanceValuesOutputUnitSystem.Metric, values.OutputUnitSystem);
        Assert.Throws<NotImplementedException>(() => BlowerRatingValuesService.GetBlowerRatingValues(values, (FanType)99));
    }
}
