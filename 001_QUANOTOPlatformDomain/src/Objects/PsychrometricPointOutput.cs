namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Psychrometric state of air. Grains = 7000 × humidity ratio, so 0.01 lb/lb gives 70 grains.
    /// </summary>
    public class PsychrometricPointOutput {
        #region Properties
        /// <summary>
        /// Altitude above sea level feet (ft)
        /// By default in COol_pack_site_cool the altitude range is 0-15,000 (square feet)
        /// </summary>
        public int Altitude { get; set; }
        /// <summary>
        /// pressure at a given altitude in inHg
        /// </summary>
        public double AtmosphericPressure { get; set; }
        /// <summary>
        /// Mass per unit volume of air lb/ft^3
        /// Measured as atmosphericpressure - water vapor
        /// </summary>
        public double Density { get; set; }
        /// <summary>
        /// The temperature to which the air must be cooled at constant pressure for saturation with respect to water to occur. (F)
        /// </summary>
        public double DewPoint { get; set; }
        /// <summary>
        /// Temperature of the air (F)
        /// </summary>
        public double DryBulb { get; set; }
        /// <summary>
        /// The total heat content per unit mass representing the sum of sensible heat + latent heat. lb/btu.
        /// </summary>
        public double Enthalpy { get; set; }
        /// <summary>
        /// measuired in grains of water per pound of air
        /// equation = 7000 grains/1 lb * humidity ratio;
        /// </summary>
        public double Grains { get; set; }
        /// <summary>
        /// water vapor in air (ratio of weights of water vapor and dry air)
        /// Humidity Ratio = specific humdity O / (1-specific humidty O)
        /// </summary>
        public double HumidityRatio { get; set; }
        /// <summary>
        /// Ratio of H portion of air in fraction of air temperature.. (Fraction of Air Temp with water vapor vs. Fraction of Air Temp by itself)
        /// </summary>
        public double RelativeHumidity { get; set; }
        /// <summary>
        /// Heat required to change temperature in BTU/lb • R..
        /// </summary>
        public double SpecificHeat { get; set; }
        /// <summary>
        /// Wet Bulb Temperature (F)
        /// </summary>
        public double WetBulb { get; set; }
        #endregion
    }
}
