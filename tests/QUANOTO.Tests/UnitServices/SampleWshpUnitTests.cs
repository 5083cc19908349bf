using QUANOTO.Tests.EcatUnits;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using Xunit;

namespace QUANOTO.Tests.UnitServices;

/// <summary>
/// 041 creates the shipped WH water-source heat pump at efficiency level 2 from the
/// catalogue (053) and the performance database's WH defaults (026).
/// </summary>
[Collection("EcatUnits")]
public class SampleWshpUnitTests(CatalogueFixture db)
{
    [Fact]
    public void CreateUnit_Wh024_KeepsLevel2_AndStartsFromItsDefaults()
    {
        var unit = RepositoryFactory.GetInstance().GetUnitRepository(null, db.Repo).CreateUnit("WHA-024-C-0-1-2-000-00:00-0A-00-00-B0000-00000", 0);

        Assert.IsType<WSHPUnit>(unit);
        Assert.Equal("2", unit.FsValues.CategoryValues["EFFLEVEL"].Option);
        // 400 cfm a ton of the 2-ton unit, and 3 gpm a ton of loop water through its water coil.
        Assert.All(unit.OperatingConditions, oc => Assert.Equal((800d, 6d), (oc.MixedAirStreamPoint.StandardVolumetricFlowRate, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate)));
    }
}
