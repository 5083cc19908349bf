/*
 * Checks the fin-and-tube and microchannel coil models. It covers building a coil from a catalogue
 * row, the air-side and water-side pressure-drop correlations, the Wang friction coefficient, and
 * the energy balance and face-velocity validation of an evaporating microchannel coil. Coil builds
 * one shared catalogue row, and each test changes only its application code or its circuit counts.
 * Most tests set the entering streams, call CalculatePerformance and then read the leaving streams
 * or the pressure drops.
 */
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
        // An outdoor ("OD") row in standard cooling builds a condenser, with one refrigerant
        // circuit for each nonzero circuit slot.
        var hx = FinAndTubeRefrigerantHeatExchanger_Edt.Create(Coil("OD"), UnitOperationMode.StandardCooling);
        Assert.True(hx.IsCondenser);
        Assert.Equal(2, hx.RefrigerationCircuits.Count);

        // 3/8" bare fins at 500 fpm: 0.0078 (v / 100)^1.772 ((rows - 2) 0.385 + 1), 12 fpi.
        var dp = hx.Correlations.CalculatePressureDropAir_ECat(new PressureDropAirSideInput(null, null, 500 / 60.0), false);
        // 500 fpm gives (500 / 100)^1.772 = 5^1.772 ≈ 17.3. Four rows give (4 − 2) × 0.385 + 1 =
        // 1.77. So the drop is about 0.0078 × 17.3 × 1.77 ≈ 0.239 in. wg.
        Assert.Equal(0.0078 * Math.Pow(5, 1.772) * 1.77, dp.PressureDrop_inwg, 9);
        // The psi value is the inch-water value times the fixed conversion factor.
        Assert.Equal(dp.PressureDrop_inwg * 0.036127290549706315, dp.PressureDrop_psi, 12);

        // Steam-preheat rows are no refrigerant coil.
        Assert.ThrowsAny<Exception>(() => new FinAndTubeRefrigerantHeatExchanger_Edt(Coil("S"), CoilType.Evaporator));
    }

    [Fact]
    public void Coil_segment_water_pressure_drop_does_not_fall_as_the_water_flow_rises()
    {
        // The coil properties are built once and shared by every segment that Drop makes.
        var properties = new FinAndTubeCoilProperties(Coil("ID"));
        var air = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0);
        double Drop(double water_lbmHOUR)
        {
            var water = new QUANOTO.Platform.Fluid.FluidStreamPoint(QUANOTO.Platform.Fluid.FluidStreamFlowInput.MassFlowRate_lbmHOUR, water_lbmHOUR, QUANOTO.Platform.Fluid.FluidType.Water, QUANOTO.Platform.Fluid.FluidStateInputs.PressureAndActualTemperature, 60, 45);
            var segment = new FinAndTubeCoilSegment_Edt(properties, air, water, false, 10, 30);
            // The fluid pressure drop is only available after this call.
            segment.CalculatePressureDropFluid();
            return segment.PressureDropFluid_psi;
        }
        // One 30 in tube length at 20 to 640 lb/h of water: more water never drops less.
        var drops = new[] { 20.0, 25, 30, 40, 80, 160, 320, 640 }.Select(Drop).ToList();
        // Sorting leaves the list unchanged only if each drop is at least the one before it. Equal
        // values pass.
        Assert.Equal(drops.OrderBy(d => d), drops);
    }

    [Fact]
    public void Wang_friction_coefficient_solves_the_smooth_tube_law()
    {
        double f = FinAndTubeCorrelations.CalculateFrictionCoefficient_Wang(1e4);
        // f satisfies 1/√f = 4 log10(Re √f) − 0.4, rearranged here and checked to three decimals.
        // At Re = 10⁴ f is about 0.0077.
        Assert.Equal(1, Math.Sqrt(f) * (4 * Math.Log10(1e4 * Math.Sqrt(f)) - 0.4), 3);
        Assert.InRange(f, 0.0075, 0.0081);
    }

    [Fact]
    public void Catalogue_coil_whose_first_circuit_slot_is_empty_rates_like_the_same_circuit_in_slot_one()
    {
        // Only the two circuit counts change. The same ten circuits are placed once in slot one
        // and once in slot two.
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

    // 20 tubes of 24 in: ((21 x 0.3 + 20 x 0.07) / 12) ft x 2 ft = 1.28 ft2, so 2000 scfm is far over the 550 fpm rooftop limit.
    // R410A enters at 45 °F and 20 % quality, below the 80 °F air: the coil evaporates.
    static MicrochannelDetailedModel EvaporatingMicrochannel()
    {
        // A single tube pass of 20 tubes, 24 in long, gives the 1.28 ft² face area. 2000 scfm over
        // that area is about 1560 fpm.
        var hx = new MicrochannelDetailedModel(new HeatExchangerMicrochannelDefinition
        {
            Model = "MC-20", ChannelWidth = 0.03, ChannelHeight = 0.04, ChannelsPerTube = 12, TubesPass1 = 20, TubeWidth = 1, TubeLength = 24,
            TubeHeight = 0.07, FinsPerInch = 20, FinHeight = 0.3, FinThickness = 0.004, LouverAngle = 27, LouverPitch = 0.04, LouverHeight = 0.25,
        })
        {
            ActiveModesOfOperation = UnitOperationMode.StandardCooling,
            AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0),
        };
        // 300 lb/h of refrigerant, the mass flow used in the energy balance below.
        hx.RefrigerationCircuits[0].Entering.RefrigerationStreamPoint = new(QUANOTO.Platform.Domain.FluidStreamFlowInputOption.MassFlow, 300, QUANOTO.Platform.Domain.Enum.FluidType.R410A, QUANOTO.Platform.Domain.FluidPointInputOption.TemperatureAndQuality, 45, 0.2);
        hx.CalculatePerformance(UnitOperationMode.StandardCooling);
        return hx;
    }

    [Fact]
    public void Microchannel_coil_evaporating_names_itself_an_evaporator_in_its_face_velocity_check()
    {
        var hx = EvaporatingMicrochannel();
        // The refrigerant is colder than the air, so the model calls itself an evaporator rather
        // than a condenser.
        Assert.False(hx.IsCondenser);
        // The post-performance validation needs a feature string and a DAO to look up its limits.
        // Exactly one rule fails, and its message names the evaporator.
        var results = hx.RunPostComponentPerformanceValidation(QUANOTO.FeatureStrings.FeatureString.CreateInstance(QUANOTO.Tests.PerformanceDb.PerformanceDbTests.Rooftop), new QUANOTO.Platform.DataAccess.PerformanceDAO());
        Assert.StartsWith("The evaporator coil face velocity", Assert.Single(results, r => r.Status == QUANOTO.Platform.Domain.Enum.ValidationEnum.Fail).Message);
    }

    [Fact]
    public void Microchannel_coil_evaporating_cools_the_air_by_what_the_refrigerant_takes_up()
    {
        var hx = EvaporatingMicrochannel();
        var circuit = hx.RefrigerationCircuits[0];
        Assert.InRange(hx.AirStreamLeaving.DryBulb_F, 55, 75);
        // The refrigerant enthalpy changes by CapacityTotal_btuHOUR / 300. The capacity's sign is
        // the one that is subtracted from the entering enthalpy.
        Assert.Equal(circuit.Entering.RefrigerationStreamPoint.Enthalpy - hx.CapacityTotal_btuHOUR / 300, circuit.Leaving.RefrigerationStreamPoint.Enthalpy, 6);
    }

    [Fact]
    public void Indoor_coil_with_its_systems_off_passes_the_entering_air_and_rates_the_dry_air_pressure_drop()
    {
        var hx = FinAndTubeRefrigerantHeatExchanger_Edt.Create(Coil("ID"), UnitOperationMode.StandardCooling);
        hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 2000, PsychrometricInputs.DryBulbAndWetBulb, 80, 67, 0);
        // With every circuit switched off no heat moves, so the air leaves at the entering 80 °F
        // dry bulb.
        hx.RefrigerationCircuits.ForEach(c => c.IsSystemOn = false);
        hx.CalculatePerformance(UnitOperationMode.StandardCooling);

        Assert.Equal(80, hx.AirStreamLeaving.DryBulb_F, 6);
        var dry = hx.Correlations.CalculatePressureDropWavyFin_WangHwangLin(new PressureDropAirSideInput(hx.AirStreamEntering, null, hx.Properties.CalculateAirSideVelocity_ftMIN(hx.AirStreamEntering) / 60), false);
        // The coil's air pressure drop equals the dry wavy-fin correlation at the entering face
        // velocity, multiplied by 1.28.
        Assert.Equal(1.28 * dry.PressureDrop_inwg, hx.PressureDropAirSide_inwg, 9);
        // The leaving air's relative pressure is minus the drop.
        Assert.Equal(-hx.PressureDropAirSide_inwg, hx.AirStreamLeaving.RelativePressure_inwg, 9);
    }
}
