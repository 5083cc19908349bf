/*
 * Groups one ratchet with its monthly offset and multiplier variables, and settariffname copies
 * one tariff name into all three.
 */
namespace EnergyPlusLibrary
{
	public class DemandRatchet
	{

		public EPutilitycostratchet ratchet = new EPutilitycostratchet();
		public EPUtilitycostvariable monthlyoffset = new EPUtilitycostvariable();
		public EPUtilitycostvariable monthlymultiplier = new EPUtilitycostvariable();

		public void settariffname(string tname)
		{
			ratchet.tariffname = tname;
			monthlyoffset.tariffname = tname;
			monthlymultiplier.tariffname = tname;
		}
	}
}
