namespace QUANOTO.Domain.Interfaces
{
    /// <summary>
    /// This interface has no access modifier, so it is internal to its assembly.
    /// </summary>
    interface IFluidPoint
    {
        void ResetDependentProperties();
        /// <summary>
        /// Temperature, Pressure and Quality are the settable inputs. Every property below is
        /// read-only.
        /// </summary>
        double Temperature { get; set; }
        double Pressure { get; set; }
        double Quality { get; set; }

        /// <summary>
        /// Gets the fluid's thermal conductivity corresponding to the
        /// input values in BTU / Hour * Foot * degF
        /// </summary>
        double Conductivity { get; }

        /// <summary>
        /// Gets the fluid's density corresponding to the
        /// input values in Pounds / Foot^3
        /// </summary>
        double Density { get; }

        /// <summary>
        /// Gets the fluid's specific heat corresponding to the
        /// input values in BTU / Pound * degF
        /// </summary>
        double SpecificHeat { get; }
        
        /// <summary>
        /// Gets the fluid's enthalpy corresponding to the
        /// input values in BTU / Pound
        /// </summary>
        double Enthalpy { get; }
        
        /// <summary>
        /// Gets the fluid's viscosity corresponding to the
        /// input values in Pounds / Foot * Hour
        /// </summary>
        double Viscosity { get; }

        /// <summary>
        /// Gets the fluid's entropy corresponding to the
        /// input values in BTU / Pound * degF
        /// </summary>
        double Entropy { get; }
        
        /// <summary>
        /// Gets the fluid's saturation temperature corresponding
        /// to the input values in degF.
        /// </summary>
        double SaturationTemperature { get; }
        
        /// <summary>
        /// The Prandtl number is dimensionless, unlike the unit-bearing properties above.
        /// </summary>
        double Prandtl { get; }
    }
}
