/*
 * Plain record of two fractions, one for airflow and one for capacity.
 */
namespace ZoneLoadsLib
{
    public class SubSystemDatas
    {
        public double fractionalairflow;
        public double fractionalcapacity;
    }
}
