using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.FeatureStrings;
using Xunit;
using EcatUnit = QUANOTO.Ecat.Domain.Objects.Unit;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's chiller rating through the older rating model (035's QUANOTO.UnitRatings) on the shipped
// ecat5 input limits and constants.
[Collection("OrdersData")]
public class UnitRatingTests
{
    [Fact]
    public void ChillerRating_IsValidatedAndRatedAtTheEnteredConditions()
    {
        var db = new OrderServicesTests();
        try
        {
            var unit = new EcatUnit
            {
                FsString = new ChillerUnitFeatureString("LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B"),
                Tag = "CH-1", Altitude = 1000,
                UnitConditions = UnitConditions.Create(Temperature.Create(0, new Bulbs(), new Bulbs { DryBulb = 95, WetBulb = 75 }),
                    ClWaterTemp.Create(54, 44, WaterType.DI_Water, 0, 36, 36, 5, null), ClCompressorTank.Create(40, 60, 100, null))
            };
            // 36 GPM lies inside the LF limits (18 to 72); 10 GPM does not.
            Assert.Equal("", UnitServices.PrePerformanceValidation(unit));
            unit.UnitConditions.ClWaterTemp.Gpm = 10;
            Assert.Equal("GPM is below the minimum value of 18.", UnitServices.PrePerformanceValidation(unit));
            unit.UnitConditions.ClWaterTemp.Gpm = 36;

            // The rating holds the supply of voltage code 3 and the entered fluid stream at the
            // entered conditions; the chiller's capacity is not in the tree, so its leaving
            // temperature stays unset.
            Assert.Same(unit, UnitServices.GetUnitRating(unit));
            var ur = unit.UnitRating;
            Assert.Equal((460d, 3, 60d), (ur.Nameplate.UnitVoltage, ur.Nameplate.Phase, ur.Nameplate.Frequency));
            var water = ur.UnitPerformanceNumbers.CoolingMode.UnitLeavingWater;
            Assert.Equal((WaterType.Water, 36d, true), (water.FluidType, water.FluidFlowRate, double.IsNaN(water.FluidTemperature)));
            Assert.Equal((54d, 44d, 1000d, 95d), (unit.OperatingConditions.Summer.ChillerEWT, unit.OperatingConditions.Summer.ChillerLWT,
                unit.OperatingConditions.Summer.OA.Altitude, unit.OperatingConditions.Summer.OA.Drybulb));
        }
        finally { db.Dispose(); }
    }
}
