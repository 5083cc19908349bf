/*
 * Holds a design supply air flow rate, plus per-zone flow rates and attachment flags with 100
 * slots each.
 */
namespace EnergyPlusLibrary
{
    public class supplyairio
    {
        public double designsupplyairflowrate;
        public double[] zonesupplyairflowrate = new double[100];
        public bool[] subsysattachedtozones = new bool[100];
    }
}
