/*
 * Bundles a name with its own part-load table, direct-expansion values, weather data and SST data
 * objects, created per instance; the constructors only set the name.
 */
namespace ZoneLoadsLib
{
    public class DataSysDirectX
    {
        public DataSysDirectX()
        {
            SystemName = "";
        }

        public DataSysDirectX(ref string newname)
        {
            SystemName = newname;
        }
        public string SystemName;
        public DataSysDXPLRtables DXPLRatios = new DataSysDXPLRtables();
        public DataSysDirectExpan DirectX = new DataSysDirectExpan();
        public WeatherDatas Weather = new WeatherDatas();
        public SSTDatas SSTData = new SSTDatas();
    }
}
