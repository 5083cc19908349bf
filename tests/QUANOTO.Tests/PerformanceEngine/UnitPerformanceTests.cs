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
    /// <summary>UnitManager runs the shipped units and reports computed performance.</summary>
    public class UnitPerformanceTests
    {
        static FeatureString Fs(string code) => FeatureString.CreateInstance(code);

        static UnitManager Run(string ah, string? cu, out List<ValidationResult> validation, out List<OperatingCondition> oc)
        {
            var config = new PerformanceConfiguration();
            oc = UnitManager.GetDefaultOperatingConditions(Fs(ah), config);
            var um = cu == null ? new UnitManager(Fs(ah), oc, config) : new UnitManager(Fs(ah), Fs(cu), oc, config);
            validation = um.RunPerformance();
            return um;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RunPerformance_ShippedUnit_ReturnsItsValidationResults(bool split)
        {
            var um = Run(split ? AirHandler : Rooftop, split ? CondensingUnit : null, out var validation, out _);

            Assert.False(um.HasPerformanceFailed);
            Assert.DoesNotContain(validation, r => r.Status == ValidationEnum.Fail);
            // The compressor's operating point was checked against its envelope, and the coils' face velocity against their limits.
            Assert.Contains(validation, r => r.Status == ValidationEnum.Pass && r.Message.Contains("within the operating envelope"));
            Assert.Contains(validation, r => r.Status == ValidationEnum.Pass && r.Message.StartsWith("ValidateMaximumAirVelocity"));
            Assert.Equal(split, um.IsSplit);
            var output = um.GetUnitOutput();
            Assert.NotNull(output.ModeCooling);
            Assert.NotNull(output.ModeHeating);
        }

        [Fact]
        public void UnitOutput_Rooftop_CoolingCapacityLeavingAirPowerAndHeat()
        {
            var um = Run(Rooftop, null, out _, out var oc);
            var output = um.GetUnitOutput();

            // Cooling at AHRI 340/360 indoor 80/67 F, 6000 scfm.
            var cooling = output.ModeCooling;
            Assert.Equal((80, 67), (Math.Round(cooling.MixedAir.AirStreamPoint.DryBulb), Math.Round(cooling.MixedAir.AirStreamPoint.WetBulb)));
            var dx = Assert.Single(cooling.ModuleOutputList.OfType<ModuleRefrigerationPackageOutput>()).RefrigerationPackage;
            double total = dx.CapacityTotalIndoorCoil_btuHOUR, sensible = dx.CapacitySensibleIndoorCoil_btuHOUR;
            var leaving = dx.AirStreamLeavingIndoorHeatExchanger;
            Assert.InRange(total, 150_000, 200_000);                         // about 15 tons
            Assert.Equal(total, sensible + dx.CapacityLatentIndoorCoil_btuHOUR, 0);
            Assert.InRange(leaving.DryBulb, 52, 65);
            Assert.True(leaving.WetBulb <= leaving.DryBulb && leaving.WetBulb < 67);
            // Sensible capacity = 1.08 x scfm x temperature drop (standard air), within 3 %.
            Assert.Equal(1.0, sensible / (1.08 * 6000 * (80 - leaving.DryBulb)), 1.0 - 0.97);
            Assert.Equal(leaving.DryBulb, cooling.SupplyAir.AirStreamPoint.DryBulb, 0.5);

            // Summary values: EER = capacity / power.
            var values = new PerformanceValuesManager().GetPerformanceValues(um.GetUnitOutputWithSummaryValues(), Fs(Rooftop), oc, "T");
            double Value(object key) => double.Parse(values.GetValueWithoutLabel(key), CultureInfo.InvariantCulture);
            double power = Value(ReportDictionaryEnergyEfficiency.Power_UnitCoolingModeOperating_kW);
            double capacity = Value(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeOperating_MBH);
            Assert.InRange(power, 8, 14);                                     // compressor, condenser fans (and the supply fan once selected)
            Assert.Equal(total / 1000, capacity, 0.1);
            Assert.InRange(Value(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating), capacity / (power + 0.5), capacity / (power - 0.5));   // power prints in whole kW
            // Electric heat: the 68.2 kW heater (232.7 MBH at 3412 Btu/kWh) on the heating mode.
            Assert.Equal(68.2, Value(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW), 1);
            Assert.Equal(232.7, Value(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_MBH), 1);
            // ... and it heats the 6000 scfm: rise = kW x 3412 / (1.08 x scfm), within 3 %.
            var heater = Assert.Single(output.ModeHeating.ModuleOutputList.OfType<ModuleHeaterOutput>()).Heater;
            Assert.Equal(1.0, (heater.AirLeaving.DryBulb - heater.AirEntering.DryBulb) / (68.2 * 3412 / (1.08 * 6000)), 0.03);
        }
        static double CoolingTotal(UnitManager um) =>
            Assert.Single(um.GetUnitOutput().ModeCooling.ModuleOutputList.OfType<ModuleRefrigerationPackageOutput>()).RefrigerationPackage.CapacityTotalIndoorCoil_btuHOUR;

        [Fact]
        public void InputChanges_FeatureStringChangedEventAndRerunOnNewConditions()
        {
            // A circuit breaker (F13A = B) is offered up to 100 A; the rooftop's 125 A MOP falls back to the terminal block.
            var fs = Fs(Rooftop);
            fs.SetFeatureByName("F13A", "B");
            var config = new PerformanceConfiguration();
            var oc = UnitManager.GetDefaultOperatingConditions(fs, config);
            var um = new UnitManager(fs, oc, config);
            var changes = new List<Dictionary<string, string>>();
            um.OnFeatureStringChangedEventHandler += (_, e) => changes.Add(e.DictionaryArg);

            um.RunPerformance();
            var output = um.GetUnitOutputWithSummaryValues();
            Assert.Equal("0", Assert.Single(Assert.Single(changes)).Value);
            Assert.Equal("F13A", changes[0].Keys.Single());
            Assert.Equal("0", output.UnitFeatureString.FeatureByName("F13A"));
            um.GetUnitOutputWithSummaryValues();
            Assert.Single(changes);                                                   // reported once

            // Warmer, wetter return air (85/71 F) on the built unit: the coil does more work.
            double before = CoolingTotal(um);
            var warmer = UnitManager.GetDefaultOperatingConditions(fs, config);
            var cooling = warmer.Single(c => c.IsCooling);
            cooling.MixedAirStreamPoint.DryBulb = cooling.ReturnAirStreamPoint.DryBulb = 85;
            cooling.MixedAirStreamPoint.WetBulb = cooling.ReturnAirStreamPoint.WetBulb = 71;
            um.UpdateInputs(fs, warmer);
            um.RunPerformance();
            Assert.Equal(85, um.GetUnitOutput().ModeCooling.MixedAir.AirStreamPoint.DryBulb, 1);
            Assert.True(CoolingTotal(um) > before * 1.05, $"{CoolingTotal(um)} vs {before}");

            um.OperatingConditionsUpdate(oc);
            um.RunPerformance();
            Assert.Equal(before, CoolingTotal(um), 100.0);                          // back to the first result
        }

        // The unit run as the eCat flow runs it: run, save the first supply fan offered, run again.
        static UnitManager RunWithSavedFan(string code, Action<OperatingCondition> change, out List<OperatingCondition> oc)
        {
            var fs = Fs(code);
            var config = new PerformanceConfiguration();
            oc = UnitManager.GetDefaultOperatingConditions(fs, config);
            oc.ForEach(change);
            var um = new UnitManager(fs, oc, config);
            um.RunPerformance();
            Assert.True(um.HasFanToSelect());
            var pick = um.SupplyFanAssembliesForSelection.First();
            um.SaveFan(fs, pick, 0, pick.ModuleID);
            um.RunPerformance();
            Assert.False(um.HasPerformanceFailed);
            return um;
        }

        [Fact]
        public void SavedSupplyFan_DrawsShaftPowerOverMotorEfficiency_AndExternalStaticMovesNetCapacity()
        {
            (double Bhp, double Watts, double Gross, double Net) At(double esp)
            {
                var um = RunWithSavedFan(Rooftop, c => c.ESPSupply = esp, out var oc);
                var fan = um.Modes.Single(m => m.OperatingMode == UnitOperationMode.Cooling).Modules.OfType<QUANOTO.Platform.Performance.ModuleFan>().Single().FanAssembly;
                var values = new PerformanceValuesManager().GetPerformanceValues(um.GetUnitOutputWithSummaryValues(), Fs(Rooftop), oc, "T");
                double Value(object key) => double.Parse(values.GetValueWithoutLabel(key), CultureInfo.InvariantCulture);
                return (fan.Fan.OperatingPointActual.Power_bhp, fan.FanPowerInput_W,
                    Value(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross), Value(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet));
            }
            var low = At(0.5);
            var high = At(1.5);
            // The 5 hp motor is 89.5 % efficient: the input is the shaft power over that (745.7 W a bhp).
            Assert.InRange(low.Watts / (low.Bhp * 745.7), 1 / 0.95, 1 / 0.85);
            // Net cooling is gross less the fan's heat (3.412 Btu/h a W).
            Assert.Equal(low.Gross - low.Watts * 3.412 / 1000, low.Net, 0.2);
            Assert.True(high.Bhp > low.Bhp + 0.5, $"{high.Bhp} vs {low.Bhp}");
            Assert.True(high.Net < low.Net - 1, $"{high.Net} vs {low.Net}");
        }

        [Fact]
        public void Compressor_PowerRisesWithOutdoorTemperature_SoEerFalls()
        {
            (double Compressor_W, double Eer) At(double outdoor)
            {
                var um = RunWithSavedFan(Rooftop, c => { if (c.IsCooling) c.OutsideAirStreamPoint.DryBulb = outdoor; }, out var oc);
                var output = um.GetUnitOutputWithSummaryValues();
                var dx = (RefrigerationPackageAirToAirOutput)Assert.Single(output.ModeCooling.ModuleOutputList.OfType<ModuleRefrigerationPackageOutput>()).RefrigerationPackage;
                var values = new PerformanceValuesManager().GetPerformanceValues(output, Fs(Rooftop), oc, "T");
                return (Assert.Single(dx.RefrigerationPackageIterations.Last().CompressorOutput).PowerInput_W,
                    double.Parse(values.GetValueWithoutLabel(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating), CultureInfo.InvariantCulture));
            }
            var mild = At(85);
            var hot = At(115);
            // A hotter condenser raises the discharge pressure: the scroll draws more (6 to 10 kW over its envelope).
            Assert.InRange(mild.Compressor_W, 5000, 10000);
            Assert.True(hot.Compressor_W > mild.Compressor_W * 1.1, $"{hot.Compressor_W} vs {mild.Compressor_W}");
            Assert.True(hot.Eer < mild.Eer - 1, $"{hot.Eer} vs {mild.Eer}");
        }

        [Fact]
        public void CabinetSound_RooftopWithSavedFan_DischargeAndReturnPowerLevels()
        {
            var um = RunWithSavedFan(Rooftop, _ => { }, out _);
            var sound = um.GetUnitOutputWithSummaryValues().SoundOutput;
            Assert.NotNull(sound);
            // Eight octave bands at each opening, from the fan's sound less the cabinet's losses: audible, below the fan's own.
            Assert.Equal(8, sound.DischargePowerLevels.OctaveValues.Count);
            Assert.All(sound.DischargePowerLevels.OctaveValues, lw => Assert.InRange(lw, 45, 90));
            Assert.All(sound.ReturnPowerLevels.OctaveValues, lw => Assert.InRange(lw, 40, 90));
            Assert.True(sound.DischargePowerLevels.OctaveValues[0] > sound.DischargePowerLevels.OctaveValues[7]);
            // The fan's inlet sound reaches the return opening back through the DX coil, whose insertion loss (about 6 dB) comes off every band.
            var inlet = um.Modes.Single(m => m.OperatingMode == UnitOperationMode.Cooling).Modules.OfType<QUANOTO.Platform.Performance.ModuleFan>().Single().FanAssembly.Fan.SoundInlet;
            Assert.All(sound.ReturnPowerLevels.OctaveValues.Zip(inlet.OctaveValues), b => Assert.True(b.First < b.Second - 3, $"{b.First} vs {b.Second}"));
        }

        [Fact]
        public void FanSound_CurveOfElevenPoints_InterpolatesAsItsFirstPointsDo()
        {
            // A fan's sound curve at 1000, 2000, ... cfm; 4500 cfm lies between its fourth and fifth points.
            QUANOTO.Platform.Performance.FanSoundCurve Curve(int points) => new()
            {
                RPM = 1800,
                WheelDiameter_in = 18.25,
                Data = Enumerable.Range(1, points).Select(i => new QUANOTO.Platform.Performance.FanSoundPoint
                {
                    Fan = new() { Airflow_cfm = 1000 * i, StaticPressure_inwg = 2 },
                    Sound = new SoundPoint(80 + i, 78 + i, 76 + i, 74 + i, 72 + i, 70 + i, 68 + i, 66 + i)
                }).ToList()
            };
            var eleven = QUANOTO.Platform.Performance.SoundHelper.CalculateFanSound(Curve(11), 4500, 1800, 100, 1);
            Assert.Equal(QUANOTO.Platform.Performance.SoundHelper.CalculateFanSound(Curve(5), 4500, 1800, 100, 1).OctaveValues, eleven.OctaveValues);
        }

        [Fact]
        public void FanSound_AtDoubleTheRatedSpeed_ShiftsTheSpectrumUpAnOctave()
        {
            // Rated at 1000 rpm with its peak at 250 Hz; at 2000 rpm the peak is heard at 500 Hz.
            var curve = new QUANOTO.Platform.Performance.FanSoundCurve
            {
                RPM = 1000,
                WheelDiameter_in = 20,
                Data = [new() { Fan = new() { Airflow_cfm = 1000, StaticPressure_inwg = 1 }, Sound = new SoundPoint(70, 70, 90, 70, 70, 70, 70, 70) }]
            };
            var doubled = QUANOTO.Platform.Performance.SoundHelper.CalculateFanSound(curve, 1000, 2000, 100, 1).OctaveValues;
            Assert.Equal(3, doubled.IndexOf(doubled.Max()));
        }
    }
}
