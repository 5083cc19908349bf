/*
 * Maps the SplitReheatValidationBypass table: each row pairs a first Gen, box size and FsType with
 * a second Gen, size and FsType, and every one of them is an optional string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the SplitReheatValidationBypass database table. </summary>
[Table(TableName)]
public sealed class SplitReheatValidationBypass
{
  internal const string TableName = "SplitReheatValidationBypass";


  /// <summary>
  /// Unlike the BaseEntity tables, this class declares its own identity key.
  /// </summary>
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  [StringLength(250)] public string Description { get; set; }

  [StringLength(20)] public string Gen1 { get; set; }

  [StringLength(20)] public string BoxSize1 { get; set; }

  [StringLength(50)] public string FsType1 { get; set; }

  [StringLength(20)] public string Gen2 { get; set; }

  /// <summary>
  /// Size2 allows up to 100 characters, much wider than the 20 allowed for BoxSize1.
  /// </summary>
  [StringLength(100)] public string Size2 { get; set; }

  [StringLength(50)] public string FsType2 { get; set; }
}
