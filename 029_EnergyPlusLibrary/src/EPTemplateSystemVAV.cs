/*
 * Holds one HVACTemplate:System:VAV object as typed fields and converts it to and from 53 ordered
 * text fields. readin fills inputdata through basicreadin, then setinput parses each slot into its
 * field: numbers go through doubledecision, and keyword strings become small integer codes.
 * writeout runs setoutput, which rebuilds outputdata and the matching outputdescription labels
 * from the current fields, and hands both to basicwriteout. writespecial is a separate pass that
 * gives the fan-pressure inputs to a templatefanadditional and the curve level to an
 * elecenthalpycurve, each under this object's name. The constructor seeds the template fields so
 * writeout can run before any readin.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	public class EPTemplateSystemVAV  
	{
		
		//This class is specifically for HVACTemplate system VAV.  It has the variables,
		//and descriptions of each field required in the input.
					
		public string 	name, 
						availschedname;
		
		/// <summary>
		/// These doubles fill slots 2 to 7, in declaration order, in both setoutput and setinput.
		/// </summary>
		public double 	supplyfanmaxflow, 
						supplyfanminflow, 
						supplyfantotaleff, 
						supplyfandeltapressure, 
						supplyfanmotoreff, 
						supplyfanmotorinairstream;
		
		/// <summary>
		/// Stored as a code, not text: 0 means an empty field, 1 is ChilledWater and 2 is
		/// ChilledWaterDetailedFlatModel, as mapped at slot 8 in setoutput and setinput.
		/// </summary>
		public int 		coolingcoiltype;
		
		public string	coolingcoilschedule, 
						coolingcoilsetpointshcedule;
		
		public double 	coolingcoildesignsetpoint;
		
		/// <summary>
		/// Code for slot 12: 0 is empty, 1 None, 2 Electric, 3 Gas, 4 HotWater.
		/// </summary>
		public int 		heatingcoiltype;
		
		public string 	heatingcoilschedule, 
						heatingcoilsetpointschedule;
		
		public double 	heatingcoildesignsetpoint, 
						gasheatingcoileff, 
						gasheatingparasiticload;
		
		/// <summary>
		/// Code for slot 18, using the heating-coil scheme but stopping at 3 (Gas), so HotWater has
		/// no code here.
		/// </summary>
		public int 		preheatcoiltype;
		
		public string 	preheatcoilschedule, 
						preheatcoilsetpointschedule;
		
		public double 	preheatcoildesignsetpoint, 
						gaspreheatcoileff, 
						gaspreheatparasiticload;
		
		public double 	maxoaflowrate, 
						minoaflowrate;
		
		/// <summary>
		/// Code for slot 26: 0 is empty, 1 ProportionalMinimum, 2 FixedMinimum.
		/// </summary>
		public int 		minoacontroltype;
		
		public string 	minoaschedule;
		
		/// <summary>
		/// economizertype runs 0 to 8 in slot 28, with 7 meaning ElectronicEnthalpy;
		/// economizerlockout only has 0 (empty) and 1 (NoLockout) in slot 29.
		/// </summary>
		public int 		economizertype,
						economizerlockout;
		
		public double 	economizeruppertemplimit, 
						economizerlowertemplimit, 
						economizerupperenthalpylimit;
		
		public string 	supplyplenumname, 
						returnplenumname;
		
		/// <summary>
		/// Codes for slots 35 to 37. supplyfanpartloadpowercoeffs differs from every other code in
		/// the class: an empty field is -1 and 0 is a real choice (InletVaneDampers), so never test
		/// it against 0 for emptiness.
		/// </summary>
		public int 		supplyfanplacement, 
						supplyfanpartloadpowercoeffs, 
						nightcyclecontrol;
		
		public string 	nightcyclecontrolzone;
		
		/// <summary>
		/// Code for slot 39: 0 is empty, 1 None, 2 Sensible, 3 Enthalpy.
		/// </summary>
		public int 		heatrecoverytype;
		
		public double 	sensibleheatrecoveryeff, 
						latentheatrecoveryeff;
		
		/// <summary>
		/// Codes for slots 42 to 44. The cooling reset has Warmest at 2 and
		/// OutdoorAirTemperatureReset at 3, while the heating reset puts OutdoorAirTemperatureReset
		/// at 2, so the same keyword carries a different number in each field.
		/// </summary>
		public int 		coolingcoilsetpointresettype, 
						heatingcoilsetpointresettype, 
						dehumidificationcontroltype;
		
		public string 	dehumidificationcontrolzone;
		
		public double 	dehumidificationsetpoint;
		
		/// <summary>
		/// Code for slot 47: 0 is empty, 1 None, 2 ElectricSteam.
		/// </summary>
		public int 		humidifiertype;
		
		public string 	humidifierschedule;
		
		public double 	humidifierratedcap, 
						humidifierratedelecpower;
		
		public string 	humidifiercontrolzone;
		
		public double 	humidifiersetpoint;
		
		/// <summary>
		/// Object type name passed to basicwriteout together with the fields and labels.
		/// </summary>
		private string objecttype = "HVACTemplate:System:VAV";
		
		/// <summary>
		/// Helper reused on every writespecial call; its curve level and name are overwritten each
		/// time before it writes.
		/// </summary>
		private elecenthalpycurve ecc 	= new elecenthalpycurve();
		
		/// <summary>
		/// Not one of the 53 fields: readin and writeout never touch it, and the constructor leaves
		/// it at the int default of 0, so it reaches ecc only through writespecial.
		/// </summary>
		public int 		elecenthalpycurve;
		/* 
			level of the curve shown in "HVACTemplate:System:VAV", this field is 
			'Electronic Enthalpy Limit Curve Type' in VAV, but 'Electronic Enthalpy Curve Type' in HVACTemplate.
			0/1/2/3, 
			generate a curve only when economizertype="ElectronicEnthalpy", using the datas from the 4 levels of graph, which showed in the following graph:
				  *--------------------------*        
				 /      1           2         \       
				/   3                 4         \      
					-------------------------
		*/
		
		public double minstaticpress;
		
		/// <summary>
		/// Like minstaticpress and fancoefficients, it stays out of the 53 slots and is only
		/// forwarded to tf by writespecial.
		/// </summary>
		public int fullfancurve;
		
		//0~4, the 5 input coefficients in the fan delta.  The input is dPsys=a+b*FanFlow+c*FanFlow^2+d*FanFlow^3+e*FanFlow^4.  same for the templatefan.
		public double[] fancoefficients	= new double[5];
		
		/// <summary>
		/// Helper reused by writespecial; it receives the five fan coefficients, the static
		/// pressure and the fan-curve value before each write.
		/// </summary>
		private templatefanadditional tf = new templatefanadditional();
		
		/// <summary>
		/// Writes the extra output for this system, apart from writeout: first what tf produces
		/// from the fan inputs, then a blank line, then ecc's curve output. Both helpers are given
		/// the current name, so set name (or call readin) before calling this.
		/// </summary>
		public void writespecial(StreamWriter sw)
		{
			//write the input coeffs for fan pressure.
			for(int i=0; i<5; i++)
			{
				// Fills tf.fancoeffs index by index, so that array must have room for at least
				// five entries.
				tf.fancoeffs[i] = fancoefficients[i];
			}
			
			tf.minstaticpress 	= minstaticpress;
			
			tf.fullfancurve		= fullfancurve;
			
			// tf gets the name as an argument, whereas ecc below receives it through a field.
			tf.writespecial(sw, name);
			
			// Blank line separating the fan output from the curve output that follows.
			sw.WriteLine();
			//write the curve for elec econs.
			
			ecc.curvetype = elecenthalpycurve;
			
			// Both ecc properties must be set before ecc.writespecial, which takes only the
			// writer.
			ecc.name = name;
			
			ecc.writespecial(sw);
						
		}//end of the function, writespecial.

		/// <summary>
		/// One string per field, indices 0 to 52 in object order; setoutput overwrites it on every
		/// writeout.
		/// </summary>
		private string[] outputdata 		= new string[53];
		
		/// <summary>
		/// Labels that match outputdata slot for slot; the text never changes, but setoutput
		/// refills it on every call.
		/// </summary>
		private string[] outputdescription 	= new string[53];
		
		/// <summary>
		/// Raw field text from the last readin. basicreadin's result replaces the whole array, and
		/// setinput indexes it up to 52, so it needs at least 53 entries.
		/// </summary>
		private string[] inputdata 			= new string[53];

		/// <summary>
		/// Fills outputdescription and outputdata with the same index layout that setinput reads.
		/// Adding or moving a field means changing both methods, the three array sizes and the
		/// counts given to basicreadin and basicwriteout together. Coded fields use if-else chains,
		/// so a code outside the listed values leaves that slot as it was after the previous call,
		/// which is null the first time.
		/// </summary>
		private void setoutput()
		{	
			//it's always the same, and the description is the same.  only the data changes as a function of our data.
			
			//set the headers for each field. The name on the top of each line of this class.
			outputdescription[0] = "Name";
			
			outputdescription[1] = "System Availability Schedule Name";
			
			outputdescription[2] = "Supply Fan Maximum Flow Rate";
			
			outputdescription[3] = "Supply Fan Minimum Flow Rate";
			
			outputdescription[4] = "Supply Fan Total Efficiency";
			
			outputdescription[5] = "Supply Fan Delta Pressure";
			
			outputdescription[6] = "Supply Fan Motor Efficiency";
			
			outputdescription[7] = "Supply Fan Motor in Air Stream Fraction";
			
			outputdescription[8] = "Cooling Coil Type";
			
			outputdescription[9] = "Cooling Coil Availability Schedule Name";
			
			outputdescription[10] = "Cooling Coil Setpoint Schedule Name";
			
			outputdescription[11] = "Cooling Coil Design Setpoint";
			
			outputdescription[12] = "Heating Coil Type";
			
			outputdescription[13] = "Heating Coil Availability Schedule Name";
			
			outputdescription[14] = "Heating Coil Setpoint Schedule Name";
			
			outputdescription[15] = "Heating Coil Design Setpoint";
			
			outputdescription[16] = "Gas Heating Coil Efficiency";
			
			outputdescription[17] = "Gas Heating Coil Parasitic Electric Load";
			
			outputdescription[18] = "Preaheat Coil Type";
			
			outputdescription[19] = "Preheat Coil Availability Schedule Name";
			
			outputdescription[20] = "Preheat Coil Setpoint Schedule Name";
			
			outputdescription[21] = "Preheat Coil Design Setpoint";
			
			outputdescription[22] = "Gas Preheat Coil Efficiency";
			
			outputdescription[23] = "Gas Preheat Coil Parasitic Electric Load";
			
			outputdescription[24] = "Maximum Outdoor Air Flow Rate";
			
			outputdescription[25] = "Minimum Outdoor Air Flow Rate";
			
			outputdescription[26] = "Minimum Outdoor Air Control Type";
			
			outputdescription[27] = "Minimum Outdoor Air Schedule Name";
			
			outputdescription[28] = "Economizer Type";
			
			outputdescription[29] = "Economizer Lockout";
			
			outputdescription[30] = "Economizer Upper Temperature Limit";
			
			outputdescription[31] = "Economizer Lower Temperature Limit";
			
			outputdescription[32] = "Econoimzer Upper Enthalpy Lmiit";
			
			outputdescription[33] = "Supply Plenum Name";
			
			outputdescription[34] = "Return Plenum Name";
			
			outputdescription[35] = "Supply Fan Placement";
			
			outputdescription[36] = "Supply Fan Part-Load Power Coefficients";
						
			outputdescription[37] = "Night Cycle Control";
			
			outputdescription[38] = "Night Cycle Control Zone Name";
			
			outputdescription[39] = "Heat Recovery Type";
			
			outputdescription[40] = "Sensible Heat Recovery Effectiveness";
			
			outputdescription[41] = "Latent Heat Recovery Effectiveness";
			
			outputdescription[42] = "Cooling Coil Setpoint Reset Type";
			
			outputdescription[43] = "Heating Coil Setpoint Reset Type";
			
			outputdescription[44] = "Dehumidification Control Type";
			
			outputdescription[45] = "Dehumidification Control Zone Name";
			
			outputdescription[46] = "Dehumidification Setpoint";
			
			outputdescription[47] = "Humidifier Type";
			
			outputdescription[48] = "Humidifier Availability Schedule Name";
			
			outputdescription[49] = "Humidifier Rated Capacity";
			
			outputdescription[50] = "Humidifier Rated Electric Power";
			
			outputdescription[51] = "Humidifier Control Zone Name";
			
			outputdescription[52] = "Humidifier Setpoint";
			
			// A new converter for this pass; every numeric slot goes through its stringoutput.
			doubledecision  HH = new doubledecision();
			
			// set the data of each, in the right order, and convert s to numbers if needed.  'Name' is always first.
			outputdata[0] = name;
			
			outputdata[1] = availschedname;
			
			outputdata[2] = HH.stringoutput(supplyfanmaxflow);
			
			outputdata[3] = HH.stringoutput(supplyfanminflow);
			
			outputdata[4] = HH.stringoutput(supplyfantotaleff);
			
			outputdata[5] = HH.stringoutput(supplyfandeltapressure);
			
			outputdata[6] = HH.stringoutput(supplyfanmotoreff);
			
			outputdata[7] = HH.stringoutput(supplyfanmotorinairstream);

			// Example: the constructor default coolingcoiltype 1 becomes ChilledWater in slot 8,
			// while 0 writes an empty field.
			if(coolingcoiltype == 0)
			{
				outputdata[8] = "";
			}
			else if(coolingcoiltype == 1)
			{
				outputdata[8] = "ChilledWater";
			}
			else if(coolingcoiltype == 2)
			{
				outputdata[8] = "ChilledWaterDetailedFlatModel";
			}
			
			outputdata[9] = coolingcoilschedule;
			
			outputdata[10] = coolingcoilsetpointshcedule;
			
			outputdata[11] = HH.stringoutput(coolingcoildesignsetpoint);
			
			if(heatingcoiltype == 0)
			{
				outputdata[12] = "";
			}
			else if(heatingcoiltype == 1)
			{
				outputdata[12] = "None";
			}
			else if(heatingcoiltype == 2)
			{
				outputdata[12] = "Electric";
			}
			else if(heatingcoiltype == 3)
			{
				outputdata[12] = "Gas";
			}
			else if(heatingcoiltype == 4)
			{
				outputdata[12] = "HotWater";
			}
			
			outputdata[13] = heatingcoilschedule;
			
			outputdata[14] = heatingcoilsetpointschedule;
			
			outputdata[15] = HH.stringoutput(heatingcoildesignsetpoint);
			
			outputdata[16] = HH.stringoutput(gasheatingcoileff);
			
			outputdata[17] = HH.stringoutput(gasheatingparasiticload);
			
			if(preheatcoiltype == 0)
			{
				outputdata[18] = "";
			}
			else if(preheatcoiltype == 1)
			{
				outputdata[18] = "None";
			}
			else if(preheatcoiltype == 2)
			{
				outputdata[18] = "Electric";
			}
			else if(preheatcoiltype == 3)
			{
				outputdata[18] = "Gas";
			}
			
			outputdata[19] = preheatcoilschedule;
			
			outputdata[20] = preheatcoilsetpointschedule;
			
			outputdata[21] = HH.stringoutput(preheatcoildesignsetpoint);
			
			outputdata[22] = HH.stringoutput(gaspreheatcoileff);
			
			outputdata[23] = HH.stringoutput(gaspreheatparasiticload);
			
			outputdata[24] = HH.stringoutput(maxoaflowrate);
			
			outputdata[25] = HH.stringoutput(minoaflowrate);
			
			if(minoacontroltype == 0)
			{
				outputdata[26] = "";
			}
			else if(minoacontroltype == 1)
			{
				outputdata[26] = "ProportionalMinimum";
			}
			else if(minoacontroltype == 2)
			{
				outputdata[26] = "FixedMinimum";
			}
			
			outputdata[27] = minoaschedule;
			
			// Code 7 (ElectronicEnthalpy) is the case that the elecenthalpycurve comment refers
			// to, but this chain does not read elecenthalpycurve itself.
			if(economizertype == 0)
			{
				outputdata[28] = "";
			}
			else if(economizertype == 1)
			{
				outputdata[28] = "NoEconomizer";
			}
			else if(economizertype == 2)
			{
				outputdata[28] = "FixedDryBulb";
			}
			else if(economizertype == 3)
			{
				outputdata[28] = "FixedEnthalpy";
			}
			else if(economizertype == 4)
			{
				outputdata[28] = "DifferentialDryBulb";
			}
			else if(economizertype == 5)
			{
				outputdata[28] = "DifferentialEnthalpy";
			}
			else if(economizertype == 6)
			{
				outputdata[28] = "FixedDewPointAndDryBulb";
			}
			else if(economizertype == 7)
			{
				outputdata[28] = "ElectronicEnthalpy";
			}
			else if(economizertype == 8)
			{
				outputdata[28] = "DifferentialDryBulbAndEnthalpy";
			}
			
			if(economizerlockout == 0)
			{
				outputdata[29] = "";
			}
			else if(economizerlockout == 1)
			{
				outputdata[29] = "NoLockout";
			}
			
			outputdata[30] = HH.stringoutput(economizeruppertemplimit);
			
			outputdata[31] = HH.stringoutput(economizerlowertemplimit);
			
			outputdata[32] = HH.stringoutput(economizerupperenthalpylimit);
			
			outputdata[33] = supplyplenumname;
			
			outputdata[34] = returnplenumname;
			
			if(supplyfanplacement == 0)
			{
				outputdata[35] = "";
			}
			else if(supplyfanplacement == 1)
			{
				outputdata[35] = "BlowThrough";
			}
			else if(supplyfanplacement == 2)
			{
				outputdata[35] = "DrawThrough";
			}
			
			// Tested with < 0 rather than == 0 because this field uses -1 for empty; the default 1
			// writes OutletDampers.
			if(supplyfanpartloadpowercoeffs < 0)
			{
				outputdata[36] = "";
			}
			else if(supplyfanpartloadpowercoeffs == 0)
			{
				outputdata[36] = "InletVaneDampers";
			}
			else if(supplyfanpartloadpowercoeffs == 1)
			{
				outputdata[36] = "OutletDampers";
			}
			else if(supplyfanpartloadpowercoeffs == 2)
			{
				outputdata[36] = "VariableSpeedMotor";
			}
			else if(supplyfanpartloadpowercoeffs == 3)
			{
				outputdata[36] = "ASHRAE90.1-2004AppendixG";
			}
			
			if(nightcyclecontrol == 0)
			{
				outputdata[37] = "";
			}
			else if(nightcyclecontrol == 1)
			{
				outputdata[37] = "StayOff";
			}
			else if(nightcyclecontrol == 2)
			{
				outputdata[37] = "CycleOnAny";
			}
			else if(nightcyclecontrol == 3)
			{
				outputdata[37] = "CycleOnControlZone";
			}
			else if(nightcyclecontrol == 4)
			{
				outputdata[37] = "CycleOnAnyZoneFansOnly";
			}
			
			outputdata[38] = nightcyclecontrolzone;
			
			if(heatrecoverytype == 0)
			{
				outputdata[39] = "";
			}
			else if(heatrecoverytype == 1)
			{
				outputdata[39] = "None";
			}
			else if(heatrecoverytype == 2)
			{
				outputdata[39] = "Sensible";
			}
			else if(heatrecoverytype == 3)
			{
				outputdata[39] = "Enthalpy";
			}
			
			outputdata[40] = HH.stringoutput(sensibleheatrecoveryeff);
			
			outputdata[41] = HH.stringoutput(latentheatrecoveryeff);
			
			if(coolingcoilsetpointresettype == 0)
			{
				outputdata[42] = "";
			}
			else if(coolingcoilsetpointresettype == 1)
			{
				outputdata[42] = "None";
			}
			else if(coolingcoilsetpointresettype == 2)
			{
				outputdata[42] = "Warmest";
			}
			else if(coolingcoilsetpointresettype == 3)
			{
				outputdata[42] = "OutdoorAirTemperatureReset";
			}
			
			if(heatingcoilsetpointresettype == 0)
			{
				outputdata[43] = "";
			}
			else if(heatingcoilsetpointresettype == 1)
			{
				outputdata[43] = "None";
			}
			else if(heatingcoilsetpointresettype == 2)
			{
				outputdata[43] = "OutdoorAirTemperatureReset";
			}
			
			if(dehumidificationcontroltype == 0)
			{
				outputdata[44] = "";
			}
			else if(dehumidificationcontroltype == 1)
			{
				outputdata[44] = "None";
			}
			else if(dehumidificationcontroltype == 2)
			{
				outputdata[44] = "CoolReheat";
			}
			
			outputdata[45] = dehumidificationcontrolzone;
			
			outputdata[46] = HH.stringoutput(dehumidificationsetpoint);
			
			if(humidifiertype == 0)
			{
				outputdata[47] = "";
			}
			else if(humidifiertype == 1)
			{
				outputdata[47] = "None";
			}
			else if(humidifiertype == 2)
			{
				outputdata[47] = "ElectricSteam";
			}
			
			outputdata[48] = humidifierschedule;
			
			outputdata[49] = HH.stringoutput(humidifierratedcap);
			
			outputdata[50] = HH.stringoutput(humidifierratedelecpower);
			
			outputdata[51] = humidifiercontrolzone;
			
			outputdata[52] = HH.stringoutput(humidifiersetpoint);

		}//end of the function, setoutput.
		
		/// <summary>
		/// Inverse of setoutput over the same indices. Keyword slots are compared with C# string
		/// ==, which is exact and case-sensitive, so text such as chilledwater, or a value with
		/// stray spaces, matches no branch and the field keeps its earlier value, usually the
		/// constructor default. Example: slot 28 holding ElectronicEnthalpy sets economizertype to
		/// 7, and setoutput turns 7 back into the same keyword.
		/// </summary>
		private void setinput()
		{
			//synchs the values in the class' variables with the inputvalues, in the right places.
			
			doubledecision HH = new doubledecision();
			
			name = inputdata[0];
			
			availschedname = inputdata[1];
			
			supplyfanmaxflow = HH.doubleoutput(inputdata[2]);
			
			supplyfanminflow = HH.doubleoutput(inputdata[3]);
			
			supplyfantotaleff = HH.doubleoutput(inputdata[4]);
			
			supplyfandeltapressure = HH.doubleoutput(inputdata[5]);
			
			supplyfanmotoreff = HH.doubleoutput(inputdata[6]);
			
			supplyfanmotorinairstream = HH.doubleoutput(inputdata[7]);
			
			// Empty text selects code 0, which setoutput writes back as an empty field, so blanks
			// survive a read-then-write round trip.
			if(inputdata[8] == "")
			{
				coolingcoiltype = 0;
			}
			else if(inputdata[8]=="ChilledWater")
			{
				coolingcoiltype = 1;
			}
			else if(inputdata[8]=="ChilledWaterDetailedFlatModel")
			{
				coolingcoiltype = 2;
			}
			
			coolingcoilschedule = inputdata[9];
			
			coolingcoilsetpointshcedule = inputdata[10];
			
			coolingcoildesignsetpoint = HH.doubleoutput(inputdata[11]);
			
			if(inputdata[12] == "")
			{
				heatingcoiltype = 0;
			}
			else if(inputdata[12] == "None")
			{
				heatingcoiltype = 1;
			}
			else if(inputdata[12] == "Electric")
			{
				heatingcoiltype = 2;
			}
			else if(inputdata[12] == "Gas")
			{
				heatingcoiltype = 3;
			}
			else if(inputdata[12] == "HotWater")
			{
				heatingcoiltype = 4;
			}
			
			heatingcoilschedule = inputdata[13];
			
			heatingcoilsetpointschedule = inputdata[14];
			
			heatingcoildesignsetpoint = HH.doubleoutput(inputdata[15]);
			
			gasheatingcoileff = HH.doubleoutput(inputdata[16]);
			
			gasheatingparasiticload = HH.doubleoutput(inputdata[17]);
			
			if(inputdata[18] == "")
			{
				preheatcoiltype = 0;
			}
			else if(inputdata[18] == "None")
			{
				preheatcoiltype = 1;
			}
			else if(inputdata[18] == "Electric")
			{
				preheatcoiltype = 2;
			}
			else if(inputdata[18] == "Gas")
			{
				preheatcoiltype = 3;
			}
			
			preheatcoilschedule = inputdata[19];
			
			preheatcoilsetpointschedule = inputdata[20];
			
			preheatcoildesignsetpoint = HH.doubleoutput(inputdata[21]);
			
			gaspreheatcoileff = HH.doubleoutput(inputdata[22]);
			
			gaspreheatparasiticload = HH.doubleoutput(inputdata[23]);
			
			maxoaflowrate = HH.doubleoutput(inputdata[24]);
			
			minoaflowrate = HH.doubleoutput(inputdata[25]);
			
			if(inputdata[26] == "")
			{
				minoacontroltype = 0;
			}
			else if(inputdata[26] == "ProportionalMinimum")
			{
				minoacontroltype = 1;
			}
			else if(inputdata[26] == "FixedMinimum")
			{
				minoacontroltype = 2;
			}
			
			minoaschedule = inputdata[27];
			
			if(inputdata[28] == "")
			{
				economizertype = 0;
			}
			else if(inputdata[28] == "NoEconomizer")
			{
				economizertype = 1;
			}
			else if(inputdata[28] == "FixedDryBulb")
			{
				economizertype = 2;
			}
			else if(inputdata[28] == "FixedEnthalpy")
			{
				economizertype = 3;
			}
			else if(inputdata[28] == "DifferentialDryBulb")
			{
				economizertype = 4;
			}
			else if(inputdata[28] == "DifferentialEnthalpy")
			{
				economizertype = 5;
			}
			else if(inputdata[28] == "FixedDewPointAndDryBulb")
			{
				economizertype = 6;
			}
			else if(inputdata[28] == "ElectronicEnthalpy")
			{
				economizertype = 7;
			}
			else if(inputdata[28] == "DifferentialDryBulbAndEnthalpy")
			{
				economizertype = 8;
			}
			
			if(inputdata[29] == "")
			{
				economizerlockout = 0;
			}
			else if(inputdata[29] == "NoLockout")
			{
				economizerlockout = 1;
			}
			
			economizeruppertemplimit = HH.doubleoutput(inputdata[30]);
			
			economizerlowertemplimit = HH.doubleoutput(inputdata[31]);
			
			economizerupperenthalpylimit = HH.doubleoutput(inputdata[32]);
			
			supplyplenumname = inputdata[33];
			
			returnplenumname = inputdata[34];
			
			if(inputdata[35] == "")
			{
				supplyfanplacement = 0;
			}
			else if(inputdata[35] == "BlowThrough")
			{
				supplyfanplacement = 1;
			}
			else if(inputdata[35] == "DrawThrough")
			{
				supplyfanplacement = 2;
			}
			
			// Empty maps to -1 here, matching the < 0 test in setoutput, because 0 already means
			// InletVaneDampers.
			if(inputdata[36] == "")
			{
				supplyfanpartloadpowercoeffs = -1;
			}
			else if(inputdata[36] == "InletVaneDampers")
			{
				supplyfanpartloadpowercoeffs = 0;
			}
			else if(inputdata[36] == "OutletDampers")
			{
				supplyfanpartloadpowercoeffs = 1;
			}
			else if(inputdata[36]=="VariableSpeedMotor")
			{
				supplyfanpartloadpowercoeffs = 2;
			}
			else if(inputdata[36] == "ASHRAE90.1-2004AppendixG")
			{
				supplyfanpartloadpowercoeffs = 3;
			}
			
			if(inputdata[37] == "")
			{
				nightcyclecontrol = 0;
			}
			else if(inputdata[37] == "StayOff")
			{
				nightcyclecontrol = 1;
			}
			else if(inputdata[37] == "CycleOnAny")
			{
				nightcyclecontrol = 2;
			}
			else if(inputdata[37] == "CycleOnControlZone")
			{
				nightcyclecontrol = 3;
			}
			else if(inputdata[37] == "CycleOnAnyZoneFansOnly")
			{
				nightcyclecontrol = 4;
			}
			
			nightcyclecontrolzone = inputdata[38];
			
			if(inputdata[39] == "")
			{
				heatrecoverytype = 0;
			}
			else if(inputdata[39] == "None")
			{
				heatrecoverytype = 1;
			}
			else if(inputdata[39] == "Sensible")
			{
				heatrecoverytype = 2;
			}
			else if(inputdata[39] == "Enthalpy")
			{
				heatrecoverytype = 3;
			}
			
			sensibleheatrecoveryeff = HH.doubleoutput(inputdata[40]);
			
			latentheatrecoveryeff = HH.doubleoutput(inputdata[41]);
			
			if(inputdata[42] == "")
			{
				coolingcoilsetpointresettype = 0;
			}
			else if(inputdata[42] == "None")
			{
				coolingcoilsetpointresettype = 1;
			}
			else if(inputdata[42] == "Warmest")
			{
				coolingcoilsetpointresettype = 2;
			}
			else if(inputdata[42] == "OutdoorAirTemperatureReset")
			{
				coolingcoilsetpointresettype = 3;
			}
			
			if(inputdata[43] == "")
			{
				heatingcoilsetpointresettype = 0;
			}
			else if(inputdata[43] == "None")
			{
				heatingcoilsetpointresettype = 1;
			}
			else if(inputdata[43] == "OutdoorAirTemperatureReset")
			{
				heatingcoilsetpointresettype = 2;
			}
			
			if(inputdata[44] == "")
			{
				dehumidificationcontroltype = 0;
			}
			else if(inputdata[44] == "None")
			{
				dehumidificationcontroltype = 1;
			}
			else if(inputdata[44] == "CoolReheat")
			{
				dehumidificationcontroltype = 2;
			}
			
			dehumidificationcontrolzone = inputdata[45];
			
			dehumidificationsetpoint = HH.doubleoutput(inputdata[46]);
			
			if(inputdata[47] == "")
			{
				humidifiertype = 0;
			}
			else if(inputdata[47] == "None")
			{
				humidifiertype = 1;
			}
			else if(inputdata[47] == "ElectricSteam")
			{
				humidifiertype = 2;
			}
			
			humidifierschedule = inputdata[48];
			
			humidifierratedcap = HH.doubleoutput(inputdata[49]);
			
			humidifierratedelecpower = HH.doubleoutput(inputdata[50]);
			
			humidifiercontrolzone = inputdata[51];
			
			humidifiersetpoint = HH.doubleoutput(inputdata[52]);
			
		}//end of the function, setinput.

		/// <summary>
		/// Integer defaults are codes that setoutput decodes, e.g. heatingcoiltype 1 becomes None
		/// and economizertype 1 becomes NoEconomizer. fancoefficients stays all zero and
		/// elecenthalpycurve stays 0 unless the caller sets them.
		/// </summary>
		public EPTemplateSystemVAV()
		{
			//initializes each of its variables upon instantiation.										
			name 							= "";
			
			availschedname 					= "";
			supplyfanmaxflow 				= -1000;//now is autosize.
			supplyfanminflow 				= -1000;
			supplyfantotaleff 				= 0.552;//row 87.
			supplyfandeltapressure 			= 1000;
			supplyfanmotoreff 				= 0.92;
			supplyfanmotorinairstream 		= 1;
			coolingcoiltype 				= 1;//CHW.
			coolingcoilschedule 			= "";
			coolingcoilsetpointshcedule 	= "";
			coolingcoildesignsetpoint 		= 12.8;
			heatingcoiltype 				= 1;//None
			heatingcoilschedule 			= "";
			heatingcoilsetpointschedule 	= "";
			heatingcoildesignsetpoint 		= 10;
			gasheatingcoileff 				= 0.8;
			gasheatingparasiticload 		= 0;
			preheatcoiltype 				= 1;//None
			preheatcoilschedule 			= "";
			preheatcoilsetpointschedule 	= "";
			preheatcoildesignsetpoint			= 7.2;
			gaspreheatcoileff			= 0.8;
			gaspreheatparasiticload		= 0;
			maxoaflowrate				= -1000;//autosized.
			minoaflowrate				= -1000;
			minoacontroltype			= 1;//Proportionalminimum
			minoaschedule				= "";
			economizertype				= 1;//NoEconomizer
			economizerlockout			= 1;//NoLockOut
			// The three economizer limits start at -999 and pass through stringoutput like any
			// other number.
			economizeruppertemplimit			= -999;
			economizerlowertemplimit			= -999;
			economizerupperenthalpylimit		= -999;
			supplyplenumname			= "";
			returnplenumname			= "";
			supplyfanplacement			= 2;//DrawThrough
			supplyfanpartloadpowercoeffs		= 1;//OutletDampers
			nightcyclecontrol			= 2;//CycleOnAny
			nightcyclecontrolzone		= "";
			heatrecoverytype			= 1;//None
			sensibleheatrecoveryeff		= 0.7;
			latentheatrecoveryeff		= 0.65;
			coolingcoilsetpointresettype		= 1;//None
			heatingcoilsetpointresettype		= 1;//None
			dehumidificationcontroltype 		= 1;//None
			dehumidificationcontrolzone			= "";
			dehumidificationsetpoint			= 60;
			humidifiertype						= 1;//None
			humidifierschedule					= "";
			humidifierratedcap					= 0.000001;
			humidifierratedelecpower			= 2690;
			humidifiercontrolzone				= "";
			humidifiersetpoint					= 30;
			minstaticpress						= 375;
			// minstaticpress and fullfancurve are seeded here even though writeout never uses
			// them; only writespecial passes them on to tf.
			fullfancurve						= 24;			
		}//end of constructor, with no arguments.

		
		public void writeout(StreamWriter sw)
		{
			//Outputs the class data as idf text, to the filename passed in.

			//sets the data in the proper locations, with the heading and all.
			setoutput();
			
			//create class the inherits it's "write" function from the interface, and uses it to output the data.
			//this way, it's same all the time (I only have to code the header,description and evaluation stuff once).
		
			basicwriteout file = new basicwriteout();
			
			//call it's function at even as it output to sw.
			file.write(sw, objecttype, 52, outputdata, outputdescription);
		}//end of the function, writeout.
		
		
		/// <summary>
		/// Reads one object's fields through basicreadin, then setinput reassigns the template
		/// fields from slots 0 to 52. Fields outside those slots, such as fancoefficients,
		/// minstaticpress and elecenthalpycurve, are left unchanged.
		/// </summary>
		public void readin(StreamReader sr)
		{
			//sets the class variables, right from a given file.
				
			//create acceptor of file, and input the file.  It's good practice to make sure each file has 53 fields
			//(even if they are blank), to get it to work, this is usually ok.
			
			basicreadin file = new basicreadin();
			
			//calls function to read the file in.
			inputdata = file.read(sr, 53);
		
			//set class variables with the inputedata.
			setinput();
		}//end of the function readin.

	}//end of the class, EPTemplateSystemVAV.
	
}//end of the name space EnergyPlusLibrary.
