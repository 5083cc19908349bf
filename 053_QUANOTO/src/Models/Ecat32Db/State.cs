/*
 * State with an optional link to a Country through CountryId.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;
  using System.ComponentModel.DataAnnotations.Schema;

  public class State : DomainObject
  {
    public string ShortName { get; set; }
    public string Name { get; set; }
    public long? CountryId { get; set; }

    [ForeignKey("CountryId")]
    public virtual Country Country { get; set; }

    /// <summary>
    /// Computed and not a database column: ShortName "TX" and Name "Texas" give "TX - Texas".
    /// </summary>
    [NotMapped]
    public string LongName
    {
      get { return this.ShortName + " - " + this.Name; }
    }
  }
}
