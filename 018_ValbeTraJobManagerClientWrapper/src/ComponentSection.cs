using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// The values every section of the unit carries; each section kind derives from it.
    /// </summary>
    public abstract record ComponentSection : IComponentSection
    {
        public double SupplyAirVolume { get; set; }
        public double ExhaustAirVolume { get; set; }
        public double SupplyPressureDrop { get; set; }
        public double ExhaustPressureDrop { get; set; }
        public double Weight { get; set; }
        public ISoundSpectrum SoundSpectrum { get; set; } = new SoundSpectrum();
        public string Description { get; set; } = "";
    }

    /// <summary>
    /// Octave-band sound power levels from 63 Hz to 8 kHz and the A-weighted total.
    /// </summary>
    public record SoundSpectrum : ISoundSpectrum
    {
        public double Hz63 { get; set; }
        public double Hz125 { get; set; }
        public double Hz250 { get; set; }
        public double Hz500 { get; set; }
        public double Hz1000 { get; set; }
        public double Hz2000 { get; set; }
        public double Hz4000 { get; set; }
        public double Hz8000 { get; set; }
        public double LWA { get; set; }
    }

    /// <summary>
    /// Access (plenum) section; the payload names it PlenumSection.
    /// </summary>
    public record AccessSection : ComponentSection, IAccessSection
    {
        protected override Type EqualityContract => typeof(AccessSection);
    }
}
