namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// A unit's certified (AHRI) listing: the listed capacities and efficiencies of its listing
    /// row and the certification message that goes with them.
    /// </summary>
    public class AhriDTO
    {
        public double CoolingCapacity { get; set; }
        public double CoolingEER { get; set; }
        public double CoolingSEER { get; set; }
        public double CoolingIEER { get; set; }
        public double CoolingPartLoadCapacity { get; set; }
        public double CoolingPartLoadEER { get; set; }
        public double HeatingHSPF { get; set; }
        public double HeatingHighTempCapacity { get; set; }
        public double HeatingHighTempCOP { get; set; }
        public double HeatingLowTempCapacity { get; set; }
        public double HeatingLowTempCOP { get; set; }
        public double HeatingPartLoadCapacity { get; set; }
        public double HeatingPartLoadCOP { get; set; }
        public double ChillerIPLV { get; set; }
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// The rating line of a report: the certification message.
        /// </summary>
        public string Rating => Message;
    }
}
