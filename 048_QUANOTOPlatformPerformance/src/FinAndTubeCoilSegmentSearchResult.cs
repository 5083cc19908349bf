using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents a Fin And Tube Coil Segment Result for the purpose of a custom sorting algorithm.
    /// </summary>
    internal class FinAndTubeCoilSegmentSearchResult : IComparable<FinAndTubeCoilSegmentSearchResult>
    {
        #region Properties

        /// <summary>
        /// Gets the enthalpy delta, positive or negative.
        /// </summary>
        internal readonly double EnthalpyDelta_btuLBM;
        /// <summary>
        /// Gets the <see cref="FinAndTubeCoilSegment"/>.
        /// </summary>
        internal readonly FinAndTubeCoilSegment Segment;

        #endregion

        #region Constructors

        /// <summary>
        /// The delta keeps its sign here, so callers can still tell overshoot from undershoot.
        /// </summary>
        internal FinAndTubeCoilSegmentSearchResult(double delta_btuLBM, FinAndTubeCoilSegment segment)
        {
            EnthalpyDelta_btuLBM = delta_btuLBM;
            Segment = segment;
        }

        #endregion

        #region IComparable methods

        public int CompareTo(FinAndTubeCoilSegmentSearchResult other)
        {
            // Ranks by magnitude only, so a delta of -0.2 sorts before +0.5 and equal magnitudes
            // of opposite sign compare as equal. A null other throws, since other is dereferenced
            // without a check.
            return Math.Abs(EnthalpyDelta_btuLBM).CompareTo(Math.Abs(other.EnthalpyDelta_btuLBM));
        }

        #endregion
    }
}
