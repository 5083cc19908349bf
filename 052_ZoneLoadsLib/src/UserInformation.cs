/*
 * Holds the owner, a date string, a project description and three five-entry title blocks for
 * loads, systems and plants.
 */
namespace ZoneLoadsLib
{
    public class UserInformation // StartClass UserInformation_Renamed
    {
        public string owner;
        public string date;
        public string projectdescription;
        public string[] loadstitleblock = new string[5];
        public string[] systemstitleblock = new string[5];
        public string[] plantstitleblock = new string[5];
    }
} // EndClass UserInformation_Renamed
