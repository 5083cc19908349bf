/*
 * Carries a unit's rating data for display. The Rated members and ChillerIPLVIPAHRIConditions are
 * nullable strings, so they hold text as given and null stands for no value. The Operating members
 * are nullable doubles whose suffixes, where present, give kW or MBH. Only ListedFor starts
 * non-null, as an empty list that callers can add to at once; DisplayText starts null.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Rating information
    /// </summary>
    public class RatingInformationOutput
    {
        #region Properties

        public string DisplayText { get; set; }
        public List<string> ListedFor { get; set; } = new();

        public string? ListingDataLogo { get; set; }

        public string? ListingModel { get; set; }
        /// <summary>
        /// Members ending in 2 are separate properties from their same-named partners; nothing in
        /// this class links or checks the pair.
        /// </summary>
        public string? ListingModel2 { get; set; }

        public string? RatedCoolingCapacity { get; set; }
        public string? RatedCoolingCapacity2 { get; set; }

        public string? RatedCoolingPartLoadCapacity { get; set; }

        public string? RatedCoolingEER { get; set; }
        public string? RatedCoolingEER2 { get; set; }

        public string? RatedCoolingPartLoadEER { get; set; }

        public string? RatedCoolingIEER { get; set; }

        public string? RatedCoolingSEER { get; set; }
        public string? RatedCoolingSEER2 { get; set; }

        public string? RatedHeatingLowTempCapacity { get; set; }

        public string? RatedHeatingHighTempCapacity { get; set; }

        public string? RatedHeatingPartLoadCapacity { get; set; }

        public string? RatedHeatingLowTempCOP { get; set; }

        public string? RatedHeatingHighTempCOP { get; set; }
        public string? RatedHeatingHighTempCOP2 { get; set; }

        public string? RatedHeatingPartLoadCOP { get; set; }

        public string? RatedHeatingHSPF { get; set; }
        public string? RatedHeatingHSPF2 { get; set; }

        public string? RatedEATR { get; set; }

        public string? RatedISCOP2 { get; set; }
        public string? RatedISMRE2 { get; set; }
        public string? RatedISMRE2_70 { get; set; }
        public string? RatedMRC { get; set; }
        public string? RatedMRE { get; set; }

        public string? RatedCOPDOASConditionE { get; set; }
        public string? RatedCOPDOASConditionF { get; set; }

        public string? RatedDOASHeatingCapacity { get; set; }

        /// <summary>
        /// Despite the _SCFM suffix, this is a string, not a number.
        /// </summary>
        public string? RatedDOASSupplyAirflow_SCFM { get; set; }

        public string? ChillerIPLVIPAHRIConditions { get; set; }

        /// <summary>
        /// Unlike the Rated text members, the Operating values are numbers left unformatted; null
        /// means none was set.
        /// </summary>
        public double? OperatingCoolingEER { get; set; }

        public double? OperatingCoolingMRC { get; set; }

        public double? OperatingCoolingPower_kW { get; set; }

        public double? OperatingCoolingNetCapacity_MBH { get; set; }

        /// <summary>
        /// COP
        /// </summary>
        public double? OperatingHeatingCOP { get; set; }

        public double? OperatingHeatingPower_kW { get; set; }

        public double? OperatingHeatingNetCapacity_MBH { get; set; }

        /// <summary>
        /// Kept apart from OperatingHeatingNetCapacity_MBH; nothing here derives either one from
        /// the other.
        /// </summary>
        public double? OperatingHeatingNetCapacityNoDefrost_MBH { get; set; }

        #endregion
    }
}
