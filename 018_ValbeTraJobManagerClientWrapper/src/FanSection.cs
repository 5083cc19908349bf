/*
 * Data record for a fan section, holding fan selection results, pressures, inlet and outlet sound
 * spectra and motor data on top of the shared component section fields. Numbers start at zero,
 * strings at empty, and enums at their zero value.
 */
#nullable disable

using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
    public record FanSection : ComponentSection, IFanSection
    {
        public EFanType FanType { get; set; }
        public string FanTypeDescription { get; set; } = "";
        public EFanSupplier FanSupplier { get; set; }
        public double FanEfficiency { get; set; } = 0;
        public double FanAbsorbedPower { get; set; } = 0;
        public double FanSpeed { get; set; } = 0;
        public double FanMaximumSpeed { get; set; } = 0;
        public double FanSystemEffect { get; set; } = 0;
        public double FanTotalStaticPressure { get; set; } = 0;
        public double FanDynamicPressure { get; set; } = 0;
        public double FanTotalPressure { get; set; } = 0;
        /// <summary>
        /// Both spectra start as separate SoundSpectrum objects for each instance; a
        /// with-expression copy shares them with the original.
        /// </summary>
        public ISoundSpectrum FanSingleInletSoundSpectrum { get; set; } = new SoundSpectrum();
        public ISoundSpectrum FanSingleOutletSoundSpectrum { get; set; } = new SoundSpectrum();
        public EMotorPole MotorPole { get; set; }
        public double MotorSpeed { get; set; } = 0;
        public double MotorPower { get; set; } = 0;
        public double MotorAmps { get; set; } = 0;
        public double MotorEfficiency { get; set; } = 0;
        /// <summary>
        /// Stored as a whole number, unlike the other numeric fields, which are doubles.
        /// </summary>
        public int PercentageWheelWidth { get; set; } = 0;
        public string MotorSupplier { get; set; } = "";
        public string MotorFrame { get; set; } = "";
        public string MotorPoleDescription { get; set; } = "";
        public string FanSupplierDescription { get; set; } = "";
    }
}
