/*
 * Models a refrigeration compressor rack record and moves it between public fields and an indexed
 * list of text fields. Each writeout fills outputdata and outputdescription through setoutput and
 * passes them to basicwriteout; each readin fills inputdata from basicreadin and converts it
 * through setinput. The plain overloads handle 25 fields, and the overloads taking a version add a
 * 26th, the heat rejection zone, only when the version equals 7.0. Integer fields stand for named
 * choices and are translated by fixed tables that the output and input methods must keep in step.
 * One doubledecision instance is shared by every number conversion.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	public class refrigerationcompressorrack
	{
		// fields
		public String name;
		
		/// <summary>
		/// Code 0 writes an empty field, 1 writes Outdoors and 2 writes Zone; the constructor picks
		/// 1.
		/// </summary>
		public int heatrejectionlocation;
		
		public double designcop;
		public String copfoftempcurve;
		
		public double condenserfanpower;
		public String fanpowerfoftempcurve;
		
		/// <summary>
		/// Code 0 writes an empty field, 1 AirCooled, 2 EvaporativelyCooled and 3 WaterCooled; the
		/// default is 1.
		/// </summary>
		public int condensertype;
		
		public String watercooeldcondenserinletnodename;
		public String watercooledcondenseroutletnodename;
		/// <summary>
		/// Code 0 writes an empty field, 1 ConstantFlow and 2 VariableFlow; the default is 2.
		/// </summary>
		public int watercooledloopflowtype;
		public String watercooledcondenseroutlettempschedule;
		public double watercooledocndenserdesignflowrate;
		public double watercooledcondensermaxflowrate;
		public double watercooledcondensermaxwateroutlettemp;
		public double watercooledcondenserminimumwaterinlettemp;
		public String evapcondenseravailschedulename;
		public double evapcondensereffectiveness;
		public double evapcondenserairflowrate;
		public double basinheatercapacity;
		public double basinheatersetpointtemp;
		public double designevapcondenserwaterpumppower;
		public String evapwatersupplytankname;		
		public String condenserairinletnodename;		
		
		public String endusesubcategory;
		
		public String refrigerationcasename;
		public String heatrejectionzone;
		
		// object and variable strings
		String objecttype = "Refrigeration:CompressorRack";
		
		/// <summary>
		/// Sized 26 so the version 7.0 heat rejection zone fits at index 25; the unversioned paths
		/// use only indices 0 to 24.
		/// </summary>
		String[] outputdata = new String[26];
		String[] inputdata = new String[26];
		String[] outputdescription = new String[26];

		// class objects
		doubledecision dd = new doubledecision();
		
		/// <summary>
		/// Fields not set here keep the language defaults, null for strings and 0.0 for numbers, so
		/// both water-cooled flow rates start out written as empty fields. The evaporative
		/// condenser air flow rate starts at -999.0.
		/// </summary>
		public refrigerationcompressorrack()
		{
			heatrejectionlocation = 1;
			designcop = 2.0;
			condenserfanpower = 250.0;
	        condensertype = 1;		
			watercooledloopflowtype = 2;
			watercooledcondensermaxwateroutlettemp = 55.0;
			watercooledcondenserminimumwaterinlettemp = 10.0;
			evapcondensereffectiveness = 0.9;
			evapcondenserairflowrate = -999.0;
			basinheatercapacity = 200.0;
			basinheatersetpointtemp = 2.0;
			designevapcondenserwaterpumppower = 1000.0;			
		}

		/// <summary>
		/// The count passed is the last index, 24, so this overload never writes the heat rejection
		/// zone at index 25.
		/// </summary>
		public void writeout(StreamWriter sw)
		{
			setoutput();
			
			basicwriteout bo = new basicwriteout();
			bo.write(sw, objecttype, 24, outputdata, outputdescription);
		}
		
		/// <summary>
		/// The version is compared exactly with 7.0. Version 7.0 writes 26 fields (last index 25);
		/// any other value, such as 6.0, writes the same 25 fields as the plain overload.
		/// </summary>
		public void writeout(StreamWriter sw,double version)
		{
			int numdata = 24;
			if (version == 7.0)
			{
				numdata = 25;
			}
			setoutput(version);
			
			basicwriteout bo = new basicwriteout();
			bo.write(sw, objecttype, numdata, outputdata, outputdescription);
		}

		/// <summary>
		/// Here the count is the number of fields, 25, one more than the last index that writeout
		/// passes; heatrejectionzone keeps whatever it held.
		/// </summary>
		public void readin(StreamReader sr)
		{
			basicreadin br = new basicreadin();
			inputdata = br.read(sr, 25);
			setinput();
		}
		
		/// <summary>
		/// With version 7.0 this asks for 26 fields so that setinput(version) can read index 25;
		/// other versions behave like the plain readin.
		/// </summary>
		public void readin(StreamReader sr,double version)
		{
			int numdata = 25;
			if (version == 7.0)
			{
				numdata = 26;
			}
			basicreadin br = new basicreadin();
			inputdata = br.read(sr,numdata);
			setinput(version);
		}
				
		
		/// <summary>
		/// Fills indices 0 to 24 only. Each choice field goes through a lookup, names and curve
		/// references are copied as they are, and numbers go through dd.
		/// </summary>
		void setoutput()
		{
			outputdescription[0] = "Name";
			outputdescription[1] = "Heat Rejection Location";
			outputdescription[2] = "Design Compressor Rack COP";
			outputdescription[3] = "Compressor Rack COP Function of Temperature Curve Name";
			outputdescription[4] = "Design Condenser Fan Power";
			outputdescription[5] = "Condenser Fan Power Function of Temperature Curve Name";
			outputdescription[6] = "Condenser Type";
			outputdescription[7] = "Water-Cooled Condenser Inlet Node Name";
			outputdescription[8] = "Water-Cooled Condenser Outlet Node Name";
			outputdescription[9] = "Water-Cooled Loop Flow Type";
			outputdescription[10] = "Water-Cooled Condenser Outlet Temperature Schedule Name";
			outputdescription[11] = "Water-Cooled Condenser Design Flow Rate";
			outputdescription[12] = "Water-Cooled Condenser Maximum Flow Rate";
			outputdescription[13] = "Water-Cooled Condenser Maximum Water Outlet Temperature";
			outputdescription[14] = "Water-Cooled Condenser Minimum Water Inlet Temperature";
			outputdescription[15] = "Evaporative Condenser Availability Schedule Name";
			outputdescription[16] = "Evaporative Condenser Effectiveness";
			outputdescription[17] = "Evaporative Condenser air Flow Rate";
			outputdescription[18] = "Basin Heater Capacity";
			outputdescription[19] = "Basin Heater Setpoint Temperature";
			outputdescription[20] = "Design Evaporative Condenser Water Pump Power";
			outputdescription[21] = "Evaporative Water Supply Tank Name";
			outputdescription[22] = "Condenser Air Inlet Node Name";
			outputdescription[23] = "End-Use Subcategory";
			outputdescription[24] = "Refrigeration Case Name or Caselist Name";
			
			outputdata[0] = name;
			
			// A code outside 0 to 2 matches no branch, so outputdata[1] keeps its earlier content,
			// which is null on a first write.
			if (heatrejectionlocation == 0)
			{
				outputdata[1] = "";
			}
			else
			if (heatrejectionlocation == 1)
			{
				outputdata[1] = "Outdoors";
			}
			else
			if (heatrejectionlocation == 2)
			{
				outputdata[1] = "Zone";
			}
			
			// Design COP and fan power have no blank rule, so 0.0 goes through dd like any other
			// number.
			outputdata[2] = dd.stringoutput(designcop);
			
			outputdata[3] = copfoftempcurve;
			
			outputdata[4] = dd.stringoutput(condenserfanpower);
			
			outputdata[5] = fanpowerfoftempcurve;
			
			if (condensertype == 0)
			{
				outputdata[6] = "";
			}
			else
			if (condensertype == 1)
			{
				outputdata[6] = "AirCooled";
			}
			else
			if (condensertype == 2)
			{
				outputdata[6] = "EvaporativelyCooled";
			}
			else
			if (condensertype == 3)
			{
				outputdata[6] = "WaterCooled";
			}
			
			outputdata[7] = watercooeldcondenserinletnodename;
			
			outputdata[8] = watercooledcondenseroutletnodename;
			
			if (watercooledloopflowtype == 0)
			{
				outputdata[9] = "";
			}
			else
			if (watercooledloopflowtype == 1)
			{
				outputdata[9] = "ConstantFlow";
			}
			else
			if (watercooledloopflowtype == 2)
			{
				outputdata[9] = "VariableFlow";
			}
			
			outputdata[10] = watercooledcondenseroutlettempschedule;
			
			// A flow rate of exactly 0.0 is written as an empty field instead of going through dd.
			// A fresh object, which never sets these rates, therefore writes fields 11 and 12
			// blank.
			if (watercooledocndenserdesignflowrate == 0.0)
			{
				outputdata[11] = "";
			}
			else
			{
				outputdata[11] = dd.stringoutput(watercooledocndenserdesignflowrate);	
			}
			
			if (watercooledcondensermaxflowrate == 0.0)
			{
				outputdata[12] = "";
			}
			else
			{
				outputdata[12] = dd.stringoutput(watercooledcondensermaxflowrate);
			}
			
			outputdata[13] = dd.stringoutput(watercooledcondensermaxwateroutlettemp);
			
			outputdata[14] = dd.stringoutput(watercooledcondenserminimumwaterinlettemp);
			
			outputdata[15] = evapcondenseravailschedulename;
			
			outputdata[16] = dd.stringoutput(evapcondensereffectiveness);
			
			outputdata[17] = dd.stringoutput(evapcondenserairflowrate);
			
			outputdata[18] = dd.stringoutput(basinheatercapacity);
			
			outputdata[19] = dd.stringoutput(basinheatersetpointtemp);
			
			outputdata[20] = dd.stringoutput(designevapcondenserwaterpumppower);
			
			outputdata[21] = evapwatersupplytankname;
			
			outputdata[22] = condenserairinletnodename;	
			
			outputdata[23] = endusesubcategory;
			
			outputdata[24] = refrigerationcasename;
		}
		
		/// <summary>
		/// For 7.0 this repeats every step of setoutput and adds index 25. Any other version
		/// delegates to setoutput, leaving index 25 with whatever an earlier 7.0 call stored; the
		/// count of 24 then keeps that slot out of the output.
		/// </summary>
		void setoutput(double version)
		{			
			if (version == 7.0)
			{
				outputdescription[0] = "Name";
				outputdescription[1] = "Heat Rejection Location";
				outputdescription[2] = "Design Compressor Rack COP";
				outputdescription[3] = "Compressor Rack COP Function of Temperature Curve Name";
				outputdescription[4] = "Design Condenser Fan Power";
				outputdescription[5] = "Condenser Fan Power Function of Temperature Curve Name";
				outputdescription[6] = "Condenser Type";
				outputdescription[7] = "Water-Cooled Condenser Inlet Node Name";
				outputdescription[8] = "Water-Cooled Condenser Outlet Node Name";
				outputdescription[9] = "Water-Cooled Loop Flow Type";
				outputdescription[10] = "Water-Cooled Condenser Outlet Temperature Schedule Name";
				outputdescription[11] = "Water-Cooled Condenser Design Flow Rate";
				outputdescription[12] = "Water-Cooled Condenser Maximum Flow Rate";
				outputdescription[13] = "Water-Cooled Condenser Maximum Water Outlet Temperature";
				outputdescription[14] = "Water-Cooled Condenser Minimum Water Inlet Temperature";
				outputdescription[15] = "Evaporative Condenser Availability Schedule Name";
				outputdescription[16] = "Evaporative Condenser Effectiveness";
				outputdescription[17] = "Evaporative Condenser air Flow Rate";
				outputdescription[18] = "Basin Heater Capacity";
				outputdescription[19] = "Basin Heater Setpoint Temperature";
				outputdescription[20] = "Design Evaporative Condenser Water Pump Power";
				outputdescription[21] = "Evaporative Water Supply Tank Name";
				outputdescription[22] = "Condenser Air Inlet Node Name";
				outputdescription[23] = "End-Use Subcategory";
				outputdescription[24] = "Refrigeration Case Name or Caselist Name";	
				outputdescription[25] = "Heat Rejection Zone Name";
			
				outputdata[0] = name;
			
				if (heatrejectionlocation == 0)
				{
					outputdata[1] = "";
				}
				else
				if (heatrejectionlocation == 1)
				{
					outputdata[1] = "Outdoors";
				}
				else
				if (heatrejectionlocation == 2)
				{
					outputdata[1] = "Zone";
				}
			
				outputdata[2] = dd.stringoutput(designcop);
			
				outputdata[3] = copfoftempcurve;
			
				outputdata[4] = dd.stringoutput(condenserfanpower);
			
				outputdata[5] = fanpowerfoftempcurve;
			
				if (condensertype == 0)
				{
					outputdata[6] = "";
				}
				else
				if (condensertype == 1)
				{
					outputdata[6] = "AirCooled";
				}
				else
				if (condensertype == 2)
				{
					outputdata[6] = "EvaporativelyCooled";
				}
				else
				if (condensertype == 3)
				{
					outputdata[6] = "WaterCooled";
				}
				
				outputdata[7] = watercooeldcondenserinletnodename;
			
				outputdata[8] = watercooledcondenseroutletnodename;
			
				if (watercooledloopflowtype == 0)
				{
					outputdata[9] = "";
				}
				else
				if (watercooledloopflowtype == 1)
				{
					outputdata[9] = "ConstantFlow";
				}
				else
				if (watercooledloopflowtype == 2)
				{
					outputdata[9] = "VariableFlow";
				}
			
				outputdata[10] = watercooledcondenseroutlettempschedule;
			
				if (watercooledocndenserdesignflowrate == 0.0)
				{
					outputdata[11] = "";
				}
				else
				{
					outputdata[11] = dd.stringoutput(watercooledocndenserdesignflowrate);	
				}
			
				if (watercooledcondensermaxflowrate == 0.0)
				{
					outputdata[12] = "";
				}
				else
				{
					outputdata[12] = dd.stringoutput(watercooledcondensermaxflowrate);
				}
			
				outputdata[13] = dd.stringoutput(watercooledcondensermaxwateroutlettemp);
			
				outputdata[14] = dd.stringoutput(watercooledcondenserminimumwaterinlettemp);
			
				outputdata[15] = evapcondenseravailschedulename;
			
				outputdata[16] = dd.stringoutput(evapcondensereffectiveness);
			
				outputdata[17] = dd.stringoutput(evapcondenserairflowrate);
			
				outputdata[18] = dd.stringoutput(basinheatercapacity);
			
				outputdata[19] = dd.stringoutput(basinheatersetpointtemp);
			
				outputdata[20] = dd.stringoutput(designevapcondenserwaterpumppower);
			
				outputdata[21] = evapwatersupplytankname;
				
				outputdata[22] = condenserairinletnodename;	

				outputdata[23] = endusesubcategory;
			
				outputdata[24] = refrigerationcasename;

				// The only field beyond setoutput: the heat rejection zone name, copied as it is.
				outputdata[25] = heatrejectionzone;			
			
			}
			else
			{
				setoutput();
			}
		}
				
		/// <summary>
		/// Reverses setoutput's tables for indices 0 to 24, so inputdata must hold at least 25
		/// entries. An empty string maps back to code 0, and code 0 is written as empty, so blank
		/// choice fields survive a round trip.
		/// </summary>
		void setinput()
		{
			name = inputdata[0];
			
			// Comparisons are exact and case-sensitive. Text that matches none of the names, or a
			// null entry, leaves heatrejectionlocation unchanged, for example at the constructor's
			// 1.
			if (inputdata[1] == "")
			{
				heatrejectionlocation = 0;
			}
			else
			if (inputdata[1] == "Outdoors")
			{
				heatrejectionlocation = 1;
			}
			else
			if (inputdata[1] == "Zone")
			{
				heatrejectionlocation = 2;
			}
	
			designcop = dd.doubleoutput(inputdata[2]);
	
			copfoftempcurve = inputdata[3];
	
			condenserfanpower = dd.doubleoutput(inputdata[4]);
	
			fanpowerfoftempcurve = inputdata[5];
	
			// Same rule here: "WaterCooled" gives 3, which setoutput writes back as "WaterCooled";
			// unknown text keeps the current condensertype.
			if (inputdata[6] == "")
			{
				condensertype = 0;
			}
			else
			if (inputdata[6] == "AirCooled")
			{
				condensertype = 1;
			}
			else
			if (inputdata[6] == "EvaporativelyCooled")
			{
				condensertype = 2;
			}
			else
			if (inputdata[6] == "WaterCooled")
			{
				condensertype = 3;
			}

			watercooeldcondenserinletnodename = inputdata[7];
	
			watercooledcondenseroutletnodename = inputdata[8];
	
			// Unknown loop flow text keeps the current value, which is 2 on a fresh object.
			if (inputdata[9] == "")
			{
				watercooledloopflowtype = 0;
			}
			else
			if (inputdata[9] == "ConstantFlow")
			{
				watercooledloopflowtype = 1;
			}
			else
			if (inputdata[9] == "VariableFlow")
			{
				watercooledloopflowtype = 2;
			}

			watercooledcondenseroutlettempschedule = inputdata[10];
	
			watercooledocndenserdesignflowrate = dd.doubleoutput(inputdata[11]);
	
			watercooledcondensermaxflowrate = dd.doubleoutput(inputdata[12]);
	
			watercooledcondensermaxwateroutlettemp = dd.doubleoutput(inputdata[13]);
	
			watercooledcondenserminimumwaterinlettemp = dd.doubleoutput(inputdata[14]);
	
			evapcondenseravailschedulename = inputdata[15];
		
			evapcondensereffectiveness = dd.doubleoutput(inputdata[16]);
		
			evapcondenserairflowrate = dd.doubleoutput(inputdata[17]);
	
			basinheatercapacity = dd.doubleoutput(inputdata[18]);
	
			basinheatersetpointtemp = dd.doubleoutput(inputdata[19]);
	
			designevapcondenserwaterpumppower = dd.doubleoutput(inputdata[20]);
	
			evapwatersupplytankname = inputdata[21];
	
			condenserairinletnodename = inputdata[22];	
	
			endusesubcategory = inputdata[23];
	
			refrigerationcasename = inputdata[24];
		}
		
		/// <summary>
		/// Both branches run setinput first. With 7.0 the zone name is then taken from index 25, so
		/// inputdata needs at least 26 entries, as readin(sr, 7.0) requests.
		/// </summary>
		void setinput(double version)
		{
			if (version == 7.0)
			{
				setinput();
				
				heatrejectionzone = inputdata[25];
			}
			else
			{
				// Any version other than 7.0 leaves heatrejectionzone as it was.
				setinput();
			}
		}

	}
}
