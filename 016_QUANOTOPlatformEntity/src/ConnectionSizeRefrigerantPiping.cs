/*
 * Maps a lookup table of refrigerant piping connection sizes per system number. LiquidLine and
 * SuctionLine always hold a value, while HGBLine and ReheatLine are nullable, so a row can leave
 * them empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class ConnectionSizeRefrigerantPiping : BaseEntity
{
    internal const string TableName = "ConnectionSizeRefrigerantPiping";

    [StringLength(250)]
    public string Description { get; set; }
    public int SystemNumber { get; set; }
    public double LiquidLine { get; set; }
    public double SuctionLine { get; set; }
    public double? HGBLine { get; set; }
    public double? ReheatLine { get; set; }
}
#endregion
