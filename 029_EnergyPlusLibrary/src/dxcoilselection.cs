/*
 * Holds one instance of each DX cooling coil type and writes the one chosen by coiltype. 0 writes
 * the single-speed coil, 1 the two-speed coil, and any other value writes nothing.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class dxcoilselection
    {
        /// <summary>
        /// This defaults to 0, so an untouched selector writes the single-speed coil.
        /// </summary>
        public int coiltype; //0 is single speed 1 is two speed
        public EPcoolingcoildxsinglespeed dxcoilonespeed = new EPcoolingcoildxsinglespeed();
        public EPcoolingcoilDXtwospeed dxcoiltwospeed = new EPcoolingcoilDXtwospeed();
        public EPcoolingcoilDXmultispeed dxcoilmultispeed = new EPcoolingcoilDXmultispeed();
        public epcoolingcoilwatertoairhpef dxcoilwatertoairhpef=new epcoolingcoilwatertoairhpef();
        public EPcoolingcoilwatertoairhppe dxcoilwatertoairhppe= new EPcoolingcoilwatertoairhppe();
        public void writeout(StreamWriter sw)
        {
            if(coiltype==0)
            {
                dxcoilonespeed.writeout(sw);
            }
            else if(coiltype==1)
            {
                dxcoiltwospeed.writeout(sw);
            }
        }
    }
}
