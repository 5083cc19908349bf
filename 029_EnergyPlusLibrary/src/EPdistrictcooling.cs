/*
 * Plain data for a district cooling source: its name, chilled water inlet and outlet nodes, and
 * nominal capacity.
 */
namespace EnergyPlusLibrary
{
    public class EPdistrictcooling
    {
        public string name;
        public string chilledwaterinletnode;
        public string chilledwateroutletnode;
        public double nomcap;


        
    }
}
