using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Nameplate Constants worksheet tab found
/// in ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
public sealed class NameplateConstant : BaseEntity
{
	/// <summary>
	/// Each row is a category and code pair holding a value. The value is stored as text of at most
	/// 10 characters, with its type named in DataType.
	/// </summary>
	internal const string TableName = "NameplateConstant";
	#region Public Properties
	//#####################################################
	//###### Required, StringLength(50) ##########
	//#####################################################
	/// <summary>
	/// Gets or sets the category.
	/// </summary>
	/// <value>
	/// The category.
	/// </value>
	[Required]
	[StringLength(50)]
	public string Category { get; set; } = null!;
	//#####################################################
	//###### Required, StringLength(100) ##########
	//#####################################################

	/// <summary>
	/// Gets or sets the code.
	/// </summary>
	/// <value>
	/// The code.
	/// </value>
	[Required]
	[StringLength(100)]
	public string Code { get; set; } = null!;
	//#####################################################
	//###### Required, StringLength(10) ##########
	//#####################################################

	/// <summary>
	/// Gets or sets the value.
	/// </summary>
	/// <value>
	/// The value.
	/// </value>
	[Required]
	[StringLength(10)]
	public string Value { get; set; } = null!;
	//#####################################################
	//###### Required, StringLength(10) ##########
	//#####################################################

	/// <summary>
	/// Gets or sets the type of the data.
	/// </summary>
	/// <value>
	/// The type of the data.
	/// </value>
	[Required]
	[StringLength(10)]
	public string DataType { get; set; } = null!;
	#endregion
	/// <inheritdoc/>
	public override string ToString() => $"{Category}-{Code}={Value} ({DataType})";
}
