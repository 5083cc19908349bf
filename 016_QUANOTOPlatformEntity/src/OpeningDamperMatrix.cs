using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents the correlation between <see cref="OpeningDefinition"/>s and
/// <see cref="DamperDefinition"/>s for use in a
/// <see cref="Configuration"/>.
/// </summary>
[Table(TableName)]
public class OpeningDamperMatrix : BaseEntity
{
	/// <summary>
	/// A row links one opening to at most one damper.
	/// </summary>
	internal const string TableName = "OpeningDamperMatrix";
	//##################################################
	//########## StringLength(50)  #####################
	//##################################################

	/// <summary>
	/// Gets or sets the opening type for the associated
	/// <see cref="Damper"/> in the
	/// <see cref="OpeningDamperMatrix"/>.
	/// </summary>
	[StringLength(50)]
	public OpeningType OpeningType { get; set; }
	//###################################
	//########## FK Int, NOT NULL #######
	//###################################
	/// <summary>
	/// <see cref="OpeningDefinition"/> associated with the
	/// <see cref="DamperDefinition"/> in the
	/// <see cref="OpeningDamperMatrix"/>.
	/// </summary>
	public int OpeningId { get; set; }

	/// <summary>
	/// Gets or sets the quantity of
	/// <see cref="OpeningDefinition"/>s associated with
	/// the associated <see cref="DamperDefinition"/> in the
	/// <see cref="OpeningDamperMatrix"/>.
	/// </summary>
	public int OpeningQuantity { get; set; }
	//###################################
	//########## FK Int, NULL ###########
	//###################################
	/// <summary>
	/// <see cref="DamperDefinition"/> associated with the
	/// <see cref="OpeningDefinition"/> in the
	/// <see cref="OpeningDamperMatrix"/>.
	/// </summary>
	public int? DamperId { get; set; }
	#region Redundant Entity Refereneces - Navigation Properties
	/// <summary>
	/// Gets or sets the opening.
	/// </summary>
	/// <value>
	/// The opening.
	/// </value>
	public virtual OpeningDefinition? Opening { get; set; }

	/// <summary>
	/// Gets or sets the damper.
	/// </summary>
	/// <value>
	/// The damper.
	/// </value>
	public virtual DamperDefinition? Damper { get; set; }
	#endregion
	/// <summary>
	/// Gets a value indicating whether the
	/// <see cref="OpeningDamperMatrix"/> has a
	/// <see cref="DamperDefinition"/> associated to it.
	/// </summary>
	[NotMapped]
	public bool HasDamper => !(Damper is null);
}
