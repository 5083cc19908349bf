/*
 * A named heating load scheme with ten parallel slots, each holding a lower limit, an upper limit
 * and an equipment list name.
 */
namespace EnergyPlusLibrary
{
    public class EPPlantequipoperationheatingload
    {
        public string name;
       
       
        public double[] lowerlimit = new double[10];
        public double[] upperlimit = new double[10];
        public string[] equiplistname = new string[10];
       
    }
}
