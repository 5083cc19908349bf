/*
 * Country with short and long names, stored as a DomainObject.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;
  public class Country : DomainObject
  {
    public string ShortName { get; set; }
    public string LongName { get; set; }
  }
}
