/*
 * Named FS type with a description; the second constructor sets both, while the first leaves them
 * null.
 */
namespace QUANOTO.Models.Ecat32Db
{
  using QUANOTO.DataAccess.Models;

  public class UnitFSType : DomainObject
  {
    public string Name { get; set; }
    public string Description { get; set; }

    public UnitFSType()
    { }

    public UnitFSType(string name, string description)
    {
      Name = name;
      Description = description;
    }
  }
}
