using QUANOTO.Platform.Domain.Enum;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// This is the heart of all unit outputs, let's start here if you need to find a value!
    /// </summary>
    public class UnitOutput
    {
        /// <summary>
        /// Internal fields here stay out of the public properties and are set by the sizing code.
        /// </summary>
        internal CondensateDrainConnectionOutput CondensateDrainConnection;

        #region Nameplate

        /// <summary>
        /// Primary nameplate primary point
        /// </summary>
        internal Nameplate NameplatePrimaryPoint1;

        /// <summary>
        /// Primary nameplate This value is null if the unit only has one point
        /// </summary>
        internal Nameplate NameplatePrimaryPoint2;

        /// <summary>
        /// Secondary nameplate primary point. Null if secondary power exists.
        /// </summary>
        internal Nameplate NameplateSecondaryPoint1;

        /// <summary>
        /// Secondary nameplate This value is null if the unit has secondary power
        /// </summary>
        internal Nameplate NameplateSecondaryPoint2;

        /// <summary>
        /// All nameplates
        /// </summary>
        public List<Nameplate> Nameplates { get; set; } = new List<Nameplate>();

        /// <summary>
        /// All nameplates for the condensing unit
        /// </summary>
        public List<Nameplate> NameplatesCondensingUnit { get; set; } = new List<Nameplate>();

        #endregion

        #region Properties

        /// <summary>
        /// Direct references to single modes; the full set is in UnitPerformanceModeOutput.
        /// </summary>
        internal UnitPerformanceModeOutput ModeCooling;
        internal UnitPerformanceModeOutput ModeHeating;
        internal UnitPerformanceModeOutput ModeEmergencyHeat;
        internal ModuleWatersideEconomizerCoilOutput WatersideEconomizerCoilOutput;
        internal ModuleMixedAirPreheatHotWaterCoilOutput MixedAirPreheatHotWaterCoilOutput;
        internal ModuleMixedAirPreheatSteamCoilOutput MixedAirPreheatSteamCoilOutput;

        /// <summary>
        /// Feature string of the unit
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString UnitFeatureString { get; set; }

        /// <summary>
        /// Being non-null is what marks the unit as split.
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString UnitFeatureStringCondensingUnit { get; set; }

        /// <summary>
        /// True if the unit has the Split unit option
        /// </summary>
        public bool UnitIsSplit => UnitFeatureStringCondensingUnit != null;

        /// <summary>
        /// Tag of the unit
        /// </summary>
        public string UnitTag { get; set; }

        /// <summary>
        /// Tag of the condensing unit
        /// </summary>
        public string UnitTagCondensingUnit { get; set; }

        /// <summary>
        /// Weight (lbs) of the fully assembled unit
        /// </summary>
        public double WeightOperating { get; set; }

        /// <summary>
        /// Weight (lbs) of the fully assembled and packaged unit
        /// </summary>
        public double WeightShipping { get; set; }

        /// <summary>
        /// Weight (lbs) of the fully assembled condensing unit
        /// </summary>
        public double WeightOperatingCondensingUnit { get; set; }

        /// <summary>
        /// Weight (lbs) of the fully assembled and packaged condensing unit
        /// </summary>
        public double WeightShippingCondensingUnit { get; set; }

        /// <summary>
        /// Length (in) of the fully assembled unit
        /// </summary>
        public double UnitLength_in { get; set; }

        /// <summary>
        /// Length (ft) of the fully assembled unit
        /// </summary>
        public double UnitLength_ft => UnitLength_in / 12;

        /// <summary>
        /// Width (in) of the fully assembled unit
        /// </summary>
        public double UnitWidth_in { get; set; }

        /// <summary>
        /// Height (in) of the fully assembled unit
        /// </summary>
        public double UnitHeight_in { get; set; }
        /// <summary>
        /// Length (in) of the only air tunnel
        /// </summary>
        public double AirTunnelLength_in { get; set; }
        /// <summary>
        /// Length (ft) of the only air tunnel
        /// </summary>
        public double AirTunnelLength_ft => AirTunnelLength_in / 12;

        /// <summary>
        /// Length (in) of the fully assembled condensing unit
        /// </summary>
        public double UnitLengthCondensingUnit_in { get; set; }

        /// <summary>
        /// Length (ft) of the fully assembled condensing unit
        /// </summary>
        public double UnitLengthCondensingUnit_ft => UnitLengthCondensingUnit_in / 12;

        /// <summary>
        /// Width (in) of the fully assembled condensing unit
        /// </summary>
        public double UnitWidthCondensingUnit_in { get; set; }

        /// <summary>
        /// Height (in) of the fully assembled condensing unit
        /// </summary>
        public double UnitHeightCondensingUnit_in { get; set; }

        /// <summary>
        /// May be null until rating results are filled in.
        /// </summary>
        public RatingInformationOutput RatingInformation { get; set; }

        #endregion

        #region Object References

        /// <summary>
        /// Modes is an alias of this same list, not a copy.
        /// </summary>
        public List<UnitPerformanceModeOutput> UnitPerformanceModeOutputList { get; set; } = new List<UnitPerformanceModeOutput>();

        internal List<UnitPerformanceModeOutput> Modes => UnitPerformanceModeOutputList;

        /// <summary>
        /// Sysbal reports
        /// </summary>
        public IEnumerable<OutputReport> SysbalReports => Reports.Where(r => r.Type == OutputReportType.SysBal);

        /// <summary>
        /// Filters Reports on each enumeration, so reports added later also show up here.
        /// </summary>
        public IEnumerable<OutputReport> SoundReports => Reports.Where(r => r.Type == OutputReportType.Sound);

        internal SoundUnitOutput SoundOutput;

        #endregion

        /// <summary>
        /// Use ACFM/SCFM for inputs
        /// </summary>
        public bool UseAcfmScfmInputs { get; set; }

        /// <summary>
        /// Use high detailed coil calcualtions for inputs
        /// Note, sysbal does not support this function and will have errors insues
        /// </summary>
        public bool UseHighDetailedCoilModel { get; set; }

        /// <summary>
        /// Use SCFM input at Sea Level
        /// </summary>
        public bool UseScfmInputAtAltitude { get; set; }

        /// <summary>
        /// Refrigeration piping package
        /// </summary>
        public RefrigerationPipingPackage RefrigerationPipingSizes { get; set; }
        /// <summary>
        /// Starts empty, so callers can add to it without a null check.
        /// </summary>
        internal List<ConnectionSizesRefrigerationPiping> ConnectionSizesRefrigerationPiping = new List<ConnectionSizesRefrigerationPiping>();
        internal List<HeatPumpTableOutput> HeatPumpTable = new List<HeatPumpTableOutput>();

        /// <summary>
        /// A2L Requirements
        /// </summary>
        internal PerformanceValues A2LRequirementValues;

        /// <summary>
        /// Sysbal and sound views are filtered from this list; replacing it changes what they
        /// return.
        /// </summary>
        public List<OutputReport> Reports { get; set; } = new List<OutputReport>();

        /// <summary>
        /// Null until a warning is set.
        /// </summary>
        internal string WarningMessage;

        /// <summary>
        /// High side pressure indicates TXV starvation of operating fluid.
        /// Has a minimum per circuit charge in excess of 3.96 oz
        /// UL60335-2-40 Supplement SC Annex DD.6.2
        /// </summary>
        internal bool HasOverMaximumPerCircuitRefrigerantCharge;

        /// <summary>
        /// High side pressure indicates TXV starvation of operating fluid.
        /// Has a minimum per circuit charge in excess of 3.96 oz
        /// UL60335-2-40 Supplement SC Annex DD.6.2
        /// </summary>
        internal double MaximumPerCircuitRefrigerantCharge_oz;

        #region Constructors

        /// <summary>
        /// Dimensions and weights start at zero and the derived foot lengths are inches divided by
        /// 12, for example 144 in gives 12 ft.
        /// </summary>
        public UnitOutput()
        {
        }

        #endregion
    }
}
