/*
 * Holds the result of solving one refrigerant circuit of a fin-and-tube coil: its identity, the
 * entering and leaving air and fluid states, capacities, average heat transfer coefficients and
 * elapsed time. The constructor sets only the entering states, flow rate, identifiers and pattern,
 * and creates the circuit; every other field keeps its default until other code assigns it.
 * Results compare by the absolute enthalpy delta, so sorting puts the smallest deviation first.
 * ToString picks its format from whether a target enthalpy is set and how large the capacity is.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeCoilCircuitSolverResult : IComparable<FinAndTubeCoilCircuitSolverResult>
    {
        internal readonly FinAndTubeCircuitPattern Pattern;
        internal readonly HeatExchangerFlowType FlowType;

        internal readonly RefrigerationSystemId SystemId;
        internal readonly HeatExchangerCircuitId CircuitId;

        internal TimeSpan ElapsedTime;
        internal readonly FinAndTubeCoilCircuit Circuit;

        internal int SegmentCountTotal;
        internal bool IsPartial;
        internal bool IsParallel { get { return FlowType == HeatExchangerFlowType.PARALLEL; } }

        internal double CapacityTotal_btuHOUR;
        internal double CapacitySensible_btuHOUR;
        internal double CapacityLatent_btuHOUR;
        /// <summary>
        /// Double division does not throw, so a zero total capacity gives NaN (0/0) or infinity
        /// instead of an exception.
        /// </summary>
        internal double SensibleHeatRatio { get {  return CapacitySensible_btuHOUR / CapacityTotal_btuHOUR; } }

        /// <summary>
        /// NaN means no target has been set; ToString tests for NaN to decide whether to print Δh.
        /// </summary>
        internal double EnthalpyTarget_btuLBM = double.NaN;
        internal double EnthalpyDelta_btuLBM = double.NaN;

        internal double MassFlowPerTube_lbmHOUR;

        internal double HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageAirSide_btuHOURFT2R;

        internal FinAndTubeCoilSegment LastPartialSegment;

        internal AirStreamPoint AirEntering;
        internal AirStreamPoint AirLeaving;

        internal FluidStreamPoint FluidEntering;
        internal FluidStreamPoint FluidLeaving;

        internal FinAndTubeCoilCircuitSolverResult(int capacity, AirStreamPoint airEntering, FluidStreamPoint fluidEntering, double massFlowPerTube_lbmHOUR, HeatExchangerCircuitId circuitId, RefrigerationSystemId systemId, FinAndTubeCircuitPattern pattern, HeatExchangerFlowType flowType)
        {
            Circuit = new FinAndTubeCoilCircuit(capacity);
            Pattern = pattern;
            FlowType = flowType;

            CircuitId = circuitId;
            SystemId = systemId;

            MassFlowPerTube_lbmHOUR = massFlowPerTube_lbmHOUR;
            AirEntering = airEntering;
            FluidEntering = fluidEntering;
        }

        public int CompareTo(FinAndTubeCoilCircuitSolverResult other)
        {
            // The sign is ignored, so -0.3 sorts before 0.5; double.CompareTo treats NaN as
            // smaller than any number, so results without a delta sort first.
            return Math.Abs(EnthalpyDelta_btuLBM).CompareTo(Math.Abs(other.EnthalpyDelta_btuLBM));
        }

        public override string ToString()
        {
            // With zero capacity only the entering states are printed.
            if (CapacityTotal_btuHOUR == 0)
            {
                return $"{AirEntering}, {FluidEntering}";
            }
            // Below 2 Btu/h, whole-number formatting would show only 0 or 1, so one decimal is
            // kept; 1.46 prints as 1.5.
            if (double.IsNaN(EnthalpyTarget_btuLBM) && CapacityTotal_btuHOUR < 2)
            {
                return $"Qt: {CapacityTotal_btuHOUR:f1}, Qs: {CapacitySensible_btuHOUR:f1}, {FluidEntering}";
            }
            else if (double.IsNaN(EnthalpyTarget_btuLBM))
            {
                return $"Qt: {CapacityTotal_btuHOUR:f0}, Qs: {CapacitySensible_btuHOUR:f0}, {FluidEntering}";
            }
            else if (CapacityTotal_btuHOUR < 2)
            {
                return $"Δh: {EnthalpyDelta_btuLBM:f1} BTU/lbm, Qt: {CapacityTotal_btuHOUR:f1}, Qs: {CapacitySensible_btuHOUR:f1}, {FluidEntering}";
            }
            else
            {
                return $"Δh: {EnthalpyDelta_btuLBM:f1} BTU/lbm, Qt: {CapacityTotal_btuHOUR:f0}, Qs: {CapacitySensible_btuHOUR:f0}, {FluidEntering}";
            }
        }
    }
}
