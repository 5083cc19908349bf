/*
 * Holds a database location, a second location in WGNameLoc, a user ID and a password as settable
 * strings, filled by the four-argument constructor or one by one.
 */
using QUANOTO.Connection.DataBase;

namespace QUANOTO.Utility.Data
{
  public class DataBaseInfo
  {
    /// <summary>
    /// Leaves every property null until it is assigned.
    /// </summary>
    public DataBaseInfo()
    {

    }

    public DataBaseInfo(string DBLocation, string WGLocation,
      string UserID, string PWD)
    {
      DBNameLoc = DBLocation;
      WGNameLoc = WGLocation;
      this.UserID = UserID;
      this.PWD = PWD;
    }

    public string DBNameLoc { get; set; }
    public string WGNameLoc { get; set; }
    public string UserID { get; set; }
    public string PWD { get; set; }
  }
}
