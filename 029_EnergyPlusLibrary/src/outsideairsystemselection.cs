
/*
 * Holds one instance of each outdoor air system variant and an integer type code; no code here
 * reads that code to choose one.
 */
namespace EnergyPlusLibrary
{
    public class outsideairsystemselection
    {
        public int oasystemytpe;
        public outdoorairsystem mixingbox = new outdoorairsystem();
        public outdoorairsystempreheat mixingboxpreheat = new outdoorairsystempreheat();
        public outdoorairsystemheatrecovery mixingboxheatrecovery = new outdoorairsystemheatrecovery();
        public outdoorairsystemhrpreheat mixingboxhrandpreheat = new outdoorairsystemhrpreheat();
        
    }
}
