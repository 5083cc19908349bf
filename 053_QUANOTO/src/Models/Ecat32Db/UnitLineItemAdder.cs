/*
 * Priced adder line item for a unit, matched by FS type, gen and condition string. It links to its
 * UnitLineItemAdderType through AdderTypeId.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;
  using System;
  using System.ComponentModel.DataAnnotations.Schema;

  public class UnitLineItemAdder : DomainObject
  {
    public long AdderTypeId { get; set; }
    public string FsType { get; set; }
    public string Gen { get; set; }
    public string ConditionString { get; set; }
    public string PartNbr { get; set; }
    public string MfgPartNbr { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// IsPerUnit and IsUnique are stored as int flags rather than bool.
    /// </summary>
    public int IsPerUnit { get; set; }
    public int IsUnique { get; set; }
    public decimal ListPrice { get; set; }

    [ForeignKey("AdderTypeId")]
    public virtual UnitLineItemAdderType AdderType { get; set; }
  }

  /// <summary>
  /// Named category that adders reference through AdderTypeId.
  /// </summary>
  public class UnitLineItemAdderType : DomainObject
  {
    public String Name { get; set; }
    public String Description { get; set; }
  }
}
