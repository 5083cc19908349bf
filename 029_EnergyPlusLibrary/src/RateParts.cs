/*
 * Records which parts a tariff uses: a fuel code, a type code for each charge, and flags for
 * recurring charges, usage charges, schedules and a demand ratchet. EPTotalTariff reads these
 * fields to decide what to summarize and write. The helper methods turn input strings into codes.
 * They also scan a compact schedule's period values (1 to 4) to work out which seasons or
 * time-of-use periods it uses.
 */
namespace EnergyPlusLibrary
{
	public class RateParts
	{
		public int ratetype;
		public string tariffname;
		public int consumptionratetype;
		public int demandratetype;
		public int taxratetype;
		public int servicechargetype;
		public int adjustmenttype;
		public int surchargetype;
		public bool demandratchet;
		public string minvarname;
		public string monthvarname;
		/// <summary>
		/// recurringcharges [0] is monthly and [1] is minimum. usagecharges [0] to [5] are
		/// consumption, demand, service, adjustment, surcharge and taxes. schedules [0] to [2] are
		/// time-of-use, season and month.
		/// </summary>
		public bool[] recurringcharges = new bool[2];
		public bool[] usagecharges = new bool[6];
		public bool[] schedules = new bool[3];

		/// <summary>
		/// Exact match only; an unknown string returns 0, the Electric code.
		/// </summary>
		public int fuelchoice(string input)
		{
			int endchoice = 0;
			if (input == "Electric")
			{
				endchoice = 0;
			}
			else if (input == "Gas")
			{
				endchoice = 1;
			}
			else if (input == "Oil")
			{
				endchoice = 2;
			}
			else if (input == "Water")
			{
				endchoice = 3;
			}
			return endchoice;
		}

		/// <summary>
		/// "None" returns 3, which writealltariff treats as writing nothing. An unknown string
		/// returns 0, the Simple code.
		/// </summary>
		public int usagechoice(string input)
		{
			int endchoice = 0;
			if (input == "None")
			{
				endchoice = 3;
			}
			else if (input == "Simple")
			{
				endchoice = 0;
			}
			else if (input == "Varying")
			{
				endchoice = 1;
			}
			else if (input == "SteppedCost")
			{
				endchoice = 2;
			}
			return endchoice;
		}

		/// <summary>
		/// Visits every time value of every day in every date range, using ndates, ndays and
		/// nlimits as bounds. Value 1 sets result[2], 2 sets [3], 3 sets [1] and 4 sets [4]. [0]
		/// stays true only if none of these appear. Example: values 1 and 3 give {false, true,
		/// true, false, false}. Other values are ignored.
		/// </summary>
		public bool[] checkseasonal(EPcompactschedule seasonschedule)
		{
			bool[] schedulecharges = new bool[4];
			schedulecharges[0] = false;
			schedulecharges[1] = false;
			schedulecharges[2] = false;
			schedulecharges[3] = false;

			bool[] seasonalities = new bool[5];
			seasonalities[0] = true;
			seasonalities[1] = false;
			seasonalities[2] = false;
			seasonalities[3] = false;
			seasonalities[4] = false;

			for (int i = 0; i < seasonschedule.ndates; i++)
			{
				for (int j = 0; j < seasonschedule.datedata[i].ndays; j++)
				{
					for (int k = 0; k < seasonschedule.datedata[i].dayinfo[j].nlimits; k++)
					{
						if (seasonschedule.datedata[i].dayinfo[j].times[k].value == 1)
						{
							schedulecharges[0] = true;
						}
						if (seasonschedule.datedata[i].dayinfo[j].times[k].value == 2)
						{
							schedulecharges[1] = true;
						}
						if (seasonschedule.datedata[i].dayinfo[j].times[k].value == 3)
						{
							schedulecharges[2] = true;
						}
						if (seasonschedule.datedata[i].dayinfo[j].times[k].value == 4)
						{
							schedulecharges[3] = true;
						}
					}
				}
			}

			if (schedulecharges[0])
			{
				seasonalities[2] = true;
			}
			if (schedulecharges[1])
			{
				seasonalities[3] = true;
			}
			if (schedulecharges[2])
			{
				seasonalities[1] = true;
			}
			if (schedulecharges[3])
			{
				seasonalities[4] = true;
			}
			if ((seasonalities[1]) || (seasonalities[2]) || (seasonalities[3]) || (seasonalities[4]))
			{
				seasonalities[0] = false;
			}

			return seasonalities;
		}

		/// <summary>
		/// Scans the schedule the same way as checkseasonal. Value 2 sets result[3], 3 sets [1] and
		/// 4 sets [2]. result[0] starts true and stays true, so value 1 adds nothing. Example:
		/// values 2 and 3 give {true, true, false, true}.
		/// </summary>
		public bool[] checktimeofuse(EPcompactschedule timeofuseschedule)
		{
			bool[] monthlycharges = new bool[4];
			bool[] monthlytable = new bool[4];

			monthlytable[0] = true;
			monthlytable[1] = false;
			monthlytable[2] = false;
			monthlytable[3] = false;
			monthlycharges[0] = false;
			monthlycharges[1] = false;
			monthlycharges[2] = false;
			monthlycharges[3] = false;

			for (int i = 0; i < timeofuseschedule.ndates; i++)
			{
				for (int j = 0; j < timeofuseschedule.datedata[i].ndays; j++)
				{
					for (int k = 0; k < timeofuseschedule.datedata[i].dayinfo[j].nlimits; k++)
					{
						if (timeofuseschedule.datedata[i].dayinfo[j].times[k].value == 1)
						{
							monthlycharges[0] = true;
						}
						if (timeofuseschedule.datedata[i].dayinfo[j].times[k].value == 2)
						{
							monthlycharges[1] = true;
						}
						if (timeofuseschedule.datedata[i].dayinfo[j].times[k].value == 3)
						{
							monthlycharges[2] = true;
						}
						if (timeofuseschedule.datedata[i].dayinfo[j].times[k].value == 4)
						{
							monthlycharges[3] = true;
						}
					}
				}
			}

			if (monthlycharges[0])
			{
				monthlytable[0] = true;
			}
			if (monthlycharges[1])
			{
				monthlytable[3] = true;
			}
			if (monthlycharges[2])
			{
				monthlytable[1] = true;
			}
			if (monthlycharges[3])
			{
				monthlytable[2] = true;
			}
			return monthlytable;
		}
	}
}
