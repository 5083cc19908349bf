using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Connection;
using QUANOTO.Ecat.Dal.Dals;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.Orders.Factories;
using QUANOTO.Features.FeatureMasterImplementation.DAL;
using QUANOTO.Features.FeatureMasterImplementation.Repositories;
using QUANOTO.FeatureStrings;
using Xunit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// A chiller from its feature string (the unit factory over the catalogue's feature
// master), validated and rated through the older rating model (035's QUANOTO.UnitRatings) on the
// shipped ecat5 limits and constants, and its order line priced from the catalogue's chiller price list.
[Collection("OrdersData")]
public class UnitRatingTests
{
    const string Lf015 = "LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B";

    [Fact]
    public void Chiller_FromItsFeatureString_IsRatedAndItsOrderLinePriced()
    {
        var db = new OrderServicesTests();
        try
        {
            var factory = UnitFactory.Create(HardcodedUnitOptionsDal.Create(),
                FeatureStringValuesRepository.CreateFeatureStringValuesRepository(FeatureMasterDal.CreateFeatureMasterDal()),
                ConditionRepository.CreateConditionsRepositoryForFeatureOptions(FeatureOptionDal.CreateFeatureOptionDal()));
            var unit = factory.CreateUnitFromFeatureString(Lf015);
            Assert.Equal(("15 ton", "460V/3Ph/60Hz"), (unit.FsValues.CategoryValues["SIZE"].Description, unit.VoltageDescription));
            unit.Tag = "CH-1";
            unit.Altitude = 1000;
            unit.OrderQty = 2;
            unit.UnitConditions = UnitConditions.Create(Temperature.Create(0, new Bulbs(), new Bulbs { DryBulb = 95, WetBulb = 75 }),
                ClWaterTemp.Create(54, 44, WaterType.DI_Water, 0, 36, 36, 5, null), ClCompressorTank.Create(40, 60, 100, null));
            // 36 GPM lies inside the LF limits (18 to 72); 10 GPM does not.
            Assert.Equal("", UnitServices.PrePerformanceValidation(unit));
            unit.UnitConditions.ClWaterTemp.Gpm = 10;
            Assert.Equal("GPM is below the minimum value of 18.", UnitServices.PrePerformanceValidation(unit));
            unit.UnitConditions.ClWaterTemp.Gpm = 36;

            // The rating holds the supply of voltage code 3 and the entered fluid stream at the
            // entered conditions; the chiller's capacity is not in the tree, so its leaving
            // temperature stays unset. The fan database holds no supply fan for the chiller.
            Assert.Same(unit, UnitServices.GetUnitRating(unit));
            var ur = unit.UnitRating;
            Assert.Empty(ur.FanList);
            Assert.Equal((460d, 3, 60d), (ur.Nameplate.UnitVoltage, ur.Nameplate.Phase, ur.Nameplate.Frequency));
            // The performance database holds no chiller nameplate rows: its amps stay unset.
            Assert.Equal(0d, ur.Nameplate.CalculationValues.MOP);
            var water = ur.UnitPerformanceNumbers.CoolingMode.UnitLeavingWater;
            Assert.Equal((WaterType.Water, 36d, true), (water.FluidType, water.FluidFlowRate, double.IsNaN(water.FluidTemperature)));
            Assert.Equal((54d, 44d, 1000d, 95d), (unit.OperatingConditions.Summer.ChillerEWT, unit.OperatingConditions.Summer.ChillerLWT,
                unit.OperatingConditions.Summer.OA.Altitude, unit.OperatingConditions.Summer.OA.Drybulb));

            // Two chillers of the LF015C price list's size 015, A1 D and F2 J.
            ConnectionGroup.OrderConnection.ExecuteNonQuery("INSERT INTO OrderDetail (JobID, UnitID, OrdQty) VALUES (1, 'CH-1', 2)");
            unit.ItemNo = Convert.ToInt64(ConnectionGroup.OrderConnection.CreateDataTable("SELECT ItemNo FROM OrderDetail WHERE UnitID = 'CH-1'").Rows[0][0]);
            UnitServices.UpdateChillerUnitPricing(unit);
            var line = ConnectionGroup.OrderConnection.CreateDataTable("SELECT ListPrice, SpecialPrice, PipingPrice FROM OrderDetail WHERE UnitID = 'CH-1'").Rows[0];
            Assert.Equal((2 * (61200m + 4350m + 1875m), 0m, 0m), (Convert.ToDecimal(line["ListPrice"]), Convert.ToDecimal(line["SpecialPrice"]), Convert.ToDecimal(line["PipingPrice"])));

            // With A1 = B the chiller keeps B and is priced at B's row.
            var a1b = factory.CreateUnitFromFeatureString(Lf015.Replace("-DAA0E-", "-BAA0E-"));
            Assert.Equal("B", a1b.FsValues.CategoryValues["A1"].Option);
            a1b.Tag = "CH-1";
            a1b.ItemNo = unit.ItemNo;
            a1b.OrderQty = 1;
            UnitServices.UpdateChillerUnitPricing(a1b);
            Assert.Equal(61200m + 2900m + 1875m, Convert.ToDecimal(ConnectionGroup.OrderConnection.CreateDataTable("SELECT ListPrice FROM OrderDetail WHERE UnitID = 'CH-1'").Rows[0][0]));
        }
        finally { db.Dispose(); }
    }

    // The RN rooftop's nameplate rows are in the performance database: the rating's nameplate
    // takes the amps of its power point from 050's nameplate calculation.
    [Fact]
    public void Nameplate_TakesTheAmpsOfAUnitThePerformanceDatabaseHolds()
    {
        var ur = new QUANOTO.UnitRatings.UnitRating();
        ur.LoadUnitRating(FeatureString.CreateInstance("RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B"), new QUANOTO.UnitRatings.OperatingConditions(), null);
        Assert.Equal((117d, 123d, 125d), (ur.Nameplate.CalculationValues.FLA, ur.Nameplate.CalculationValues.MCA, ur.Nameplate.CalculationValues.MOP));
    }
}
