/*
 * Holds a zone name, seven load values and a per-square-foot flag. The two constructors differ
 * beyond the name: the named one zeroes all values and clears PerFootSq, while the default one
 * sets Value[0] to 2 and Value[4] to 1 with PerFootSq true.
 */
namespace ZoneLoadsLib
{
    public class DataZoneLoads
    {
        public DataZoneLoads(ref string newName)
        {
            ZoneName = newName;
            Value[0] = 0;
            Value[1] = 0;
            Value[2] = 0;
            Value[3] = 0;
            Value[4] = 0;
            Value[5] = 0;
            Value[6] = 0;
            PerFootSq = false;
        }
        public DataZoneLoads()
        {
            ZoneName = "";
            Value[0] = 2; // default heating
            Value[1] = 0;
            Value[2] = 0;
            Value[3] = 0;
            Value[4] = 1; // default cooling
            Value[5] = 0;
            Value[6] = 0;
            PerFootSq = true;
        }
        public string ZoneName;
        public bool PerFootSq;
        public double[] Value = new double[7];
    }
}
