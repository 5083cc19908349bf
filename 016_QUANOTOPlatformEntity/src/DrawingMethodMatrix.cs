/*
 * Maps a matrix table that records, for each DrawingMethod, four flags: Unit, Curb, Aux and
 * CornerWeight.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class DrawingMethodMatrix : BaseEntity
{
    internal const string TableName = "DrawingMethodMatrix";

    public DrawingMethod Method { get; set; }
    public bool Unit { get; set; }
    public bool Curb { get; set; }
    public bool Aux { get; set; }
    public bool CornerWeight { get; set; }
}
#endregion
