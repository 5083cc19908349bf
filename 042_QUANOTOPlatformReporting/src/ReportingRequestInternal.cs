/*
 * Copies a ReportingRequest into readonly fields and expands ReportType.All into the full type
 * set. It then derives facts about the unit and which report sections are needed. The
 * constructor's order matters: PerformanceValues is switched to unlabeled internal output before
 * the altitude is read and parsed. Each Needs flag is built from the Has flags and the requested
 * types. NeedsPerformanceDb comes last because it combines two of them.
 */
using System.Collections.Generic;
using System.Linq;

using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing.Enum;

namespace QUANOTO.Platform.Reporting {
    internal class ReportingRequestInternal {
        internal readonly ReportingRequest? Request;
        internal readonly FeatureString Fs1;
        internal readonly FeatureString? Fs2;
        internal readonly string Tag1;
        internal readonly string? Tag2;

        // Data from frontend
        internal readonly ReportingJobInformation? Job;
        internal readonly ReportingUserInformation User;
        internal readonly string EcatApplicationVersion;
        internal readonly PerformanceValues PerformanceValues;

        internal readonly SpFanData? SupplyFanData;
        internal readonly SpFanData? ReturnFanData;
        internal readonly SpFanData? ExhaustFanData;
        internal readonly HashSet<ReportType> Types;
        /// <summary>
        /// Taken from the user's preferences, not from the request itself.
        /// </summary>
        internal readonly DimensionTypes DimensionTypes;
        internal readonly bool IsMetric;

        internal readonly double Altitude_ft;
        internal readonly bool IsHighAltitude;
        internal readonly bool IsSplit;
        internal readonly bool IsCondensingUnit;
        internal readonly bool HasEnergyRecovery;
        internal readonly bool HasAirSourceHeatPump;
        internal readonly bool HasA2L;

        internal readonly bool NeedsBlowerRating;
        internal readonly bool NeedsUnitRating;
        internal readonly bool NeedsEnergyRecovery;
        internal readonly bool NeedsHeatPumpTable;
        internal readonly bool NeedsSplitSystemSizing;
        internal readonly bool NeedsA2LRequirements;
        internal readonly bool NeedsWindRating;
        internal readonly bool NeedsLiveLoadRating;
        internal readonly bool NeedsPerformanceDb;

        internal ReportingRequestInternal(ReportingRequest request) {
            // Set data from request
            Request = request;
            Fs1 = request.Fs1;
            Fs2 = request.Fs2;
            Tag1 = request.Tag1;
            Tag2 = request.Tag2;
            Job = request.Job;
            User = request.User;
            EcatApplicationVersion = request.EcatApplicationVersion;
            PerformanceValues = request.PerformanceValues;

            SupplyFanData = request.SupplyFanData;
            ReturnFanData = request.ReturnFanData;
            ExhaustFanData = request.ExhaustFanData;
            // ReportType.All is replaced by every type from ReportingService. Otherwise the spread
            // builds a new set, so later edits to the request's set do not reach this one.
            Types = request.Types.Contains(ReportType.All) ? ReportingService.GetAllReportTypes() : [.. request.Types];
            DimensionTypes = request.User.DimensionTypes;
            IsMetric = request.IsMetric;

            // These settings must come before the GetValue call so the altitude string is read
            // without a unit label. double.Parse throws on text it cannot read.
            PerformanceValues.IncludeUnitLabels = false;
            PerformanceValues.OutputUnitSystem = PerformanceValuesOutputUnitSystem.Unlabeled_Internal;
            Altitude_ft = double.Parse(PerformanceValues.GetValue(ReportDictionaryJobInformation.Altitude));
            // Inclusive threshold: 2000 ft counts as high altitude, 1999.9 ft does not.
            IsHighAltitude = Altitude_ft >= 2000;
            // A split system needs both feature strings; one unit string alone is not split.
            IsSplit = Fs1 != null && Fs2 != null;
            IsCondensingUnit = Fs1.UnitOptions.Has_CondensingUnitOnly;
            HasEnergyRecovery = Fs1.UnitOptions.Has_EnergyRecovery;
            HasA2L = Fs1.UnitOptions.Has_R454B;
            // Heat pump data is detected only by the presence of a total capacity value.
            HasAirSourceHeatPump = PerformanceValues.ContainsKey(ReportDictionaryHeatPumpTable.TotalCapacity);

            // Set computed/derived data
            NeedsBlowerRating = Types.Contains(ReportType.BlowerRating) && !IsCondensingUnit;
            // Asking for a unit rating also pulls in the energy recovery, heat pump, split sizing
            // and A2L sections, each only when the unit has that feature. For example, Types
            // {UnitRating} with an R454B unit sets NeedsA2LRequirements and hence
            // NeedsPerformanceDb.
            NeedsUnitRating = Types.Contains(ReportType.UnitRating);
            NeedsEnergyRecovery = HasEnergyRecovery && (NeedsUnitRating || Types.Contains(ReportType.EnergyRecoveryRating));
            NeedsHeatPumpTable = HasAirSourceHeatPump && (NeedsUnitRating || Types.Contains(ReportType.HeatPumpTable));
            NeedsSplitSystemSizing = IsSplit && (NeedsUnitRating || Types.Contains(ReportType.SplitSystemLineSizing));
            NeedsA2LRequirements = HasA2L && (NeedsUnitRating || Types.Contains(ReportType.A2LRequirements));
            NeedsWindRating = Types.Contains(ReportType.WindRating);
            NeedsLiveLoadRating = Types.Contains(ReportType.LiveLoadRating);
            // Only the A2L and wind sections need the performance database.
            NeedsPerformanceDb = NeedsA2LRequirements || NeedsWindRating;
        }
    }
}
