/*
 * A mutable property bag with no logic, holding the inputs for sizing one circuit's discharge,
 * suction and liquid lines: each line's length and elbow count, plus subcooling, superheat, SCT,
 * SET, capacity in tons, refrigerant, compressor style and flags.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance
{
    internal sealed class LineSizingData
    {
        public double DischargeLineLength { get; set; }
        public int DischargeLineElbowQty { get; set; }
        public double SuctionLineLength { get; set; }
        public int SuctionLineElbowQty { get; set; }
        public double LiquidLineLength { get; set; }
        public int LiquidLineElbowQty { get; set; }
        /// <summary>
        /// A single rise for the circuit, unlike the per-line lengths and elbow counts.
        /// </summary>
        public double VerticalRise { get; set; }
        public double Subcooling { get; set; }
        public double Superheat { get; set; }
        public double SCT { get; set; }
        public double SET { get; set; }
        public double CapacityCircuit_Tons { get; set; }
        public bool IsHeatPump { get; set; }
        public bool IsSuctionFlowUp { get; set; }
        public FluidType Refrigerant { get; set; }
        public bool IsHGB { get; set; }
        public CompressorStyle CompressorStyle { get; set; }
        
        public bool IsReheat { get; set; }
    }
}
