/*
 * Sets up the demand-charge entries of the current tariff. Each method replaces one element of
 * alltariff[thistotaltariff].simpledemand.simpleelectric with a new EPutilitycostsimplecharge,
 * copies the tariff name from that tariff's rp, fixes a season code and a source-variable code,
 * sets categoryvariable 1 and a zero cost per unit, then picks the charge variable name from
 * rp.ratetype. The slots written here run from 1 to 22, grouped as annual (season 0, slots 1–4),
 * summer (season 3, slots 5–9), winter (season 1, slots 10–14), spring (season 2, slots 15–19) and
 * autumn (season 4, slots 20–22). In every group the source-variable code follows the charge name:
 * 1 goes with Total, 3 with Peak, 7 with OffPeak, 9 with MidPeak and 5 with Shoulder. All methods
 * read the shared thistotaltariff index and that tariff's rp, so both must point at the intended
 * tariff before any of them runs. Each method writes only its own slot, so they can be called in
 * any order.
 */
using System.Windows.Forms;
using ZedGraph;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
	public partial class Form55 : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills slot 1 with the annual peak entry: season 0 and sourcevariable 3, the same source
		/// code that the Peak slots 6, 11, 16 and 21 use. The array needs at least two elements for
		/// index 1 to exist.
		/// </summary>
		private void setupsimpledemand1p()
		{
			// The slot gets a brand-new object rather than an edit of the old one, so any cost or
			// name set earlier in slot 1 is lost. The tariff entry, its simpledemand and the
			// simpleelectric array must already exist, or this line throws.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			// The name is copied once, when the method runs. A later change to rp.tariffname is
			// not picked up until the method runs again.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].season = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].categoryvariable = 1;
			// The cost starts at zero. No method in this group sets a rate.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].sourcevariable = 3;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// ratetype picks the fuel word: 0 gives the plain name, 1 inserts Gas, 2 inserts Fuel
			// and 3 inserts Water. Any other value matches no case, so chargevariablename keeps
			// whatever default the new object was built with.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].chargevariablename = "AnnualPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].chargevariablename = "AnnualPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].chargevariablename = "AnnualPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[1].chargevariablename = "AnnualPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 2 with the annual off-peak entry: season 0 and sourcevariable 7. Code 7 also
		/// goes with the OffPeak names in slots 7, 12, 17 and 22. The array must hold at least
		/// three elements.
		/// </summary>
		private void setupsimpledemand2()
		{
			// Building a new object here means any caller still holding the previous slot-2 object
			// will not see the values set below.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].sourcevariable = 7;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].season = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].costperunit = 0;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the slot is named "AnnualOffPeakWaterDemandCharges". With ratetype 0
			// it is "AnnualOffPeakDemandCharges", with no fuel word in it.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].chargevariablename = "AnnualOffPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].chargevariablename = "AnnualOffPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].chargevariablename = "AnnualOffPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[2].chargevariablename = "AnnualOffPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 3 with the annual mid-peak entry: season 0 and sourcevariable 9. Code 9 goes
		/// with every MidPeak name, as in slots 8, 13 and 18.
		/// </summary>
		private void setupsimpledemand3()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// The source code is set before the season here, unlike the summer and later methods,
			// but each assignment targets a different field, so the order has no effect.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].sourcevariable = 9;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].season = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].costperunit = 0;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 1 the name becomes "AnnualMidPeakGasDemandCharges". Values outside 0–3
			// fall through and no name is assigned.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].chargevariablename = "AnnualMidPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].chargevariablename = "AnnualMidPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].chargevariablename = "AnnualMidPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[3].chargevariablename = "AnnualMidPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 4 with the annual shoulder entry: season 0 and sourcevariable 5. This is the
		/// last of the season-0 slots, and code 5 goes with the Shoulder names in slots 9, 14 and
		/// 19.
		/// </summary>
		private void setupsimpledemand4()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// Shoulder entries use 5 in every season group, so changing this value alone would set
			// the annual slot apart from the seasonal ones.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].sourcevariable = 5;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].season = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].costperunit = 0;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 2 the name becomes "AnnualShoulderFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].chargevariablename = "AnnualShoulderDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].chargevariablename = "AnnualShoulderGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].chargevariablename = "AnnualShoulderFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[4].chargevariablename = "AnnualShoulderWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 5 and starts the summer group (season 3) with its total entry, sourcevariable
		/// 1. The winter, spring and autumn total entries (slots 10, 15 and 20) use the same source
		/// code under their own season. The array must have at least six elements.
		/// </summary>
		private void setupsimpledemandsummer1()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// Season 3 is shared by slots 5 through 9. It is the only field besides the name that
			// tells these entries apart from the annual slots with the same source code.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].season = 3;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].sourcevariable = 1;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 0 the name becomes "SummerTotalDemandCharges". With ratetype 1 it
			// becomes "SummerTotalGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].chargevariablename = "SummerTotalDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].chargevariablename = "SummerTotalGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].chargevariablename = "SummerTotalFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[5].chargevariablename = "SummerTotalWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 6 with the summer peak entry: season 3, sourcevariable 3. For example, with
		/// rp.ratetype 2 the slot ends up with season 3, source 3, categoryvariable 1, cost 0 and
		/// name "SummerPeakFuelDemandCharges".
		/// </summary>
		private void setupsimpledemandsummer1p()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].season = 3;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].sourcevariable = 3;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// ratetype is read again on each call. If it changes between calls, different slots
			// can end up named for different fuels.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].chargevariablename = "SummerPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].chargevariablename = "SummerPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].chargevariablename = "SummerPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[6].chargevariablename = "SummerPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 7 with the summer off-peak entry: season 3, sourcevariable 7. It needs an
		/// array of at least eight elements.
		/// </summary>
		private void setupsipmledemandsummer2()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].season = 3;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].sourcevariable = 7;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the name becomes "SummerOffPeakWaterDemandCharges". An unmatched
			// value leaves the slot with only the fields set above.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].chargevariablename = "SummerOffPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].chargevariablename = "SummerOffPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].chargevariablename = "SummerOffPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[7].chargevariablename = "SummerOffPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 8 with the summer mid-peak entry: season 3, sourcevariable 9.
		/// </summary>
		private void setupsipmledemandsummer3()
		{
			// Replacing the element also resets fields this method does not set, to whatever a
			// fresh EPutilitycostsimplecharge holds.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].season = 3;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].sourcevariable = 9;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 0 the name becomes "SummerMidPeakDemandCharges". With ratetype 2 it
			// becomes "SummerMidPeakFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].chargevariablename = "SummerMidPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].chargevariablename = "SummerMidPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].chargevariablename = "SummerMidPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[8].chargevariablename = "SummerMidPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 9, the last summer slot, with the shoulder entry: season 3, sourcevariable 5.
		/// The array must have at least ten elements.
		/// </summary>
		private void setupsipmledemandsummer4()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].season = 3;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].sourcevariable = 5;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 1 the name becomes "SummerShoulderGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].chargevariablename = "SummerShoulderDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].chargevariablename = "SummerShoulderGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].chargevariablename = "SummerShoulderFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[9].chargevariablename = "SummerShoulderWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 10 and starts the winter group with its total entry: season 1, sourcevariable
		/// 1. The winter slots run from 10 to 14 in the same Total, Peak, OffPeak, MidPeak,
		/// Shoulder order as summer.
		/// </summary>
		private void setupsipmledemandwinter1()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// Season 1 belongs to the winter slots. Summer uses 3, spring 2 and autumn 4, so the
			// codes do not follow the order of the slot groups.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].season = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].sourcevariable = 1;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 2 the name becomes "WinterTotalFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].chargevariablename = "WinterTotalDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].chargevariablename = "WinterTotalGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].chargevariablename = "WinterTotalFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[10].chargevariablename = "WinterTotalWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 11 with the winter peak entry: season 1, sourcevariable 3.
		/// </summary>
		private void setupsipmledemandwinter1p()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].season = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].sourcevariable = 3;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the name becomes "WinterPeakWaterDemandCharges". With ratetype 0 it
			// becomes "WinterPeakDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].chargevariablename = "WinterPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].chargevariablename = "WinterPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].chargevariablename = "WinterPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[11].chargevariablename = "WinterPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 12 with the winter off-peak entry: season 1, sourcevariable 7. It needs an
		/// array of at least thirteen elements.
		/// </summary>
		private void setupsipmledemandwinter2()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].season = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].sourcevariable = 7;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 1 the name becomes "WinterOffPeakGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].chargevariablename = "WinterOffPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].chargevariablename = "WinterOffPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].chargevariablename = "WinterOffPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[12].chargevariablename = "WinterOffPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 13 with the winter mid-peak entry: season 1, sourcevariable 9.
		/// </summary>
		private void setupsipmledemandwinter3()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].season = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].sourcevariable = 9;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 0 the name becomes "WinterMidPeakDemandCharges". A ratetype above 3
			// leaves it unset.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].chargevariablename = "WinterMidPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].chargevariablename = "WinterMidPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].chargevariablename = "WinterMidPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[13].chargevariablename = "WinterMidPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 14, the last winter slot, with the shoulder entry: season 1, sourcevariable
		/// 5.
		/// </summary>
		private void setupsipmledemandwinter4()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].season = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].sourcevariable = 5;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 2 the name becomes "WinterShoulderFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].chargevariablename = "WinterShoulderDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].chargevariablename = "WinterShoulderGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].chargevariablename = "WinterShoulderFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[14].chargevariablename = "WinterShoulderWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 15 and starts the spring group with its total entry: season 2, sourcevariable
		/// 1. The spring slots run from 15 to 19.
		/// </summary>
		private void setupsimpledemandspring1()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// Season 2 is shared by slots 15 through 19 only.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].season = 2;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].sourcevariable = 1;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the name becomes "SpringTotalWaterDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].chargevariablename = "SpringTotalDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].chargevariablename = "SpringTotalGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].chargevariablename = "SpringTotalFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[15].chargevariablename = "SpringTotalWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 16 with the spring peak entry: season 2, sourcevariable 3. It needs an array
		/// of at least seventeen elements.
		/// </summary>
		private void setupsimpledemandspring1p()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].season = 2;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].sourcevariable = 3;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 1 the name becomes "SpringPeakGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].chargevariablename = "SpringPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].chargevariablename = "SpringPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].chargevariablename = "SpringPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[16].chargevariablename = "SpringPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 17 with the spring off-peak entry: season 2, sourcevariable 7.
		/// </summary>
		private void setupsimpledemandspring2()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].season = 2;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].sourcevariable = 7;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 0 the name becomes "SpringOffPeakDemandCharges". With ratetype 2 it
			// becomes "SpringOffPeakFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].chargevariablename = "SpringOffPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].chargevariablename = "SpringOffPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].chargevariablename = "SpringOffPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[17].chargevariablename = "SpringOffPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 18 with the spring mid-peak entry: season 2, sourcevariable 9.
		/// </summary>
		private void setupsimpledemandspring3()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].season = 2;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].sourcevariable = 9;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the name becomes "SpringMidPeakWaterDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].chargevariablename = "SpringMidPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].chargevariablename = "SpringMidPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].chargevariablename = "SpringMidPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[18].chargevariablename = "SpringMidPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 19, the last spring slot, with the shoulder entry: season 2, sourcevariable
		/// 5. It needs an array of at least twenty elements.
		/// </summary>
		private void setupsimpledemandspring4()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].season = 2;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].sourcevariable = 5;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 1 the name becomes "SpringShoulderGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].chargevariablename = "SpringShoulderDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].chargevariablename = "SpringShoulderGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].chargevariablename = "SpringShoulderFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[19].chargevariablename = "SpringShoulderWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 20 and starts the autumn group with its total entry: season 4, sourcevariable
		/// 1. The autumn group written here holds only the Total, Peak and OffPeak entries, slots
		/// 20 to 22.
		/// </summary>
		private void setupsimpledemandautumn1()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			// Season 4 is used by slots 20 through 22.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].season = 4;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].sourcevariable = 1;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 2 the name becomes "AutumnTotalFuelDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].chargevariablename = "AutumnTotalDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].chargevariablename = "AutumnTotalGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].chargevariablename = "AutumnTotalFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[20].chargevariablename = "AutumnTotalWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 21 with the autumn peak entry: season 4, sourcevariable 3.
		/// </summary>
		private void setupsimpledemandautumn1p()
		{
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].season = 4;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].sourcevariable = 3;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 0 the name becomes "AutumnPeakDemandCharges". With ratetype 1 it
			// becomes "AutumnPeakGasDemandCharges".
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].chargevariablename = "AutumnPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].chargevariablename = "AutumnPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].chargevariablename = "AutumnPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[21].chargevariablename = "AutumnPeakWaterDemandCharges";
				break;
			}
		}

		/// <summary>
		/// Fills slot 22 with the autumn off-peak entry: season 4, sourcevariable 7. This is the
		/// highest index written here, so the simpleelectric array must have at least 23 elements
		/// before this runs.
		/// </summary>
		private void setupsimpledemandautumn2()
		{
			// As in the other methods, the old slot-22 object is replaced outright, so earlier
			// settings in this slot do not survive a call.
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22] = new global::EnergyPlusLibrary.EPutilitycostsimplecharge();
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].tariffname = this.alltariff[this.thistotaltariff].rp.tariffname;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].season = 4;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].categoryvariable = 1;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].costperunit = 0;
			this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].sourcevariable = 7;
			int ratetype = this.alltariff[this.thistotaltariff].rp.ratetype;
			// With ratetype 3 the name becomes "AutumnOffPeakWaterDemandCharges". Any value other
			// than 0–3 leaves the name as the new object's default.
			switch (ratetype)
			{
			case 0:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].chargevariablename = "AutumnOffPeakDemandCharges";
				break;
			case 1:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].chargevariablename = "AutumnOffPeakGasDemandCharges";
				break;
			case 2:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].chargevariablename = "AutumnOffPeakFuelDemandCharges";
				break;
			case 3:
				this.alltariff[this.thistotaltariff].simpledemand.simpleelectric[22].chargevariablename = "AutumnOffPeakWaterDemandCharges";
				break;
			}
		}
	}
}
