/*
 * Describes one filter size in a bank: dimensions in inches, count, pressure-drop coefficients,
 * velocity limit and sound attenuation.
 */
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Sound;
using QUANOTO.Platform.Services;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Filter
{
    internal class Filter
    {
        public string Type { get; set; }
        public int Quantity { get; set; }
        public double Height_in { get; set; }
        public double Length_in { get; set; }
        /// <summary>
        /// Area of a single filter; Quantity is not applied here, e.g. 24 × 20 gives 480 square
        /// inches whatever the count.
        /// </summary>
        public double Area_in2 => Height_in * Length_in;
        public double Area_ft2 => Area_in2 * Geometry.SQUARE_FEET_IN_SQUARE_INCH;
        public double Depth_in { get; set; }
        public List<double> CoefficientPressureDrop { get; set; }
        public double MaxVelocityAllowed_ftMIN { get; set; }
        public SoundPoint AttenuationValues { get; internal set; }

        public Filter()
        {
            CoefficientPressureDrop = new List<double>();
        }

        /// <summary>
        /// Copies depth, height, length, velocity limit and quantity; type, coefficients and
        /// attenuation are not carried to the output.
        /// </summary>
        public Domain.FilterOutput ConvertToOutput()
        {
            return new Domain.Objects.FilterOutput()
            {
                Depth = Depth_in,
                Height = Height_in,
                Length = Length_in,
                MaxVelocityAllowed = MaxVelocityAllowed_ftMIN,
                Quantity = Quantity
            };
        }
    }
}
