/*
 * Holds one listing's rating figures, its rating message and its listing model name.
 * SystemProperties.GetAhriData fills it from the first matching catalogue row, or with zeros and
 * empty strings when no row matches.
 */
namespace QUANOTO.Ecat.SystemPerformance.Repo
{
    public class AhriData
    {
        public double CoolingCapacity { get; set; }
        public double CoolingEER { get; set; }
        public double CoolingSEER { get; set; }
        public double CoolingIEER { get; set; }
        public double HeatingHSPF { get; set; }
        public double HeatingHighTempCapacity { get; set; }
        public double HeatingHighTempCOP { get; set; }
        public double HeatingLowTempCapacity { get; set; }
        public double HeatingLowTempCOP { get; set; }
        public string Message { get; set; }
        public string Rating { get; set; }
        public string ListingModel { get; set; }
    }
}
