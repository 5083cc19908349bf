/*
 * Holds a flat, unmapped record that joins an air mixer row with its definition's coefficients and
 * allows for up to two size groups.
 */
namespace QUANOTO.Platform.Entity
{
    public class ComplexAirMixer
    {
        public int AirMixerID { get; set; }
        public int AirMixerDefinitionID { get; set; }

        /// <summary>
        /// One thickness is shared by both size groups.
        /// </summary>
        public double Thickness { get; set; }

        public int AirMixer1Quantity { get; set; }

        public double AirMixer1Height { get; set; }
        
        public double AirMixer1Length { get; set; }

        public int AirMixer2Quantity { get; set; }

        public double AirMixer2Height { get; set; }

        public double AirMixer2Length { get; set; }

        public string ConditionString { get; set; }
        public string FsType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These are plain copied values, so unlike AirMixer, reading them needs no loaded
        /// navigation.
        /// </summary>
        public double B0Coefficient { get; set; }
        public double B1Coefficient { get; set; }
        public double B2Coefficient { get; set; }
        public double B3Coefficient { get; set; }
        public double MaxFaceVelocity { get; set; }
    }
}
