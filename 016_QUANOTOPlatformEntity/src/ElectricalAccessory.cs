/*
 * Maps a table of electrical accessories. Each row is typed by an ElectricalAccessoryType enum and
 * carries a description, a motor name, a quantity and an input wattage that may be left null.
 */
using QUANOTO.Platform.Domain;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public sealed class ElectricalAccessory : BaseEntity
{
    internal const string TableName = "ElectricalAccessory";

    [StringLength(50)]
    public ElectricalAccessoryType Type { get; set; }
    [StringLength(250)]
    public string Description { get; set; }
    [StringLength(50)]
    public string Motor { get; set; }
    public int Quantity { get; set; }
    public double? InputWatts { get; set; }
}
#endregion
