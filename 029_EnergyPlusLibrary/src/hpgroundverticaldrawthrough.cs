/*
 * Subclass that calls the base setupnomenclature unchanged and declares its own hvacunitaryhp
 * field.
 */
namespace EnergyPlusLibrary
{
    public class hpgroundverticaldrawthrough:dxhpdrawthrough
    {
        public void setupnomenclature2(string mixedairnode, string returnairnode, string demandinlet, string demandoutlet, string oainletnode, string oasystemname, string oasystemtype)
        {
            this.setupnomenclature(mixedairnode,returnairnode,demandinlet,demandoutlet,oainletnode,oasystemname,oasystemtype);
        }
        /// <summary>
        /// This field hides the inherited one. setupnomenclature configures the base
        /// heatpumpchoice, not this EPwatertoairhp instance.
        /// </summary>
        public EPwatertoairhp hvacunitaryhp=new EPwatertoairhp();
    }
}
