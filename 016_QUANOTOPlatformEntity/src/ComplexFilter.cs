/*
 * Holds a flat, unmapped record that joins a filter row with its definition's coefficients,
 * equation code, filter type and eight attenuation values. Its position flags and two size groups
 * match those on Filter. The coefficients are stored as plain values, so reading them does not
 * depend on any navigation being loaded.
 */
namespace QUANOTO.Platform.Entity
{
    public class ComplexFilter
    {
        public int FilterID { get; set; }
        public int FilterDefinitionID { get; set; }

        /// <summary>
        /// Each position flag is an independent bool, so one record can be marked for several
        /// positions at once, or for none.
        /// </summary>
        public bool IsOutsideAirFilter { get; set; }

        public bool IsOutsideAirHeatWheelFilter { get; set; }

        public bool IsExhaustAirHeatWheelFilter { get; set; }

        public bool IsCoilPreFilter { get; set; }

        public bool IsCoilFilter { get; set; }

        public bool IsFinalPreFilter { get; set; }

        public bool IsFinalFilter { get; set; }

        public double Thickness { get; set; }

        public double Efficiency { get; set; }

        /// <summary>
        /// The filter is described as two size groups, each with its own quantity, height and
        /// length; the second group may have a quantity of 0.
        /// </summary>
        public int Filter1Quantity { get; set; }

        public double Filter1Height { get; set; }

        public double Filter1Length { get; set; }

        public int Filter2Quantity { get; set; }

        public double Filter2Height { get; set; }

        public double Filter2Length { get; set; }

        public string FilterType { get; set; }

        public double B0Coefficient { get; set; }

        public double B1Coefficient { get; set; }

        public double B2Coefficient { get; set; }

        public double B3Coefficient { get; set; }

        public double MaxFaceVelocity { get; set; }

        /// <summary>
        /// Kept as an int with no range check here; how each code is read is decided by whichever
        /// code consumes it.
        /// </summary>
        public int EquationCode { get; set; }

        public string ConditionString { get; set; }

        public string FsType { get; set; }

        /// <summary>
        /// The eight attenuation values are separate properties rather than an array, so code that
        /// loops over them must name each one.
        /// </summary>
        public double AttenuationLW1 { get; set; }

        public double AttenuationLW2 { get; set; }
        
        public double AttenuationLW3 { get; set; }
        
        public double AttenuationLW4 { get; set; }
        
        public double AttenuationLW5 { get; set; }
        
        public double AttenuationLW6 { get; set; }
        
        public double AttenuationLW7 { get; set; }
        
        public double AttenuationLW8 { get; set; }

    }
}
