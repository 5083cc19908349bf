/*
 * Holds split-system line sizing data, with flags that tell the report which sections to show.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class SplitSystemLineSizingModel
{
    public List<ReportGenericDetail2> Job { get; set; }
    public List<ReportGenericDetail1> LayoutDetails { get; set; }
    public List<SplitSystemLinesetDetail> LineDetails { get; set; }
    public List<ReportGenericDetail1> LineSubDetails { get; set; }

    /// <summary>
    /// These flags are false when a list is null or empty, because a null count compared with 0 is
    /// false.
    /// </summary>
    public bool HasLayoutDetails { get { return LayoutDetails?.Count > 0; } }
    public bool HasLineDetails { get { return LineDetails?.Count > 0; } }
    public bool HasLineSubDetails { get { return LineSubDetails?.Count > 0; } }
}
#endregion
