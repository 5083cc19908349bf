/*
 * Holds the data for one unit in a report, built from an internal request. The constructor derives
 * tags, kind labels and option flags mostly from the first feature string. It also uses the second
 * string when the system is split. Callers attach the blower, unit rating and A2L models later
 * through setters. Null-tolerant getters expose their parts, so absent sections read as null.
 * Feature string sub-reports are created again on each access.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Linq;
using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class UnitModel : BaseReportModel
{
    /// <summary>
    /// Null after the parameterless constructor. The fan data getters tolerate that, but JobName
    /// and JobNumber need a request.
    /// </summary>
    internal readonly ReportingRequestInternal Request;
    internal readonly PerformanceValues Values;

    internal SpFanData SupplyFanData { get { return Request?.SupplyFanData; } }
    internal SpFanData ReturnFanData { get { return Request?.ReturnFanData; } }
    internal SpFanData ExhaustFanData { get { return Request?.ExhaustFanData; } }

    public FeatureString Fs1 { get; private set; }
    public FeatureString Fs2 { get; private set; }
    public string Tag1 { get; private set; }
    public string Tag2 { get; private set; }
    public string Kind1 { get; private set; }
    public string Kind2 { get; private set; }
    public string TagTitle1 { get; private set; }
    public string TagTitle2 { get; private set; }
    public bool IsSplit { get; private set; }

    /// <summary>
    /// Joins name and scenario with " - ", so job "Plant" and scenario "Base" give "Plant - Base".
    /// </summary>
    public string JobName { get { return (Request.Job.Name + " - " + Request.Job.ScenarioName); } }

    public string JobNumber { get { return Request.Job.Number; } }

    public string PerformanceValuesVersion { get; set; }

    public BlowerRatingModels Blowers { get; set; }
    public BlowerRatingModel Supply { get { return Blowers?.Supply; } }
    public BlowerRatingModel Return { get { return Blowers?.Return; } }
    public BlowerRatingModel Exhaust { get { return Blowers?.Exhaust; } }

    public UnitRatingModel UnitRating { get; set; }
    public EnergyRecoveryRatingModel EnergyRecovery { get { return UnitRating?.EnergyRecovery; } }
    public SplitSystemLineSizingModel SplitSystemLineSizing { get { return UnitRating?.SplitSystemLineSizing; } }
    public HeatPumpTableModel HeatPumpTable { get { return UnitRating?.HeatPumpTable; } }

    public A2LRequirementsModels A2LRequirements { get; set; }
    public A2LRequirementsModel A2LRequirements1 { get { return A2LRequirements?.Unit1; } }
    public A2LRequirementsModel A2LRequirements2 { get { return A2LRequirements?.Unit2; } }

    public bool HasA2LRequirements1 { get { return A2LRequirements1 != null; } }
    public bool HasA2LRequirements2 { get { return A2LRequirements2 != null; } }

    public ReportSource Fs1SubReport
    {
        get
        {
            // Needs Fs1. Fs2SubReport below passes an empty string when Fs2 is null.
            return UnitModel.CreateFsSubReport(Fs1.FullFeatureString);
        }
    }
    public ReportSource Fs2SubReport
    {
        get
        {
            return UnitModel.CreateFsSubReport(Fs2 == null ? string.Empty : Fs2.FullFeatureString);
        }
    }

    public bool HasSupplyFan { get; private set; }
    public bool HasReturnFan { get; private set; }
    public bool HasExhaustFan { get; private set; }
    public bool HasAirSourceHeatPump { get; private set; }
    public bool HasEnergyRecovery { get; private set; }
    public bool HasElectricPreheat { get; private set; }
    public bool HasWaterCooledCondenser { get; private set; }
    public bool HasChilledWaterCoil { get; private set; }
    public bool HasWatersideEconomizer { get; private set; }
    public bool HasDxCoil { get; private set; }
    public bool HasNoCooling { get; private set; }
    public bool HasA2L { get; private set; }
    public bool HasSpa { get; private set; }
    public bool IsCondensingUnit { get; private set; }

    public UnitModel() { }
    /// <summary>
    /// The base constructor first fills the header and footer from the same request.
    /// </summary>
    internal UnitModel(ReportingRequestInternal request) : base(request)
    {
        Request = request;
        Values = request.PerformanceValues;
        IsSplit = request.IsSplit;
        IsCondensingUnit = request.IsCondensingUnit;

        Fs1 = request.Fs1;
        Fs2 = request.Fs2;
        Tag1 = FormatTag(request.Tag1);
        Tag2 = FormatTag(request.Tag2);

        // Condensing units take precedence. Otherwise Gen is tested as a substring of each list.
        // If nothing matches, Kind1 stays null and TagTitle1 becomes " Tag".
        if (IsCondensingUnit)
        {
            Kind1 = "CU";
        }
        else if ("SA;SB".Contains(Fs1.Gen))
        {
            Kind1 = "SCU";
        }
        else if ("H3;V3".Contains(Fs1.Gen))
        {
            Kind1 = "AHU";
        }
        else if ("RN;RQ;RZ".Contains(Fs1.Gen))
        {
            Kind1 = "RTU";
        }

        TagTitle1 = Kind1 + " Tag";

        // Only split systems get a second kind and tag title, and both stay null otherwise.
        if (IsSplit)
        {
            Kind2 = "CU";
            TagTitle2 = "CU Tag";
        }

        PerformanceValuesVersion = Values.GetValue(ReportDictionaryGeneralInformation.PerformanceValuesVersion);

        HasSupplyFan = Fs1.UnitOptions.Has_SAFan;
        HasReturnFan = Fs1.UnitOptions.Has_RAFan;
        HasExhaustFan = Fs1.UnitOptions.Has_EAFan;
        HasAirSourceHeatPump = request.HasAirSourceHeatPump;
        HasEnergyRecovery = request.HasEnergyRecovery;
        HasElectricPreheat = Fs1.UnitOptions.Has_ElectricPreheat;
        HasWaterCooledCondenser = Fs1.UnitOptions.Has_WaterCooledCond;
        HasChilledWaterCoil = Fs1.UnitOptions.Has_ChilledWaterCoil;
        HasWatersideEconomizer = Fs1.UnitOptions.Has_WatersideEconomizer;
        // Always false here. HasNoCooling is set only in the non-split branch.
        HasDxCoil = false;

        // When split, the A2L flag comes from the second string only, and SPA from either string.
        if (IsSplit)
        {
            HasA2L = Fs2.UnitOptions.Has_R454B;
            HasSpa = Fs1.UnitOptions.Has_SPA || Fs2.UnitOptions.Has_SPA;
        }
        else
        {
            HasNoCooling = Fs1.UnitOptions.Has_NoCooling;
            HasA2L = Fs1.UnitOptions.Has_R454B;
            HasSpa = Fs1.UnitOptions.Has_SPA;
        }
    }

    /// <summary>
    /// Tags longer than 50 characters are cut to 50 with "..." appended, so a 60-character tag
    /// becomes 53 characters. Null, blank and shorter tags return unchanged.
    /// </summary>
    public static string FormatTag(string tag)
    {
        if (!string.IsNullOrWhiteSpace(tag) && tag.Length > 50)
        {
            return tag.Substring(0, 50) + "...";
        }
        return tag;
    }
    /// <summary>
    /// Creates a new sub-report source on every call.
    /// </summary>
    public static ReportSource CreateFsSubReport(string fstr)
    {
        return FeatureStringSubReport.CreateReportSource(fstr);
    }
}
#endregion
