/*
 * Holds one charge and its monthly variable, the pair EPTotalTariff writes for variable taxes, and
 * settariffname gives both one tariff name.
 */
namespace EnergyPlusLibrary
{
	public class singlevariableconsumptionrate
	{

		public EPutilitycostsimplecharge variableelectric = new EPutilitycostsimplecharge();
		public EPUtilitycostvariable monthlycharges = new EPUtilitycostvariable();

		public void settariffname(string tname)
		{
			variableelectric.tariffname = tname;
			monthlycharges.tariffname = tname;
		}
	}
}
