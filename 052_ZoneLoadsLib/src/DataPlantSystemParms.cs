/*
 * Counts a plant's systems, chillers and boilers, and keeps one multiplier per system slot, each
 * starting at 1.
 */
namespace ZoneLoadsLib
{
    public class DataPlantSystemParms
    {

        public int nSystems;
        public int nChillers;
        public int nBoilers;
        public bool HasThermalStorage;
        public int[] Multiplier = new int[50];


        public DataPlantSystemParms()
        {
            var mmax = new MAXSystemsClass();
            nSystems = 0;
            nChillers = 0;
            nBoilers = 0;
            HasThermalStorage = false;
            // The loop bound comes from MAXSystemsClass and must not exceed the 50-element
            // Multiplier array, or the loop throws.
            for (int i = 0; i < mmax.nmaxsystems; i++)
            {
                Multiplier[i] = 1;
            }

        }
    }

}
