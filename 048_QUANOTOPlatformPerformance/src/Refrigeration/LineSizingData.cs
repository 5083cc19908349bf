/*
 * Carries the inputs for sizing refrigerant lines: the length and elbow count of each line, the
 * vertical rise, and the circuit conditions and options that apply. It holds data only and
 * performs no calculation.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal class LineSizingData
    {
        #region Line Lengths

        public double DischargeLineLength { get; set; }

        /// <summary>
        /// Elbow counts are whole numbers kept beside each line length, one pair for the discharge,
        /// suction and liquid line.
        /// </summary>
        public int DischargeLineElbowQty { get; set; }

        public double SuctionLineLength { get; set; }

        public int SuctionLineElbowQty { get; set; }

        public double LiquidLineLength { get; set; }

        public int LiquidLineElbowQty { get; set; }

        public double VerticalRise { get; set; }

        #endregion Line Lengths

        #region Refrigeration Conditions

        public double Subcooling { get; set; }

        public double Superheat { get; set; }

        public double SCT { get; set; }

        public double SET { get; set; }

        /// <summary>
        /// Circuit capacity is held in tons, unlike the btu-per-hour capacities used by the
        /// condensing units.
        /// </summary>
        public double CapacityCircuit_Tons { get; set; }

        public bool IsHeatPump { get; set; }

        public bool IsSuctionFlowUp { get; set; }

        public FluidType Refrigerant { get; set; }

        public bool IsHGB { get; set; }

        public CompressorStyle CompressorStyle { get; set; }

        public bool IsReheat { get; set; }

        #endregion Refrigeration Conditions
    }
}
