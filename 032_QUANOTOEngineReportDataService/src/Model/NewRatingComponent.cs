/*
 * Groups the pieces of a rating section: cooling and heating rating items, left and right
 * highlight item lists, and a title and note. Every member starts null until a caller assigns it.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class NewRatingComponent
{
    public List<GenericReportItem> CoolingRating { get; set; }
    public List<GenericReportItem> HeatingRating { get; set; }
    public List<GenericReportItem> HighlightLeft { get; set; }
    public List<GenericReportItem> HighlightRight { get; set; }
    public string NewRatingNote { get; set; }
    public string NewRatingTitle { get; set; }
}
