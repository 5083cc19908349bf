/*
 * Groups coil segments into passes and passes into a circuit. A circuit is a list of passes, and
 * each pass holds its own segment list, the air state entering it, and fields for total, sensible
 * and latent capacity plus averaged fluid- and air-side heat transfer coefficients. The capacity
 * arguments to both constructors only preallocate list storage and do not cap how many items can
 * be added.
 */
using QUANOTO.Platform.Psychrometric;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeCoilCircuit : List<FinAndTubeCoilCircuitPass>
    {
        //Constructors
        public FinAndTubeCoilCircuit(int capacity) : base(capacity)
        {
        }

        //Methods
        public override string ToString()
        {
            return $"Passes = {Count}";
        }
    }

    internal class FinAndTubeCoilCircuitPass
    {
        /// <summary>
        /// Created in the constructor, so it is never null for a constructed pass; Add and Count
        /// both go through it.
        /// </summary>
        internal List<FinAndTubeCoilSegment> Segments;
        internal AirStreamPoint AirEntering;
        internal double CapacityTotal_btuHOUR;
        internal double CapacitySensible_btuHOUR;
        internal double CapacityLatent_btuHOUR;
        internal double HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R;
        internal double HeatTransferCoefficientAverageAirSide_btuHOURFT2R;

        //Constructors
        public FinAndTubeCoilCircuitPass(AirStreamPoint airEntering, int capacity)
        {
            Segments = new List<FinAndTubeCoilSegment>(capacity);
            AirEntering = airEntering;
        }

        //Methods
        internal void Add(FinAndTubeCoilSegment segment)
        {
            Segments.Add(segment);
        }

        /// <summary>
        /// Reports segments held by this pass, not passes; the enclosing circuit's own Count gives
        /// the pass count.
        /// </summary>
        internal int Count { get => Segments.Count; }

        public override string ToString()
        {
            return $"Count = {Segments.Count}, {AirEntering}";
        }
    }
}
