using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using Xunit;
using static QUANOTO.Tests.PerformanceDb.PerformanceDbTests;

namespace QUANOTO.Tests.PerformanceEngine
{
    /// <summary>The air-source heat-pump rooftop (A2 = J, no electric heat) heats through its refrigerant circuit.</summary>
    public class HeatPumpTests
    {
        static readonly string HeatPump = Rooftop.Replace("-FAA05-A0000:", "-FJA05-00000:");

        static (double Capacity, double Cop, AirStreamOutput Entering, AirStreamOutput Leaving) Heating(double outsideDb, double outsideWb)
        {
            var fs = FeatureString.CreateInstance(HeatPump);
            var config = new PerformanceConfiguration();
            var oc = UnitManager.GetDefaultOperatingConditions(fs, config);
            var heating = oc.Single(c => c.IsHeating);
            (heating.OutsideAirStreamPoint.DryBulb, heating.OutsideAirStreamPoint.WetBulb) = (outsideDb, outsideWb);
            var um = new UnitManager(fs, oc, config);
            um.RunPerformance();
            Assert.False(um.HasPerformanceFailed);
            var mode = um.GetUnitOutput().ModeHeating;
            var dx = Assert.Single(mode.ModuleOutputList.OfType<ModuleRefrigerationPackageOutput>()).RefrigerationPackage;
            return (dx.CapacityTotalIndoorCoil_btuHOUR, mode.EnergyEfficiency.COP, dx.AirStreamEnteringIndoorHeatExchanger, dx.AirStreamLeavingIndoorHeatExchanger);
        }

        [Fact]
        public void HeatingMode_HeatPumpRooftop_CapacityAndCopFallWithOutdoorTemperature()
        {
            // AHRI 340/360 heating points: 47 F DB / 43 F WB and 17 F DB / 15 F WB outdoors, 70 F indoors.
            var high = Heating(47, 43);
            var low = Heating(17, 15);
            Assert.Equal(70, high.Entering.DryBulb, 0.5);
            Assert.InRange(high.Capacity, 100_000, 250_000);
            // Sensible heat = 1.08 x scfm x temperature rise (6000 scfm, standard air), within 3 %.
            Assert.Equal(1.0, high.Capacity / (1.08 * 6000 * (high.Leaving.DryBulb - high.Entering.DryBulb)), 0.03);
            Assert.InRange(low.Capacity, 0.3 * high.Capacity, 0.9 * high.Capacity);
            Assert.True(low.Leaving.DryBulb < high.Leaving.DryBulb);
            Assert.InRange(high.Cop, 2, 6);
            Assert.True(low.Cop < high.Cop);
        }

        [Fact]
        public void HeatPumpTable_RowsAreHeatingModeAtEachOutdoorPoint_CapacityFallsWithOutdoorTemperature()
        {
            var fs = FeatureString.CreateInstance(HeatPump);
            var config = new PerformanceConfiguration();
            var um = new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, config), config);
            um.RunPerformance();
            var table = um.GetUnitOutputWithSummaryValues().HeatPumpTable;
            Assert.Equal(15, table.Count);
            Assert.All(table, r => Assert.False(r.Failed));
            // Each row is the heating mode run at that outdoor point, defrost and line losses included.
            foreach (var (db, wb) in new[] { (47.0, 42.6), (17.0, 15.0) })
            {
                var row = table.Single(r => r.OutsideAirDryBulb_F == db);
                var heating = Heating(db, wb);
                Assert.Equal(1.0, row.HeatPumpTotal_btuHOUR!.Value / heating.Capacity, 0.01);
                Assert.Equal(heating.Cop, row.CoefficientOfPerformance!.Value, 0.05);
            }
            // Rows run from 62 F down to 0 F outdoors; capacity falls at every step.
            Assert.All(table.Zip(table.Skip(1)), p => Assert.True(p.Second.OutsideAirDryBulb_F < p.First.OutsideAirDryBulb_F && p.Second.HeatPumpTotal_btuHOUR < p.First.HeatPumpTotal_btuHOUR));
            // The defrost derate runs from 0.88 at 30 F to 0.91 at 40 F outdoors: 0.901 at 37 F.
            var row37 = table.Single(r => r.OutsideAirDryBulb_F == 37);
            Assert.Equal(0.901, row37.HeatPumpTotal_btuHOUR!.Value / row37.HeatPumpTotalNoDefrost_btuHOUR!.Value, 3);
        }

        [Fact]
        public void HeatPumpTable_AfterTheSupplyFanIsSaved_RowsRunOnThatFan()
        {
            var fs = FeatureString.CreateInstance(HeatPump);
            var config = new PerformanceConfiguration();
            var um = new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, config), config);
            um.RunPerformance();
            var pick = um.SupplyFanAssembliesForSelection.First();
            um.SaveFan(fs, pick, 0, pick.ModuleID);
            um.RunPerformance();
            var output = um.GetUnitOutputWithSummaryValues();
            var table = output.HeatPumpTable;
            Assert.Equal(15, table.Count);
            Assert.All(table, r => Assert.False(r.Failed));
            // The rating's net heating capacity before defrost holds the fan's heat too: no less than the net after defrost.
            var rating = output.RatingInformation;
            Assert.True(rating.OperatingHeatingNetCapacityNoDefrost_MBH >= rating.OperatingHeatingNetCapacity_MBH, $"{rating.OperatingHeatingNetCapacityNoDefrost_MBH} vs {rating.OperatingHeatingNetCapacity_MBH}");
            // The same coil capacity as without a fan, and a COP that now pays for the fan's motor.
            var row = table.Single(r => r.OutsideAirDryBulb_F == 47);
            var (capacity, cop, _, _) = Heating(47, 42.6);
            Assert.Equal(1.0, row.HeatPumpTotal_btuHOUR!.Value / capacity, 0.01);
            Assert.True(row.CoefficientOfPerformance < cop - 0.3, $"{row.CoefficientOfPerformance} vs {cop}");
        }
    }
}
