/*
 * Carries all data for a unit rating report: identifying text such as feature strings and tags, a
 * set of boolean flags describing the unit, and many section lists and electrical records. The
 * flags are plain properties with no link to the sections, so a builder must set each flag and
 * fill the matching lists separately. Most reference properties start as null through null!, so
 * they must be assigned before use. Only the split tag and the two static pressure side tables
 * start as new empty instances, and A2LChargeDisclaimer starts as an empty string.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingModel : QuanotoBaseReportModel
    {
        public string FeatureString { get; set; } = null!;
        public string SplitCondensingFS { get; set; } = null!;
        public string UnitTag { get; set; } = null!;
        public string SplitCondensingTag { get; set; } = null!;
        /// <summary>
        /// ContainsException and the Exception text further down are independent properties, so
        /// setting one does not set the other.
        /// </summary>
        public bool ContainsException { get; set; }
        public bool IsBL { get; set; }
        public bool IsChiller { get; set; }
        public bool IsCoolingSectionGrossNetVisbile { get; set; }
        public bool IsCondensingUnit { get; set; }
        public bool IsRNA { get; set; }
        public bool IsSplitSystem { get; set; }
        public bool HasDualPointPower { get; set; }
        public bool HasEnergyRecovery { get; set; }
        public bool HasHeatPump { get; set; }
        public bool HasReheat { get; set; }
        public bool HasSPAs { get; set; }
        public bool HasA2LChargeDisclaimer { get; set; }
        public bool HasWaterSideEconomizer { get; set; }
        public string A2LChargeDisclaimer { get; set; } = "";
        public List<UnitRatingJobInformation> JobInformation { get; set; } = null!;
        public List<UnitRatingUnitInformation> UnitInformation { get; set; } = null!;
        public List<UnitRatingStaticPressureTable> StaticPressure { get; set; } = null!;
        public List<UnitRatingCoolingSection> CoolingSection { get; set; } = null!;
        public List<UnitRatingCoolingSectionExtended> CoolingSectionExtended { get; set; } = null!;
        public List<UnitRatingCoolingTempsCircuitCapacities> CoolingTempsCircuitCapacities { get; set; } = null!;
        public List<UnitRatingHeatingSection> HeatingSection { get; set; } = null!;
        public List<UnitRatingRatingInformation> RatingInformation { get; set; } = null!;
        /// <summary>
        /// There are four electrical records: ElectricalData and CUElectricalData each have a
        /// second variant. All four start as null even though their types are non-nullable.
        /// </summary>
        public UnitRatingElectricalData ElectricalData { get; set; } = null!;
        public UnitRatingElectricalData CUElectricalData { get; set; } = null!;
        public UnitRatingElectricalData ElectricalData2 { get; set; } = null!;
        public UnitRatingElectricalData CUElectricalData2 { get; set; } = null!;
        public List<UnitRatingConnectionSize> ConnectionSizes { get; set; } = null!;
        /// <summary>
        /// Uses CURatingConnectionSize rather than UnitRatingConnectionSize, so these rows are a
        /// different type from the ConnectionSizes list above.
        /// </summary>
        public List<CURatingConnectionSize> CURatingConnectionSizes { get; set; } = null!;
        public List<UnitRatingWaterSidePerformance> WaterSidePerformance { get; set; } = null!;
        public List<UnitRatingElectricalDataTable> ElectricalDataTable { get; set; } = null!;
        public List<UnitRatingElectricalDataTable2> ElectricalDataTable2 { get; set; } = null!;
        public List<UnitRatingCabinetSoundPowerLevels> CabinetSoundPowerLevels { get; set; } = null!;
        public string Exception { get; set; } = null!;
        public string ListingInfoMatchTxtBox { get; set; } = null!;
        public string MaxOperatingPressure { get; set; } = null!;
        public string PerformanceVersion { get; set; } = null!;
        public string LastModifiedBy { get; set; } = null!;
        public string OrderGuid { get; set; } = null!;
        public string OrderDetailGuid { get; set; } = null!;
        /// <summary>
        /// Because it is a value type, LastModifiedDate holds DateTime.MinValue when never
        /// assigned, not null.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }
        public string SafetyMessage { get; set; } = null!;
        public string SafetyMessageSimultaneousHeatCool { get; set; } = null!;
        public string R410AServiceExistingOnlyMessage { get; set; } = null!;
        public string SuctionTemp { get; set; } = null!;
        public string WaterComponentTitle { get; set; } = null!;
        public string WaterCoolMaxOpPressure { get; set; } = null!;
        public bool ShowLineSizingReport { get; set; }
        /// <summary>
        /// These three start as new empty instances, so code may add to them without a null check,
        /// unlike the lists around them.
        /// </summary>
        public SplitTagModel UnitRatingSplitTag { get; set; } = new();
        public List<GenericReportItem> SPLeftTable { get; set; } = new();
        public List<GenericReportItem> SPRightTable { get; set; } = new();
        public List<RatingAdditionalInformationTable> URAdditionalInfoTable { get; set; } = null!;
        public List<AlternativeCoolingSectionTable> AltCoolingSectionTable { get; set; } = null!;
        public List<ListingInformationTable> ListingInfoTable { get; set; } = null!;
        public List<CoolingSectionCapacity> CoolingSectionCapacity { get; set; } = null!;
        public List<GenericReportItem> WaterSideEconomizer { get; set; } = null!;
        public List<GenericReportItem> ReheatCoil { get; set; } = null!;
        public ListingInformationNote ListingNote { get; set; } = null!;
        public NewRatingComponent NewRatingPanel { get; set; } = null!;
        public List<UnitRatingJobInformation> PerformancePageJobInfo { get; set; } = null!;
        public List<PerformanceDataTable> PerformanceData { get; set; } = null!;
        /// <summary>
        /// Embeds a whole LineSizingModel. It is null until assigned, whatever the
        /// ShowLineSizingReport flag holds.
        /// </summary>
        public LineSizingModel LineSizingModel { get; set; } = null!;

        /// <summary>
        /// Passes "Unit Rating" and null to the base model and sets nothing else, so every property
        /// keeps its initializer value.
        /// </summary>
        public UnitRatingModel() : base("Unit Rating", null) { }
    }
}
