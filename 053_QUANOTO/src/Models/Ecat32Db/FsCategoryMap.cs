/*
 * Maps a gen and FS type pair to a category code under a map type.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;

  public class FsCategoryMap : DomainObject
  {
    public string Gen { get; set; }
    public string FSType { get; set; }
    public string CategoryCode { get; set; }
    public long MapTypeId { get; set; }

    public FsCategoryMap()
    {
    }

    /// <summary>
    /// Sets every field, including Id, which comes from DomainObject.
    /// </summary>
    public FsCategoryMap(long id, string gen, string fSType, string categoryCode, long mapTypeId)
    {
      Id = id;
      Gen = gen;
      FSType = fSType;
      CategoryCode = categoryCode;
      MapTypeId = mapTypeId;
    }
  }
}
