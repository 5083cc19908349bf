/*
 * Holds one electrical rating block and its line items.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting;

#region Reporting Models
public class ElectricalRatingModel
{
    public string Title { get; set; }
    public string Rating { get; set; }
    public string FLA { get; set; }
    public string SCCR { get; set; }
    public string MCA { get; set; }
    public string MOP { get; set; }
    public List<ElectricalLineItemDetail> LineItems { get; set; }

    /// <summary>
    /// Shows only title, rating, FLA and SCCR, leaving out MCA, MOP and the line items.
    /// </summary>
    public override string ToString()
    {
        return $"{Title}, {Rating}, {FLA}, {SCCR}";
    }
}
#endregion
