using System;
using System.Runtime.InteropServices.ComTypes;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Snapshot of fluid properties at one state, with units in their summaries.
    /// </summary>
    public class FluidPointOutput {
        #region Properties
        /// <summary>
        /// Units are BTU/hr·ft·F
        /// </summary>
        public double Conductivity { get; set; }
        /// <summary>
        /// Mass density measured in lb/ft³
        /// </summary>
        public double Density { get; set; }
        /// <summary>
        /// Total heat content per unit mass. Units are BTU/lb
        /// </summary>
        public double Enthalpy { get; set; }
        /// <summary>
        /// The selected fluid type
        /// </summary>
        public FluidType FluidType { get; set; }
        /// <summary>
        /// Mass composition of fluid. Units are %m of oz/lb, lb/lb, g/g, and kg/kg.
        /// </summary>
        public double MassConcentration { get; set; } // %m~ oz/lb, lb/lb, g/g, kg/kg
        /// <summary>
        /// Pressure in psig
        /// </summary>
        public double Pressure { get; set; }
        /// <summary>
        /// Where at in the boil state is the Fluid Type
        /// 0 = VAPOR
        /// 1 = MIX
        /// -1 = solid
        /// </summary>
        public double Quality { get; set; }
        /// <summary>
        /// The temperature at which state change between liquid and vapor occurs. Units are °F
        /// </summary>
        public double SaturationTemperature { get; set; }
        /// <summary>
        /// Heat required to change temperature in BTU/lb • R..
        /// </summary>
        public double SpecificHeat { get; set; }
        /// <summary>
        /// The temperature of the Fluid Type in farenheight
        /// </summary>
        public double Temperature { get; set; }
        /// <summary>
        /// The percent composition of the fluid per unit volume.. ratio VOLUME of fluid divided by a TOTAL VOLUME of fluid. measured as a percent. Units are %V of m³/m³ and ft³/ft³.
        /// </summary>
        public double VolumetricConcentration { get; set; }
        /// <summary>
        /// Measured in °F
        /// </summary>
        public double FluidFreezingTemperature { get; set; }
        /// <summary>
        /// Measured in psia
        /// </summary>
        public double PressureCritical { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Output for a Fluid Point
        /// </summary>
        internal FluidPointOutput() { }
        /// <summary>
        /// Copies a FluidPoint into this output. Both concentrations are set to 0, so glycol mixes
        /// are not carried over.
        /// </summary>
        internal FluidPointOutput(Fluid.FluidPoint point) {
            Conductivity = point.ConductivityThermal_btuHOURFTR;
            Density = point.Density_lbmFT3;
            Enthalpy = point.Enthalpy_btuLBM;
            MassConcentration = 0;
            // Pressure takes the psia value from FluidPoint, while the Pressure summary says psig.
            Pressure = point.Pressure_psia;
            Quality = point.Quality_fraction;
            SaturationTemperature = point.TemperatureSaturation_F;
            SpecificHeat = point.SpecificHeat_btuLBMR;
            Temperature = point.Temperature_F;
            VolumetricConcentration = 0;
            FluidFreezingTemperature = point.TemperatureFreezing_F;
            PressureCritical = point.PressureCritical_psia;
            // Only R410A, R454B and Water map to this enum. Any other fluid type throws
            // NotSupportedException.
            FluidType = point.Type switch {
                Fluid.FluidType.R410A => Enum.FluidType.R410A,
                Fluid.FluidType.R454B => Enum.FluidType.R454B,
                Fluid.FluidType.Water => Enum.FluidType.Water,
                _ => throw new NotSupportedException(),
            };
        }
        #endregion
        /// <summary>
        /// Short label for debugging and logs, showing temperature and concentration to 1 decimal
        /// place.
        /// </summary>
        public override string ToString() {
            return $"Type: {this.FluidType}, Temperature: {this.Temperature:f1} °F, VolumetricConcentration: {this.VolumetricConcentration:f1}";
        }
    }
}
