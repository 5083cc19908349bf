/*
 * Holds an electric and a gas heating coil and writes only the one chosen by heatertype. 0 writes
 * the electric coil, 1 the gas coil, and anything else writes nothing; the default of 0 selects
 * electric.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class heaterselection
    {
        public int heatertype; //0 is electric 1 is gasheater
        public EPcoilheatingelec elecheater=new EPcoilheatingelec();
        public EPcoilheatinggas gasheater=new EPcoilheatinggas();
        public void writeout(StreamWriter sw)
        {
            if(heatertype==0)
            {
                elecheater.writeout(sw);
            }
            else if(heatertype==1)
            {
                gasheater.writeout(sw);
            }
        }
    }
}
