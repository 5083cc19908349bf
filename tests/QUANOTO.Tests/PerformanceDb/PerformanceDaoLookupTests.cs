using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using Xunit;

namespace QUANOTO.Tests.PerformanceDb;

/// <summary>The DAO lookups by id, model and name that the performance engine calls, on the shipped database.</summary>
public class PerformanceDaoLookupTests
{
    [Fact]
    public void Dao_LookupsByIdModelAndName()
    {
        var dao = new PerformanceDAO();
        var fs = FeatureString.CreateInstance(PerformanceDbTests.Rooftop);

        Assert.Equal("PROP-24", Assert.Single(dao.GetFanByID(2)).Name);
        Assert.Empty(dao.GetFanByID(99));

        var motors = dao.GetFanMotors(fs, FanScopeEnum.Supply.ToString(), ["SFM-5HP", "SFM-3HP"]);
        // Ordered by RPM: the 5 HP motor runs at 1750, the 3 HP at 1755.
        Assert.Equal(["SFM-5HP", "SFM-3HP"], motors.Select(m => m.MotorName));
        Assert.Equal(["D", "C"], motors.Select(m => m.MotorSizeFeatureValue));

        var compressor = Assert.Single(dao.GetCompressorByModel("ZX15")!);
        Assert.Equal("CMP-ZX15", compressor.Motor);
        Assert.Equal("ENV-R454B", Assert.Single(compressor.Envelopes).EnvelopeGroupName);
        Assert.Null(dao.GetCompressorByModel("NONE"));
        Assert.Null(dao.GetComplexCompressorInjection("ZX15"));

        // The rooftop system names no staging sequence, so the engine stages by compressor.
        Assert.Null(dao.GetCompressorStagingSequence(Assert.Single(dao.GetDxSystem(fs))));
    }
}
