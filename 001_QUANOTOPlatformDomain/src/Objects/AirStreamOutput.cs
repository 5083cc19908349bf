/*
 * Holds one snapshot of an air stream's state, its flow rates and psychrometric values in imperial
 * units, as plain settable properties. The internal constructor fills each property from the
 * matching AirStreamPoint member, while the public one leaves every number at zero for callers to
 * set. Both ToString forms show only dry bulb, wet bulb and standard flow.
 */
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Common outputs that are nothing more than an air stream point
    /// </summary>
    public class AirStreamOutput
    {
        #region Properties

        /// <summary>
        /// CFM
        /// </summary>
        public double ActualVolumetricFlowRate { get; set; }

        /// <summary>
        /// SCFM
        /// </summary>
        public double StandardVolumetricFlowRate { get; set; }

        /// <summary>
        /// SCFM at set site altitude
        /// </summary>
        public double StandardVolumetricFlowRateAtAltitude { get; set; }

        /// <summary>
        /// °F
        /// </summary>
        public double DryBulb { get; set; }

        /// <summary>
        /// °F
        /// </summary>
        public double WetBulb { get; set; }

        /// <summary>
        /// lb/ft³
        /// </summary>
        public double Density { get; set; }

        /// <summary>
        /// lb/lb
        /// </summary>
        public double HumidityRatio { get; set; }

        /// <summary>
        /// ft
        /// </summary>
        public int Altitude { get; set; }

        /// <summary>
        /// in. wg
        /// </summary>
        public double RelativePressure { get; set; }

        /// <summary>
        /// grains
        /// </summary>
        public double Grains { get; set; }

        /// <summary>
        /// %
        /// </summary>
        public double RelativeHumidity { get; set; }

        /// <summary>
        /// btu/lb
        /// </summary>
        public double Enthalpy { get; set; }

        /// <summary>
        /// °F
        /// </summary>
        public double DewPoint { get; set; }

        /// <summary>
        /// btu/lb°R
        /// </summary>
        public double SpecificHeat { get; set; }

        /// <summary>
        /// Filled from the point's AtmosphericPressure_psia, so the value is in psia.
        /// </summary>
        public double AtmosphericPressure { get; set; }

        #endregion

        #region Constructors

        public AirStreamOutput()
        {
        }

        /// <summary>
        /// Copies the values when the object is built, so later changes to the point are not seen
        /// here; a null point throws NullReferenceException on the first read.
        /// </summary>
        internal AirStreamOutput(AirStreamPoint point)
        {
            ActualVolumetricFlowRate = point.Airflow_ACFM;
            StandardVolumetricFlowRate = point.Airflow_SCFM;
            StandardVolumetricFlowRateAtAltitude = point.Airflow_SCFMa;

            DryBulb = point.DryBulb_F;
            WetBulb = point.WetBulb_F;
            Density = point.Density_lbmFT3;
            HumidityRatio = point.HumidityRatio_lbmLBM;
            // The cast drops the fraction toward zero, so an altitude of 5280.9 ft is stored as
            // 5280.
            Altitude = (int)point.Altitude_ft;
            RelativePressure = point.RelativePressure_inwg;
            Grains = point.Grains_grainsLBM;
            RelativeHumidity = point.RelativeHumidity_percent;
            Enthalpy = point.Enthalpy_btuLBM;
            DewPoint = point.DewPoint_F;
            SpecificHeat = point.SpecificHeat_btuLBMR;
            AtmosphericPressure = point.AtmosphericPressure_psia;
        }

        #endregion


        #region Overrides

        public override string ToString()
        {
            // f1 keeps one decimal and f0 none. For example, 72.04, 61.96 and 1999.6 give "Dry
            // Bulb: 72.0 °F, Wet Bulb 62.0 °F, 2000 SCFM".
            return $"Dry Bulb: {DryBulb:f1} °F, Wet Bulb {WetBulb:f1} °F, {StandardVolumetricFlowRate:f0} SCFM";
        }

        public string ToString(string format)
        {
            // The format receives dry bulb as {0}, wet bulb as {1} and SCFM as {2}. For example,
            // "{0:f0}/{1:f0}" with 80.4 and 67.2 gives "80/67", and a placeholder past {2} throws
            // FormatException.
            return string.Format(format, DryBulb, WetBulb, StandardVolumetricFlowRate);
        }

        #endregion
    }
}
