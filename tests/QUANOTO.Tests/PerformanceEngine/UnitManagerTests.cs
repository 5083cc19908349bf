using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Performance.Unit;
using System.Text.RegularExpressions;
using Xunit;
using static QUANOTO.Tests.PerformanceDb.PerformanceDbTests;

namespace QUANOTO.Tests.PerformanceEngine
{
    /// <summary>UnitManager's default conditions, input changes and validation on the shipped database.</summary>
    public class UnitManagerTests
    {
        static FeatureString Fs(string code) => FeatureString.CreateInstance(code);

        static (OperatingCondition Cooling, OperatingCondition Heating) Defaults(string code, int altitude = 0, PerformanceConfiguration? config = null)
        {
            var oc = UnitManager.GetDefaultOperatingConditions(Fs(code), config ?? new PerformanceConfiguration(), altitude);
            Assert.Equal(2, oc.Count);
            return (Assert.Single(oc, c => c.IsCooling), Assert.Single(oc, c => c.IsHeating));
        }

        [Fact]
        public void DefaultConditions_RooftopAtAhriPointsFromDatabase()
        {
            var (cooling, heating) = Defaults(Rooftop);

            // AHRI 340/360: indoor 80/67 F and outdoor 95 F in cooling, indoor 70/60 F and outdoor 47/43 F in heating.
            Assert.Equal((80, 67), (cooling.MixedAirStreamPoint.DryBulb, cooling.MixedAirStreamPoint.WetBulb));
            Assert.Equal((95, 75), (cooling.OutsideAirStreamPoint.DryBulb, cooling.OutsideAirStreamPoint.WetBulb));
            Assert.Equal((70, 60), (heating.MixedAirStreamPoint.DryBulb, heating.MixedAirStreamPoint.WetBulb));
            Assert.Equal((47, 43), (heating.OutsideAirStreamPoint.DryBulb, heating.OutsideAirStreamPoint.WetBulb));
            // ModelDefaultInput: 6000 cfm of return air (400 cfm a ton), 1 in. w.g. external; the constants' set points.
            Assert.Equal(6000, cooling.MixedAirStreamPoint.StandardVolumetricFlowRate);
            Assert.Equal(6000, cooling.ReturnAirStreamPoint.StandardVolumetricFlowRate);
            Assert.Equal(1.0, cooling.ESPSupply);
            Assert.Equal(95, heating.HeatDesiredTemperature);
            Assert.Equal(45, cooling.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature);
            Assert.Equal(HeatSizingMode.StandardAir, heating.HeatSizing);
            // At sea level standard and actual flow nearly agree (80 F air is a little lighter than standard air).
            Assert.InRange(cooling.MixedAirStreamPoint.ActualVolumetricFlowRate, 6000, 6200);
        }

        [Fact]
        public void DefaultConditions_AltitudeAndSplitAirHandler()
        {
            // By default the flow is scfm at the site's own air density, so altitude leaves acfm / scfm as at sea level
            // (80 F air against 70 F standard air); as sea-level scfm, 5000 ft air (83 % as dense) moves about 22 % more acfm.
            static double Ratio(OperatingCondition c) => c.MixedAirStreamPoint.ActualVolumetricFlowRate / c.MixedAirStreamPoint.StandardVolumetricFlowRate;
            var (cooling, _) = Defaults(Rooftop, 5000);
            Assert.Equal(5000, cooling.Altitude);
            Assert.InRange(Ratio(cooling), 1.0, 1.06);
            Assert.InRange(Ratio(Defaults(Rooftop, 5000, new PerformanceConfiguration { UseScfmInputAtAltitude = false }).Cooling), 1.18, 1.28);

            Assert.Equal(6000, Defaults(AirHandler).Cooling.MixedAirStreamPoint.StandardVolumetricFlowRate);
        }

        static UnitManager Rtu(out List<OperatingCondition> oc)
        {
            oc = UnitManager.GetDefaultOperatingConditions(Fs(Rooftop), new PerformanceConfiguration());
            return new UnitManager(Fs(Rooftop), oc, new PerformanceConfiguration());
        }

        [Fact]
        public void PreBuildValidation_InputsOutsideRulesAreReportedAsTheRulesSay()
        {
            var um = Rtu(out var oc);
            var group = um.RunPreBuildValidation();
            // The defaults break no rule; the A2L circulation airflow, 30 x charge / LFL in m³/h (184 oz of R-454B: 312 cfm),
            // lies far below the unit's 4500 to 7500 scfm.
            Assert.DoesNotContain(group.ValidationResults, r => r.Status == ValidationEnum.Fail);
            Assert.Contains(group.ValidationResults, r => r.Status == ValidationEnum.Pass && r.Message.Contains("ValidateUnitMaximumAirflow"));
            var a2l = um.ValidateSpecificInput(new ValidateInput { fs = Fs(Rooftop), OperatingConditions = oc, InputToValidate = OperatingConditionName.CoolingMATSCFM, value = 300 });
            Assert.Contains(a2l.ValidationResults, r => r.Status == ValidationEnum.Fail && Regex.IsMatch(r.Message, @"below the minimum of 312\W+CFM for a unit with A2L refrigerant"));

            // ModelInputLimit: the cooling outside air dry bulb is 55 to 125 F, the supply external static 0 to 2.5 in. w.g.
            var tooHot = um.ValidateSpecificInput(new ValidateInput { fs = Fs(Rooftop), OperatingConditions = oc, InputToValidate = OperatingConditionName.CoolingOADB, value = 130 });
            var fail = Assert.Single(tooHot.ValidationResults, r => r.Status == ValidationEnum.Fail);
            Assert.Matches(@"above the maximum value of 125\W", fail.Message);
            Assert.Equal(OperatingConditionName.CoolingOADB, fail.OperatingConditionName);
            Assert.Equal(ValidationEnum.Fail, tooHot.HighestValidationResult);

            var ok = um.ValidateSpecificInput(new ValidateInput { fs = Fs(Rooftop), OperatingConditions = oc, InputToValidate = OperatingConditionName.CoolingSP, value = 2.0 });
            Assert.DoesNotContain(ok.ValidationResults, r => r.Status == ValidationEnum.Fail);
            var high = um.ValidateSpecificInput(new ValidateInput { fs = Fs(Rooftop), OperatingConditions = oc, InputToValidate = OperatingConditionName.CoolingSP, value = 3.0 });
            Assert.Matches(@"above the maximum value of 2\.50*\W", Assert.Single(high.ValidationResults, r => r.Status == ValidationEnum.Fail).Message);
        }

        [Fact]
        public void OperatingConditionsUpdate_NewConditionsAreTheOnesValidated()
        {
            var um = Rtu(out var oc);
            var changed = UnitManager.GetDefaultOperatingConditions(Fs(Rooftop), new PerformanceConfiguration());
            changed.Single(c => c.IsCooling).OutsideAirStreamPoint.DryBulb = 130;
            changed.Single(c => c.IsCooling).MixedAirStreamPoint.StandardVolumetricFlowRate = 8000;

            um.OperatingConditionsUpdate(changed);
            var after = um.RunPreBuildValidation();
            Assert.Contains(after.ValidationResults, r => r.Status == ValidationEnum.Fail && r.OperatingConditionName == OperatingConditionName.CoolingOADB);
            // The unit's own airflow rule (Validation, unit, 7500 scfm most).
            Assert.Contains(after.ValidationResults, r => r.Status == ValidationEnum.Fail && r.Message.StartsWith("The maximum airflow for this unit is"));

            // UpdateInputs with the same feature string takes the same path; back at 95 F the limit holds again.
            um.UpdateInputs(Fs(Rooftop), oc);
            var again = um.RunPreBuildValidation().ValidationResults;
            Assert.DoesNotContain(again, r => r.Status == ValidationEnum.Fail && r.OperatingConditionName == OperatingConditionName.CoolingOADB);
            Assert.DoesNotContain(again, r => r.Status == ValidationEnum.Fail && r.Message.StartsWith("The maximum airflow"));
        }

        [Fact]
        public void PreBuildInputs_UnitWithoutOutsideOrReturnAirPoint_SkipsThoseNames()
        {
            var oc = UnitManager.GetDefaultOperatingConditions(Fs(Rooftop), new PerformanceConfiguration());
            oc.ForEach(c => (c.OutsideAirStreamPoint, c.ReturnAirStreamPoint) = (null, null));
            var results = ValidationService.ValidateOcInputs(oc, Fs(Rooftop), new PerformanceDAO(), new PerformanceConfiguration());
            Assert.DoesNotContain(results, r => r.OperatingConditionName is OperatingConditionName.CoolingOASCFM or OperatingConditionName.CoolingRADB);
            Assert.Contains(results, r => r.OperatingConditionName == OperatingConditionName.CoolingSP);
        }

        [Theory]
        [InlineData(4000.0, null, null)]     // 2000 outside + 4000 return make the 6000 supply
        [InlineData(3900.0, 2100.0, 4000.0)] // 100 short: raise the outside air to 2100 or the return to 4000
        public void PreBuildValidation_OutsideAndReturnAirMustMakeUpTheSupply(double returnAir, double? outsideNeeded, double? returnNeeded)
        {
            var oc = UnitManager.GetDefaultOperatingConditions(Fs(Rooftop), new PerformanceConfiguration());
            foreach (var c in oc)
            {
                c.OutsideAirStreamPoint.StandardVolumetricFlowRate = 2000;     // at 95 °F, warmer than the 80 °F return
                c.ReturnAirStreamPoint.StandardVolumetricFlowRate = returnAir;
            }
            var sums = new UnitManager(Fs(Rooftop), oc, new PerformanceConfiguration()).RunPreBuildValidation().ValidationResults
                .Where(r => r.Title == "Validate airflow sums").ToList();
            Assert.Equal(2, sums.Count);                                                 // cooling and heating
            if (outsideNeeded == null)
            {
                Assert.All(sums, r => Assert.NotEqual(ValidationEnum.Fail, r.Status));
                return;
            }
            Assert.All(sums, r => Assert.Equal(ValidationEnum.Fail, r.Status));
            Assert.All(sums, r => Assert.Contains($"greater than {outsideNeeded} SCFM", r.Message));
            Assert.All(sums, r => Assert.Contains($"greater than {returnNeeded} SCFM", r.Message));
        }
    }
}
