/*
 * Simulates one refrigeration circuit of a DX package for a single operating mode by chaining a
 * compressor, heat exchangers, an optional injection subcooler and an expansion valve. The
 * constructor picks the package components belonging to one system id and assigns evaporator and
 * condenser roles from the mode. Callers set SCT_F, SET_F and TargetSuctionSuperheat_dF, then call
 * Run, which pushes refrigerant states downstream in a fixed order and records flows and
 * capacities. UpdateRefrigerantConnections then copies each new port state into its old slot.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

internal sealed class DxSystemAc
{
    internal readonly RefrigerationSystemId SystemId;
    internal readonly UnitOperationMode Mode;

    /// <summary>
    /// Chosen as the first package compressor whose leaving port carries this system id; LINQ First
    /// throws if none matches.
    /// </summary>
    internal readonly Compressor Compressor;
    /// <summary>
    /// Same object as Compressor when it is a vapor-injection compressor, otherwise null.
    /// </summary>
    internal readonly CompressorVaporInjection CompressorEvi;
    internal readonly List<IHeatExchangerAirToRefrigerant> Evaporators;
    internal readonly List<IHeatExchangerAirToRefrigerant> Condensers;
    /// <summary>
    /// Null when no economizer has an active circuit of this system; it is stored but not read
    /// elsewhere in the class.
    /// </summary>
    internal readonly IHeatExchangerWaterToRefrigerant Subcooler;
    internal readonly List<IHeatExchangerAirToRefrigerant> IndoorHxs;
    internal readonly List<IHeatExchangerAirToRefrigerant> OutdoorHxs;
    internal readonly bool HasEvi;

    internal readonly AirStreamPoint OutsideAir;
    internal readonly AirStreamPoint MixedAir;

    /// <summary>
    /// The HasEvi check short-circuits, so CompressorEvi is never dereferenced on a plain
    /// compressor.
    /// </summary>
    internal bool IsInjectionOn => HasEvi && CompressorEvi.IsInjectionOn;
    internal bool IsVaporInjectionOn => HasEvi && CompressorEvi.IsVaporInjectionOn;
    internal bool IsWetInjectionOn => HasEvi && CompressorEvi.IsWetInjectionOn;

    internal FluidStreamPoint CompressorDischarge { get; private set; }
    internal FluidStreamPoint CondenserInlet { get; private set; }
    internal FluidStreamPoint CondenserOutlet { get; private set; }
    internal FluidStreamPoint SubcoolerInlet { get; private set; }
    internal FluidStreamPoint SubcoolerOutlet { get; private set; }
    internal FluidStreamPoint ExpansionValveInlet { get; private set; }
    internal FluidStreamPoint ExpansionValveOutlet { get; private set; }
    internal FluidStreamPoint EvaporatorInlet { get; private set; }
    internal FluidStreamPoint EvaporatorOutlet { get; private set; }
    internal FluidStreamPoint CompressorSuction { get; private set; }

    /// <summary>
    /// NaN until RunCompressor runs; with injection on this is only the suction share of the
    /// compressor flow.
    /// </summary>
    internal double MassFlowEvaporator_lbmHOUR { get; private set; } = double.NaN;
    internal double MassFlowSubcooler_lbmHOUR { get; private set; } = double.NaN;

    internal double CapacityCondenser_btuHOUR { get; private set; } = double.NaN;
    internal double CapacityEvaporator_btuHOUR { get; private set; } = double.NaN;
    internal double CapacitySubcooler_btuHOUR { get; private set; } = double.NaN;

    internal double CompressorRefrigerantSidePower_btuHOUR { get; private set; } = double.NaN;
    /// <summary>
    /// Defaults to a 2 °F drop, while the suction loss defaults to 0.
    /// </summary>
    internal double LineLossDischarge_dF { get; private set; } = 2;
    internal double LineLossSuction_dF { get; private set; }

    /// <summary>
    /// These three inputs stay NaN until the caller assigns them, and Run reads them through
    /// UpdateCompressor and RunExpansionValve.
    /// </summary>
    internal double TargetSuctionSuperheat_dF = double.NaN;
    internal double SCT_F = double.NaN;
    internal double SET_F = double.NaN;

    /// <summary>
    /// Example: SCT_F 100 with the default 2 °F loss gives SDT_F 102; with zero suction loss SST_F
    /// equals SET_F.
    /// </summary>
    internal double SDT_F => SCT_F + LineLossDischarge_dF;
    internal double SST_F => SET_F - LineLossSuction_dF;

    /// <summary>
    /// Stays null unless RunSubcooler runs with injection on.
    /// </summary>
    internal double? SIT_F { get; private set; }

    internal DxSystemAc(UnitOperationMode mode, RefrigerationSystemId id, DxPackageAc package)
    {
        Mode = mode;
        SystemId = id;
        Compressor = package.Compressors.First(c => c.Leaving.SystemId == id);
        // Only exchangers with an active circuit for this system are kept, and each list must be
        // non-empty, so every later GetRefrigerationCircuit call has a circuit to find.
        IndoorHxs = package.IndoorHeatExchangers
            .Where(hx => hx.RefrigerationCircuits.Any(c => c.Leaving.SystemId == id && c.IsSystemOn))
            .ToList();
        OutdoorHxs = package.OutdoorHeatExchangers
            .Where(hx => hx.RefrigerationCircuits.Any(c => c.Leaving.SystemId == id && c.IsSystemOn))
            .ToList();
        Subcooler = package.RefrigerantEconomizers
            .FirstOrDefault(hx => hx.RefrigerationCircuits.Any(c => c.Leaving.SystemId == id && c.IsSystemOn));
        if (IndoorHxs.Count == 0) { throw new Exception("Did not find any valid indoor heat exchangers"); }
        if (OutdoorHxs.Count == 0) { throw new Exception("Did not find any valid outdoor heat exchangers"); }

        // Any mode other than Cooling reverses the roles, so the indoor coils condense and the
        // outdoor coils evaporate.
        if (Mode == UnitOperationMode.Cooling)
        {
            Evaporators = IndoorHxs;
            Condensers = OutdoorHxs;
        }
        else
        {
            Condensers = IndoorHxs;
            Evaporators = OutdoorHxs;
        }

        // Ambient and return-side conditions come from the entering air of the first outdoor and
        // first indoor exchanger only.
        OutsideAir = OutdoorHxs.First().AirStreamEntering;
        MixedAir = IndoorHxs.First().AirStreamEntering;

        if (Compressor is CompressorVaporInjection comp)
        {
            HasEvi = true;
            CompressorEvi = comp;
        }

        // Runs last because it needs the Condensers and Evaporators lists assigned above.
        TurnCircuitsOnOff();
    }

    /// <summary>
    /// The order matters: condenser inlets need the compressor discharge and mass flows, the
    /// subcooler needs condenser capacity and outlet, and the valve and evaporators need the
    /// subcooled or condensed liquid.
    /// </summary>
    internal void Run()
    {
        UpdateCompressor();
        RunCompressor();

        UpdateCondenserInlets();
        RunCondensers();
        RunSubcooler();

        RunExpansionValve();
        UpdateEvaporatorInlets();
        RunEvaporators();
    }

    private void UpdateCompressor()
    {
        Compressor.SaturatedDischargeTemp_F = SDT_F;
        Compressor.SaturatedSuctionTemp_F = SST_F;
        Compressor.Superheat_dF = TargetSuctionSuperheat_dF;
    }
    private void RunCompressor()
    {
        // Compressor performance is computed from the saturation temperatures and superheat pushed
        // by UpdateCompressor; both port states are read afterward.
        Compressor.CalculatePerformance(Mode);

        CompressorDischarge = Compressor.Leaving.RefrigerationStreamPointNew;
        CompressorSuction = Compressor.Entering.RefrigerationStreamPointNew;

        // With injection, the suction flow feeds the evaporators and the injection flow passes
        // through the subcooler; without it, the whole compressor flow goes to the evaporators.
        if (IsInjectionOn)
        {
            MassFlowEvaporator_lbmHOUR = CompressorEvi.MassFlowSuction_lbmHOUR;
            MassFlowSubcooler_lbmHOUR = CompressorEvi.MassFlowInjection_lbmHOUR;
        }
        else
        {
            MassFlowEvaporator_lbmHOUR = Compressor.MassFlow_lbmHOUR;
            MassFlowSubcooler_lbmHOUR = 0;
        }

        CompressorRefrigerantSidePower_btuHOUR = CalculateCompressorRefrigerantSidePower_btuHOUR();
    }

    private void UpdateCondenserInlets()
    {
        // The condenser inlet keeps the discharge mass flow and fluid type, with its temperature
        // reduced by the discharge line loss and paired with SCT_F.
        CondenserInlet = new(
            FluidStreamFlowInput.MassMassFlowGiven,
            CompressorDischarge.FlowRateMass_lbmHOUR,
            CompressorDischarge.Type,
            FluidStateInputs.TemperaturePressureKnown,
            CompressorDischarge.Temperature_F - LineLossDischarge_dF,
            SCT_F);
        // The flow is split evenly; for example, 3000 lbm/h over two condensers gives 1500 lbm/h
        // per circuit.
        foreach (var condenser in Condensers)
        {
            GetRefrigerationCircuit(condenser, SystemId).Entering.RefrigerationStreamPointNew = new(
                FluidStreamFlowInput.MassMassFlowGiven,
                CondenserInlet.FlowRateMass_lbmHOUR / Condensers.Count,
                CondenserInlet);
        }
    }
    private void RunCondensers()
    {
        CapacityCondenser_btuHOUR = RunHeatExchangers(Condensers);
        CondenserOutlet = CombineHeatExchangerLeavingFluidPoints(Condensers);
    }
    private void RunSubcooler()
    {
        // Without injection the subcooler outlet and SIT_F are left untouched, and only the
        // capacity is zeroed.
        if (!IsInjectionOn) { CapacitySubcooler_btuHOUR = 0; return; }
        SubcoolerInlet = CondenserOutlet;

        double dp_psia;
        // Wet injection uses the larger pressure offset added to the condenser outlet pressure
        // below.
        if (IsWetInjectionOn) { dp_psia = 13.3; }
        else { dp_psia = 12.2; }

        // Example: 200 lbm/h injection over 1000 lbm/h compressor flow gives 0.2; at -2 °F outdoor
        // it becomes 0.17, so 50000 Btu/h condenser capacity yields 8500 Btu/h.
        double frac = MassFlowSubcooler_lbmHOUR / Compressor.MassFlow_lbmHOUR;
        if (OutsideAir.DryBulb_F < -5) { frac *= 0.75; }
        else if (OutsideAir.DryBulb_F < 0) { frac *= 0.85; }
        else if (OutsideAir.DryBulb_F < 5) { frac *= 0.9; }
        CapacitySubcooler_btuHOUR = CapacityCondenser_btuHOUR * frac;
        // The subcooler duty is removed from the liquid flowing on to the evaporators; with 800
        // lbm/h that is about 10.6 Btu/lbm for the example above.
        double outl_h_btuLBM = CondenserOutlet.Enthalpy_btuLBM - (CapacitySubcooler_btuHOUR / MassFlowEvaporator_lbmHOUR);

        FluidPoint outl = new(
            CondenserOutlet.Type,
            FluidStateInputs.VaporQualityPressure,
            CompressorEvi.PressureInjection_psia,
            0);
        // SIT_F is the saturation temperature of saturated liquid at the injection pressure.
        SIT_F = outl.TemperatureSaturation_F;
        SubcoolerOutlet = new(
            FluidStreamFlowInput.MassMassFlowGiven,
            MassFlowEvaporator_lbmHOUR,
            CondenserOutlet.Type,
            FluidStateInputs.PressureEnthalpyGiven,
            CondenserOutlet.Pressure_psia + dp_psia,
            outl_h_btuLBM);
    }

    private void RunExpansionValve()
    {
        // The valve takes its liquid from the subcooler outlet when injecting and otherwise from
        // the condenser outlet.
        ExpansionValveInlet = IsInjectionOn ? SubcoolerOutlet : CondenserOutlet;
        ExpansionValveOutlet = CreateExpansionValveOutlet(ExpansionValveInlet, SET_F);
    }
    private void UpdateEvaporatorInlets()
    {
        EvaporatorInlet = ExpansionValveOutlet;
        foreach (var evaporator in Evaporators)
        {
            GetRefrigerationCircuit(evaporator, SystemId).Entering.RefrigerationStreamPointNew = new(
                FluidStreamFlowInput.MassMassFlowGiven,
                EvaporatorInlet.FlowRateMass_lbmHOUR / Evaporators.Count,
                EvaporatorInlet);
        }
    }
    private void RunEvaporators()
    {
        CapacityEvaporator_btuHOUR = RunHeatExchangers(Evaporators);
        EvaporatorOutlet = CombineHeatExchangerLeavingFluidPoints(Evaporators);
    }

    /// <summary>
    /// This is an energy balance. Algebraically the input-power term cancels, so the result equals
    /// discharge enthalpy flow minus suction and injection enthalpy flows. For example, with no
    /// injection and 1000 lbm/h, 130 Btu/lbm at discharge and 110 Btu/lbm at suction, it returns
    /// 20000 Btu/h.
    /// </summary>
    private double CalculateCompressorRefrigerantSidePower_btuHOUR()
    {
        double dP_btuHOUR = CompressorDischarge.Enthalpy_btuLBM;
        double dpF_lbmHOUR = CompressorDischarge.FlowRateMass_lbmHOUR;
        double motor = 1;
        if (Compressor.IsVariableSpeed)
        {
            motor = 0.97;
        }
        // Converts watts to Btu/h; variable-speed compressors are scaled by 0.97.
        double logP_btuHOUR = Compressor.InputPower_W * motor * 3.412141285851795;
        double sP_btuHOUR = MassFlowEvaporator_lbmHOUR * CompressorSuction.Enthalpy_btuLBM;

        double iP_btuHOUR = 0;
        if (IsInjectionOn)
        {
            // Injected vapor is taken as 5 °F above the saturated-vapor temperature at the
            // injection pressure.
            FluidPoint iPs = new(
                CompressorSuction.Type,
                FluidStateInputs.VaporQualityPressure,
                CompressorEvi.PressureInjection_psia,
                1);
            FluidPoint iP = new(
                CompressorSuction.Type,
                FluidStateInputs.TemperaturePressureGiven,
                CompressorEvi.PressureInjection_psia,
                iPs.Temperature_F + 5);
            iP_btuHOUR = MassFlowSubcooler_lbmHOUR * iP.Enthalpy_btuLBM;
        }

        double hP_btuHOUR_lbmHOUR =
            logP_btuHOUR +
            (sP_btuHOUR + iP_btuHOUR);
        hP_btuHOUR_lbmHOUR /= dpF_lbmHOUR;
        double dphP_btuHOUR = dpF_lbmHOUR * (hP_btuHOUR_lbmHOUR - dP_btuHOUR);
        return logP_btuHOUR - dphP_btuHOUR;
    }

    /// <summary>
    /// Call after Run so that the states just computed become the old values for the compressor
    /// ports and for this system's circuit on every condenser and evaporator.
    /// </summary>
    internal void UpdateRefrigerantConnections()
    {
        Compressor.Entering.SetOldFromNew();
        Compressor.Leaving.SetOldFromNew();
        UpdateRefrigerantConnections(Condensers);
        UpdateRefrigerantConnections(Evaporators);
    }

    /// <summary>
    /// LINQ Single throws if an exchanger has no circuit, or more than one, for the id.
    /// </summary>
    private static RefrigerationCircuit GetRefrigerationCircuit(IHeatExchangerAirToRefrigerant hx, RefrigerationSystemId id) =>
        hx.RefrigerationCircuits.Single(c => c.Entering.SystemId == id);

    private void TurnCircuitsOnOff()
    {
        void TurnHxCircuitsOnOff(List<IHeatExchangerAirToRefrigerant> hxs)
        {
            foreach (var hx in hxs)
            {
                foreach (var circuit in hx.RefrigerationCircuits)
                {
                    // Leaves only this system's circuits on and turns the others off in each
                    // selected exchanger.
                    circuit.IsSystemOn = circuit.SystemId == SystemId;
                }
            }
        }
        TurnHxCircuitsOnOff(Condensers);
        TurnHxCircuitsOnOff(Evaporators);
    }

    /// <summary>
    /// Sums total capacity over the list after computing each exchanger for the current mode.
    /// </summary>
    private double RunHeatExchangers(List<IHeatExchangerAirToRefrigerant> hxs)
    {
        double cap_btuHOUR = 0;
        foreach (var hx in hxs)
        {
            hx.CalculatePerformance(Mode);
            cap_btuHOUR += hx.CapacityTotal_btuHOUR;
        }
        return cap_btuHOUR;
    }
    /// <summary>
    /// Leaving streams are folded pairwise into one mixed point; an empty list would return null,
    /// which the constructor's count checks rule out.
    /// </summary>
    private FluidStreamPoint CombineHeatExchangerLeavingFluidPoints(List<IHeatExchangerAirToRefrigerant> hxs)
    {
        FluidStreamPoint fspc = null;
        foreach (var hx in hxs)
        {
            var circuit = GetRefrigerationCircuit(hx, SystemId);
            if (fspc == null) { fspc = circuit.Leaving.RefrigerationStreamPointNew; }
            else
            {
                fspc = FluidStreamPoint.MixTwoFluidStreamPoints(fspc, circuit.Leaving.RefrigerationStreamPointNew);
            }
        }
        return fspc;
    }

    private void UpdateRefrigerantConnections(List<IHeatExchangerAirToRefrigerant> hxs)
    {
        foreach (var hx in hxs)
        {
            var circuit = GetRefrigerationCircuit(hx, SystemId);
            circuit.Entering.SetOldFromNew();
            circuit.Leaving.SetOldFromNew();
        }
    }

    /// <summary>
    /// Models an isenthalpic valve: the pressure is that of saturated liquid at set_F, and the
    /// inlet enthalpy and mass flow carry through unchanged.
    /// </summary>
    internal static FluidStreamPoint CreateExpansionValveOutlet(FluidStreamPoint liquid, double set_F)
    {
        FluidPoint t_sert = new(
            liquid.Type,
            FluidStateInputs.TemperatureQualityKnown,
            set_F,
            0);
        return new(
            FluidStreamFlowInput.MassMassFlowGiven,
            liquid.FlowRateMass_lbmHOUR,
            liquid.Type,
            FluidStateInputs.PressureEnthalpyGiven,
            t_sert.Pressure_psia,
            liquid.Enthalpy_btuLBM);
    }
    /// <summary>
    /// Same throttling rule as the stream overload, for a point with no flow rate.
    /// </summary>
    internal static FluidPoint CreateExpansionValveOutlet(FluidPoint liquid, double set_F)
    {
        FluidPoint t_sert = new(
            liquid.Type,
            FluidStateInputs.TemperatureQualityKnown,
            set_F,
            0);
        return new(
           liquid.Type,
           FluidStateInputs.PressureEnthalpyGiven,
           t_sert.Pressure_psia,
           liquid.Enthalpy_btuLBM);
    }

    internal bool IsCompressorWithinEnvelope() => Compressor.IsWithinEnvelope(Mode);
}
