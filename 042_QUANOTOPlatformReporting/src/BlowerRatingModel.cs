/*
 * Holds the rating data for one blower plus the supply, return and exhaust set. Each detail list
 * starts empty, so report binding sees empty lists rather than null.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class BlowerRatingModel
{
    /// <summary>
    /// Internal chart data that no code here sets.
    /// </summary>
    internal BlowerChartData ChartData;

    public UnitModel UnitModel { get; set; }
    /// <summary>
    /// Null when no UnitModel is attached.
    /// </summary>
    public ReportHeaderDetail Header { get { return UnitModel?.Header; } }
    public string Title { get; set; }
    public string Image { get; set; }
    public string Type { get; set; }

    public bool HasStandardAirDensityCurves { get; set; }
    public bool IsHighAltitude { get; set; }

    /// <summary>
    /// True only when both flags hold. Curves present on a unit that is not high altitude give
    /// false.
    /// </summary>
    public bool ShowStandardAirDensityLegend { get { return HasStandardAirDensityCurves && IsHighAltitude; } }

    public List<ReportGenericDetail1> Job { get; set; } = new();
    public List<ReportGenericDetail1> Wheel { get; set; } = new();
    public List<ReportGenericDetail1> OperatingCondition { get; set; } = new();
    public List<ReportGenericDetail1> Motor { get; set; } = new();
    public List<ReportGenericDetail1> Performance { get; set; } = new();
    public List<BlowerSoundDetail> Sound { get; set; } = new();

    public BlowerRatingModel() { }
    /// <summary>
    /// Sets only the title and type, leaving the detail lists empty and the flags false.
    /// </summary>
    public BlowerRatingModel(string title, string type)
    {
        Title = title;
        Type = type;
    }
}
public class BlowerRatingModels
{
    public BlowerRatingModel Supply { get; set; }
    public BlowerRatingModel Return { get; set; }
    public BlowerRatingModel Exhaust { get; set; }
}
#endregion
