using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Piping worksheet tab found in
/// ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
[DebuggerDisplay("Id: {Id}, Name: {Name}, Type: {Type}")]
public sealed class PipingComponentDefinition
{
	/// <summary>
	/// Like OpeningDefinition, this declares its own identity key instead of deriving from
	/// BaseEntity.
	/// </summary>
	internal const string TableName = "PipingComponent";
	//#####################
	//#### PK +  Identity ####
	//#####################
	/// <summary>
	/// Gets or sets the identifier.
	/// </summary>
	/// <value>
	/// The identifier.
	/// </value>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
	public int Id { get; set; }
	//#####################################################
	//########## Required, StringLength(50) ##########
	//#####################################################

	/// <summary>
	/// Gets or sets the name.
	/// </summary>
	/// <value>
	/// The name.
	/// </value>
	[Required]
	[StringLength(50)]
	public string Name { get; set; } = null!;
	//#####################################################
	//########## Required, StringLength(50) ##########
	//#####################################################

	/// <summary>
	/// Gets or sets the type.
	/// </summary>
	/// <value>
	/// The type.
	/// </value>
	[Required]
	[StringLength(50)]
	public string Type { get; set; } = null!;
	//##################################################
	//##################### double ###############
	//##################################################

	/// <summary>
	/// Gets or sets the diameter nominal in.
	/// </summary>
	/// <value>
	/// The diameter nominal in.
	/// </value>
	public double DiameterNominal_in { get; set; }
	//##################################################
	//##################### double ###############
	//##################################################

	/// <summary>
	/// Gets or sets the diameter actual in.
	/// </summary>
	/// <value>
	/// The diameter actual in.
	/// </value>
	public double DiameterActual_in { get; set; }
	//##################################################
	//##################### double ###############
	//##################################################

	/// <summary>
	/// Gets or sets the weight.
	/// </summary>
	/// <value>
	/// The weight.
	/// </value>
	public double Weight { get; set; }
	//##################################################
	//##################### double ###############
	//##################################################

	/// <summary>
	/// Gets or sets the weight water.
	/// </summary>
	/// <value>
	/// The weight water.
	/// </value>
	public double WeightWater { get; set; }
	//##################################################
	//##################### double? ###############
	//##################################################

	/// <summary>
	/// Gets or sets the le.
	/// </summary>
	/// <value>
	/// The le.
	/// </value>
	public double? LE { get; set; }
	//##################################################
	//##################### double? ###############
	//##################################################

	/// <summary>
	/// Gets or sets the cv.
	/// </summary>
	/// <value>
	/// The cv.
	/// </value>
	public double? CV { get; set; }
}
