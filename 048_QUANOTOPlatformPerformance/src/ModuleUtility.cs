/*
 * Holds static helpers for the performance layer. ConnectTwoModules links an upstream module
 * connection to a downstream one, copying the air stream point and handing over the override
 * flags. The ConvertToOutput overloads flatten computed condensing units, refrigeration packages
 * and coils into output records, summing or scaling the per-coil and per-system values. The
 * GetOutputDictionary overloads pick a debug-report column layout by the runtime type of a heat
 * exchanger and return it keyed by column label in insertion order. Many of the converters call
 * First() on compressor, coil, circuit or bank collections, so an empty collection there throws
 * InvalidOperationException.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// A stateless container of internal static methods: nothing is kept between calls, so each result
/// depends only on the arguments passed in.
/// </summary>
internal class ModuleUtility
{
    #region Methods

    /// <summary>
    /// Connects two modules together by copying the air stream point of the <paramref name="upstream"/> connection into the
    /// <paramref name="downstream"/> connection and linking both connections to each other.
    /// </summary>
    /// <param name="upstream">The connection providing the air stream point; its airflow and temperature overrides move to the downstream connection.</param>
    /// <param name="downstream">The connection receiving the air stream point; a new one is created when null.</param>
    /// <returns>The connected downstream <see cref="ModuleConnection"/>.</returns>
    internal static ModuleConnection ConnectTwoModules(ModuleConnection upstream, ModuleConnection downstream)
    {
        // Passing null lets a caller create a new link in one step; the created connection is a
        // normal, interconnecting one.
        if (downstream == null)
            downstream = new ModuleConnection(ConnectionCharacteristicEnum.NormalConnection, AirStreamLocation.Interconnecting);

        // The downstream side gets a newly constructed AirStreamPoint built from the upstream
        // point, not the upstream reference itself.
        downstream.AirStreamPoint = new AirStreamPoint(upstream.AirStreamPoint);
        // Both connections record each other's Id, so the link can be followed from either side.
        downstream.ConnectedTo = upstream.Id;
        upstream.ConnectedTo = downstream.Id;

        // The override flags move rather than copy: after the call the upstream connection always
        // has both flags false. A downstream connection keeps its own flag when the upstream one
        // had none set.
        if(upstream.IsAirflowOverride)
        {
            // Inside this branch the upstream value is true, so this sets the downstream flag
            // before the upstream one is cleared.
            downstream.IsAirflowOverride = upstream.IsAirflowOverride;
            upstream.IsAirflowOverride = false;
        }
        if(upstream.IsTemperatureOverride)
        {
            downstream.IsTemperatureOverride = upstream.IsTemperatureOverride;
            upstream.IsTemperatureOverride = false;
        }

        return downstream;
    }

    /// <summary>
    /// Builds the air-cooled condensing unit output. Multiplying by 0.001 turns btu/h into MBH
    /// (thousands of btu/h), e.g. 36000 btu/h becomes 36 MBH. The refrigerant comes from the first
    /// compressor only, so an empty compressor list throws. Outdoor capacities stay in btu/h.
    /// </summary>
    internal static QUANOTO.Platform.Domain.CondensingUnitAirCooledOutput ConvertToOutput(DxCondenserAc module, bool isValid) 
    { 
        var output = new CondensingUnitAirCooledOutput()
        {
            IterationOutput = module.RefrigerationPackageIterations,
            Refrigerant = module.Compressors.First().Refrigerant, 
            IndoorCapacityTotalEstimated_MBH = (module.IndoorCapacityTotalEstimated_btuHOUR * 0.001),
            CapacityLatentOutdoor_btuHOUR = module.OutdoorCapacityLatent_btuHOUR,
            CapacityTotalOutdoor_btuHOUR = module.OutdoorCapacityTotal_btuHOUR,
            CapacitySensibleOutdoor_btuHOUR = module.OutdoorCapacitySensible_btuHOUR,
            SaturatedEvaporatorTemperature_F = module.SaturatedEvaporatorTemperature_F,
            IsValid = isValid
        };

        // For each id in Resources.RefrigerationSystemIds, this sums the capacity of the
        // compressors whose entering point carries that system id. Only positive totals are added,
        // so a system with no compressors, or with a zero total, has no entry. Example:
        // compressors of one system at 24000 and 12000 btu/h give an entry of 36 MBH.
        foreach (RefrigerationSystemId id in Resources.RefrigerationSystemIds)
        {
            var systemCapacity = module.Compressors.Where(c => c.Entering.SystemId == id).Sum(c => c.Capacity_btuHOUR);
            if (systemCapacity > 0) output.SystemIndoorCapacity_MBH.Add(id, systemCapacity * 0.001);
        }
        return output;
    }

    /// <summary>
    /// The water-cooled counterpart of the overload above. It fills the same capacity, refrigerant
    /// and evaporator fields, and adds the outdoor entering and leaving fluid streams, the
    /// water-side pressure drops in both units and the maximum operating pressure.
    /// </summary>
    internal static QUANOTO.Platform.Domain.CondensingUnitWaterCooledOutput ConvertToOutput(DxCondenserWc module, bool isValid)
    {
        var output = new CondensingUnitWaterCooledOutput()
        {
            IterationOutputList = module.RefrigerationPackageIterations,
            Refrigerant = module.Compressors.First().Refrigerant,
            IndoorCapacityTotalEstimated_MBH = (module.IndoorCapacityTotalEstimated_btuHOUR * 0.001),
            CapacityLatentOutdoor_btuHOUR = module.OutdoorCapacityLatent_btuHOUR,
            CapacityTotalOutdoor_btuHOUR = module.OutdoorCapacityTotal_btuHOUR,
            CapacitySensibleOutdoor_btuHOUR = module.OutdoorCapacitySensible_btuHOUR,
            SaturatedEvaporatorTemperature_F = module.SaturatedEvaporatorTemperature_F,
            OutdoorEnteringFluid = module.FluidStreamEnteringOutdoorHeatExchanger.ConvertToOutput(),
            OutdoorLeavingFluid = module.FluidStreamLeavingOutdoorHeatExhanger.ConvertToOutput(),
            PressureDropWaterSide_ft = module.PressureDropWaterSide_ft,
            PressureDropWaterSide_psi = module.PressureDropWaterSide_psi,
            MaximumOperatingPressure_psig = module.MaximumOperatingPressure_psig,
            IsValid = isValid
        };

        // Gives the same per-system rollup as the air-cooled overload: only systems whose
        // compressor capacities sum above zero appear, converted to MBH.
        foreach (RefrigerationSystemId id in Resources.RefrigerationSystemIds)
        {
            var systemCapacity = module.Compressors.Where(c => c.Entering.SystemId == id).Sum(c => c.Capacity_btuHOUR);
            if (systemCapacity > 0) output.SystemIndoorCapacity_MBH.Add(id, systemCapacity * 0.001);
        }
        return output;
    }

    /// <summary>
    /// Merges a list of air-to-refrigerant coil sections into one output. Per-coil values such as
    /// fins, rows, effectiveness, volume and velocity come from the first section. Capacities and
    /// face area are summed over every section, and CoilQuantity is the list count. An empty list
    /// throws at First().
    /// </summary>
    internal static Domain.HeatExchangerAirToRefrigerantOutput ConvertToOutput(List<IHeatExchangerAirToRefrigerant> hxs)
    {
        var hx = hxs.First();
        var rhx = RefrigerationHelper.GetHeatExchangerAirToRefrigerantOutput(hx, 1);
        rhx.FinsPerInchCoil = hx.FinsPerInchCoil;
        rhx.RowsCoil = hx.RowsCoil;
        rhx.Effectiveness = hx.Effectiveness;
        rhx.VolumePerCoil_in3 = hx.VolumeCoil_in3;
        // Only the dictionary values are kept, sorted in ascending order, so keys are dropped;
        // e.g. values 3.2 and 1.5 become the list [1.5, 3.2].
        rhx.VolumesPerCircuit_in3 = hx.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList();
        rhx.CoilQuantity = hxs.Count;
        rhx.VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN;
        // The refrigerant name is read from the entering point of the first refrigeration circuit
        // of the first section.
        rhx.Refrigerant = hx.RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.FluidName;
        // The fields are reset to zero before the loop, so whatever the helper put there is
        // replaced by the sum across sections. Example: two sections of 20000 btu/h total each
        // report 40000.
        rhx.CapacityLatent_btuHOUR = 0.0;
        rhx.CapacitySensible_btuHOUR = 0.0;
        rhx.CapacityTotal_btuHOUR = 0.0;
        rhx.FaceAreaCoil_ft2 = 0.0;
        foreach (var section in hxs)
        {
            rhx.CapacityLatent_btuHOUR += section.CapacityLatent_btuHOUR;
            rhx.CapacitySensible_btuHOUR += section.CapacitySensible_btuHOUR;
            rhx.CapacityTotal_btuHOUR += section.CapacityTotal_btuHOUR;
            rhx.FaceAreaCoil_ft2 += section.FaceAreaCoil_ft2;
        }
        return rhx;
    }

    /// <summary>
    /// Builds the water-cooled package output. Package-level capacities, pressure drops and fluid
    /// streams are passed through as they are. Face area is summed over every indoor coil, while
    /// fins, rows and air velocity come from the first indoor coil only. Reheat stays null when the
    /// package has none.
    /// </summary>
    internal static RefrigerationPackageAirToWaterOutput ConvertToOutput(DxPackageWc package)
    {
        // Uses the first indoor coil as the source of the per-coil geometry fields below; an empty
        // coil list throws here.
        var indoorHx = package.IndoorHeatExchangers.First();
        var rPack = new RefrigerationPackageAirToWaterOutput()
        {
            RefrigerationPackageIterations = package.RefrigerationPackageIterations,
            PressureDropAirSideIndoor_inwg = package.PressureDropAirSide_inwg,
            CapacityTotalIndoorCoil_btuHOUR = package.IndoorCapacityTotal_btuHOUR,
            CapacitySensibleIndoorCoil_btuHOUR = package.IndoorCapacitySensible_btuHOUR,
            CapacityLatentIndoorCoil_btuHOUR = package.IndoorCapacityLatent_btuHOUR,
            CapacityIndoorRefrigerant_btuHOUR = package.IndoorRefrigerantCapacity_btuHOUR,
            CapacitiesCircuitTotalIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesTotal_btuHOUR,
            CapacitiesCircuitSensibleIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesSensible_btuHOUR,
            CapacitiesCircuitLatentIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesLatent_btuHOUR,
            CapacityTotalOutdoor_btuHOUR = package.OutdoorCapacityTotal_btuHOUR,
            CapacitySensibleOutdoor_btuHOUR = package.OutdoorCapacitySensible_btuHOUR,
            CapacityLatentOutdoor_btuHOUR = package.OutdoorCapacityLatent_btuHOUR,
            OutdoorEnteringFluid = package.FluidStreamEnteringOutdoorHeatExchanger.ConvertToOutput(),
            OutdoorLeavingFluid = package.FluidStreamLeavingOutdoorHeatExhanger.ConvertToOutput(),
            Refrigerant = package.Compressors.First().Refrigerant,
            AirStreamEnteringIndoorHeatExchanger = new Platform.Domain.Objects.AirStreamOutput(package.AirStreamEnteringIndoorHeatExchanger),
            AirStreamLeavingIndoorHeatExchanger = new Platform.Domain.Objects.AirStreamOutput(package.AirStreamLeavingIndoorHeatExchanger),
            FaceAreaCoil_ft2 = package.IndoorHeatExchangers.Sum(hx => hx.FaceAreaCoil_ft2),
            FinsPerInchCoil = indoorHx.FinsPerInchCoil,
            RowsCoil = indoorHx.RowsCoil,
            VelocityAirSide_fpm = indoorHx.VelocityAirSide_ftMIN,
            PressureDropWaterSide_psi = package.PressureDropWaterSide_psi,
            PressureDropWaterSide_ft = package.PressureDropWaterSide_ft,
            MaximumOperatingPressure_psig = package.MaximumOperatingPressure_psig,
            Reheat = package.Reheat?.ConvertToOutput()
        };
        
        return rPack;
    }

    /// <summary>
    /// Builds the air-to-air package output. Unlike the water-cooled overload, it derives the
    /// indoor air-side pressure drop from the first coil's air streams. It also reports compressor
    /// modulation, condenser bank airflow and fan energy indices, and the mass-flow balance flag.
    /// </summary>
    internal static RefrigerationPackageAirToAirOutput ConvertToOutput(DxPackageAc package)
    {
        // Only the first compressor flagged as modulating is consulted. When none is flagged, both
        // the modulation fraction and the modulation value are reported as 1.0.
        var modulatingComressor = package.Compressors.FirstOrDefault(c => c.IsModulating);
        var modulationFraction = 1.0;
        var modulationValue = 1.0;
        if (modulatingComressor != null)
        {
            modulationFraction = modulatingComressor.ModulationFractionOperating;
            modulationValue = modulatingComressor.ModulationValueOperating;
        }
        // Airflow is taken from the first condenser bank alone. Fan energy indices are gathered
        // one per bank, in bank order, so that list has as many entries as there are banks.
        var condenserBankAirflow_acfm = package.CondenserBanks.First().Airflow_acfm;
        var condenserFanFanEnergyIndices = package.CondenserBanks.Select(b => b.FanEnergyIndex).ToList();
        var indoorHx = package.IndoorHeatExchangers.First();
        // Entering minus leaving relative pressure of the first indoor coil; e.g. entering 0.10
        // and leaving -0.55 in. w.g. gives a drop of 0.65 in. w.g.
        var indoorPressureDrop_inwg = indoorHx.AirStreamEntering.RelativePressure_inwg - indoorHx.AirStreamLeaving.RelativePressure_inwg;
        var indoorHxFpi = indoorHx.FinsPerInchCoil;
        var indoorHxRows = indoorHx.RowsCoil;
        var indoorHxVelocity = indoorHx.VelocityAirSide_ftMIN;
        var rPack = new RefrigerationPackageAirToAirOutput()
        {
            RefrigerationPackageIterations = package.RefrigerationPackageIterations,
            PressureDropAirSideIndoor_inwg = indoorPressureDrop_inwg,
            CapacityTotalIndoorCoil_btuHOUR = package.IndoorCapacityTotal_btuHOUR,
            CapacitySensibleIndoorCoil_btuHOUR = package.IndoorCapacitySensible_btuHOUR,
            CapacityLatentIndoorCoil_btuHOUR = package.IndoorCapacityLatent_btuHOUR,
            CapacityTotalIndoorNoDefrost_btuHOUR = package.IndoorCapacityTotalNoDefrost_btuHOUR,
            CapacityIndoorRefrigerant_btuHOUR = package.IndoorRefrigerantCapacity_btuHOUR,
            CapacitiesCircuitTotalIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesTotal_btuHOUR,
            CapacitiesCircuitSensibleIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesSensible_btuHOUR,
            CapacitiesCircuitLatentIndoorCoil_btuHOUR = package.IndoorCircuitCapacitiesLatent_btuHOUR,
            CapacityTotalOutdoor_btuHOUR = package.OutdoorCapacityTotal_btuHOUR,
            CapacitySensibleOutdoor_btuHOUR = package.OutdoorCapacitySensible_btuHOUR,
            CapacityLatentOutdoor_btuHOUR = package.OutdoorCapacityLatent_btuHOUR,
            AirStreamEnteringIndoorHeatExchanger = new Platform.Domain.Objects.AirStreamOutput(package.AirStreamEnteringIndoorHeatExchanger),
            AirStreamLeavingIndoorHeatExchanger = new Platform.Domain.Objects.AirStreamOutput(package.AirStreamLeavingIndoorHeatExchanger),
            Refrigerant = package.Compressors.First().Refrigerant,
            FaceAreaCoil_ft2 = package.FaceAreaIndoorCoil_ft2,
            FinsPerInchCoil = indoorHxFpi,
            RowsCoil = indoorHxRows,
            VelocityAirSide_fpm = indoorHxVelocity,
            CompressorModulationFraction = modulationFraction,
            CompressorModulationValue = modulationValue,
            CondenserBankAirflow_ACFM = condenserBankAirflow_acfm,
            CondenserFanFanEnergyIndices = condenserFanFanEnergyIndices,
            IsMassFlowBalance = package.IsMassFlowSystemBalance,
            Reheat = package.Reheat?.ConvertToOutput()
        };

        return rPack;
    }

    /// <summary>
    /// Scales one air-to-water coil to a coil count. Capacities and face area are multiplied by
    /// quantity, e.g. two coils of 50000 btu/h report 100000. Pressure drops, velocities, fins,
    /// rows and maximum pressure stay per-coil values, and a quantity of zero gives zero capacities
    /// and face area.
    /// </summary>
    internal static Platform.Domain.Objects.HeatExchangerAirToWaterOutput ConvertToOutput(IHeatExchangerAirToWater hx, int quantity)
    {
        return new Platform.Domain.Objects.HeatExchangerAirToWaterOutput()
        {
            AirStreamEnteringIndoorHeatExhanger = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamEntering),
            AirStreamLeavingIndoorHeatExhanger = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamLeaving),
            CapacityLatentIndoorCoil_btuHOUR = hx.CapacityLatent_btuHOUR * quantity,
            CapacitySensibleIndoorCoil_btuHOUR = hx.CapacitySensible_btuHOUR * quantity,
            CapacityTotalIndoorCoil_btuHOUR = hx.CapacityTotal_btuHOUR * quantity,
            CoilModel = hx.Model,
            CoilQuantity = quantity,
            PressureDropAirSide_inwg = hx.PressureDropAirSide_inwg,
            PressureDropWaterSide_ft = hx.PressureDropWaterSide_ft,
            PressureDropWaterSide_psi = hx.PressureDropWaterSide_psi,
            WaterEntering = hx.WaterEntering.ConvertToOutput(),
            WaterLeaving = hx.WaterLeaving.ConvertToOutput(),
            VelocityAirSide_fpm = hx.VelocityAirSide_ftMIN,
            VelocityWaterSide_ftSEC = hx.VelocityWaterSide_ftSEC,
            FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2 * quantity,
            FinsPerInchCoil = hx.FinsPerInchCoil,
            RowsCoil = hx.RowsCoil,
            MaxOperatingPressure_psig = hx.MaxOperatingPressure_psig,
        };
    }

    /// <summary>
    /// The steam-coil version of the scaling above. The condensate rate is multiplied by quantity
    /// along with the capacities and face area, while air-side pressure drop, velocity, fins and
    /// rows are left per coil.
    /// </summary>
    internal static Domain.HeatExchangerAirToSteamOutput ConvertToOutput(IHeatExchangerAirToSteam hx, int quantity)
    {
        return new Domain.HeatExchangerAirToSteamOutput()
        {
            AirStreamEnteringIndoorHeatExhanger = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamEntering),
            AirStreamLeavingIndoorHeatExhanger = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamLeaving),
            CapacityLatentIndoorCoil_btuHOUR = hx.CapacityLatent_btuHOUR * quantity,
            CapacitySensibleIndoorCoil_btuHOUR = hx.CapacitySensible_btuHOUR * quantity,
            CapacityTotalIndoorCoil_btuHOUR = hx.CapacityTotal_btuHOUR * quantity,
            CoilModel = hx.Model,
            PressureDropAirSide_inwg = hx.PressureDropAirSide_inwg,
            WaterEntering = hx.WaterEntering.ConvertToOutput(),
            WaterLeaving = hx.WaterLeaving.ConvertToOutput(),
            VelocityAirSide_fpm = hx.VelocityAirSide_ftMIN,
            FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2 * quantity,
            FinsPerInchCoil = hx.FinsPerInchCoil,
            RowsCoil = hx.RowsCoil,
            CondensateRate = hx.CondensateRateSteam * quantity,
            CoilQuantity = quantity,
        };
    }

    /// <summary>
    /// Builds one debug-report row of geometry columns for a water-side heat exchanger. Each of the
    /// three handled types gives the same layout: condenser/evaporator tag, QTY, MODEL, one CKTn
    /// column per refrigeration circuit, and Name. Any other type falls through the switch and
    /// yields an empty dictionary.
    /// </summary>
    internal static OrderedDictionary<string, DebugReportHxGeometryItem> GetOutputDictionary(IHeatExchangerWater hx)
    {
        var items = new List<DebugReportHxGeometryItem>(20);
        
        switch (hx)
        {
            case BrazedPlateDetailedModel hxDetail:
                // The first column has an empty label and holds "CD" when the exchanger is a
                // condenser and "EV" otherwise.
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxDetail.IsCondenser ? "CD" : "EV", 3, true));
                // The QTY column is always written as 1 here, whatever the actual quantity.
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxDetail.Model, 22, true));
                for (int i = 0; i < hxDetail.RefrigerationCircuits.Count; i++)
                {
                    // Each circuit's share is 1 divided by the circuit count, rounded to two
                    // places; e.g. three circuits show 0.33 each, so the shares can add up to
                    // slightly less than 1. The columns are labelled CKT1 to CKTn.
                    double sizeFraction = Math.Round(1.0 / hxDetail.RefrigerationCircuits.Count, 2);
                    items.Add(new DebugReportHxGeometryItem($"CKT{i + 1}", sizeFraction, 2, 7, true));
                }
                items.Add(new DebugReportHxGeometryItem("Name", hxDetail.Name, 16, true));
                break;

            // Writes the same column layout and circuit-share rule as the brazed-plate detailed
            // case above.
            case BrazedPlateE4CurveFit hxNn:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxNn.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxNn.Model, 22, true));
                for (int i = 0; i < hxNn.RefrigerationCircuits.Count; i++)
                {
                    double sizeFraction = Math.Round(1.0 / hxNn.RefrigerationCircuits.Count, 2);
                    items.Add(new DebugReportHxGeometryItem($"CKT{i + 1}", sizeFraction, 2, 7, true));
                }
                items.Add(new DebugReportHxGeometryItem("Name", hxNn.Name, 16, true));
                break;

            // Writes the same column layout again for the coaxial curve-fit exchanger, with one
            // share column per refrigeration circuit.
            case CoaxialHeatExchangerCurveFit hxCurve:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxCurve.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxCurve.Model, 22, true));
                for (int i = 0; i < hxCurve.RefrigerationCircuits.Count; i++)
                {
                    double sizeFraction = Math.Round(1.0 / hxCurve.RefrigerationCircuits.Count, 2);
                    items.Add(new DebugReportHxGeometryItem($"CKT{i + 1}", sizeFraction, 2, 7, true));
                }
                items.Add(new DebugReportHxGeometryItem("Name", hxCurve.Name, 16, true));
                break;
        }
        
        return items.ToOrderedDictionary(i => i.Column, i => i);
    }

    /// <summary>
    /// Builds one debug-report row of geometry columns for an air-side heat exchanger, choosing the
    /// columns by runtime type. An unmatched type gives an empty dictionary.
    /// </summary>
    internal static OrderedDictionary<string, DebugReportHxGeometryItem> GetOutputDictionary(IHeatExchangerAir hx)
    {
        var items = new List<DebugReportHxGeometryItem>(20);

        switch (hx)
        {
            // This case and the next read the same CoilGeometry properties under the same column
            // labels, including the total CKT count and the tube counts for the first two
            // circuits.
            case FinAndTubeRefrigerantHeatExchanger_ECatCoil hxFTCoil:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxFTCoil.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxFTCoil.Model, 22, true));
                items.Add(new DebugReportHxGeometryItem("FH", hxFTCoil.CoilGeometry.FinHeight_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("FL", hxFTCoil.CoilGeometry.FinLength_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("RD", hxFTCoil.CoilGeometry.RowsDeep, 3, true));
                items.Add(new DebugReportHxGeometryItem("FPI", hxFTCoil.CoilGeometry.FinsPerInch, 4, true));
                items.Add(new DebugReportHxGeometryItem("TR", hxFTCoil.CoilGeometry.FinTreatment, 3, true));
                items.Add(new DebugReportHxGeometryItem("FIN", hxFTCoil.CoilGeometry.FinThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("OD", hxFTCoil.CoilGeometry.CoilPatternCode, 3, true));
                items.Add(new DebugReportHxGeometryItem("RIF", hxFTCoil.CoilGeometry.RifledTubing, 4, true));
                items.Add(new DebugReportHxGeometryItem("WALL", hxFTCoil.CoilGeometry.TubeWallThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("CKT", hxFTCoil.CoilGeometry.CircuitQuantity, 4, true));
                items.Add(new DebugReportHxGeometryItem("CKT1", hxFTCoil.CoilGeometry.TubesHighCircuit1, 5, true));
                items.Add(new DebugReportHxGeometryItem("CKT2", hxFTCoil.CoilGeometry.TubesHighCircuit2, 5, true));
                items.Add(new DebugReportHxGeometryItem("Name", hxFTCoil.Name, 16, true));
                break;

            case FinAndTubeRefrigerantHeatExchanger_Heatflow1 hxFH:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxFH.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxFH.Model, 22, true));
                items.Add(new DebugReportHxGeometryItem("FH", hxFH.CoilGeometry.FinHeight_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("FL", hxFH.CoilGeometry.FinLength_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("RD", hxFH.CoilGeometry.RowsDeep, 3, true));
                items.Add(new DebugReportHxGeometryItem("FPI", hxFH.CoilGeometry.FinsPerInch, 4, true));
                items.Add(new DebugReportHxGeometryItem("TR", hxFH.CoilGeometry.FinTreatment, 3, true));
                items.Add(new DebugReportHxGeometryItem("FIN", hxFH.CoilGeometry.FinThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("OD", hxFH.CoilGeometry.CoilPatternCode, 3, true));
                items.Add(new DebugReportHxGeometryItem("RIF", hxFH.CoilGeometry.RifledTubing, 4, true));
                items.Add(new DebugReportHxGeometryItem("WALL", hxFH.CoilGeometry.TubeWallThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("CKT", hxFH.CoilGeometry.CircuitQuantity, 4, true));
                items.Add(new DebugReportHxGeometryItem("CKT1", hxFH.CoilGeometry.TubesHighCircuit1, 5, true));
                items.Add(new DebugReportHxGeometryItem("CKT2", hxFH.CoilGeometry.TubesHighCircuit2, 5, true));
                items.Add(new DebugReportHxGeometryItem("Name", hxFH.Name, 16, true));
                break;

            // The Edt coil reads its values from Properties instead of CoilGeometry. It has no
            // total CKT column, so its row has one column fewer than the two cases above.
            case FinAndTubeRefrigerantHeatExchanger_Edt hxEdt:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxEdt.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxEdt.Model, 22, true));
                items.Add(new DebugReportHxGeometryItem("FH", hxEdt.Properties.FaceHeight_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("FL", hxEdt.Properties.FaceWidth_in, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("RD", hxEdt.Properties.FinPackRowsDeep, 3, true));
                items.Add(new DebugReportHxGeometryItem("FPI", hxEdt.Properties.FinDensity_fpi, 0, 4, true));
                items.Add(new DebugReportHxGeometryItem("TR", hxEdt.Properties.FinTreatment, 9, true));
                items.Add(new DebugReportHxGeometryItem("FIN", hxEdt.Properties.FinThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("OD", hxEdt.Properties.TubeOD_in, 2, 5, true));
                items.Add(new DebugReportHxGeometryItem("RIF", hxEdt.Properties.IsRifled, 4, true));
                items.Add(new DebugReportHxGeometryItem("WALL", hxEdt.Properties.TubeWallThickness_in, 3, 6, true));
                items.Add(new DebugReportHxGeometryItem("CKT1", hxEdt.Properties.TubesCircuit1, 5, true));
                items.Add(new DebugReportHxGeometryItem("CKT2", hxEdt.Properties.TubesCircuit2, 5, true));
                items.Add(new DebugReportHxGeometryItem("Name", hxEdt.Name, 16, true));
                break;

            case MicrochannelDetailedModel hxRef:
                items.Add(new DebugReportHxGeometryItem(string.Empty, hxRef.IsCondenser ? "CD" : "EV", 3, true));
                items.Add(new DebugReportHxGeometryItem("QTY", 1, 4, true));
                items.Add(new DebugReportHxGeometryItem("MODEL", hxRef.Model, 22, true));
                // The FH and RD columns are written with empty strings, so they still appear but
                // stay blank. The microchannel row has no TR through CKT2 columns.
                items.Add(new DebugReportHxGeometryItem("FH", string.Empty, 6, true));
                items.Add(new DebugReportHxGeometryItem("FL", hxRef.HeatExchangerGeometry.TubeLength, 1, 6, true));
                items.Add(new DebugReportHxGeometryItem("RD", string.Empty, 3, true));
                items.Add(new DebugReportHxGeometryItem("FPI", hxRef.HeatExchangerGeometry.FinsPerInch, 0, 4, true));

                items.Add(new DebugReportHxGeometryItem("Name", hxRef.Name, 16, true));
                break;

        }
        // Keys are the Column labels and follow the order in which the items were added, which is
        // also the column order of the report row.
        return items.ToOrderedDictionary(i => i.Column, i => i);
    }

    #endregion Methods
}
