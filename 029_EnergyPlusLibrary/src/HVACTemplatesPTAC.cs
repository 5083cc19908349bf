/*
 * Converts two EnergyPlus zone templates, HVACTemplate:Zone:PTAC and HVACTemplate:Zone:PTHP,
 * between typed public fields and fixed-length string arrays that are read from and written to
 * text streams. Each class sets defaults in its constructor. writeout turns the fields into an
 * outputdata array, with matching field labels in outputdescription, and hands both to
 * basicwriteout. readin takes an array from basicreadin and parses it back into the fields.
 * Numeric fields pass through doubledecision in both directions, and choice fields are kept as
 * small integer codes matched to keyword strings. Within a class, index i of outputdata,
 * outputdescription and inputdata always refers to the same field.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
	{
	/// <summary>
	/// Holds one PTAC zone template. Its 26 fields, in declaration order, map one-to-one onto
	/// indices 0 to 25 of the three arrays, so adding or moving a field means changing the
	/// constructor, setoutput, setinput and the array sizes together.
	/// </summary>
	public class EPTemplateZonePTAC
		{
		public string zonename;
		public string templatethermostatname;
		public double coolingsypplyairflowrate;
		public double heatingsuplyairflowrate;
		public double noloadsupplyairflowrate;
		public double supplyairsizingfactor;
		/// <summary>
		/// Integer code that setoutput and setinput translate as 0 empty, 1 Flow/Person, 2
		/// Flow/Zone, 3 Flow/Area, 4 Sum, 5 Maximum; a new keyword needs a branch in both methods
		/// with the same number.
		/// </summary>
		public int outdoorairmethod;
		public double outdoorairflowrateperperson;
		public double outdoorairflowrateperarea;
		public double outdoorairflowrateperzone;
		public string availabilityschedule;
		public string supplyfanschedule;
		/// <summary>
		/// Code table: 0 empty, 1 DrawThrough, 2 BlowThrough.
		/// </summary>
		public int supplyfanplacement;
		public double totalefficiency;
		public double deltapressure;
		public double motorefficiency;
		/// <summary>
		/// Code table: 0 empty, 1 SingleSpeedDX; no other cooling coil keyword is recognised.
		/// </summary>
		public int coolingcoiltype;
		public string coolingcoilschedule;
		public double coolingcoilcap;
		public double coolingcoilshr;
		public double coolingcoilcop;
		/// <summary>
		/// Code table: 0 empty, 1 Electric, 2 Gas, 3 HotWater.
		/// </summary>
		public int heatingcoiltype;
		public string heatingcoilschedule;
		public double heatingcoilcap;
		public double gasheatingefficiency;
		public double gasheaterparasiticload;

		/// <summary>
		/// Public and sized for 26 fields. setoutput fills every slot, except that a code field
		/// holding a value outside its table leaves that slot as it was: null on a fresh object, or
		/// the text from an earlier call.
		/// </summary>
		public String[] outputdata = new String[26];
		public String[] outputdescription = new String[26];
		/// <summary>
		/// readin replaces this array with the one basicreadin returns, so its length afterwards
		/// comes from that call, not from this initializer.
		/// </summary>
		public String[] inputdata = new String[26];

		private string objecttype = "HVACTemplate:Zone:PTAC";

		/// <summary>
		/// Numeric fields without a fixed default start at -1000.0 or -999.0. They only reach the
		/// file through doubledecision.stringoutput, so what is written for them is decided there.
		/// Code fields start at 1, the first non-empty keyword in each table.
		/// </summary>
		public EPTemplateZonePTAC()
			{
			zonename = "";
			templatethermostatname = "";
			coolingsypplyairflowrate = -1000.0;
			heatingsuplyairflowrate = -1000.0;
			noloadsupplyairflowrate = -999.0;
			supplyairsizingfactor = -999.0;
			outdoorairmethod = 1;
			outdoorairflowrateperperson = 0.00944;
			outdoorairflowrateperarea = 0.0;
			outdoorairflowrateperzone = 0.0;
			availabilityschedule = "";
			supplyfanschedule = "";
			supplyfanplacement = 1;
			totalefficiency = 0.7;
			deltapressure = 75.0;
			motorefficiency = 0.9;
			coolingcoiltype = 1;
			coolingcoilschedule = "";
			coolingcoilcap = -1000.0;
			coolingcoilshr = -1000.0;
			coolingcoilcop = 3.0;
			heatingcoiltype = 1;
			heatingcoilschedule = "";
			heatingcoilcap = -1000.0;
			gasheatingefficiency = 0.8;
			gasheaterparasiticload = 0.0;
			}
		/// <summary>
		/// Rebuilds both output arrays from the current field values. writeout calls it immediately
		/// before writing, so changes made to fields after construction or readin are always picked
		/// up. The labels are reassigned on every call but never change.
		/// </summary>
		private void setoutput()
			{
			outputdescription[0] = "Zone Name";
			outputdescription[1] = "Template Thermostat Name";
			outputdescription[2] = "Cooling Supply Air Flow Rate";
			outputdescription[3] = "Heating Supply Air Flow Rate";
			outputdescription[4] = "No Load Supply Air Flow Rate";
			outputdescription[5] = "Supply Air Sizing Factor";
			outputdescription[6] = "Outdoor Air Method";
			outputdescription[7] = "Outdoor Air Flow Rate Per Person";
			outputdescription[8] = "Outdoor Air Flow rate per Zone Floor Area";
			outputdescription[9] = "Outdoor Air Flow Rate per Zone";
			outputdescription[10] = "System Availability Schedule Name";
			outputdescription[11] = "Supply Fan Operating Mode Schedule Name";
			outputdescription[12] = "Supply Fan Placement";
			outputdescription[13] = "Supply Fan Total Efficiency";
			outputdescription[14] = "Supply Fan Delta Pressure";
			outputdescription[15] = "Supply Fan Motor Efficiency";
			outputdescription[16] = "Cooling Coil Type";
			outputdescription[17] = "Cooling Coil Availability Schedule Name";
			outputdescription[18] = "Cooling Coil Rated Capacity";
			outputdescription[19] = "Cooling Coil Rated Sensible Heat Ratio";
			outputdescription[20] = "Cooling Coil Rated COP";
			outputdescription[21] = "Heating Coil Type";
			outputdescription[22] = "Heating Coil Availability Schedule Name";
			outputdescription[23] = "Heating Coil Capacity";
			outputdescription[24] = "Gas Heating Coil Efficiency";
			outputdescription[25] = "GasHeating Coil Parasitic Electric Load";

			// One converter instance serves every numeric field below. Text fields are assigned
			// directly without conversion, so a null schedule name becomes a null entry in
			// outputdata.
			doubledecision doubledecisionobject = new doubledecision();

			outputdata[0] = zonename;
			outputdata[1] = templatethermostatname;
			outputdata[2] = doubledecisionobject.stringoutput(coolingsypplyairflowrate);
			outputdata[3] = doubledecisionobject.stringoutput(heatingsuplyairflowrate);
			outputdata[4] = doubledecisionobject.stringoutput(noloadsupplyairflowrate);
			outputdata[5] = doubledecisionobject.stringoutput(supplyairsizingfactor);
			// The keyword chains here must stay the exact inverse of those in setinput. For
			// example, outdoorairmethod 3 is written as Flow/Area and read back as 3. A code of 6
			// or -1 matches no branch, and outputdata[6] keeps its old value.
			if (outdoorairmethod == 0)
				{
				outputdata[6] = "";
				}
			else if (outdoorairmethod == 1)
				{
				outputdata[6] = "Flow/Person";
				}
			else if (outdoorairmethod == 2)
				{
				outputdata[6] = "Flow/Zone";
				}
			else if (outdoorairmethod == 3)
				{
				outputdata[6] = "Flow/Area";
				}
			else if (outdoorairmethod == 4)
				{
				outputdata[6] = "Sum";
				}
			else if (outdoorairmethod == 5)
				{
				outputdata[6] = "Maximum";
				}
			outputdata[7] = doubledecisionobject.stringoutput(outdoorairflowrateperperson);
			outputdata[8] = doubledecisionobject.stringoutput(outdoorairflowrateperarea);
			outputdata[9] = doubledecisionobject.stringoutput(outdoorairflowrateperzone);
			outputdata[10] = availabilityschedule;
			outputdata[11] = supplyfanschedule;
			if (supplyfanplacement == 0)
				{
				outputdata[12] = "";
				}
			else if (supplyfanplacement == 1)
				{
				outputdata[12] = "DrawThrough";
				}
			else if (supplyfanplacement == 2)
				{
				outputdata[12] = "BlowThrough";
				}
			outputdata[13] = doubledecisionobject.stringoutput(totalefficiency);
			outputdata[14] = doubledecisionobject.stringoutput(deltapressure);
			outputdata[15] = doubledecisionobject.stringoutput(motorefficiency);
			// Only code 1 produces a keyword. If coolingcoiltype is 2, outputdata[16] keeps
			// whatever it held before.
			if (coolingcoiltype == 0)
				{
				outputdata[16] = "";
				}
			else if (coolingcoiltype == 1)
				{
				outputdata[16] = "SingleSpeedDX";
				}
			outputdata[17] = coolingcoilschedule;
			outputdata[18] = doubledecisionobject.stringoutput(coolingcoilcap);
			outputdata[19] = doubledecisionobject.stringoutput(coolingcoilshr);
			outputdata[20] = doubledecisionobject.stringoutput(coolingcoilcop);
			if (heatingcoiltype == 0)
				{
				outputdata[21] = "";
				}
			else if (heatingcoiltype == 1)
				{
				outputdata[21] = "Electric";
				}
			else if (heatingcoiltype == 2)
				{
				outputdata[21] = "Gas";
				}
			else if (heatingcoiltype == 3)
				{
				outputdata[21] = "HotWater";
				}
			outputdata[22] = heatingcoilschedule;
			outputdata[23] = doubledecisionobject.stringoutput(heatingcoilcap);
			outputdata[24] = doubledecisionobject.stringoutput(gasheatingefficiency);
			outputdata[25] = doubledecisionobject.stringoutput(gasheaterparasiticload);
			}
		/// <summary>
		/// Inverse of setoutput: each index is parsed back into the field that setoutput reads it
		/// from. It indexes up to 25, so inputdata must hold at least 26 entries or an
		/// IndexOutOfRangeException is thrown part-way through, leaving the earlier fields already
		/// overwritten.
		/// </summary>
		private void setinput()
			{
			doubledecision doubledecisionobject = new doubledecision();

			// Text fields take the entry as is, including null or surrounding spaces.
			zonename = inputdata[0];
			templatethermostatname = inputdata[1];
			coolingsypplyairflowrate = doubledecisionobject.doubleoutput(inputdata[2]);
			heatingsuplyairflowrate = doubledecisionobject.doubleoutput(inputdata[3]);
			noloadsupplyairflowrate = doubledecisionobject.doubleoutput(inputdata[4]);
			supplyairsizingfactor = doubledecisionobject.doubleoutput(inputdata[5]);
			// Keyword tests use C# string equality, which is ordinal and case-sensitive. A null
			// entry, flow/person, or Flow/Person with a trailing space matches no branch, and
			// outdoorairmethod keeps its previous value, for example the constructor default of 1.
			if (inputdata[6] == "")
				{
				outdoorairmethod = 0;
				}
			else if (inputdata[6] == "Flow/Person")
				{
				outdoorairmethod = 1;
				}
			else if (inputdata[6] == "Flow/Zone")
				{
				outdoorairmethod = 2;
				}
			else if (inputdata[6] == "Flow/Area")
				{
				outdoorairmethod = 3;
				}
			else if (inputdata[6] == "Sum")
				{
				outdoorairmethod = 4;
				}
			else if (inputdata[6] == "Maximum")
				{
				outdoorairmethod = 5;
				}
			outdoorairflowrateperperson = doubledecisionobject.doubleoutput(inputdata[7]);
			outdoorairflowrateperarea = doubledecisionobject.doubleoutput(inputdata[8]);
			outdoorairflowrateperzone = doubledecisionobject.doubleoutput(inputdata[9]);
			availabilityschedule = inputdata[10];
			supplyfanschedule = inputdata[11];
			if (inputdata[12] == "")
				{
				supplyfanplacement = 0;
				}
			else if (inputdata[12] == "DrawThrough")
				{
				supplyfanplacement = 1;
				}
			else if (inputdata[12] == "BlowThrough")
				{
				supplyfanplacement = 2;
				}
			totalefficiency = doubledecisionobject.doubleoutput(inputdata[13]);
			deltapressure = doubledecisionobject.doubleoutput(inputdata[14]);
			motorefficiency = doubledecisionobject.doubleoutput(inputdata[15]);
			if (inputdata[16] == "")
				{
				coolingcoiltype = 0;
				}
			else if (inputdata[16] == "SingleSpeedDX")
				{
				coolingcoiltype = 1;
				}
			coolingcoilschedule = inputdata[17];
			coolingcoilcap = doubledecisionobject.doubleoutput(inputdata[18]);
			coolingcoilshr = doubledecisionobject.doubleoutput(inputdata[19]);
			coolingcoilcop = doubledecisionobject.doubleoutput(inputdata[20]);
			// HotWater is accepted here, unlike the PTHP supplemental coil. Any other text leaves
			// heatingcoiltype unchanged.
			if (inputdata[21] == "")
				{
				heatingcoiltype = 0;
				}
			else if (inputdata[21] == "Electric")
				{
				heatingcoiltype = 1;
				}
			else if (inputdata[21] == "Gas")
				{
				heatingcoiltype = 2;
				}
			else if (inputdata[21] == "HotWater")
				{
				heatingcoiltype = 3;
				}
			heatingcoilschedule = inputdata[22];
			heatingcoilcap = doubledecisionobject.doubleoutput(inputdata[23]);
			gasheatingefficiency = doubledecisionobject.doubleoutput(inputdata[24]);
			gasheaterparasiticload = doubledecisionobject.doubleoutput(inputdata[25]);
			}
		/// <summary>
		/// Expects an open writer. Calls setoutput first, because outputdata would otherwise still
		/// hold values from a previous write or nulls. It then passes objecttype with both arrays
		/// to basicwriteout, which decides the layout on the stream.
		/// </summary>
		public void writeout(StreamWriter sw)
			{
			setoutput();
			basicwriteout basicwriteoutobject = new basicwriteout();
			basicwriteoutobject.write(sw, objecttype, 25, outputdata, outputdescription);
			return;
			}
		/// <summary>
		/// Asks basicreadin for 26 values from the current position in sr and only then parses
		/// them. The read replaces inputdata before setinput runs, so the fields reflect this
		/// object's text rather than any earlier read.
		/// </summary>
		public void readin(StreamReader sr)
			{
			basicreadin basicreadinobject = new basicreadin();
			inputdata = basicreadinobject.read(sr, 26);
			setinput();
			}
		}

	/// <summary>
	/// Follows the same scheme as EPTemplateZonePTAC with 36 indices. Indices 0 to 20 hold the same
	/// fields and code tables as the PTAC layout, while 21 to 35 cover the heat pump heating coil,
	/// its defrost settings and a supplemental heating coil. Its arrays are private, so they are
	/// only filled through readin and setoutput.
	/// </summary>
	public class EPTemplateZonePTHP
		{
		public string zonename;
		public string templatethermostatname;
		public double coolingsupplyairflowrate;
		public double heatingsupplyairflowrate;
		public double noloadsupplyairflowrate;
		public double supplyairsizingfactor;
		public int outdoorairmethod;
		public double outdoorairflowrateperperson;
		public double outdoorairflowrateperarea;
		public double outdoorairflowrateperzone;
		public string availabilityschedule;
		public string supplyfanschedule;
		public int supplyfanplacement;
		public double totalefficiency;
		public double deltapressure;
		public double motorefficiency;
		public int coolingcoiltype;
		public string coolingcoilschedule;
		public double coolingcoilcap;
		public double coolingcoilshr;
		public double coolingcoilcop;
		/// <summary>
		/// Code table: 0 empty, 1 SingleSpeedDXHeatPump.
		/// </summary>
		public int hpheatingcoiltype;
		public string hpheatingcoilschedule;
		public double hpcapacity;
		public double hpcop;
		public double hpminoadb;
		public double hpmaxoadb;
		/// <summary>
		/// Code table: 0 empty, 1 ReverseCycle, 2 Resistive; it is independent of hpdefrostcontrol.
		/// </summary>
		public int hpdefroststrategy;
		/// <summary>
		/// Code table: 0 empty, 1 Timed, 2 OnDemand.
		/// </summary>
		public int hpdefrostcontrol;
		public double hpdefrosttimefraction;
		/// <summary>
		/// Code table: 0 empty, 1 Electric, 2 Gas. Unlike the PTAC heating coil, there is no code
		/// 3.
		/// </summary>
		public int supheatingcoiltype;
		public string supavailschedule;
		public double supcapacity;
		public double supmaxoadb;
		public double supgasheateff;
		public double supgasparasiticload;

		private string objecttype = "HVACTemplate:Zone:PTHP";
		/// <summary>
		/// Private, so callers can't inspect or preload these arrays the way they can on
		/// EPTemplateZonePTAC.
		/// </summary>
		private string[] outputdescription = new String[36];
		private string[] outputdata = new String[36];
		private string[] inputdata = new String[36];

		/// <summary>
		/// Shares the PTAC defaults for the first 21 fields. The heat pump and supplemental fields
		/// get their own values, again using -1000.0 for capacities that doubledecision renders.
		/// </summary>
		public EPTemplateZonePTHP()
			{
			zonename = "";
			templatethermostatname = "";
			coolingsupplyairflowrate = -1000.0;
			heatingsupplyairflowrate = -1000.0;
			noloadsupplyairflowrate = -999.0;
			supplyairsizingfactor = -999.0;
			outdoorairmethod = 1;
			outdoorairflowrateperperson = 0.00944;
			outdoorairflowrateperarea = 0.0;
			outdoorairflowrateperzone = 0.0;
			availabilityschedule = "";
			supplyfanschedule = "";
			supplyfanplacement = 1;
			totalefficiency = 0.7;
			deltapressure = 75.0;
			motorefficiency = 0.9;
			coolingcoiltype = 1;
			coolingcoilschedule = "";
			coolingcoilcap = -1000.0;
			coolingcoilshr = -1000.0;
			coolingcoilcop = 3.0;
			hpheatingcoiltype = 1;
			hpheatingcoilschedule = "";
			hpcapacity = -1000.0;
			hpcop = 2.75;
			hpminoadb = -8.0;
			hpmaxoadb = 5.0;
			hpdefroststrategy = 1;
			hpdefrostcontrol = 1;
			hpdefrosttimefraction = 0.058333;
			supheatingcoiltype = 1;
			supavailschedule = "";
			supcapacity = -1000.0;
			supmaxoadb = 21.0;
			supgasheateff = 0.8;
			supgasparasiticload = 0.0;
			}
		/// <summary>
		/// Writes indices 0 to 20 exactly as the PTAC version does, then the heat pump, defrost and
		/// supplemental fields. Every code field keeps its old slot contents when its value is
		/// outside its table.
		/// </summary>
		private void setoutput()
			{
			outputdescription[0] = "Zone Name";
			outputdescription[1] = "Template Thermostat Name";
			outputdescription[2] = "Cooling Supply Air Flow Rate";
			outputdescription[3] = "Heating Supply Air Flow Rate";
			outputdescription[4] = "No Load Supply Air Flow Rate";
			outputdescription[5] = "Supply Air Sizing Factor";
			outputdescription[6] = "Outdoor Air Method";
			outputdescription[7] = "Outdoor Air Flow rate per Person";
			outputdescription[8] = "Outdoor Air Flow Rate per Zone Floor Area";
			outputdescription[9] = "Outdoor Air Flow Rate per Zone";
			outputdescription[10] = "System Availability Schedule Name";
			outputdescription[11] = "Supply Fan Operating Mode Schedule Name";
			outputdescription[12] = "Supply Fan Placement";
			outputdescription[13] = "Supply Fan Total Efficiency";
			outputdescription[14] = "Supply Fan Delta Pressure";
			outputdescription[15] = "Supply Fan Motor Efficiency";
			outputdescription[16] = "Cooling Coil Type";
			outputdescription[17] = "Cooling Coil Availability Schedule Name";
			outputdescription[18] = "Cooling Coil Rated Capacity";
			outputdescription[19] = "Cooling Coil Rated Sensible Heat Ratio";
			outputdescription[20] = "Cooling Coil Rated COP";
			outputdescription[21] = "Heat Pump Heating Coil Type";
			outputdescription[22] = "Heat Pump Heating Coil Availability Schedule Name";
			outputdescription[23] = "Heat Pump Heating Coil Rated Capacity";
			outputdescription[24] = "Heat Pump Heating Coil Rated COP";
			outputdescription[25] = "Heat Pump Heating Minimum OUtdoor Dry-Bulb Temperature";
			outputdescription[26] = "Heat Pump Heating Maximum Outdoor Dry-Bulb Temperature";
			outputdescription[27] = "Heat Pump Defrost Strategy";
			outputdescription[28] = "Heat Pump Defrost Control";
			outputdescription[29] = "Heat Pump Defrost Time Period Fraction";
			outputdescription[30] = "Supplemental Heating Coil Type";
			outputdescription[31] = "Supplemental Heating Coil Availability Schedule Name";
			outputdescription[32] = "Supplemental Heating Coil Capacity";
			outputdescription[33] = "Supplemental Heating Coil Maximum  Outdoor Dry-Bulb Temperature";
			outputdescription[34] = "Supplemental Gas Heating Coil Efficiency";
			outputdescription[35] = "Supplemental Gas Heating Coil Parasitic Electric Load";

			doubledecision doubledecisionobject = new doubledecision();

			outputdata[0] = zonename;
			outputdata[1] = templatethermostatname;
			outputdata[2] = doubledecisionobject.stringoutput(coolingsupplyairflowrate);
			outputdata[3] = doubledecisionobject.stringoutput(heatingsupplyairflowrate);
			outputdata[4] = doubledecisionobject.stringoutput(noloadsupplyairflowrate);
			outputdata[5] = doubledecisionobject.stringoutput(supplyairsizingfactor);
			if (outdoorairmethod == 0)
				{
				outputdata[6] = "";
				}
			else if (outdoorairmethod == 1)
				{
				outputdata[6] = "Flow/Person";
				}
			else if (outdoorairmethod == 2)
				{
				outputdata[6] = "Flow/Zone";
				}
			else if (outdoorairmethod == 3)
				{
				outputdata[6] = "Flow/Area";
				}
			else if (outdoorairmethod == 4)
				{
				outputdata[6] = "Sum";
				}
			else if (outdoorairmethod == 5)
				{
				outputdata[6] = "Maximum";
				}
			outputdata[7] = doubledecisionobject.stringoutput(outdoorairflowrateperperson);
			outputdata[8] = doubledecisionobject.stringoutput(outdoorairflowrateperarea);
			outputdata[9] = doubledecisionobject.stringoutput(outdoorairflowrateperzone);
			outputdata[10] = availabilityschedule;
			outputdata[11] = supplyfanschedule;
			if (supplyfanplacement == 0)
				{
				outputdata[12] = "";
				}
			else if (supplyfanplacement == 1)
				{
				outputdata[12] = "DrawThrough";
				}
			else if (supplyfanplacement == 2)
				{
				outputdata[12] = "BlowThrough";
				}
			outputdata[13] = doubledecisionobject.stringoutput(totalefficiency);
			outputdata[14] = doubledecisionobject.stringoutput(deltapressure);
			outputdata[15] = doubledecisionobject.stringoutput(motorefficiency);
			if (coolingcoiltype == 0)
				{
				outputdata[16] = "";
				}
			else if (coolingcoiltype == 1)
				{
				outputdata[16] = "SingleSpeedDX";
				}
			outputdata[17] = coolingcoilschedule;
			outputdata[18] = doubledecisionobject.stringoutput(coolingcoilcap);
			outputdata[19] = doubledecisionobject.stringoutput(coolingcoilshr);
			outputdata[20] = doubledecisionobject.stringoutput(coolingcoilcop);
			if (hpheatingcoiltype == 0)
				{
				outputdata[21] = "";
				}
			else if (hpheatingcoiltype == 1)
				{
				outputdata[21] = "SingleSpeedDXHeatPump";
				}
			outputdata[22] = hpheatingcoilschedule;
			outputdata[23] = doubledecisionobject.stringoutput(hpcapacity);
			outputdata[24] = doubledecisionobject.stringoutput(hpcop);
			outputdata[25] = doubledecisionobject.stringoutput(hpminoadb);
			outputdata[26] = doubledecisionobject.stringoutput(hpmaxoadb);
			// The defrost strategy and defrost control are separate codes written to the adjacent
			// indices 27 and 28. Setting one never changes the other.
			if (hpdefroststrategy == 0)
				{
				outputdata[27] = "";
				}
			else if (hpdefroststrategy == 1)
				{
				outputdata[27] = "ReverseCycle";
				}
			else if (hpdefroststrategy == 2)
				{
				outputdata[27] = "Resistive";
				}
			if (hpdefrostcontrol == 0)
				{
				outputdata[28] = "";
				}
			else if (hpdefrostcontrol == 1)
				{
				outputdata[28] = "Timed";
				}
			else if (hpdefrostcontrol == 2)
				{
				outputdata[28] = "OnDemand";
				}
			outputdata[29] = doubledecisionobject.stringoutput(hpdefrosttimefraction);
			// The table stops at Gas. A code of 3, which the PTAC class writes as HotWater, leaves
			// outputdata[30] unchanged here.
			if (supheatingcoiltype == 0)
				{
				outputdata[30] = "";
				}
			else if (supheatingcoiltype == 1)
				{
				outputdata[30] = "Electric";
				}
			else if (supheatingcoiltype == 2)
				{
				outputdata[30] = "Gas";
				}
			outputdata[31] = supavailschedule;
			outputdata[32] = doubledecisionobject.stringoutput(supcapacity);
			outputdata[33] = doubledecisionobject.stringoutput(supmaxoadb);
			outputdata[34] = doubledecisionobject.stringoutput(supgasheateff);
			outputdata[35] = doubledecisionobject.stringoutput(supgasparasiticload);
			}
		/// <summary>
		/// Mirrors setoutput index by index up to 35, so inputdata must hold at least 36 entries.
		/// As in the PTAC class, an unmatched or differently cased keyword leaves the corresponding
		/// code field at its previous value.
		/// </summary>
		private void setinput()
			{
			doubledecision doubledecisionobject = new doubledecision();

			zonename = inputdata[0];
			templatethermostatname = inputdata[1];
			coolingsupplyairflowrate = doubledecisionobject.doubleoutput(inputdata[2]);
			heatingsupplyairflowrate = doubledecisionobject.doubleoutput(inputdata[3]);
			noloadsupplyairflowrate = doubledecisionobject.doubleoutput(inputdata[4]);
			supplyairsizingfactor = doubledecisionobject.doubleoutput(inputdata[5]);
			if (inputdata[6] == "")
				{
				outdoorairmethod = 0;
				}
			else if (inputdata[6] == "Flow/Person")
				{
				outdoorairmethod = 1;
				}
			else if (inputdata[6] == "Flow/Zone")
				{
				outdoorairmethod = 2;
				}
			else if (inputdata[6] == "Flow/Area")
				{
				outdoorairmethod = 3;
				}
			else if (inputdata[6] == "Sum")
				{
				outdoorairmethod = 4;
				}
			else if (inputdata[6] == "Maximum")
				{
				outdoorairmethod = 5;
				}
			outdoorairflowrateperperson = doubledecisionobject.doubleoutput(inputdata[7]);
			outdoorairflowrateperarea = doubledecisionobject.doubleoutput(inputdata[8]);
			outdoorairflowrateperzone = doubledecisionobject.doubleoutput(inputdata[9]);
			availabilityschedule = inputdata[10];
			supplyfanschedule = inputdata[11];
			if (inputdata[12] == "")
				{
				supplyfanplacement = 0;
				}
			else if (inputdata[12] == "DrawThrough")
				{
				supplyfanplacement = 1;
				}
			else if (inputdata[12] == "BlowThrough")
				{
				supplyfanplacement = 2;
				}
			totalefficiency = doubledecisionobject.doubleoutput(inputdata[13]);
			deltapressure = doubledecisionobject.doubleoutput(inputdata[14]);
			motorefficiency = doubledecisionobject.doubleoutput(inputdata[15]);
			if (inputdata[16] == "")
				{
				coolingcoiltype = 0;
				}
			else if (inputdata[16] == "SingleSpeedDX")
				{
				coolingcoiltype = 1;
				}
			coolingcoilschedule = inputdata[17];
			coolingcoilcap = doubledecisionobject.doubleoutput(inputdata[18]);
			coolingcoilshr = doubledecisionobject.doubleoutput(inputdata[19]);
			coolingcoilcop = doubledecisionobject.doubleoutput(inputdata[20]);
			if (inputdata[21] == "")
				{
				hpheatingcoiltype = 0;
				}
			else if (inputdata[21] == "SingleSpeedDXHeatPump")
				{
				hpheatingcoiltype = 1;
				}
			hpheatingcoilschedule = inputdata[22];
			hpcapacity = doubledecisionobject.doubleoutput(inputdata[23]);
			hpcop = doubledecisionobject.doubleoutput(inputdata[24]);
			hpminoadb = doubledecisionobject.doubleoutput(inputdata[25]);
			hpmaxoadb = doubledecisionobject.doubleoutput(inputdata[26]);
			// ReverseCycle maps to 1 and Resistive to 2, matching setoutput. Lower-case
			// reversecycle matches nothing, and hpdefroststrategy is left as it was.
			if (inputdata[27] == "")
				{
				hpdefroststrategy = 0;
				}
			else if (inputdata[27] == "ReverseCycle")
				{
				hpdefroststrategy = 1;
				}
			else if (inputdata[27] == "Resistive")
				{
				hpdefroststrategy = 2;
				}
			if (inputdata[28] == "")
				{
				hpdefrostcontrol = 0;
				}
			else if (inputdata[28] == "Timed")
				{
				hpdefrostcontrol = 1;
				}
			else if (inputdata[28] == "OnDemand")
				{
				hpdefrostcontrol = 2;
				}
			hpdefrosttimefraction = doubledecisionobject.doubleoutput(inputdata[29]);
			// HotWater matches no branch here, so reading a value written by a PTAC heating coil
			// keeps supheatingcoiltype at its prior value.
			if (inputdata[30] == "")
				{
				supheatingcoiltype = 0;
				}
			else if (inputdata[30] == "Electric")
				{
				supheatingcoiltype = 1;
				}
			else if (inputdata[30] == "Gas")
				{
				supheatingcoiltype = 2;
				}
			supavailschedule = inputdata[31];
			supcapacity = doubledecisionobject.doubleoutput(inputdata[32]);
			supmaxoadb = doubledecisionobject.doubleoutput(inputdata[33]);
			supgasheateff = doubledecisionobject.doubleoutput(inputdata[34]);
			supgasparasiticload = doubledecisionobject.doubleoutput(inputdata[35]);
			}
		/// <summary>
		/// Same order as the PTAC writeout: setoutput must run first so that the private outputdata
		/// reflects the current fields before basicwriteout formats it with the PTHP objecttype.
		/// </summary>
		public void writeout(StreamWriter sw)
			{
			setoutput();
			basicwriteout basicwriteoutobject = new basicwriteout();
			basicwriteoutobject.write(sw, objecttype, 35, outputdata, outputdescription);
			return;
			}
		/// <summary>
		/// Requests 36 values from basicreadin, replaces the private inputdata with them, then
		/// parses them. A later writeout without field changes writes back the parsed values, not
		/// the raw read text.
		/// </summary>
		public void readin(StreamReader sr)
			{
			basicreadin basicreadinobject = new basicreadin();
			inputdata = basicreadinobject.read(sr, 36);
			setinput();
			}
		}
	}
