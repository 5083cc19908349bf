/*
 * Holds the description of a coil for one tube-pass segment: a reference to the coil's
 * FinAndTubeCoilProperties, two flags, and readonly fields named for areas and lengths, each in
 * paired foot and metre forms. The constructor takes the coil properties and a segment count.
 * Because this is a record, two instances compare equal when all of these fields match.
 */
using QUANOTO.Platform.Calculation.Math;
using MathNet.Numerics.LinearAlgebra.Double;
using Microsoft.Extensions.Logging;
using Serilog;
using static System.Net.Mime.MediaTypeNames;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// The properties of a coil defined by the segments per tube pass
    /// </summary>
    internal record FinAndTubeCoilSegmentProperties
    {
        #region Propieties

        internal readonly bool IsMicrofinTubing;
        internal readonly bool IsInterlaced;

        internal readonly double FinAreaTotalSurface_ft2;
        internal readonly double FinAreaTotalSurface_m2;
        internal readonly double TubeAreaInternalCrossSection_ft2;
        internal readonly double TubeAreaInternalCrossSection_m2;
        internal readonly double TubeAreaInternalSurface_ft2;
        internal readonly double TubeAreaInternalSurface_m2;
        internal readonly double Length_ft;
        internal readonly double Length_m;
        internal readonly FinAndTubeCoilProperties CoilProperties;

        #endregion

        #region Constructor

        internal FinAndTubeCoilSegmentProperties(FinAndTubeCoilProperties properties, int segmentsPerTubePass)
        {
            CoilProperties = properties;
        }

        #endregion
    }
}
