/*
 * Holds up to 25 simple charges plus a trailing simple2 charge. settariffname names every filled
 * slot and simple2, and skips null slots.
 */
namespace EnergyPlusLibrary
{
	public class SimpleEnergyConsumptionRate
	{

		public EPutilitycostsimplecharge[] simpleelectric = new EPutilitycostsimplecharge[25];
		public EPutilitycostsimplecharge simple2 = new EPutilitycostsimplecharge();
		public int nsimple;

		public void settariffname(string tname)
		{
			for (int i = 0; i < 25; i++)
			{
				if (simpleelectric[i] != null)
				{
					simpleelectric[i].tariffname = tname;
				}
			}
			simple2.tariffname = tname;
		}
	}
}
