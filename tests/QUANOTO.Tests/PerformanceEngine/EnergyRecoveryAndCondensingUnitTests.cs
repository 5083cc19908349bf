using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using System.Globalization;
using Xunit;
using static QUANOTO.Tests.PerformanceDb.PerformanceDbTests;

namespace QUANOTO.Tests.PerformanceEngine
{
    /// <summary>Energy-recovery units' mixed air and capacities; a condensing unit run alone, and through the example.</summary>
    public class EnergyRecoveryAndCondensingUnitTests
    {
        [Theory]
        [InlineData("-EA0-")]   // heat wheel
        [InlineData("-EE0-")]   // plate
        public void RecoveryRooftop_MixedAirInTheUnitOutput_NetBelowGross(string f4)
        {
            var fs = FeatureString.CreateInstance(Rooftop.Replace("-E00-", f4));
            var oc = UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration());
            foreach (var c in oc)
                (c.OutsideAirStreamPoint.StandardVolumetricFlowRate, c.ReturnAirStreamPoint.StandardVolumetricFlowRate) = (2400, 5900);
            var um = new UnitManager(fs, oc, new PerformanceConfiguration());
            Assert.DoesNotContain(um.RunPerformance(), v => v.Status == ValidationEnum.Fail);
            var pick = um.SupplyFanAssembliesForSelection.First();
            um.SaveFan(fs, pick, 0, pick.ModuleID);
            um.RunPerformance();
            var output = um.GetUnitOutputWithSummaryValues();

            // 2400 scfm of outside air, brought by the recovery towards the return air, mixed with 3600 of return air:
            // the mix lies between the return air and a plain mix (95 and 47 F outside, 80 and 70 F return).
            var cooling = output.ModeCooling.MixedAir.AirStreamPoint;
            var heating = output.ModeHeating.MixedAir.AirStreamPoint;
            Assert.InRange(cooling.DryBulb, 80.5, (2400 * 95 + 3600 * 80) / 6000.0);
            Assert.InRange(heating.DryBulb, (2400 * 47 + 3600 * 70) / 6000.0, 69.5);
            Assert.InRange(cooling.WetBulb, 60, cooling.DryBulb);
            Assert.Equal(6000, cooling.StandardVolumetricFlowRate, 1);

            // Net is gross less the supply fan's heat, for the coil and for the unit (coil plus recovery) alike.
            var values = new PerformanceValuesManager().GetPerformanceValues(output, fs, oc, "T");
            double Value(object key) => double.Parse(values.GetValueWithoutLabel(key), CultureInfo.InvariantCulture);
            double gross = Value(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross), net = Value(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet);
            double recovery = Value(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal);
            Assert.InRange(gross - net, 5, 20);
            Assert.InRange(recovery, 20, 80);
            Assert.Equal(gross + recovery, Value(ReportDictionaryCoolingSectionAirHandler.UnitEquivalentTotalCapacityGross), 0.2);
            Assert.Equal(net + recovery, Value(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeOperating_MBH), 0.2);
        }

        [Fact]
        public void CondensingUnitAlone_RunsAtItsDesignSuction_WithItsCondenserFansSoundOutdoors()
        {
            var fs = FeatureString.CreateInstance(CondensingUnit);
            var oc = UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration());
            var um = new UnitManager(fs, oc, new PerformanceConfiguration());
            Assert.DoesNotContain(um.RunPerformance(), v => v.Status == ValidationEnum.Fail);
            Assert.False(um.HasPerformanceFailed);
            var output = um.GetUnitOutputWithSummaryValues();

            // Rated at 45 F saturated suction; the 35 to 50 F map rises with suction temperature.
            var values = new PerformanceValuesManager().GetPerformanceValues(output, fs, oc, "T");
            double Value(object key) => double.Parse(values.GetValueWithoutLabel(key), CultureInfo.InvariantCulture);
            Assert.Equal(45, Value(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F));
            Assert.Equal(Value(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH), Value(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH));
            Assert.True(Value(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH) < Value(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH));

            // No air tunnel: the sound is the two 24 in condenser fans' outdoors (82 dB at 63 Hz each at 4500 cfm, +3 dB for two).
            var sound = output.SoundOutput;
            Assert.Null(sound.DischargePowerLevels);
            var outside = sound.OutsidePowerLevels.OctaveValues;
            Assert.Equal(8, outside.Count);
            Assert.Equal(85, outside[0], 1.0);
            Assert.True(outside.Zip(outside.Skip(1)).All(p => p.First > p.Second));
        }

        [Fact]
        public void CondensingUnitAlone_ThroughTheExample_PassesTheInputChecksAndRuns()
        {
            // As the eCat flow: the input checks (the unit's own limits; no return air) first, then the run.
            // 5000 scfm is the paired air handler's; 105 F outdoors gives less than the 151.8 MBH, EER 18.9 at 95 F.
            var (exitCode, output, error) = LowStaticFanAndExampleInputTests.RunExample(CondensingUnit, "oadb=105", "cfm=5000");

            Assert.Equal((0, ""), (exitCode, error));
            Assert.Matches(@"Capacity_UnitCoolingModeOperating_MBH +147\.2 MBH", output);
            Assert.Matches(@"EER_UnitCoolingModeOperating +16\.9 ", output);
        }
    }
}
