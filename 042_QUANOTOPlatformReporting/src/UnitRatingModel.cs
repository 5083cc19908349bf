using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
    /// <summary>
    /// Main model for rating report.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This contains all of the local state necessary for for generating the
    /// various report sub-pages.
    /// </para><para>
    /// This is exported via the .design page for the report so this had to be a
    /// public class.  It was put in the namespace + folder for the main rating
    /// report to keep with the root reports pattern in this project.  The actual
    /// rating report sub-reports themselves are in the parent folder to prevent
    /// shit from breaking due to having too many places to drop new .trdx
    /// report templates.
    /// </para>
    /// </remarks>
    public class UnitRatingModel
    {
        #region Properties

        #region Job

        /// <summary>
        /// Job static information.
        /// </summary>
        public List<ReportGenericDetail1> Job { get; set; }

        #endregion // Job

        #region Unit

        /// <summary>
        /// Unit static information.
        /// </summary>
        public List<ReportGenericDetail1> Unit { get; set; }

        #endregion // Unit

        #region StaticPressureLeft

        /// <summary>
        /// Left hand static pressures.
        /// </summary>
        /// <remarks>
        /// For a given unit, static pressures are rendered split side-by-side.
        /// This is for the left hand side. Both the left and right side have to
        /// be populated before we will render.
        /// </remarks>
        public List<ReportGenericDetail1> StaticPressureLeft { get; set; }

        #endregion // StaticPressureLeft

        #region StaticPressureRight

        /// <summary>
        /// Right hand static pressures.
        /// </summary>
        /// <remarks>
        /// For a given unit, static pressures are rendered split side-by-side.
        /// This is for the right hand side. Both the left and right side have to
        /// be populated before we will render.
        /// </remarks>
        public List<ReportGenericDetail1> StaticPressureRight { get; set; }

        #endregion // StaticPressureRight

        #region HasStaticPressures

        /// <summary>
        /// If static pressures should be rendered.
        /// </summary>
        /// <remarks>
        /// This is split out b/c we have several spots that need to check if we
        /// can render the static pressures. Instead of the logic being duplicated
        /// all over the place, this is the canonical source for determining if
        /// static pressures can be rendered.
        /// </remarks>
        public bool HasStaticPressures => (StaticPressureLeft != null) && (StaticPressureRight != null);

        #endregion // HasStaticPressures

        #region CondensingUnit

        /// <summary>
        /// Condensing unit information.
        /// </summary>
        public UnitRatingCondensingUnit CondensingUnit { get; set; }

        #endregion // CondensingUnit

        #region CondensingUnitCooling

        /// <summary>
        /// Condensing unit cooling information.
        /// </summary>
        public List<UnitRatingCondensingUnit> CondensingUnitCooling { get; set; }

        #endregion // CondensingUnitCooling

        #region Cooling1

        /// <summary>
        /// Cooling detail 1.
        /// </summary>
        /// <remarks>
        /// The cooling table is split into 2 tables, 'Cooling1' and 'Cooling2'.  The
        /// first table is the left hand side and the second table is the right hand
        /// side.
        /// </remarks>
        public List<UnitRatingCooling> Cooling1 { get; set; }

        #endregion // Cooling1

        #region Cooling2

        /// <summary>
        /// Cooling detail 2.
        /// </summary>
        public List<ReportGenericDetail1> Cooling2 { get; set; }

        #endregion // Cooling2

        #region Cooling3

        /// <summary>
        /// Blank detail.
        /// </summary>
        public List<ReportGenericDetail1> Cooling3 { get; set; }

        #endregion // Cooling3

        #region Cooling4

        /// <summary>
        /// Blank detail.
        /// </summary>
        public List<ReportGenericDetail1> Cooling4 { get; set; }

        #endregion // Cooling4

        #region Heating

        /// <summary>
        /// Heating detail.
        /// </summary>
        public List<ReportGenericDetail1> Heating { get; set; }

        #endregion // Heating

        #region WaterCooledCondensingMaxPressure

        /// <summary>
        /// Water cooled condensing max pressure.
        /// </summary>
        public string WaterCooledCondensingMaxPressure { get; set; }

        #endregion // WaterCooledCondensingMaxPressure

        #region WaterCooledCondensing

        /// <summary>
        /// Water cooled condensing coil detail.
        /// </summary>
        public List<ReportGenericDetail1> WaterCooledCondensing { get; set; }

        #endregion // WaterCooledCondensing

        #region ChilledWaterMaxPressure

        /// <summary>
        /// Chilled water max pressure.
        /// </summary>
        public string ChilledWaterMaxPressure { get; set; }

        #endregion // ChilledWaterMaxPressure

        #region ChilledWaterCoil

        /// <summary>
        /// Chilled water coil detail.
        /// </summary>
        public List<ReportGenericDetail1> ChilledWaterCoil { get; set; }

        #endregion // ChilledWaterCoil

        #region WatersideEconomizerMaxPressure

        /// <summary>
        /// Waterside economizer max pressure.
        /// </summary>
        public string WatersideEconomizerMaxPressure { get; set; }

        #endregion // WatersideEconomizerMaxPressure

        #region WatersideEconomizer

        /// <summary>
        /// Waterside economizer coil detail.
        /// </summary>
        public List<ReportGenericDetail1> WatersideEconomizer { get; set; }

        #endregion // WatersideEconomizer

        #region Reheat

        /// <summary>
        /// Reheat coil detail.
        /// </summary>
        public List<ReportGenericDetail1> Reheat { get; set; }

        #endregion // Reheat

        #region HasReheat

        /// <summary>
        /// If we should render the reheat table.
        /// </summary>
        public bool HasReheat => Reheat?.Count > 0;

        #endregion // HasReheat

        #region Filter

        /// <summary>
        /// Air filter information.
        /// </summary>
        public UnitAirFilterDetails Filter { get; set; }

        #endregion // Filter

        #region HasFilter

        /// <summary>
        /// If we should render the filter table.
        /// </summary>
        public bool HasFilter => Filter != null;

        #endregion // HasFilter

        #region Ratings

        /// <summary>
        /// Rating listing information.
        /// </summary>
        /// <remarks>
        /// For a given output of the rating report, either (NOT both) the listing
        /// or rating will be populated/rendered, but not both.
        /// </remarks>
        public RatingInformationDetails Ratings { get; set; }

        #endregion // Ratings

        #region HasRatings

        /// <summary>
        /// If we should render the rating tables.
        /// </summary>
        public bool HasRatings => (Ratings != null) && (Ratings.HasListingInformation || Ratings.HasRatingInformation);

        #endregion // HasRatings

        #region Circuit1

        /// <summary>
        /// Electrical circuit 1 information.
        /// </summary>
        public ElectricalRatingModel ElectricalCircuit1 { get; set; }

        #endregion // Circuit1

        #region Circuit2

        /// <summary>
        /// Electrical circuit 2 information.
        /// </summary>
        public ElectricalRatingModel ElectricalCircuit2 { get; set; }

        #endregion // Circuit2

        #region ElectricalCircuitCondensingUnit1

        /// <summary>
        /// Condensing unit electrical circuit 1 information.
        /// </summary>
        public ElectricalRatingModel ElectricalCircuitCondensingUnit1 { get; set; }

        #endregion // ElectricalCircuitCondensingUnit1

        #region ElectricalCircuitCondensingUnit2

        /// <summary>
        /// Condensing unit electrical circuit 2 information.
        /// </summary>
        public ElectricalRatingModel ElectricalCircuitCondensingUnit2 { get; set; }

        #endregion // ElectricalCircuitCondensingUnit2

        #region HasElectricalCircuit1

        /// <summary>
        /// If electrical circuit 1 has been populated.
        /// </summary>
        public bool HasElectricalCircuit1 => ElectricalCircuit1 != null;

        #endregion // HasElectricalCircuit1

        #region HasElectricalCircuit2

        /// <summary>
        /// If electrical circuit 2 has been populated.
        /// </summary>
        public bool HasElectricalCircuit2 => ElectricalCircuit2 != null;

        #endregion // HasElectricalCircuit2

        #region HasElectricalCircuitCondensingUnit1

        /// <summary>
        /// If electrical circuit condensing unit 1 has been populated.
        /// </summary>
        public bool HasElectricalCircuitCondensingUnit1 => ElectricalCircuitCondensingUnit1 != null;

        #endregion // HasElectricalCircuitCondensingUnit1

        #region HasElectricalCircuitCondensingUnit2

        /// <summary>
        /// If electrical circuit condensing unit 2 has been populated.
        /// </summary>
        public bool HasElectricalCircuitCondensingUnit2 => ElectricalCircuitCondensingUnit2 != null;

        #endregion // HasElectricalCircuitCondensingUnit2

        #region Sound

        /// <summary>
        /// Sound numbers per cabinet.
        /// </summary>
        public List<CabinetSoundDetail> Sound { get; set; }

        #endregion // Sound

        #region HasSound

        /// <summary>
        /// If sounds has been populated.
        /// </summary>
        public bool HasSound => Sound?.Count > 0;

        #endregion // HasSound

        #region OverMaxPerCircuitChargeDisclaimer

        /// <summary>
        /// Over max per-circuit charge message, if applicable.
        /// </summary>
        /// <remarks>
        /// This exists b/c we have to do string lookup on the ECatNet side so that
        /// we canxwe provide ECatNet a standalone ctor.
        /// </remarks>
        public string OverMaxPerCircuitChargeDisclaimer { get; set; }

        #endregion // OverMaxPerCircuitChargeDisclaimer

        #region A2LDisclaimer

        /// <summary>
        /// A2L disclaimer message, if applicable.
        /// </summary>
        /// <remarks>
        /// This exists b/c we have to do string lookup on the ECatNet side so that
        /// we canxwe provide ECatNet a standalone ctor.
        /// </remarks>
        public string A2LDisclaimer { get; set; }

        #endregion // A2LDisclaimer

        #region SafetyMessage

        /// <summary>
        /// Safety message, if applicable.
        /// </summary>
        /// <remarks>
        /// This exists b/c we have to do string lookup on the ECatNet side so that
        /// we canxwe provide ECatNet a standalone ctor.
        /// </remarks>
        public string SafetyMessage { get; set; }

        #endregion // SafetyMessage

        #region SafetyMessageSimultaneousHeatCool

        /// <summary>
        /// Safety message for simultaneous heating & cooling, if applicable.
        /// </summary>
        /// <remarks>
        /// This exists b/c we have to do string lookup on the ECatNet side so that
        /// we canxwe provide ECatNet a standalone ctor.
        /// </remarks>
        public string SafetyMessageSimultaneousHeatCool { get; set; }

        #endregion // SafetyMessageSimultaneousHeatCool

        #region R410AServiceExistingOnlyMessage

        /// <summary>
        /// R-410A service existing only message, if applicable.
        /// </summary>
        /// <remarks>
        /// We were told to prevent being able to even send this to the report
        /// when not applicable.  Still being propogated to the global
        /// message, but not exposed on the report since they didn't want it
        /// displayed there.
        /// </remarks>
        public string R410AServiceExistingOnlyMessage { get; set; }

        #endregion // R410AServiceExistingOnlyMessage

        #region HasOverMaxPerCircuitChargeDisclaimer

        /// <summary>
        /// Only a null value counts as absent here, so an empty string still makes this report as
        /// present and renders an empty disclaimer.
        /// </summary>
        public bool HasOverMaxPerCircuitChargeDisclaimer => OverMaxPerCircuitChargeDisclaimer != null;

        #endregion // HasOverMaxPerCircuitChargeDisclaimer

        #region HasA2LDisclaimer

        /// <summary>
        /// Null is the only "absent" value; an empty A2L disclaimer string still reports true.
        /// </summary>
        public bool HasA2LDisclaimer => A2LDisclaimer != null;

        #endregion // HasA2LDisclaimer

        #region HasSafetyMessage

        /// <summary>
        /// Null is the only "absent" value; an empty safety message still reports true.
        /// </summary>
        public bool HasSafetyMessage => SafetyMessage != null;

        #endregion // HasSafetyMessage

        #region HasSafetyMessageSimultaneousHeatCool

        /// <summary>
        /// Null is the only "absent" value; an empty simultaneous heat/cool message still reports
        /// true.
        /// </summary>
        public bool HasSafetyMessageSimultaneousHeatCool => SafetyMessageSimultaneousHeatCool != null;

        #endregion // HasSafetyMessageSimultaneousHeatCool

        #region HasR410AServiceExistingOnlyMessage

        /// <summary>
        /// Null is the only "absent" value. This message is also counted by HasNoMessages, so
        /// setting it alone makes HasMessages true.
        /// </summary>
        public bool HasR410AServiceExistingOnlyMessage => R410AServiceExistingOnlyMessage != null;

        #endregion // HasR410AServiceExistingOnlyMessage

        #region HasNoMessages

        /// <summary>
        /// True only when all three message strings are null. The over-max-charge and A2L
        /// disclaimers are not part of this check, so either can be set while this still reports no
        /// messages.
        /// </summary>
        public bool HasNoMessages => (SafetyMessage == null) && (SafetyMessageSimultaneousHeatCool == null) && (R410AServiceExistingOnlyMessage == null);

        #endregion // HasNoMessages

        #region HasMessages

        /// <summary>
        /// Kept as the negation of HasNoMessages so the two can never disagree; change the rule in
        /// HasNoMessages only.
        /// </summary>
        public bool HasMessages => !HasNoMessages;

        #endregion // HasMessages

        #region CondensateDrainTrapHeightRequirements

        /// <summary>
        /// The trap height requirements, if applicable.
        /// </summary>
        public CondensateDrainTrapHeightRequirementDetails CondensateDrainTrapHeightRequirements { get; set; }

        #endregion // CondensateDrainTrapHeightRequirements

        #region HasCondensateDrainTrapHeightRequirements

        /// <summary>
        /// If we can display the condensate drain trap height requirements.
        /// </summary>
        public bool HasCondensateDrainTrapHeightRequirements => CondensateDrainTrapHeightRequirements != null;

        #endregion // HasCondensateDrainTrapHeightRequirements

        #region ConnectionSizes

        /// <summary>
        /// Connection size details.
        /// </summary>
        public UnitConnectionDetails ConnectionSizes { get; set; }

        #endregion // ConnectionSizes

        #region HasConnectionSizes

        /// <summary>
        /// If we can display connection sizes.
        /// </summary>
        public bool HasConnectionSizes => ConnectionSizes?.Connections?.Count > 0;

        #endregion // HasConnectionSizes

        #region SplitSystemLineSizing

        /// <summary>
        /// Split system line sizing, if applicable.
        /// </summary>
        public SplitSystemLineSizingModel SplitSystemLineSizing { get; set; }

        #endregion // SplitSystemLineSizing

        #region EnergyRecoveryRatings

        /// <summary>
        /// Energy recovery rating wheel and/or plate, if applicable.
        /// </summary>
        public EnergyRecoveryRatingModel EnergyRecovery { get; set; }

        #endregion // EnergyRecovery

        #region HeatPumpTable

        /// <summary>
        /// Heatpump numbers, if applicable.
        /// </summary>
        public HeatPumpTableModel HeatPumpTable { get; set; }

        #endregion // HeatPumpTable

        #endregion // Properties

        #region Additional Properties

        #region Markers

        /// <summary>
        /// Marker for 'SafetyMessage'.
        /// </summary>
        /// <remarks>
        /// Hint: This is markdown.
        /// </remarks>
        public string SafetyMessageMark { get; set; } = "**";

        /// <summary>
        /// Marker for 'SafetyMessageSimultaneousHeatCool'.
        /// </summary>
        /// <remarks>
        /// Hint: They have to be unique markdown.
        /// </remarks>
        public string SafetyMessageSimultaneousHeatCoolMark { get; set; } = "***";

        #endregion // Markers

        #region Titles

        /// <summary>
        /// Title of the main rating report.
        /// </summary>
        public string Title { get; set; }

        #endregion // Titles

        #region Features

        /// <summary>
        /// Feature string 1.
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString Fs1 { get; set; }

        /// <summary>
        /// Feature string 2.
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString Fs2 { get; set; }

        #endregion // Features

        #region SubReports

        /// <summary>
        /// Each sub-report source is rebuilt on every read, loading a fresh template each time. A
        /// null circuit still yields a source, bound to an empty model, so the template always has
        /// something to bind.
        /// </summary>
        public Telerik.Reporting.ReportSource ElectricalCircuit1SubReport => CreateElectricalSubReport(ElectricalCircuit1);
        public Telerik.Reporting.ReportSource ElectricalCircuit2SubReport => CreateElectricalSubReport(ElectricalCircuit2);
        public Telerik.Reporting.ReportSource ElectricalCircuitCondensingUnit1SubReport => CreateElectricalSubReport(ElectricalCircuitCondensingUnit1);
        public Telerik.Reporting.ReportSource ElectricalCircuitCondensingUnit2SubReport => CreateElectricalSubReport(ElectricalCircuitCondensingUnit2);

        #endregion // SubReports

        #endregion // Additional Properties

        #region Functions
        
        #region Functions : Public

        /// <summary>
        /// Default .ctor.
        /// </summary>
        /// <remarks>
        /// Stock .ctor is needed for exporting this class to a .trdx file.
        /// </remarks>
        public UnitRatingModel()
        {
        }

        /// <summary>
        /// Alternative .ctor.
        /// </summary>
        /// <param name="title">
        /// Title of the report.
        /// </param>
        /// <param name="fs1">
        /// Feature string 1.
        /// </param>
        /// <param name="fs2">
        /// Feature string 2.
        /// </param>
        public UnitRatingModel(string title, QUANOTO.FeatureStrings.FeatureString fs1, QUANOTO.FeatureStrings.FeatureString fs2 = null)
            : this()
        {
            // Only the title and feature strings are set here; every list and detail stays null
            // until the caller fills it, and the Has* checks treat null as "do not render".
            Title = title;

            Fs1 = fs1;
            // Fs2 defaults to null when the caller passes only one feature string.
            Fs2 = fs2;
        }

        /// <summary>
        /// A null rating is replaced with an empty ElectricalRatingModel, so the sub-report gets a
        /// model object to bind rather than null.
        /// </summary>
        public static Telerik.Reporting.ReportSource CreateElectricalSubReport(ElectricalRatingModel rating)
        {
            return ElectricalRatingSubReport.CreateReportSource(rating ?? new ElectricalRatingModel());
        }
        #endregion // Functions : Public

        #endregion // Functions
    }
}
