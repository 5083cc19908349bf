/*
 * Holds a weather entry's short and full names, its dry-bulb maximum and minimum, and its wet-bulb
 * maximum.
 */
namespace ZoneLoadsLib
{
    public class WeatherDatas // StartClass WeatherDats
    {
        public string WeatherName;
        public string FullName;
        public double OutsideDryBulbMax;
        public double OutsideDryBulbMin;
        public double OutsideWetBulbMax;
    }
} // EndClass WeatherDatas
