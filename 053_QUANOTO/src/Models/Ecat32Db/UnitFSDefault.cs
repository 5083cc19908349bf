/*
 * Default FS entry for a gen and FS type, with a title, a description, and int flags for new-unit
 * default and split availability.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;
  
  public class UnitFSDefault : DomainObject
  {
    public string Gen { get; set; }
    public string FsType { get; set; }
    public string Title { get; set; }
    public string FS { get; set; }
    public string DetailedDesc { get; set; }
    public int IsNewUnitDefault { get; set; }
    public int IsAvailableForSplits { get; set; }
  }
}
