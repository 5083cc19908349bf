/*
 * Pairs two name strings with a StringBuilder that accumulates table text.
 */
using System.Text;

namespace ZoneLoadsLib
{
    public class DataSysDXPLRtables
    {
        public System.Text.StringBuilder dxplrinfo = new System.Text.StringBuilder();
        public string SystemName;
        public string dxplrname;
    }
}
