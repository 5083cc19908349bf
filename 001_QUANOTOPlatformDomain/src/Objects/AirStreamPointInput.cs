/*
 * Describes an air stream by dry bulb and wet bulb in °F and by standard and actual flow, and
 * converts itself into an AirStreamPoint at a given altitude. The public constructor sets only the
 * standard flow, so ActualVolumetricFlowRate stays 0 unless it is set later or given to the
 * internal four-value constructor.
 */
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Domain.Objects
{
    public class AirStreamPointInput
    {
        public double ActualVolumetricFlowRate { get; set; }

        /// <summary>
        /// SCFM
        /// </summary>
        public double StandardVolumetricFlowRate { get; set; }

        /// <summary>
        /// ACFM
        /// </summary>
        internal double Airflow_acfm => ActualVolumetricFlowRate;

        /// <summary>
        /// SCFM
        /// </summary>
        internal double Airflow_scfm => StandardVolumetricFlowRate;

        /// <summary>
        /// °F
        /// </summary>
        public double DryBulb { get; set; }

        /// <summary>
        /// °F
        /// </summary>
        public double WetBulb { get; set; }

        /// <summary>
        /// °F
        /// </summary>
        internal double DryBulb_F => DryBulb;

        /// <summary>
        /// °F
        /// </summary>
        internal double WetBulb_F => WetBulb;

        public AirStreamPointInput(double dryBulb, double wetBulb, double standardVolumetricFlowRate) 
        {
            DryBulb = dryBulb;
            WetBulb = wetBulb;
            StandardVolumetricFlowRate = standardVolumetricFlowRate;
        }

        internal AirStreamPointInput(double db_F, double wb_F, double scfm, double acfm)
        {
            DryBulb = db_F;
            WetBulb = wb_F;
            StandardVolumetricFlowRate = scfm;
            ActualVolumetricFlowRate = acfm;
        }

        /// <summary>
        /// Copies all four values, so the new point can change without affecting the source.
        /// </summary>
        internal AirStreamPointInput(AirStreamPointInput point)
        {
            DryBulb = point.DryBulb;
            WetBulb = point.WetBulb;
            StandardVolumetricFlowRate = point.StandardVolumetricFlowRate;
            ActualVolumetricFlowRate = point.ActualVolumetricFlowRate;
        }

        internal AirStreamPoint ConvertToAirStreamPoint(AirStreamPointFlowInput input, double altitude_ft)
        {
            // ACFM selects the actual flow and any other input selects the standard flow; only the
            // chosen one is passed on, together with both temperatures.
            double cfm = input == AirStreamPointFlowInput.ACFM ? Airflow_acfm : Airflow_scfm;
            return new AirStreamPoint(input, cfm, PsychrometricInputs.DryBulbAndWetBulb, DryBulb_F, WetBulb_F, altitude_ft);
        }
        public override string ToString()
        {
            // The actual flow is left out of the text; temperatures show two decimals and SCFM
            // shows none, so 1234.6 prints as 1235.
            return $"Dry Bulb: {DryBulb:f2} °F, Wet Bulb {WetBulb:f2} °F, {StandardVolumetricFlowRate:f0} SCFM";
        }
    }
}
