using Microsoft.EntityFrameworkCore;

namespace QUANOTO.Platform.Entity.CelUnitData
{
  /// <summary>
  ///   Database context for the CEL unit data. It maps no tables: the eCat business service
  ///   creates one with the service and reads nothing through it.
  /// </summary>
  public class CelDbContext : DbContext
  {
  }
}
