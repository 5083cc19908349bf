/*
 * Maps a listing text row with a description, display text and logo. ListingData exposes the
 * display text and logo through its Text navigation, and reads null when that navigation is
 * absent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public sealed class ListingDataText
  {
    internal const string TableName = "ListingDataText";

    #region Data members

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [StringLength(250)]
    public string Description { get; set; }

    [StringLength(500)]
    public string DisplayText { get; set; }

    [StringLength(250)]
    public string ListingDataLogo { get; set; }

    #endregion
  }
}
