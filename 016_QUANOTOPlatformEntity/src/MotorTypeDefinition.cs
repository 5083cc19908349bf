/*
 * Maps a motor type row and derives an internal enum from its numeric key.
 */
using QUANOTO.Platform.Domain.Enum;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class MotorTypeDefinition
{
    internal const string TableName = "MotorType";

    #region Fields

    /// <summary>
    /// Id reads -1 until it is assigned.
    /// </summary>
    private int mId = -1;

    #endregion
    
    #region Constructors

    public MotorTypeDefinition()
    {
    }

    #endregion
    
    #region Properties
    
    [Key]
    [Required]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id
    {
        get => mId;
        set
        {
            mId = value;
            // Unchecked cast: an Id with no matching enum member still becomes an enum value.
            Type = (MotorTypes)value;
        }
    }

    [StringLength(250)]
    public string? Description { get; set; }

    /// <summary>
    /// Private setter, so only the Id setter changes it.
    /// </summary>
    internal MotorTypes Type { get; private set; }

    #endregion
}
