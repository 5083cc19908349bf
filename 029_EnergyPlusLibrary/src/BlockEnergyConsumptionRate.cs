/*
 * Holds the stepped-cost charge objects for one rate component: an annual set and four seasonal
 * sets, each with up to three entries. Flags say whether a set's second and third entries are in
 * use, and a simple2 charge follows the sets. settariffname stamps one tariff name on every entry
 * that exists. EPTotalTariff.writealltariff reads the flags to pick which entries to write.
 */
namespace EnergyPlusLibrary
{
	public class BlockEnergyConsumptionRate
	{

		/// <summary>
		/// Slot 0 of each set gates the whole set in writealltariff. Slots 1 and 2 are written only
		/// when that set's "2" or "3" flag is true, so those slots must be filled whenever their
		/// flag is set.
		/// </summary>
		public EPutilitycostblockcharge[] blockelectric = new EPutilitycostblockcharge[3];
		public EPutilitycostblockcharge[] summerblockelectric = new EPutilitycostblockcharge[3];
		public EPutilitycostblockcharge[] winterblockelectric = new EPutilitycostblockcharge[3];
		public EPutilitycostblockcharge[] springblockelectric = new EPutilitycostblockcharge[3];
		public EPutilitycostblockcharge[] autumnblockelectric = new EPutilitycostblockcharge[3];
		public string[] blockvariablenames = new string[2];
		public string[] summerblockvariablenames = new string[2];
		public string[] winterblockvariablenames = new string[2];
		public string[] springblockvariablenames = new string[2];
		public string[] autumnblockvariablenames = new string[2];
		/// <summary>
		/// annual2 and annual3 pair with blockelectric[1] and [2]; each seasonal pair works the
		/// same way for its own array.
		/// </summary>
		public bool annual2;
		public bool annual3;
		public bool summer2;
		public bool summer3;
		public bool winter2;
		public bool winter3;
		public bool spring2;
		public bool spring3;
		public bool autumn2;
		public bool autumn3;
		public EPutilitycostsimplecharge simple2 = new EPutilitycostsimplecharge();

		public void settariffname(string tname)
		{
			for (int i = 0; i < 3; i++)
			{
				// Unfilled slots stay null, so each slot is checked before its name is set.
				if (blockelectric[i] != null)
				{
					blockelectric[i].tariffname = tname;
				}
				if (summerblockelectric[i] != null)
				{
					summerblockelectric[i].tariffname = tname;
				}
				if (winterblockelectric[i] != null)
				{
					winterblockelectric[i].tariffname = tname;
				}
				if (springblockelectric[i] != null)
				{
					springblockelectric[i].tariffname = tname;
				}
				if (autumnblockelectric[i] != null)
				{
					autumnblockelectric[i].tariffname = tname;
				}
			}
			// simple2 is created with the object, so it gets the name with no null check.
			simple2.tariffname = tname;
		}

	}
}
