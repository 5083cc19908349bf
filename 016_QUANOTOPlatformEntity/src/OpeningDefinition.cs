using QUANOTO.Platform.Domain;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Openings worksheet tab found in
/// ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
public sealed class OpeningDefinition
{
	/// <summary>
	/// Unlike most entities here, this does not derive from BaseEntity and declares its own
	/// identity key.
	/// </summary>
	internal const string TableName = "Opening";
	//#####################
	//###### PK + Identity ######
	//#####################
	/// <summary>
	/// The primary identifier for the <see cref="OpeningDefinition"/>.
	/// </summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
	public int Id { get; set; }
	//###################################
	//########## Dimensions #############
	//###################################

	/// <summary>
	/// The opening's width in inches.
	/// </summary>
	public double Width_in { get; set; }

	/// <summary>
	/// The opening's height in inches.
	/// </summary>
	public double Height_in { get; set; }
	//##################################################
	//########## StringLength(250) ############
	//##################################################

	/// <summary>
	/// Gets or sets the description.
	/// </summary>
	/// <value>
	/// The description.
	/// </value>
	[StringLength(250)]
	public string? Description { get; set; }
	//################################################
	//########## StringLength(1) ####################
	//################################################

	/// <summary>
	/// Gets or sets the normal plane axis.
	/// As imported from ProductLibrary.xlsx: X[YZ]
	/// Where X indicates which axis is normal and the remaining suffix encodes
	/// the expected bounds on the other two axis, in the required order (all
	/// capital letters must be used).
	/// </summary>
	[StringLength(1)]
	public string? NormalPlaneAxis
	{
        // Returns the raw letter as set.
        get => _NormalPlaneAxis;
        set
        {
            // The raw letter is stored and Orientation is recomputed on every set.
            _NormalPlaneAxis = value;
            // The letter names the normal axis, and the result is the plane at right angles to it.
            // For example, "Z" gives XY. Lowercase, blank, null or any other value gives NONE.
            Orientation = value switch
            {
                "Z" => Planes3D.XY,
                "Y" => Planes3D.XZ,
                "X" => Planes3D.YZ,
                _ => Planes3D.NONE,
            };
        }
	}

    /// <summary>
    /// Derived only from NormalPlaneAxis and not persisted.
    /// </summary>
    [NotMapped]
    public Planes3D Orientation { get; private set; }
	private string? _NormalPlaneAxis;
}
