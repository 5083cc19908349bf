using QUANOTO.Ecat.Performance.Utilities.Psychrometrics;

namespace QUANOTO.Domain.Interfaces
{
    interface IPsychrometricPoint
    {
        PsychrometricEngineType EngineType { get; set; }
        double DryBulb { get; set; }
        /// <summary>
        /// Grains and HumidityRatio express moisture per pound of dry air in different units. With
        /// 7000 grains to a pound, 70 grains gives 0.01.
        /// </summary>
        double Grains { get; set; }
        /// <summary>
        /// Altitude is whole-numbered here and in both UpdateConditions overloads. It sets
        /// AtmosphericPressure, which is about 14.696 psi at sea level.
        /// </summary>
        int Altitude { get; set; }

        void UpdateConditions(double db, double g, int alt);
        /// <summary>
        /// The first overload fixes the inputs as dry bulb and grains. This one names its two
        /// inputs through selectedInputs.
        /// </summary>
        void UpdateConditions(double input1, double input2, int alt, PsychrometricInputOption selectedInputs);
        void ResetDependentProperties();
        /// <summary>
        /// Gets the air's wet-bulb temperature corresponding to the
        /// input values in degree Fahrenheit.
        /// </summary>
        double WetBulb { get; }

        /// <summary>
        /// Gets the air's humidity ratio corresponding to the
        /// input values in pounds of moisture per pound of
        /// dry air.
        /// </summary>
        double HumidityRatio { get; }

        /// <summary>
        /// Gets the air's relative humidity corresponding to the
        /// input values as a percentage.
        /// </summary>
        double RelativeHumidity { get; }

        /// <summary>
        /// Gets the air's enthalpy corresponding to the
        /// input values in BTU per pound of dry air.
        /// </summary>
        double Enthalpy { get; }

        /// <summary>
        /// Gets the air's density based on the input values
        /// in pounds per cubic foot.
        /// </summary>
        double Density { get; }

        /// <summary>
        /// Gets the air's dew point based on the input values
        /// in degree Fahrenheit.
        /// </summary>
        double DewPoint { get; }

        /// <summary>
        /// Gets the air's specific heat based on the input values
        /// in BTU per pound / degree Fahrenheit.
        /// </summary>
        double SpecificHeat { get; }

        /// <summary>
        /// Gets the site's atmospheric pressure in pounds per square inch.
        /// </summary>
        double AtmosphericPressure { get; }

        /// <summary>
        /// Gets the air's dynamic viscosity based on the input values 
        /// in pounds / foot * hour.
        /// </summary>
        double DynamicViscosity { get; }

        /// <summary>
        /// Gets the air's thermal conductivity based on the input values
        /// in BTU / hour * foot * degree Fahrenheit.
        /// </summary>
        double ThermalConductivity { get; }

        /// <summary>
        /// Gets the air's kinematic viscosity based on the input values
        /// in square foot / hour.
        /// </summary>
        double KinematicViscosity { get; }
    }
}
