/*
 * Holds the outcome of one condenser bank airflow balance: whether it converged, its error against
 * a tolerance, and the airflow, pressure drop, static pressure and speed found for the outdoor
 * coils and fan. No logic runs here.
 */
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// Balance data for a condenser bank
    /// </summary>
    internal class CondenserBankBalanceData
    {
        public bool IsBalanced { get; set; }
        public double ErrorFraction { get; set; }
        public double ErrorTolerance { get; set; }
        public double OutdoorHeatExchangersAirFlow { get; set; }
        public double OutdoorHeatExchangersPressureDrop { get; set; }
        public double FanStaticPressure { get; set; }
        public double FanAirFlow { get; set; }
        public double FanRPM { get; set; }
    }
}
