using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using Xunit;
using static QUANOTO.Tests.PerformanceSelection.EnergyRecoveryAndPipingTests;

namespace QUANOTO.Tests.PerformanceSelection;

/// <summary>On the shipped rooftop unit and split pair: heat staging and mixed air.</summary>
public class UnitSelectionTests
{
    static UnitManager Unit(string code, out FeatureString fs)
    {
        fs = FeatureString.CreateInstance(code);
        return new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration(), 0));
    }

    [Fact]
    public void Staging_RooftopElectricHeat_OptionsFromTheBuiltHeaterAndSelection()
    {
        var um = Unit(Rooftop, out _);
        // Before a build there is no heater to offer, so a selection is refused.
        Assert.Throws<PlatformException>(() => um.SetSelectedHeatOption(null!));
        um.RunPerformance();

        var all = um.AllHeatStagingAvailability;
        var eh = Assert.Single(all.MainHeaters);
        Assert.Equal("EH-20", eh.HeaterModel);
        Assert.Equal(2, eh.NumberOfStages);              // 34.1 and 68.2 kW steps
        Assert.Null(um.HeatStagingAvailability);         // no heater offers auxiliary heat
        um.SetSelectedHeatOption(eh);
        Assert.Same(eh, um.AllHeatStagingAvailability.SelectedHeater);
        // An auxiliary list that is there but empty (as the eCat feature-string match can leave it) means no auxiliary heater.
        var noAux = eh.CopyOf();
        noAux.AuxiliaryHeaters = [];
        um.SetSelectedHeatOption(noAux);
        Assert.All(um.Modes, m => Assert.Equal("EH-20", m.ModuleHeat.Heater.Model));
        // No preheater on this unit: the selection is traced and left unset.
        um.SetSelectedPreHeatOption(eh);
        Assert.Null(um.AllHeatStagingAvailability.SelectedPreHeater);

        // One fixed-speed scroll: one cooling stage, no modulation.
        var cool = um.GetUnitStagingOptions();
        Assert.False(cool.HasModulatingCompressors || cool.HasStagedCompressors);
        Assert.Equal((1, 1), (cool.MinimumStages, cool.MaximumStages));
    }

    [Fact]
    public void DirectFiredHeater_TurndownFromTheCapacityItFiresAt()
    {
        // 1000 MBH of natural gas fires 920 MBH (low over high heating value); 920 / 4 ft / 50 = 4.6, shown as 4:1.
        var data = new QUANOTO.Platform.Entity.HeaterDirectFireDefinition { Model = "DF-1000", Fuel = QUANOTO.Platform.Domain.HeaterFuelType.NaturalGas, MaxCapacityInput_MBH = 1000, BurnerLength_ft = 4, PressureDropTarget_inwg = 0.5 };
        var heater = new QUANOTO.Platform.Performance.HeaterGasDirectMaxon(data, new QUANOTO.Platform.Entity.HeaterSelectionMaster(), QUANOTO.Platform.Domain.DirectFireHeaterApplication.Preheat100PercentOutsideAir, QUANOTO.Platform.Domain.HeaterPosition.SupplyAir)
        {
            AirStreamEntering = new(QUANOTO.Platform.Psychrometric.AirStreamPointFlowInput.SCFM, 10000, QUANOTO.Platform.Psychrometric.PsychrometricInputs.DryBulbAndWetBulb, 40, 35, 0)
        };
        heater.CalculatePerformance(QUANOTO.Platform.Domain.Enum.UnitOperationMode.Heating);
        Assert.Equal(920, heater.CapacityOperating, 6);
        Assert.Equal("4:1", heater.MaximumTurnDownRatio);
    }

    [Fact]
    public void MixedAir_OnlyForRecoveryOrPreheat_ElseReturnAirOrTheA2LMinimum()
    {
        Assert.False(Unit(Rooftop, out _).MustCalculateMixedAir());
        Assert.True(Unit(Rooftop.Replace("-E00-", "-EA0-"), out _).MustCalculateMixedAir());   // heat wheel

        var r = Unit(Rooftop, out var fs).CalculateMixedAir();
        Assert.Null(r.Exception);
        // An A2L unit needs 30 m³/h of circulation per kg of its largest circuit charge / 0.296 kg/m³ (LFL),
        // which the design airflow passes.
        double charge_kg = new PerformanceDAO().GetRefrigerationChargeCircuits(fs).Adjusted.LargestCharge_oz * 0.028349523;
        Assert.InRange(Math.Ceiling(30 * charge_kg / 0.296 * 35.3146667 / 60), 300, 400);
        Assert.False(r.HasValidationFailures);
        // The default conditions bring no outside air in: the mixed air is the return air, 80 °F in
        // cooling and 70 °F in heating, at the design 6000 cfm.
        Assert.Equal(80, r.CoolingMixedAir.DryBulb, 1);
        Assert.Equal(70, r.HeatingMixedAir.DryBulb, 1);
        Assert.Equal(6000, r.CoolingMixedAir.StandardVolumetricFlowRate, 0);
    }

    [Fact]
    public void MixedAir_SplitPair_PassesValidationRunsAndReadsTheMixingModule()
    {
        var ah = FeatureString.CreateInstance(QUANOTO.Tests.PerformanceDb.PerformanceDbTests.AirHandler);
        var cu = FeatureString.CreateInstance(QUANOTO.Tests.PerformanceDb.PerformanceDbTests.CondensingUnit);
        var um = new UnitManager(ah, cu, UnitManager.GetDefaultOperatingConditions(ah, new PerformanceConfiguration(), 0), new PerformanceConfiguration());
        Assert.False(um.MustCalculateMixedAir());
        var r = um.CalculateMixedAir();
        Assert.Null(r.Exception);
        Assert.False(r.HasValidationFailures);
        // The air handler takes no outside air: its mixed air is the return air at the design 6000 scfm.
        Assert.Equal((80, 67, 6000), (Math.Round(r.CoolingMixedAir.DryBulb, 1), Math.Round(r.CoolingMixedAir.WetBulb, 1), Math.Round(r.CoolingMixedAir.StandardVolumetricFlowRate)));
        Assert.Equal(70, r.HeatingMixedAir.DryBulb, 1);
    }

    [Fact]
    public void SupplyFan_ListedThenSaved_OperatingPointMotorAndFei()
    {
        var um = Unit(Rooftop, out var fs);
        Assert.Throws<UnexpectedSituation>(() => um.HasFanToSelect());   // not built yet
        um.RunPerformance();
        Assert.True(um.HasFanToSelect());
        var pick = Assert.Single(um.SupplyFanAssembliesForSelection);
        Assert.Equal(QUANOTO.Platform.Domain.Enum.FanDriveType.DirectDrive, pick.FanDrive);
        // 3.9 bhp at the 6000 cfm / 2 in. sizing point leaves only the 5 hp motor of the group.
        Assert.Equal(5, ((QUANOTO.Platform.Performance.Motor)Assert.Single(pick.MotorList)).PowerNominal_hp);

        var modified = FeatureString.CreateInstance(Rooftop.Replace(":01-0000D-", ":01-0000C-"));   // F3E rewritten
        um.SaveFan(modified, pick, 0, pick.ModuleID);
        Assert.Equal("C", um.Fs1.FeatureByName("F3E"));
        Assert.False(um.HasFanToSelect());
        um.RunPerformance();

        var cooling = um.Modes.Single(m => m.OperatingMode == QUANOTO.Platform.Domain.Enum.UnitOperationMode.Cooling);
        var fan = cooling.Modules.OfType<QUANOTO.Platform.Performance.ModuleFan>().Single();
        var op = fan.FanAssembly.Fan.OperatingPointActual;
        // The fan covers the unit's own losses and leaves the 1.0 in. external static at the supply opening.
        Assert.Equal(1.0, cooling.Modules.Last().LeavingConnections.First().AirStreamPoint.RelativePressure_inwg, 2);
        Assert.True(op.StaticPressure_inwg > 1.2);
        Assert.InRange(op.RPM!.Value, 1200, 1800);                       // below the 1800 rpm test curve, which gives 2.2 in at 6000 cfm
        // Air power over shaft power: a plenum fan's static efficiency lies between 40 and 75 %.
        Assert.InRange(op.Airflow_cfm * op.StaticPressure_inwg / 6356 / op.Power_bhp, 0.4, 0.75);
        Assert.InRange(fan.FanAssembly.FanEnergyIndex, 0.6, 1.4);
    }

    [Fact]
    public void HeatWheelRooftop_SummaryWithTheWheelMotorOnTheNameplate_AndItsMixedAir()
    {
        var fs = FeatureString.CreateInstance(Rooftop.Replace("-E00-", "-EA0-"));
        var oc = UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration(), 0);
        foreach (var c in oc)
        {
            c.OutsideAirStreamPoint.StandardVolumetricFlowRate = 2000;
            c.ReturnAirStreamPoint.StandardVolumetricFlowRate = 5000;   // 1000 scfm leaves through the wheel's exhaust side
        }
        var um = new UnitManager(fs, oc);
        Assert.DoesNotContain(um.RunPerformance(), v => v.Status == QUANOTO.Platform.Domain.Enum.ValidationEnum.Fail);
        var output = um.GetUnitOutputWithSummaryValues();
        // The wheel's 1/4 hp motor (WM-025, 0.5 A at 460 V) is a line of the unit's nameplate.
        var wheel = Assert.Single(output.Nameplates.SelectMany(n => n.LineItems), i => i.Type == QUANOTO.Platform.Domain.NameplateLineItemType.HeatWheelMotor);
        Assert.Equal("WM-025", wheel.InternalName);
        Assert.Equal(0.5, wheel.FullLoadAmperage);
        Assert.Equal(0.25, wheel.Power_hp);
        // The mixed air is worked out from 2000 scfm of outside air through the wheel and 4000 of return air:
        // the wheel brings the outside air towards the return, so the mix lies nearer the return than a plain 1:2 mix.
        var r = um.CalculateMixedAir();
        Assert.Null(r.Exception);
        Assert.InRange(r.CoolingMixedAir.DryBulb, 80.5, (2000 * 95 + 4000 * 80) / 6000.0);
        Assert.InRange(r.HeatingMixedAir.DryBulb, (2000 * 47 + 4000 * 70) / 6000.0, 70);
    }
}
