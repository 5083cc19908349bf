/*
 * Stores a rate-type code and a ratchet flag for one charge component.
 */
namespace EnergyPlusLibrary
{
	public class ChargeComponentType
	{
		public int ratetype;
		public bool ratchet;
	}
}
