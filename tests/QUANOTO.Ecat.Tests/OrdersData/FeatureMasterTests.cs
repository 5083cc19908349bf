using QUANOTO.Ecat.Dal.Dals;
using QUANOTO.Ecat.Orders.Factories;
using QUANOTO.Features.FeatureMasterImplementation.DAL;
using QUANOTO.Features.FeatureMasterImplementation.Repositories;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's feature master: units built as the business service builds them (the hard-coded unit-option
// rules over the catalogue's feature master), whose option sections apply by their feature strings.
[Collection("OrdersData")]
public class FeatureMasterTests
{
    [Fact]
    public void UnitOptionRules_ApplyByTheUnitsFeatureString()
    {
        var db = new OrderServicesTests();
        try
        {
            var factory = UnitFactory.Create(HardcodedUnitOptionsDal.Create(),
                FeatureStringValuesRepository.CreateFeatureStringValuesRepository(FeatureMasterDal.CreateFeatureMasterDal()),
                ConditionRepository.CreateConditionsRepositoryForFeatureOptions(FeatureOptionDal.CreateFeatureOptionDal()));
            // A2 7: a water-source heat pump rooftop; A2 A: packaged DX; A2 J with F1A B: a water-cooled
            // condenser and an exhaust fan (rules on TYPE and category 1A).
            var wshp = factory.CreateUnitFromFeatureString("RN-015-3-0-B702-000:0000-000-DSG-000-0000000-00-00000000B");
            var dx = factory.CreateUnitFromFeatureString("RN-015-3-0-BA02-000:0000-000-DSG-000-0000000-00-00000000B");
            var wcc = factory.CreateUnitFromFeatureString("RN-015-3-0-BJ02-000:B000-000-DSG-000-0000000-00-00000000B");

            Assert.True(wshp.UnitConditions.WaterSourceHeatPump.ValidForUnit(wshp.FsValues));
            Assert.False(dx.UnitConditions.WaterSourceHeatPump.ValidForUnit(dx.FsValues));
            Assert.False(wshp.UnitConditions.AirSourceHeatPump.ValidForUnit(wshp.FsValues));
            Assert.True(wcc.UnitConditions.WaterCooledCondenser.ValidForUnit(wcc.FsValues));
            Assert.False(wshp.UnitConditions.WaterCooledCondenser.ValidForUnit(wshp.FsValues));
            Assert.True(wcc.UnitConditions.ExhaustFan.ValidForUnit(wcc.FsValues));
            Assert.False(dx.UnitConditions.ExhaustFan.ValidForUnit(dx.FsValues));
            Assert.Equal("Water-source heat pump", wshp.FsValues.CategoryValues["A2"].Description);
            Assert.Equal(42700m, wshp.FsValues.CategoryValues.Values.Sum(o => o.FixedPricesBySize["015"]));
        }
        finally { db.Dispose(); }
    }
}
