/*
 * Holds a database file location, workgroup file location, user ID and password as settable
 * properties, filled one by one or through the four-argument constructor.
 */
namespace QUANOTO.Connection
{
    public class DataBaseInfo
    {
        public string DBNameLoc { get; set; }
        public string WGNameLoc { get; set; }
        public string UserID { get; set; }
        public string PWD { get; set; }

        public DataBaseInfo()
        {

        }

        public DataBaseInfo(string dbLocation, string wgLocation, string userId, string pass)
        {
            DBNameLoc = dbLocation;
            WGNameLoc = wgLocation;
            UserID = userId;
            PWD = pass;
        }
    }
}
