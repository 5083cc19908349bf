/*
 * Pairs up to five simple charges with five monthly variables by index, plus a trailing simple2
 * charge. settariffname names each non-null entry in both arrays and simple2.
 */
namespace EnergyPlusLibrary
{
	public class VariableEnergyConsumptionRate
	{

		public EPutilitycostsimplecharge[] variableelectric = new EPutilitycostsimplecharge[5];
		/// <summary>
		/// writealltariff writes monthlycharges[j] right after each filled variableelectric[j], so
		/// matching indices must be filled together.
		/// </summary>
		public EPUtilitycostvariable[] monthlycharges = new EPUtilitycostvariable[5];
		public EPutilitycostsimplecharge simple2 = new EPutilitycostsimplecharge();

		public void settariffname(string tname)
		{
			for (int i = 0; i < 5; i++)
			{
				if (variableelectric[i] != null)
				{
					variableelectric[i].tariffname = tname;
				}
				if (monthlycharges[i] != null)
				{
					monthlycharges[i].tariffname = tname;
				}
			}
			simple2.tariffname = tname;
		}
	}
}
