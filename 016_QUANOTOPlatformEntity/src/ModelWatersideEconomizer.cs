using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// A waterside economizer coil that can be model and associated with refrigeration system performance.
/// </summary>
[Table(TableName)]
public sealed class ModelWatersideEconomizer : BaseEntity
{
    /// <summary>
    /// Model and Quantity come from the table. Data is attached later and is never persisted.
    /// </summary>
    internal const string TableName = "ModelWatersideEconomizer";

	#region Mapped Properties
	/// <summary>
	/// Waterside economizer coil data.
	/// </summary>
	[NotMapped]
	internal HeatExchangerData? Data;
	#endregion
	#region Properties
	/// <summary>
	/// Waterside economizer coil model definition.
	/// </summary>
	[Required]
	[StringLength(50)]
	public string Model { get; set; } = null!;

	/// <summary>
	/// Waterside economizer coil model quantity.
	/// </summary>
	public int Quantity { get; set; }

	/// <summary>
	/// Waterside economizer coil model notes.
	/// </summary>
	[StringLength(250)]
	public string? Notes { get; set; }
	#endregion
}
