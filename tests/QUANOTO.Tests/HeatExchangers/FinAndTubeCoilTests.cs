using QUANOTO.Platform;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using CoilType = QUANOTO.Platform.Performance.CoilType;
using Xunit;

namespace QUANOTO.Tests.HeatExchangers;

public class FinAndTubeCoilTests
{
    // A catalogue row: 3/8" tubes (pattern 3), four rows, 12 fpi aluminium fins, two circuits.
    static HeatExchangerFinTubeCoil Coil(string application) => new()
    {
        Model = "T-3R4", HeatExchangerApplicationType = application, CoilPatternCode = "3", Rifled = "N", Split = "N",
        FinHeight = 20, FinLength = 30, FinThickness = 0.006, FinsPerInch = 12, FinMaterial = "A", FinTreatment = "C",
        TubeWallThickness = 0.012, Circuit1 = 10, Circuit2 = 10, Feed1 = 5, Feed2 = 5, RowsDeep = 4,
        CircuitPattern = FinAndTubeCircuitPattern.TwoPass,
    };

    [Fact]
    public void Heat_pump_outdoor_coil_builds_from_its_catalogue_row_and_rates_the_bare_fin_air_pressure_drop()
    {
        var hx = FinAndTubeRefrigerantHeatExchanger_Edt.Create(Coil("OD"), UnitOperationMode.StandardCooling);
        Assert.True(hx.IsCondenser);
        Assert.Equal(2, hx.RefrigerationCircuits.Count);

        // 3/8" bare fins at 500 fpm: 0.0078 (v / 100)^1.772 ((rows - 2) 0.385 + 1), 12 fpi.
        var dp = hx.Correlations.CalculatePressureDropAir_ECat(new PressureDropAirSideInput(null, null, 500 / 60.0), false);
        Assert.Equal(0.0078 * Math.Pow(5, 1.772) * 1.77, dp.PressureDrop_inwg, 9);
        Assert.Equal(dp.PressureDrop_inwg * 0.036127290549706315, dp.PressureDrop_psi, 12);

        // Steam-preheat rows are no refrigerant coil.
        Assert.ThrowsAny<Exception>(() => new FinAndTubeRefrigerantHeatExchanger_Edt(Coil("S"), CoilType.Evaporator));
    }

    [Fact]
    public void Coil_segment_water_pressure_drop_does_not_fall_as_the_water_flow_rises()
    {
        var properties = new FinAndTubeCoilProperties(Coil("ID"));
        var air = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0);
        double Drop(double water_lbmHOUR)
        {
            var water = new QUANOTO.Platform.Fluid.FluidStreamPoint(QUANOTO.Platform.Fluid.FluidStreamFlowInput.MassFlowRate_lbmHOUR, water_lbmHOUR, QUANOTO.Platform.Fluid.FluidType.Water, QUANOTO.Platform.Fluid.FluidStateInputs.PressureAndActualTemperature, 60, 45);
            var segment = new FinAndTubeCoilSegment_Edt(properties, air, water, false, 10, 30);
            segment.CalculatePressureDropFluid();
            return segment.PressureDropFluid_psi;
        }
        // One 30 in tube length at 20 to 640 lb/h of water: more water never drops less.
        var drops = new[] { 20.0, 25, 30, 40, 80, 160, 320, 640 }.Select(Drop).ToList();
        Assert.Equal(drops.OrderBy(d => d), drops);
    }

    [Fact]
    public void Wang_friction_coefficient_solves_the_smooth_tube_law()
    {
        double f = FinAndTubeCorrelations.CalculateFrictionCoefficient_Wang(1e4);
        Assert.Equal(1, Math.Sqrt(f) * (4 * Math.Log10(1e4 * Math.Sqrt(f)) - 0.4), 3);
        Assert.InRange(f, 0.0075, 0.0081);
    }

    [Fact]
    public void Catalogue_coil_whose_first_circuit_slot_is_empty_rates_like_the_same_circuit_in_slot_one()
    {
        double PressureDrop(int circuit1, int circuit2)
        {
            var coil = Coil("E");
            coil.Circuit1 = circuit1;
            coil.Circuit2 = circuit2;
            var hx = new FinAndTubeRefrigerantHeatExchanger_ECatCoil(coil);
            hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0);
            hx.CalculatePerformance(UnitOperationMode.StandardCooling);   // no active mode: the idle coil's air side
            return hx.PressureDropAirSide_inwg;
        }
        Assert.Equal(PressureDrop(10, 0), PressureDrop(0, 10), 9);
    }

    [Fact]
    public void Indoor_coil_with_its_systems_off_passes_the_entering_air_and_rates_the_dry_air_pressure_drop()
    {
        var hx = FinAndTubeRefrigerantHeatExchanger_Edt.Create(Coil("ID"), UnitOperationMode.StandardCooling);
        hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0);
        hx.RefrigerationCircuits.ForEach(c => c.IsSystemOn = false);
        hx.CalculatePerformance(UnitOperationMode.StandardCooling);

        Assert.Equal(80, hx.AirStreamLeaving.DryBulb_F, 6);
        var dry = hx.Correlations.CalculatePressureDropWavyFin_WangHwangLin(new PressureDropAirSideInput(hx.AirStreamEntering, null, hx.Properties.CalculateAirSideVelocity_ftMIN(hx.AirStreamEntering) / 60), false);
        Assert.Equal(1.28 * dry.PressureDrop_inwg, hx.PressureDropAirSide_inwg, 9);
        Assert.Equal(-hx.PressureDropAirSide_inwg, hx.AirStreamLeaving.RelativePressure_inwg, 9);
    }
}
