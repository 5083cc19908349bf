/*
 * Version record with a decimal version number, a price version string and a date for each.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using System;
  using QUANOTO.DataAccess.Models;

  public class Version : DomainObject
  {
    public decimal VersionNbr { get; set; }
    public DateTime UpdateDate { get; set; }
    public string PriceVersionNbr { get; set; }
    public DateTime PriceVersionDate { get; set; }
  }
}
