/*
 * Plain holder for a water heating coil's names, nodes, capacity, flow and design temperatures. It
 * has public fields only and no output method.
 */
namespace EnergyPlusLibrary
{
	//Coil:Heating:Water - Used to store the reheat coil that gets water
	public class EPcoilheatingwater
	{
		public string name;
		public string availsched;
		public double Utimesarea;
		public double maxwaterflow;
		public string waterinletnode;
		public string wateroutletnode;
		public string airinletnode;
		public string airoutletnode;
		public int performanceinputmethod;
		public double nominalcapacity;
		public double designinletwatertemp;
		public double designinletairtemp;
		public double designoutletwatertemp;
		public double designoutletairtemp;
	}
}
