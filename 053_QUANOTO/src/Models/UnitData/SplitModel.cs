/*
 * Split system entities. Option statuses are kept per gen, FS type and size under a unit category,
 * pairings join an air handler option to a condenser option, and VFD types are listed by FS type.
 */
namespace QUANOTO.Models.UnitData
{
  using QUANOTO.DataAccess.Models;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.ComponentModel.DataAnnotations.Schema;

  public class SplitUnitOptionStatus : DomainObject
  {
    public string Gen { get; set; }
    public string FStype { get; set; }
    public string Size { get; set; }
    public long UnitTypeId { get; set; }

    [ForeignKey("UnitTypeId")]
    public virtual UnitCategoryType UnitType { get; set; }
    /// <summary>
    /// Both collections hold SplitUnitPairing rows. AirHandlers holds the pairings where this
    /// option is the air handler side, and Condensers holds those where it is the condenser side.
    /// </summary>
    public virtual ICollection<SplitUnitPairing> AirHandlers { get; set; }
    public virtual ICollection<SplitUnitPairing> Condensers { get; set; }

    public SplitUnitOptionStatus()
    {
      AirHandlers = new List<SplitUnitPairing>();
      Condensers = new List<SplitUnitPairing>();
    }
  }

  [Table("SplitUnitPairing")]
  public class SplitUnitPairing
  {
    public long Id { get; set; }
    public long AirHandlerId { get; set; }
    public long CondenserId { get; set; }
    public bool IsInternal { get; set; }

    /// <summary>
    /// InverseProperty is needed because two relationships run between the same pair of types;
    /// without it the model cannot tell which collection each navigation belongs to.
    /// </summary>
    [ForeignKey("AirHandlerId")]
    [InverseProperty("AirHandlers")]
    public virtual SplitUnitOptionStatus AirHandler { get; set; }
    [ForeignKey("CondenserId")]
    [InverseProperty("Condensers")]
    public virtual SplitUnitOptionStatus Condenser { get; set; }
  }

  [Table("UnitCategoryType")]
  public class UnitCategoryType
  {
    public UnitCategoryType()
    {
      // Uses a HashSet, so adding the same option object twice keeps a single entry.
      SplitUnitOptions = new HashSet<SplitUnitOptionStatus>();
    }

    public long Id { get; set; }
    public string Description { get; set; }

    public virtual ICollection<SplitUnitOptionStatus> SplitUnitOptions { get; set; }
  }

  [Table("VFDType")]
  public class VFDType
  {
    public long ID { get; set; }
    [Required]
    public string FSType { get; set; }
    [Required]
    public string TypeDescription { get; set; }
    [Required]
    public string Code { get; set; }
    [Required]
    public string ShaftGroundingCode { get; set; }

  }
}
