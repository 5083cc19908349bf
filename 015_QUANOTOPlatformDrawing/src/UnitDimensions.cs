/*
 * Holds a unit's length, width, height and air-tunnel length in inches. These come from block
 * totals, an entity record or explicit values. The defaults of 9999 and 999 act as out-of-range
 * markers that HasValidDimensions rejects.
 */
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Drawing
{
    public class UnitDimensions
    {
        public double Length_in = 9999;
        public double Width_in = 999;
        public double Height_in = 999;
        public double LengthAirTunnel_in = 9999;

        /// <summary>
        /// Stays NaN unless set from a UnitDimension record.
        /// </summary>
        internal readonly double LengthCgOffset_in = double.NaN;

        public UnitDimensions() { }

        public UnitDimensions(double length_in, double width_in, double height_in, double airTunnelLength_in)
        {
            Length_in = length_in;
            Width_in = width_in;
            Height_in = height_in;
            LengthAirTunnel_in = airTunnelLength_in;
        }

        internal UnitDimensions(DrawingBlocks blocks)
        {
            Length_in = blocks.UnitLength_in;
            Width_in = blocks.UnitWidth_in;
            Height_in = blocks.UnitHeight_in;
            LengthAirTunnel_in = blocks.AirTunnelLength_in;
        }

        public UnitDimensions(UnitDimension dimensions)
        {
            // A null record keeps the default markers, so HasValidDimensions returns false.
            if (dimensions == null) return;

            Length_in = dimensions.Length_in;
            Width_in = dimensions.Width_in;
            Height_in = dimensions.Height_in;
            LengthAirTunnel_in = dimensions.AirTunnelLength_in;
            LengthCgOffset_in = dimensions.CgOffsetLength_in;
        }

        /// <summary>
        /// The CG offset is not compared, and the lengths must match exactly as doubles.
        /// </summary>
        public bool Equals(UnitDimensions other) =>
            Length_in == other.Length_in
            && Width_in == other.Width_in
            && Height_in == other.Height_in
            && LengthAirTunnel_in == other.LengthAirTunnel_in;

        /// <summary>
        /// Each value must be finite and below its marker, e.g. a width of 998.5 passes while 999
        /// fails; the air-tunnel length is not checked.
        /// </summary>
        public bool HasValidDimensions() =>
            !double.IsNaN(Length_in) && !double.IsInfinity(Length_in) && Length_in < 9999
            && !double.IsNaN(Width_in) && !double.IsInfinity(Width_in) && Width_in < 999
            && !double.IsNaN(Height_in) && !double.IsInfinity(Height_in) && Height_in < 999;

        public override string ToString() =>
            $"Length: {Length_in:f1}, Width: {Width_in:f1}, Height: {Height_in:f1}, AirTunnelLength: {LengthAirTunnel_in:f1}";
    }
}
