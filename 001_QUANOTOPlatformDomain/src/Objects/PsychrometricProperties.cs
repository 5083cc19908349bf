using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Domain.Objects
{
    /*
     * This class is explicitly used because Newtonsoft.Json cannot deserialize an interface variable (IPsychrometricProperties).
     * So if someone sends er something this class, the Newtonsoft.Json deserializer can actually create an instance that can be cast
     * to IPsychrometricProperties.
     * 
     * There is a method in JsonSerialization.cs that should be used AFTER deserialization (see the Basic.Api.cs for usage example) to
     * cast the IPsychrometricProperties object back to the CCAirStreamPointCalculator that the application uses by default.
     * 
     * This is done once after deserialization and there is more or less functionially no extra cost to performance, the cast to
     * IPsychrometricProperties works, just now we have to do it this way.
     */
    /// <summary>
    /// Encapsulates psychrometric measurements initialized by the AirStreamPoint class.
    /// </summary>
    /// <remarks>
    /// Psychrometric properties include dry bulb, wet bulb, relative humidity, specific heat and other useful measurements.
    /// Note that this comes from the AirStreamPoint class only, as a read-only set of properties.  There is no ability to set
    /// properties to create or set or modify the air.
    /// </remarks>
    public class PsychrometricProperties : IPsychrometricProperties
    {
        /// <summary>
        /// Gets the Density.
        /// </summary>
        public double Density { get; set; }

        /// <summary>
        /// Gets the Dew Point.
        /// </summary>
        public double DewPoint { get; set; }

        /// <summary>
        /// Gets the Dry Bulb in Fahrenheit.
        /// </summary>
        public double DryBulb_F { get; set; }

        /// <summary>
        /// Gets the Dynamic Viscosity.
        /// </summary>
        public double DynamicViscosity { get; set; }

        /// <summary>
        /// Gets the Enthalpty in BTU/lb.
        /// </summary>
        public double Enthalpy { get; set; }

        /// <summary>
        /// Gets the Grains of moisture in the air, grains-per-pound) is getting less use largely because moisture is more often measured in humidity ratio.
        /// </summary>
        public double Grains { get; set; }

        /// <summary>
        /// Gets the Humidity Ratio in lb/lb.
        /// </summary>
        public double HumidityRatio { get; set; }

        /// <summary>
        /// Gets the Kinematic Viscosity.
        /// </summary>
        public double KinematicViscosity { get; set; }

        /// <summary>
        /// Gets the Relative Humidity.
        /// </summary>
        public double RelativeHumidity { get; set; }

        /// <summary>
        /// Gets the Specific Heat.
        /// </summary>
        public double SpecificHeat { get; set; }

        /// <summary>
        /// Gets the Thermal Conductivity.
        /// </summary>
        public double ThermalConductivity { get; set; }

        /// <summary>
        /// Gets the Wet Bulb.
        /// </summary>
        public double WetBulb { get; set; }

        /// <summary>
        /// Gets the initial altitude for this AirStreamPoint.
        /// </summary>
        public int Altitude { get; set; }

        /// <summary>
        /// Gets the initial atmospheric pressure for this AirStreamPoint.
        /// </summary>
        public double AtmosphericPressure { get; set; }

        /// <summary>
        /// Gets an internal calculated value, do not use.
        /// </summary>
        public double AltitudeAdjustmentRatio { get; }

        /// <summary>
        /// Initializes a new instance of the PsychrometricProperties class.
        /// </summary>
        public PsychrometricProperties()
        { }
    }
}
