/*
 * Builds a whole utility tariff from a tariff object, a RateParts choice record (rp) and every
 * charge, variable and ratchet component. settariffnames copies rp.tariffname into all of them.
 * setoutputrateparts turns rp's codes and flags into 14 value/label pairs, and writeout writes
 * that summary. writealltariff writes the tariff and then only the components chosen by rp's type
 * codes and the tariff's flags, with a blank line after each. rp must be filled, and the component
 * arrays populated, before settariffnames and writealltariff run.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	public class EPTotalTariff
	{
		public EPUtilitycosttariff tariff = new EPUtilitycosttariff();
		public RateParts rp = new RateParts();

		/// <summary>
		/// Parallel arrays: outputrateparts[i] is the value and outputratedescription[i] its label,
		/// for indices 0 to 13.
		/// </summary>
		string[] outputrateparts = new string[14];
		string[] outputratedescription = new string[14];

		public EPutilitycostsimplecharge simpletaxes = new EPutilitycostsimplecharge();
		public EPUtilitycostvariable minimumvariable = new EPUtilitycostvariable();
		public EPUtilitycostvariable monthlyvariable = new EPUtilitycostvariable();
		public EPcompactschedule[] schedules = new EPcompactschedule[3];
		public SimpleEnergyConsumptionRate simpleconsumption = new SimpleEnergyConsumptionRate();
		public SimpleEnergyConsumptionRate simpledemand = new SimpleEnergyConsumptionRate();
		public VariableEnergyConsumptionRate variableconsumption = new VariableEnergyConsumptionRate();
		public VariableEnergyConsumptionRate variabledemand = new VariableEnergyConsumptionRate();
		/// <summary>
		/// Written by writealltariff only when rp.taxratetype is 1.
		/// </summary>
		public singlevariableconsumptionrate variabletaxes = new singlevariableconsumptionrate();
		public BlockEnergyConsumptionRate blockconsumption = new BlockEnergyConsumptionRate();
		public BlockEnergyConsumptionRate blockdemand = new BlockEnergyConsumptionRate();
		/// <summary>
		/// Of these six ratchets, writealltariff writes only demandratchet; settariffnames still
		/// names all six.
		/// </summary>
		public DemandRatchet consumptionratchet = new DemandRatchet();
		public DemandRatchet demandratchet = new DemandRatchet();
		public DemandRatchet servicechargesratchet = new DemandRatchet();
		public DemandRatchet adjustmentsratchet = new DemandRatchet();
		public DemandRatchet surchargeratchet = new DemandRatchet();
		public DemandRatchet taxratchet = new DemandRatchet();
		public ChargeComponentType consumptiontype = new ChargeComponentType();
		public ChargeComponentType demandtype = new ChargeComponentType();
		public ChargeComponentType taxestype = new ChargeComponentType();

		/// <summary>
		/// Run this after every component slot is filled. Slots that are still null are skipped and
		/// would not get the name if filled later.
		/// </summary>
		public void settariffnames()
		{
			tariff.name = rp.tariffname;
			minimumvariable.tariffname = rp.tariffname;
			monthlyvariable.tariffname = rp.tariffname;
			simpletaxes.tariffname = rp.tariffname;
			simpleconsumption.settariffname(rp.tariffname);
			simpledemand.settariffname(rp.tariffname);
			variableconsumption.settariffname(rp.tariffname);
			variabledemand.settariffname(rp.tariffname);
			variabletaxes.settariffname(rp.tariffname);
			blockconsumption.settariffname(rp.tariffname);
			blockdemand.settariffname(rp.tariffname);
			consumptionratchet.settariffname(rp.tariffname);
			demandratchet.settariffname(rp.tariffname);
			servicechargesratchet.settariffname(rp.tariffname);
			adjustmentsratchet.settariffname(rp.tariffname);
			surchargeratchet.settariffname(rp.tariffname);
			taxratchet.settariffname(rp.tariffname);
		}

		/// <summary>
		/// Rebuilds the whole summary from rp on each call, so the output always reflects rp's
		/// current state.
		/// </summary>
		public void setoutputrateparts()
		{
			outputrateparts[0] = rp.tariffname;
			outputratedescription[0] = "Tariff Name";

			// A ratetype outside 0 to 3 leaves slot 1 holding whatever the last call put there,
			// which is null on the first call.
			if (rp.ratetype == 0)
			{
				outputrateparts[1] = "Electric";
			}
			else if (rp.ratetype == 1)
			{
				outputrateparts[1] = "Gas";
			}
			else if (rp.ratetype == 2)
			{
				outputrateparts[1] = "Oil";
			}
			else if (rp.ratetype == 3)
			{
				outputrateparts[1] = "Water";
			}
			outputratedescription[1] = "Utility Type";

			// rp.recurringcharges[0] selects the monthly charge and [1] the minimum charge.
			// writealltariff instead checks tariff.variablemonthly and tariff.variableminimum, so
			// set both pairs of flags together.
			if(rp.recurringcharges[0])
			{
				outputrateparts[2] = monthlyvariable.name;
			}
			else
			{
				outputrateparts[2] = "None";
			}
			outputratedescription[2] = "MonthlyCharges";
			if (rp.recurringcharges[1])
			{
				outputrateparts[3] = minimumvariable.name;
			}
			else
			{
				outputrateparts[3] = "None";
			}
			outputratedescription[3] = "MinimumCharge";

			// rp.schedules index 0 is time-of-use, 1 is season and 2 is month.
			if (rp.schedules[0])
			{
				outputrateparts[4] = tariff.timeofuseperiodschedulename;
			}
			else
			{
				outputrateparts[4] = "None";
			}
			outputratedescription[4] = "TimeofUseSchedule";
			if (rp.schedules[1])
			{
				outputrateparts[5] = tariff.seasonschedulename;
			}
			else
			{
				outputrateparts[5] = "None";
			}
			outputratedescription[5] = "SeasonSchedule";
			if (rp.schedules[2])
			{
				outputrateparts[6] = tariff.monthschedulename;
			}
			else
			{
				outputrateparts[6] = "None";
			}
			outputratedescription[6] = "MonthlySchedule";

			// usagecharges indices 0 to 5 are consumption, demand, service, adjustment, surcharge
			// and taxes. Type codes 0, 1 and 2 print Simple, Varying and SteppedCost, the same
			// codes RateParts.usagechoice returns. Example: usagecharges[1] true with
			// demandratetype 2 gives "SteppedCost" in slot 8. A code of 3 while the flag is true
			// leaves the slot unchanged.
			if (rp.usagecharges[0])
			{
				if (rp.consumptionratetype == 0)
				{
					outputrateparts[7] = "Simple";
				}
				else if (rp.consumptionratetype == 1)
				{
					outputrateparts[7] = "Varying";
				}
				else if (rp.consumptionratetype == 2)
				{
					outputrateparts[7] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[7] = "None";
			}
			outputratedescription[7] = "UsageCharge";
			if (rp.usagecharges[1])
			{
				if (rp.demandratetype == 0)
				{
					outputrateparts[8] = "Simple";
				}
				else if (rp.demandratetype == 1)
				{
					outputrateparts[8] = "Varying";
				}
				else if (rp.demandratetype == 2)
				{
					outputrateparts[8] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[8] = "None";
			}
			outputratedescription[8] = "DemandCharge";
			if (rp.usagecharges[2])
			{
				if (rp.servicechargetype == 0)
				{
					outputrateparts[9] = "Simple";
				}
				else if (rp.servicechargetype == 1)
				{
					outputrateparts[9] = "Varying";
				}
				else if (rp.servicechargetype == 2)
				{
					outputrateparts[9] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[9] = "None";
			}
			outputratedescription[9] = "ServiceCharge";
			if (rp.usagecharges[3])
			{
				if (rp.adjustmenttype == 0)
				{
					outputrateparts[10] = "Simple";
				}
				else if (rp.adjustmenttype == 1)
				{
					outputrateparts[10] = "Varying";
				}
				else if (rp.adjustmenttype == 2)
				{
					outputrateparts[10] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[10] = "None";
			}
			outputratedescription[10] = "AdjustmentCharge";
			if (rp.usagecharges[4])
			{
				if (rp.surchargetype == 0)
				{
					outputrateparts[11] = "Simple";
				}
				else if (rp.surchargetype == 1)
				{
					outputrateparts[11] = "Varying";
				}
				else if (rp.surchargetype == 2)
				{
					outputrateparts[11] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[11] = "None";
			}
			outputratedescription[11] = "Surcharge";
			if (rp.usagecharges[5])
			{
				if (rp.taxratetype == 0)
				{
					outputrateparts[12] = "Simple";
				}
				else if (rp.taxratetype == 1)
				{
					outputrateparts[12] = "Varying";
				}
				else if (rp.taxratetype == 2)
				{
					outputrateparts[12] = "SteppedCost";
				}
			}
			else
			{
				outputrateparts[12] = "None";
			}
			outputratedescription[12] = "Taxes";
			if(rp.demandratchet)
			{
				outputrateparts[13] = "Yes";
			}
			else
			{
				outputrateparts[13] = "No";
			}
			outputratedescription[13] = "Ratchet";
		}

		/// <summary>
		/// The count 13 passed with 14-entry arrays follows the same pattern as the ratchet's 7
		/// with 8 entries.
		/// </summary>
		public void writeout(StreamWriter sw)
		{
			setoutputrateparts();
			basicwriteout basicwriteout = new basicwriteout();
			basicwriteout.write(sw, "TariffParts", 13, outputrateparts, outputratedescription);
		}

		/// <summary>
		/// Writes in a fixed order: tariff, minimum variable, monthly variable, consumption
		/// components, demand components, demand ratchet, then taxes. Type codes alone choose the
		/// layout here, and rp.usagecharges is not read. A code of 3 ("None") writes nothing for
		/// that part. Service, adjustment and surcharge components are not written by this method.
		/// </summary>
		public void writealltariff(StreamWriter sw)
		{
			tariff.writeout(sw);
			sw.WriteLine("");
			if (tariff.variableminimum)
			{
				minimumvariable.writeout(sw);
				sw.WriteLine("");
			}
			if (tariff.variablemonthly)
			{
				monthlyvariable.writeout(sw);
				sw.WriteLine("");
			}
			if (rp.consumptionratetype == 0)//solved for consumption rates
			{
				// All 25 slots are scanned and null ones skipped, so the simple charges can be
				// filled sparsely. simple2 is then written every time.
				for (int j = 0; j < 25; j++)
				{
					if (simpleconsumption.simpleelectric[j] != null)
					{
						simpleconsumption.simpleelectric[j].writeout(sw);
						sw.WriteLine("");
					}
				}
				simpleconsumption.simple2.writeout(sw);
				sw.WriteLine("");
			}
			else if (rp.consumptionratetype == 1)
			{
				// For each filled variableelectric[j], monthlycharges[j] is written straight after
				// it, so the two must be filled as a pair.
				for (int j = 0; j < 5; j++)
				{
					if (variableconsumption.variableelectric[j] != null)
					{
						variableconsumption.variableelectric[j].writeout(sw);
						sw.WriteLine("");
						variableconsumption.monthlycharges[j].writeout(sw);
						sw.WriteLine("");
					}
				}
				variableconsumption.simple2.writeout(sw);
				sw.WriteLine("");
			}
			else if (rp.consumptionratetype == 2)
			{
				// Sets are written in the order annual, summer, winter, spring, autumn, and each
				// is skipped unless its slot 0 exists. Example: summerblockelectric[0] filled with
				// summer2 true and summer3 false writes entries [0] and [1] only.
				if (blockconsumption.blockelectric[0] != null)
				{
					blockconsumption.blockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockconsumption.annual2)
					{
						blockconsumption.blockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockconsumption.annual3)
					{
						blockconsumption.blockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockconsumption.summerblockelectric[0] != null)
				{
					blockconsumption.summerblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockconsumption.summer2)
					{
						blockconsumption.summerblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockconsumption.summer3)
					{
						blockconsumption.summerblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockconsumption.winterblockelectric[0] != null)
				{
					blockconsumption.winterblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockconsumption.winter2)
					{
						blockconsumption.winterblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockconsumption.winter3)
					{
						blockconsumption.winterblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockconsumption.springblockelectric[0] != null)
				{
					blockconsumption.springblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockconsumption.spring2)
					{
						blockconsumption.springblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockconsumption.spring3)
					{
						blockconsumption.springblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockconsumption.autumnblockelectric[0] != null)
				{
					blockconsumption.autumnblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockconsumption.autumn2)
					{
						blockconsumption.autumnblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockconsumption.autumn3)
					{
						blockconsumption.autumnblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				blockconsumption.simple2.writeout(sw);
				sw.WriteLine("");
			}
			//solves for Demand rates
			if (rp.demandratetype == 0)
			{
				// Demand uses the same three layouts as consumption, chosen independently by
				// rp.demandratetype.
				for (int j = 0; j < 25; j++)
				{
					if (simpledemand.simpleelectric[j] != null)
					{
						simpledemand.simpleelectric[j].writeout(sw);
						sw.WriteLine("");
					}
				}
				simpledemand.simple2.writeout(sw);
				sw.WriteLine("");
			}
			else if (rp.demandratetype == 1)
			{
				for (int j = 0; j < 5; j++)
				{
					if (variabledemand.variableelectric[j] != null)
					{
						variabledemand.variableelectric[j].writeout(sw);
						sw.WriteLine("");
						variabledemand.monthlycharges[j].writeout(sw);
						sw.WriteLine("");
					}
				}
				variabledemand.simple2.writeout(sw);
				sw.WriteLine("");
			}
			else if (rp.demandratetype == 2)
			{
				if (blockdemand.blockelectric[0] != null)
				{
					blockdemand.blockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockdemand.annual2)
					{
						blockdemand.blockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockdemand.annual3)
					{
						blockdemand.blockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockdemand.summerblockelectric[0] != null)
				{
					blockdemand.summerblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockdemand.summer2)
					{
						blockdemand.summerblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockdemand.summer3)
					{
						blockdemand.summerblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockdemand.winterblockelectric[0] != null)
				{
					blockdemand.winterblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockdemand.winter2)
					{
						blockdemand.winterblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockdemand.winter3)
					{
						blockdemand.winterblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockdemand.springblockelectric[0] != null)
				{
					blockdemand.springblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockdemand.spring2)
					{
						blockdemand.springblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockdemand.spring3)
					{
						blockdemand.springblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				if (blockdemand.autumnblockelectric[0] != null)
				{
					blockdemand.autumnblockelectric[0].writeout(sw);
					sw.WriteLine("");
					if (blockdemand.autumn2)
					{
						blockdemand.autumnblockelectric[1].writeout(sw);
						sw.WriteLine("");
					}
					if (blockdemand.autumn3)
					{
						blockdemand.autumnblockelectric[2].writeout(sw);
						sw.WriteLine("");
					}
				}
				blockdemand.simple2.writeout(sw);
				sw.WriteLine("");
			}
			//solves for ratchets
			if (rp.demandratchet)
			{
				// The ratchet's own variablemultiplier and variableoffset flags also make its
				// setoutput print the variable names in place of numbers, so the named variables
				// are written right after it.
				demandratchet.ratchet.writeout(sw);
				sw.WriteLine("");
				if (demandratchet.ratchet.variablemultiplier)
				{
					demandratchet.monthlymultiplier.writeout(sw);
					sw.WriteLine("");
				}
				if (demandratchet.ratchet.variableoffset)
				{
					demandratchet.monthlyoffset.writeout(sw);
					sw.WriteLine("");
				}
			}
			//taxes
			if (rp.taxratetype == 0)
			{
				// Tax code 0 writes simpletaxes and code 1 writes the variabletaxes charge and its
				// monthly variable. Codes 2 and 3 write no tax object.
				simpletaxes.writeout(sw);
				sw.WriteLine("");
			}
			else if (rp.taxratetype == 1)
			{
				variabletaxes.variableelectric.writeout(sw);
				sw.WriteLine("");
				variabletaxes.monthlycharges.writeout(sw);
				sw.WriteLine("");
			}
		}
	}
}
