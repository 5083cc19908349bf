/*
 * Maps a listing row: model names, rating values stored as short strings, country listing flags
 * and a condition string. The display text and logo come through the Text navigation to
 * ListingDataText. GetListedFor turns the two country flags into labels. IsBlank is an unmapped,
 * init-only marker that can be set only when an instance is built.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public class ListingData : BaseEntityVoltage
  {
    internal const string TableName = "ListingData";
    /// <summary>
    /// These are the labels GetListedFor returns, with USA always ahead of Canada when both flags
    /// are set.
    /// </summary>
    internal const string Usa = "USA";
    internal const string Canada = "Canada";

    #region Data members

    [StringLength(250)]
    public string Description { get; set; }

    [StringLength(250)]
    public string ListingModel { get; set; }

    [StringLength(250)]
    public string ListingModel2 { get; set; }

    public int ListingDataTextId { get; set; }

    /// <summary>
    /// Each rating is stored as text of at most 10 characters, so callers must parse it before
    /// doing arithmetic, and the value may be null or empty.
    /// </summary>
    [StringLength(10)]
    public string CoolingCapacity { get; set; }

    [StringLength(10)]
    public string CoolingCapacity2 { get; set; }

    [StringLength(10)]
    public string CoolingEER { get; set; }

    [StringLength(10)]
    public string CoolingEER2 { get; set; }

    [StringLength(10)]
    public string CoolingSEER { get; set; }

    [StringLength(10)]
    public string CoolingSEER2 { get; set; }

    [StringLength(10)]
    public string CoolingIEER { get; set; }

    [StringLength(10)]
    public string HeatingHSPF { get; set; }

    [StringLength(10)]
    public string HeatingHSPF2 { get; set; }

    [StringLength(10)]
    public string HeatingHighTempCapacity { get; set; }

    [StringLength(10)]
    public string HeatingHighTempCOP { get; set; }

    [StringLength(10)]
    public string HeatingHighTempCOP2 { get; set; }

    [StringLength(10)]
    public string HeatingLowTempCapacity { get; set; }

    [StringLength(10)]
    public string HeatingLowTempCOP { get; set; }

    [StringLength(10)]
    public string ChillerIPLV { get; set; }

    [StringLength(10)]
    public string CoolingPartLoadCapacity { get; set; }

    [StringLength(10)]
    public string CoolingPartLoadEER { get; set; }

    [StringLength(10)]
    public string HeatingPartLoadCapacity { get; set; }

    [StringLength(10)]
    public string HeatingPartLoadCOP { get; set; }

    [StringLength(10)]
    public string DOASSupplyAirflow_SCFM { get; set; }

    [StringLength(10)]
    public string COPDOASConditionE { get; set; }

    [StringLength(10)]
    public string COPDOASConditionF { get; set; }

    [StringLength(10)]
    public string EATR { get; set; }

    [StringLength(10)]
    public string ISCOP2 { get; set; }

    [StringLength(10)]
    public string ISMRE2 { get; set; }

    [StringLength(10)]
    public string ISMRE2_70 { get; set; }

    [StringLength(10)]
    public string MRC { get; set; }

    [StringLength(10)]
    public string MRE { get; set; }

    [StringLength(10)]
    public string DOASHeatingCapacity { get; set; }

    public bool ListedForUnitedStates { get; set; }
    public bool ListedForCanada { get; set; }

    [StringLength(50)]
    public string? FsType2 { get; set; }

    [StringLength(500)]
    public string ConditionString2 { get; set; }

    #endregion

    #region Navigation properties

    /// <summary>
    ///   Navigation property.
    /// </summary>
    public virtual ListingDataText Text { get; set; }
    /// <summary>
    /// Both properties read through Text and return null when the navigation is not loaded or has
    /// no related row.
    /// </summary>
    public string DisplayText => Text?.DisplayText;
    public string ListingDataLogo => Text?.ListingDataLogo;

    #endregion

    /// <summary>
    /// Because it is init-only and not persisted, it can be set only in an object initializer and
    /// is false on any instance built without one.
    /// </summary>
    [NotMapped]
    internal bool IsBlank { get; init; }

    #region Methods

    public List<string> GetListedFor()
    {   
      // A capacity of 2 covers both flags. A new list is built on every call and is empty when
      // neither flag is set.
      var listings = new List<string>(2);

      if(ListedForUnitedStates)
        listings.Add(Usa);
      if (ListedForCanada)
        listings.Add(Canada);

      return listings;
    }

    #endregion
  }
}
