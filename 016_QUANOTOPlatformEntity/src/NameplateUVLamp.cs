using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Nameplate UV light worksheet tab found
/// in ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
public sealed class NameplateUvLamp : BaseEntity
{
	/// <summary>
	/// The table name uses the uppercase UV spelling.
	/// </summary>
	internal const string TableName = "NameplateUVLamp";
	#region Public Properties
	//#####################################################
	//########## StringLength(250) ###########
	//#####################################################

	/// <summary>
	/// Gets or sets the description.
	/// </summary>
	/// <value>
	/// The description.
	/// </value>
	[Required]
	[StringLength(250)]
	public string Description { get; set; } = null!;
	//#####################################################
	//###############  Required #############################
	//#####################################################

	/// <summary>
	/// Gets or sets the voltage.
	/// </summary>
	/// <value>
	/// The voltage.
	/// </value>
	public int Voltage { get; set; }
	//#####################################################
	//########## Required #####################
	//#####################################################

	/// <summary>
	/// Gets or sets the wattage w.
	/// </summary>
	/// <value>
	/// The wattage w.
	/// </value>
	public int Wattage_W { get; set; }
	#endregion
}
