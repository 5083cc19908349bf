using QUANOTO.Domain.Objects;
using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;

namespace QUANOTO.Psychrometrics
{
    /// <summary>
    /// An air stream of the older rating model: dry and wet bulb, altitude and flow, all settable.
    /// The flow is kept as it was last given (actual or standard) and the other is derived from the
    /// air's density; the moist-air properties come from the psychrometric point at these bulbs.
    /// </summary>
    public class AirStreamPoint
    {
        /// <summary>
        /// Standard air, 0.075 lb/ft³ (70 °F, sea level), the density that standard CFM refers to.
        /// </summary>
        private const double StandardAirDensity = 0.075;

        private double flow;
        private bool flowIsStandard;

        public double Altitude { get; set; }

        public double Drybulb { get; set; }

        public double Wetbulb { get; set; }

        /// <summary>
        /// Actual CFM: at the stream's own density.
        /// </summary>
        public double ACFM
        {
            get { return flowIsStandard ? flow / DensityRatio : flow; }
            set { flow = value; flowIsStandard = false; }
        }

        /// <summary>
        /// Standard CFM: the same mass flow at standard air density.
        /// </summary>
        public double SCFM
        {
            get { return flowIsStandard ? flow : flow * DensityRatio; }
            set { flow = value; flowIsStandard = true; }
        }

        /// <summary>
        /// The moist-air state at the current dry bulb, wet bulb and altitude.
        /// </summary>
        public PsychrometricPoint PsychPoint
        {
            get { return new PsychrometricPoint(Drybulb, Wetbulb, (int)Altitude, PsychrometricInputOption.DryBulbAndWetBulb); }
        }

        /// <summary>
        /// A stream without flow needs no density, so no state is solved for it.
        /// </summary>
        private double DensityRatio
        {
            get { return flow == 0 ? 1 : PsychPoint.Density / StandardAirDensity; }
        }
    }
}
