/*
 * Runs energy recovery and split-system refrigerant line sizing directly, outside a full unit run.
 * The recovery theory builds a ventilator from the database for a rooftop string with a wheel or a
 * plate selected. It then sets the entering air on both sides and checks each mode against an
 * energy balance. The piping tests call RefrigerationPipingService with fixed inputs for each
 * compressor style and for hot gas bypass. They then size lines through UnitManager for the split
 * pair, save a selection, and read it back through a private field.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using Xunit;

namespace QUANOTO.Tests.PerformanceSelection;

/// <summary>Split-system line sizing per compressor style; wheel and plate recovery.</summary>
public class EnergyRecoveryAndPipingTests
{
    /// <summary>
    /// Each recovery case replaces the -E00- segment, so that segment must stay in this string.
    /// </summary>
    internal const string Rooftop = "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";

    /// <summary>
    /// Flow is given in standard cfm, and the air state by dry and wet bulb in °F.
    /// </summary>
    static AirStreamPoint Air(double cfm, double db, double wb) =>
        new(AirStreamPointFlowInput.SCFM, cfm, PsychrometricInputs.DryBulbAndWetBulb, db, wb, 0);

    [Theory]
    [InlineData("-EA0-", "ERW-46")]   // wheel: AirXDLL
    [InlineData("-EE0-", "PL-24")]    // plate: LorlaFen
    public void Recovery_FromDatabase_SummerAndWinterByEnergyBalance(string f4, string model)
    {
        var fs = FeatureString.CreateInstance(Rooftop.Replace("-E00-", f4));
        var erv = EnergyRecoveryVentilator.CreateVentilator(fs, new PerformanceDAO());
        Assert.Equal(model, erv.Model);
        // Both modes must be active, because a mode outside ActiveModesOfOperation passes the air
        // through unchanged, as the last block checks.
        erv.ActiveModesOfOperation = UnitOperationMode.Cooling | UnitOperationMode.Heating;

        // AHRI 1060 summer point: outdoor 95/78 into the supply side, return 75/63 into the exhaust side.
        erv.AirStream1Entering = Air(2000, 95, 78);
        erv.AirStream2Entering = Air(2000, 75, 63);
        erv.CalculatePerformance(UnitOperationMode.SummerCooling);
        double es = erv.EffectivenessSensible, tsa = erv.AirStream1Leaving.DryBulb_F;
        Assert.InRange(es, 0.5, 0.9);
        // Sensible effectiveness applies to the 20 °F entering difference, so 0.72 gives 95 − 14.4
        // = 80.6 °F.
        Assert.Equal(95 - es * 20, tsa, 1);
        // Sensible heat the supply loses is what the exhaust gains (equal flows), 1.08 Btu/h per cfm·°F.
        Assert.Equal(95 - tsa, erv.AirStream2Leaving.DryBulb_F - 75, 0.3);
        // At 0.72, 2000 cfm and 14.4 °F of drop, the capacity is 1.08 × 2000 × 14.4 ≈ 31,100
        // Btu/h, checked within 3 %.
        Assert.Equal(1.08 * 2000 * (95 - tsa), erv.CapacitySensible_btuHOUR, 0.03 * erv.CapacitySensible_btuHOUR);
        Assert.True(erv.CapacityLatent_btuHOUR > 0 && erv.AirStream1Leaving.HumidityRatio_lbmLBM < erv.AirStream1Entering.HumidityRatio_lbmLBM);
        Assert.True(erv.PressureDropAirSide1_inwg > 0);

        // Winter 35/33 outdoor, 70/58 return: the supply is warmed.
        erv.AirStream1Entering = Air(2000, 35, 33);
        erv.AirStream2Entering = Air(2000, 70, 58);
        erv.CalculatePerformance(UnitOperationMode.WinterHeating);
        // The winter difference is 70 − 35 = 35 °F, and the check uses the effectiveness that the
        // winter run has just set.
        Assert.Equal(35 + erv.EffectivenessSensible * 35, erv.AirStream1Leaving.DryBulb_F, 1);
        Assert.True(erv.AirStream2Leaving.DryBulb_F < 70);

        // Off in a mode it does not serve: the air passes unchanged.
        erv.ActiveModesOfOperation = UnitOperationMode.Heating;
        erv.AirStream1Entering = Air(2000, 95, 78);
        erv.AirStream2Entering = Air(2000, 75, 63);
        erv.CalculatePerformance(UnitOperationMode.SummerCooling);
        Assert.Equal(0, erv.CapacityTotal_btuHOUR);
        Assert.Equal(95, erv.AirStream1Leaving.DryBulb_F, 6);
    }

    /// <summary>
    /// Every call shares one design point (5 tons of R-410A at 45/110 °F, a 50 ft run and a 20 ft
    /// rise) and varies only the compressor style and the suction direction.
    /// </summary>
    static RefrigerationPipingPackage Lines(CompressorStyle style, bool up = true) =>
        new RefrigerationPipingService(false, true, true, false).CalculateCoolingMode(new SplitSystemRefrigerantLineServiceInput
        {
            CapacityFirstCircuit_tons = 5, SET_F = 45, SCT_F = 110, Subcooling_dF = 15, Superheat_dF = 10,
            Refrigerant = QUANOTO.Platform.Domain.Enum.FluidType.R410A, CompressorStyle = style, Mode = UnitOperationMode.Cooling,
            IsHeatPump = false, HasHotGasBypass = false, HasReheat = false,
            SuctionFlowDirection = up ? SplitSystemSuctionLineFlow.FlowUp : SplitSystemSuctionLineFlow.FlowDown,
            LineLength_ft = 50, ElbowQuantity = 4, VerticalRise_ft = 20,
        });

    [Fact]
    public void SplitLines_EveryStyleTheUnitSets_SizesByItsSmallestStep()
    {
        var on = Lines(CompressorStyle.Standard);
        // 5 tons of R-410A at 45/110 °F: the handbook suction line is 7/8 or 1-1/8 in, the liquid line 3/8 or 1/2 in.
        var suction = on.Suction.Where(p => p.IsValid).Select(p => p.PipeOutsideDiameter).ToList();
        Assert.Contains(suction, d => d is 0.875 or 1.125);
        Assert.All(on.Suction, p => Assert.True(p.RefrigerantVelocity_fpm < 4000 && p.TemperatureLoss <= 6));
        Assert.Contains(on.Liquid.Select(p => p.PipeOutsideDiameter), d => d is 0.375 or 0.5);

        // The tandem returns oil at half capacity, so its largest valid rising suction is no larger;
        // the digital scroll needs 1500 fpm rising, so its smallest valid line is no larger either.
        var tandem = Lines(CompressorStyle.Tandem).Suction.Select(p => p.PipeOutsideDiameter).ToList();
        var twoStep = Lines(CompressorStyle.TwoStage).Suction.Select(p => p.PipeOutsideDiameter).ToList();
        var digital = Lines(CompressorStyle.DigitalScroll).Suction.Select(p => p.PipeOutsideDiameter).ToList();
        // Tandem's largest suction size must be no larger than two-stage's, and two-stage's no
        // larger than the standard style's largest valid size.
        Assert.True(tandem.Max() <= twoStep.Max() && twoStep.Max() <= suction.Max());
        Assert.True(digital.Max() <= suction.Max());
        Assert.All(Lines(CompressorStyle.DigitalScroll).Suction, p => Assert.True(p.RefrigerantVelocity_fpm > 1500));
    }

    [Fact]
    public void SplitLines_HotGasBypassLine_SizedAtTheDesignPointItReports()
    {
        // hgb switches between bypass and reheat, so each run fills exactly one of the two
        // discharge-gas lists.
        static RefrigerationPipingPackage Run(double tons, double set, double sct, bool hgb) =>
            new RefrigerationPipingService(true, true, true, false).CalculateCoolingMode(new SplitSystemRefrigerantLineServiceInput
            {
                CapacityFirstCircuit_tons = tons, SET_F = set, SCT_F = sct, Subcooling_dF = 15, Superheat_dF = 10,
                Refrigerant = QUANOTO.Platform.Domain.Enum.FluidType.R410A, CompressorStyle = CompressorStyle.Standard, Mode = UnitOperationMode.Cooling,
                IsHeatPump = false, HasHotGasBypass = hgb, HasReheat = !hgb, SuctionFlowDirection = SplitSystemSuctionLineFlow.FlowDown,
                LineLength_ft = 50, ElbowQuantity = 4, VerticalRise_ft = 20,
            });
        var hgb = Run(5, 45, 110, true).HotGasBypass;
        Assert.NotEmpty(hgb);
        // A discharge-gas line sized at the bypass line's reported capacity and temperatures runs at the same velocity.
        var p = hgb[0];
        // When the reheat line is sized at the bypass pipe's reported capacity and temperatures, a
        // pipe of the same diameter must show the same velocity to 6 decimals.
        var same = Run(p.DesignCapacity, p.SaturatedEvaporatorTemperature, p.SaturatedCondenserTemperature, false).Reheat
            .Where(r => r.PipeOutsideDiameter == p.PipeOutsideDiameter).ToList();
        Assert.Equal(p.RefrigerantVelocity_fpm, Assert.Single(same).RefrigerantVelocity_fpm, 6);
    }

    [Fact]
    public void SplitPair_PipingPackageFromTheRun_AndTheSavedSelection()
    {
        var ah = FeatureString.CreateInstance("RNA-016-C-0-3-0PA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B");
        var cu = FeatureString.CreateInstance("CFA-002-A-A-3-HA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B");
        // Default conditions come from the air handler string, and the unit is never run before
        // the piping is sized.
        var um = new QUANOTO.Platform.Performance.Unit.UnitManager(ah, cu,
            QUANOTO.Platform.Performance.Unit.UnitManager.GetDefaultOperatingConditions(ah, new PerformanceConfiguration(), 0), new PerformanceConfiguration());

        // Besides returning validations, this call fills RefrigerationPipingPackageForSelection.
        var v = um.GetRefrigerantPipingPackage(new RefrigerationPipingInput { LineLength_ft = 50, LineElbowQty = 6, VerticalRise_ft = 20, IsSuctionFlowUp = true });
        Assert.Contains(v, r => r.Status == ValidationEnum.Pass && r.Message.StartsWith("Suction/discharge line check passed"));
        var pkg = um.RefrigerationPipingPackageForSelection;
        var suction = pkg.SuctionLinePipes;
        Assert.NotEmpty(suction);
        Assert.All(suction, p => Assert.True(p.RefrigerantVelocity_fpm < 4000 && p.TemperatureLoss <= 6));
        // Larger lines run slower: velocity falls with the bore area.
        Assert.True(suction.OrderBy(p => p.PipeOutsideDiameter).Select(p => p.RefrigerantVelocity_fpm).SequenceEqual(suction.Select(p => p.RefrigerantVelocity_fpm).OrderByDescending(x => x)));

        // The saved selection is held only in a private field, read here by reflection. If
        // SelectedRefrigerationPiping is renamed, GetField returns null and the test fails.
        var field = typeof(QUANOTO.Platform.Performance.Unit.UnitManager).GetField("SelectedRefrigerationPiping", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!;
        // Saving picks the first offered suction pipe and the first liquid pipe, so the saved
        // package then holds one of each.
        um.SavePipingConfiguration(suction[0].PipeOutsideDiameter, pkg.LiquidLinePipes[0].PipeOutsideDiameter);
        var selected = (RefrigerationPipingPackage)field.GetValue(um)!;
        Assert.Equal(suction[0].PipeOutsideDiameter, Assert.Single(selected.Suction).PipeOutsideDiameter);
        Assert.Single(selected.Liquid);
        // Only suction is passed here, and 9.0 in matches none of the offered lines.
        um.SavePipingConfiguration(selectedSuctionLineOD: 9.0);   // no such line: the suction selection is cleared
        Assert.Empty(((RefrigerationPipingPackage)field.GetValue(um)!).Suction);
    }
}
