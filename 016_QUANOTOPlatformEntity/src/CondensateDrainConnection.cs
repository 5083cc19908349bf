/*
 * Adds Quantity and NominalPipeSize_in to the fields inherited from
 * BaseEntityRequiredConditionString, mapped to the CondensateDrainConnection table.
 */
using System.ComponentModel.DataAnnotations.Schema;
namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class CondensateDrainConnection : BaseEntityRequiredConditionString
{
    internal const string TableName = "CondensateDrainConnection";

    public int Quantity { get; set; }
    public double NominalPipeSize_in { get; set; }
}
