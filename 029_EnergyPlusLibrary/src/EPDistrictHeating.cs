/*
 * Plain data for a district heating source: its name, hot water inlet and outlet nodes, and
 * nominal capacity.
 */
namespace EnergyPlusLibrary
{
    public class EPDistrictHeating
    {
        public string name;
        public string hotwaterinletnode;
        public string hotwateroutletnode;
        public double nominalcapacity;
        
    }
}
