/*
 * Plain holder of psychrometric values; nothing here keeps dry bulb, wet bulb, grains, humidity
 * ratio and relative humidity consistent with each other.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Extension;
using System.ComponentModel.DataAnnotations;



namespace QUANOTO.Platform.Domain.Objects
{
    public class PsychrometricPointInput
    {
        public double DryBulb { get; set; }
        public double WetBulb { get; set; }
        public double Grains { get; set; }
        public double HumidityRatio { get; set; }
        public double RelativeHumidity { get; set; }
    }
}
