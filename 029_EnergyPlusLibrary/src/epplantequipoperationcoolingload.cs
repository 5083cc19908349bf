/*
 * A named cooling load scheme with ten parallel slots, each holding a load range and its equipment
 * list name.
 */
namespace EnergyPlusLibrary
{
    public class EPplantequipoperationcoolingload
    {
        public string name;

        public double[] loadrangelowerlimit = new double[10];
        public double[] loadrangeupperlimit = new double[10];
        public string[] prioritycontrolequiplistname = new string[10];

    }
}
