/*
 * Map type holding only a description, referenced by split category maps.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.Models.UnitData
{
  public class SplitMapType : DomainObject
  {
    public string Description { get; set; }
  }
}
