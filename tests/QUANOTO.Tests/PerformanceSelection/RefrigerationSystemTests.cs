using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Performance.Unit;
using Xunit;
using static QUANOTO.Tests.PerformanceSelection.EnergyRecoveryAndPipingTests;

namespace QUANOTO.Tests.PerformanceSelection;

/// <summary>The rooftop's compressor map, condenser bank and system balance at the AHRI 95 °F point; the split pair's summary.</summary>
public class RefrigerationSystemTests
{
    [Fact]
    public void Rooftop_Cooling_CompressorCoilAndCondenserBalance()
    {
        var fs = FeatureString.CreateInstance(Rooftop);
        var um = new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration(), 0));
        um.RunPerformance();
        var pick = um.SupplyFanAssembliesForSelection[0];
        um.SaveFan(null, pick, 0, pick.ModuleID);
        um.RunPerformance();
        var mode = um.Modes.Single(m => m.OperatingMode == UnitOperationMode.Cooling);
        var dx = mode.Modules.OfType<ModuleDxPackageAc>().Single();
        var pkg = dx.Package;
        var comp = Assert.Single(pkg.Compressors);

        // The refrigerant evaporates below the air leaving the coil and condenses above the 95 °F outdoor air.
        var air = dx.LeavingConnections.First().AirStreamPoint;
        Assert.True(comp.SaturatedSuctionTemp_F < air.DryBulb_F && air.DryBulb_F < 80);
        Assert.True(comp.SaturatedDischargeTemp_F > 95);
        Assert.True(comp.Capacity_btuHOUR > 0 && comp.InputPower_W > 0);
        // Heat rejected = heat absorbed + compressor work (3.412 Btu/h per W).
        Assert.Equal(comp.Capacity_btuHOUR + 3.412 * comp.InputPower_W, comp.HeatOfRejection_btuHOUR, 0.05 * comp.HeatOfRejection_btuHOUR);
        // The coil's air-side capacity balances the compressor's refrigerant-side capacity.
        Assert.Equal(comp.Capacity_btuHOUR, pkg.IndoorCapacityTotal_btuHOUR, 0.05 * comp.Capacity_btuHOUR);
        Assert.Equal(1.08 * 6000 * (80 - air.DryBulb_F), pkg.IndoorCapacitySensible_btuHOUR, 0.05 * pkg.IndoorCapacitySensible_btuHOUR);
        // The condenser bank moves its rated air with both fans running.
        var bank = Assert.Single(pkg.CondenserBanks);
        Assert.True(bank.Airflow_acfm > 0 && bank.FanInputPower > 0);

        // Operating rating: net capacity (coil less supply fan heat) over the power of compressor,
        // condenser fans and supply fan.
        var rating = new RatingInformationService(fs, null!, um.Dao, um.Modes).GetUnitRatingInformation();
        var supplyFan = mode.SupplyAirFan.FanAssembly;
        Assert.Equal(pkg.IndoorCapacityTotal_btuHOUR - supplyFan.FanHeat_btuHOUR, rating.OperatingCoolingNetCapacity_MBH!.Value * 1000, 0.02 * pkg.IndoorCapacityTotal_btuHOUR);
        Assert.Equal(comp.InputPower_W + bank.FanInputPower + supplyFan.FanPowerInput_W, rating.OperatingCoolingPower_kW!.Value * 1000, 0.05 * comp.InputPower_W);
        Assert.Equal(rating.OperatingCoolingNetCapacity_MBH.Value / rating.OperatingCoolingPower_kW.Value, rating.OperatingCoolingEER!.Value, 2);
        // AHRI rating, listed for the unit (ListingData): its EER is this run's net capacity over power at the 95 °F point.
        Assert.Equal(("RN-016-3", "163", "19.0"), (rating.ListingModel, rating.RatedCoolingCapacity, rating.RatedCoolingIEER));
        Assert.Equal(double.Parse(rating.RatedCoolingEER!, System.Globalization.CultureInfo.InvariantCulture), rating.OperatingCoolingEER.Value, 0.1);
    }
    [Fact]
    public void Rooftop_StagedDownOneStep_StagesBackUpToItsTopStage()
    {
        var fs = FeatureString.CreateInstance(Rooftop);
        var um = new UnitManager(fs, UnitManager.GetDefaultOperatingConditions(fs, new PerformanceConfiguration(), 0));
        um.RunPerformance();
        var pkg = um.Modes.Single(m => m.OperatingMode == UnitOperationMode.Cooling).Modules.OfType<ModuleDxPackageAc>().Single().Package;
        // A staging row of one step, "-1": stage 1 stages system 1 down; the package starts at its top stage.
        pkg.StagingManual = RefrigerationHelper.StagingInstructionsGet(pkg.Compressors, new QUANOTO.Platform.Entity.CompressorStaging { StagingOrder = "-1" });
        pkg.StageNumberOperating = pkg.StagingManual.StageNumberMaximum;

        pkg.StageDownRefrigerationPackage();
        Assert.Equal(0, pkg.StageNumberOperating);
        pkg.StageUpRefrigerationPackage();
        Assert.Equal(1, pkg.StageNumberOperating);
        Assert.Throws<NotImplementedException>(pkg.StageUpRefrigerationPackage);
        Assert.Equal(1, pkg.StageNumberOperating);
    }
    [Fact]
    public void SplitPair_Summary_NameplatePerUnitAndTheirListings()
    {
        FeatureString ah = FeatureString.CreateInstance(QUANOTO.Tests.PerformanceDb.PerformanceDbTests.AirHandler), cu = FeatureString.CreateInstance(QUANOTO.Tests.PerformanceDb.PerformanceDbTests.CondensingUnit);
        var oc = UnitManager.GetDefaultOperatingConditions(ah, new PerformanceConfiguration(), 0);
        var um = new UnitManager(ah, cu, oc, new PerformanceConfiguration());
        um.RunPerformance();
        var output = um.GetUnitOutputWithSummaryValues("AH-1", "CU-1");
        var ahPlate = Assert.Single(output.Nameplates);
        var cuPlate = Assert.Single(output.NameplatesCondensingUnit);
        // Minimum circuit ampacity, 125 % of the largest motor plus the others (NEC 440.33): the air
        // handler carries its 5 hp supply fan (7.6 A), 9.5 A; the condensing unit its compressor
        // (19.2 A rated load) and two 1.8 A condenser fans, 24 + 3.6 = 27.6 A.
        Assert.Equal((10.0, 28.0), (ahPlate.MinimumCircuitAmpacity, cuPlate.MinimumCircuitAmpacity));
        Assert.True(cuPlate.MaximumOvercurrentProtection >= cuPlate.MinimumCircuitAmpacity);
        // Each plate carries its own unit's model from the pair's one listing row.
        Assert.Equal(("RN-016", "CF-002"), (ahPlate.ListingModel, cuPlate.ListingModel));
    }
}
