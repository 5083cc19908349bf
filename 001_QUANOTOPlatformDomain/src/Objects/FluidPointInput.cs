/*
 * Holds the state of a fluid at one point: temperature in °F, pressure in psi, volumetric
 * concentration and fluid type, with no validation.
 */
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;
using QUANOTO.FeatureStrings;
using System;

namespace QUANOTO.Platform.Domain.Objects
{
    public class FluidPointInput
    {
        /// <summary>
        /// ˚F
        /// </summary>
        public double Temperature { get; set; }

        /// <summary>
        /// psi
        /// </summary>
        public double Pressure { get; set; }
        public double VolumetricConcentration { get; set; }
        public Enum.FluidType FluidType { get; set; }

        public override string ToString()
        {
            // Pressure is not included in the text.
            return $"Type: {FluidType}, Temperature: {Temperature} °F, VolumetricConcentration: {VolumetricConcentration}";
        }
    }
}
