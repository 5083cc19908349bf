/*
 * Holds the fields of one HVACTemplate:Zone:VAV:FanPowered object and converts them to and from 23
 * parallel string slots for text I/O. writeout calls setoutput, which fills outputdata from the
 * fields and outputdescription with field labels, then hands both arrays to basicwriteout. readin
 * gets 23 strings from basicreadin into inputdata and calls setinput, which parses them back into
 * the fields. Enumerated settings are stored as integer codes, and the code-to-keyword tables
 * appear twice, once in each direction, so both copies must change together.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	/// <summary>
	/// Template VAV Reheat Zones with Fan
	/// </summary>
	
	public class EPTemplateZoneVAVFanPowered
	{
		/// <summary>
		/// Passed to basicwriteout on every write; readin does not compare it against the input.
		/// </summary>
		private string objecttype="HVACTemplate:Zone:VAV:FanPowered";
		public string zonename;
		public string templatevavsystemname;
		public string templatethermostatname;
		public double primarysupplymaxflowrate;
		public double supplyairsizingfactor;
		public double primarysupplyminflowfraction;
		public double secondarysupplymaxflowrate;
		public int flowtype;
		public double parallelfanonflowfraction;
		public int outdoorairmethod;
		public double outdoorairflowrateperperson;
		public double outdoorairflowrateperzonefloorarea;
		public double outdoorairflowrateperzone;	
		public int reheatcoiltype;
		public string reheatcoilschedule;
		public double fantotalefficiency;
		public double fandeltapressure;
		public double fanmotorefficiency;
		public string supplyplenumname;
		public string returnplenumname;
		public int baseboardheatingtype;
		public string baseboardheatingschedule;
		public double baseboardheatingcapacity;
		/// <summary>
		/// All three arrays share one slot order, from slot 0 for the zone name to slot 22 for the
		/// baseboard capacity, and setoutput and setinput must agree on every index.
		/// </summary>
		private string[] outputdata=new string[23];
		private string[] outputdescription=new string[23];
		private string[] inputdata=new string[23];

		/// <summary>
		/// Defaults match the codes used below: flowtype 1 writes "Parallel", outdoorairmethod 1
		/// writes "Flow/Person", and coil and baseboard type 1 both write "None".
		/// </summary>
		public EPTemplateZoneVAVFanPowered()
		{
			zonename="";
			templatevavsystemname="";
			templatethermostatname="";
			primarysupplymaxflowrate=-1000;
			supplyairsizingfactor=-999;
			primarysupplyminflowfraction=-1000;
			secondarysupplymaxflowrate=-1000;
			flowtype=1;
			parallelfanonflowfraction=-1000;
			outdoorairmethod=1;
			outdoorairflowrateperperson=0.00944;
			outdoorairflowrateperzonefloorarea=0;
			outdoorairflowrateperzone=0;
			reheatcoiltype=1;
			reheatcoilschedule="";
			fantotalefficiency=0.7;
			fandeltapressure=1000;
			fanmotorefficiency=0.9;
			supplyplenumname="";
			returnplenumname="";
			baseboardheatingtype=1;
			baseboardheatingschedule="";
			baseboardheatingcapacity=-1000;	
		}
		
		/// <summary>
		/// Runs on every writeout, so the output reflects the field values at the time of writing;
		/// the labels are reassigned each call even though they never change.
		/// </summary>
		private void setoutput()
		{
			outputdescription[0]="Zone Name";
			outputdescription[1]="Template VAV System Name";
			outputdescription[2]="Template Thermostat Name";
			outputdescription[3]="Primary Supply Air Maximum Flow Rate";
			outputdescription[4]="Supply Air Sizing Factor";
			outputdescription[5]="Primary Supply Air Minimum Flow Fraction";
			outputdescription[6]="Secondary Supply Air Maximum Flow Rate";
			outputdescription[7]="Flow Type";
			outputdescription[8]="Parallel Fan On Flow Fraction";
			outputdescription[9]="Outdoor Air Method";
			outputdescription[10]="Outdoor Air Flow Rate per Person";
			outputdescription[11]="Outdoor Air Flow Rate per Zone Floor Area";
			outputdescription[12]="Outdoor Air Flow Rate per Zone";		
			outputdescription[13]="Reheat Coil Type";
			outputdescription[14]="Reheat Coil Availability Schedule Name";
			outputdescription[15]="Fan Total Efficiency";
			outputdescription[16]="Fan Delta Pressure";
			outputdescription[17]="Fan Motor Efficiency";
			outputdescription[18]="Supply Plenum Name";
			outputdescription[19]="Return Plenum Name";
			outputdescription[20]="Baseboard Heating Type";
			outputdescription[21]="Baseboard Heating Availability Schedule Name";
			outputdescription[22]="Baseboard Heating Capacity";

			// Numeric fields are formatted by doubledecision.stringoutput, and string fields are
			// copied as they are.
			doubledecision a=new doubledecision();
			outputdata[0]=zonename;
			outputdata[1]=templatevavsystemname;
			outputdata[2]=templatethermostatname;
			outputdata[3]=a.stringoutput(primarysupplymaxflowrate);
			outputdata[4]=a.stringoutput(supplyairsizingfactor);
			outputdata[5]=a.stringoutput(primarysupplyminflowfraction);
			outputdata[6]=a.stringoutput(secondarysupplymaxflowrate);
			// Code 0 writes an empty field; a flowtype outside 0 to 2 matches no branch and leaves
			// outputdata[7] as an earlier call set it, or null on the first call.
			if(flowtype==0) 
			{
				outputdata[7]="";
			}
			else if(flowtype==1) 
			{
				outputdata[7]="Parallel";
			}
			else if(flowtype==2) 
			{
				outputdata[7]="Series";
			}
			outputdata[8]=a.stringoutput(parallelfanonflowfraction);
			// Codes 0 to 5 map to "", "Flow/Person", "Flow/Zone", "Flow/Area", "Sum" and
			// "Maximum"; setinput uses the same table in reverse, so reading back what was written
			// restores the code.
			if(outdoorairmethod==0) 
			{
				outputdata[9]="";
			}
			else if(outdoorairmethod==1) 
			{
				outputdata[9]="Flow/Person";
			}
			else if(outdoorairmethod==2) 
			{
				outputdata[9]="Flow/Zone";
			}
			else if(outdoorairmethod==3) 
			{
				outputdata[9]="Flow/Area";
			}
			else if(outdoorairmethod==4) 
			{
				outputdata[9]="Sum";
			}
			else if(outdoorairmethod==5) 
			{
				outputdata[9]="Maximum";
			}
			outputdata[10]=a.stringoutput(outdoorairflowrateperperson);
			outputdata[11]=a.stringoutput(outdoorairflowrateperzonefloorarea);
			outputdata[12]=a.stringoutput(outdoorairflowrateperzone);
			// Reheat coil type and baseboard type share one table: 0 empty, 1 "None", 2
			// "Electric", 3 "HotWater".
			if(reheatcoiltype==0) 
			{
				outputdata[13]="";
			}
			else if(reheatcoiltype==1) 
			{
				outputdata[13]="None";
			}
			else if(reheatcoiltype==2) 
			{
				outputdata[13]="Electric";
			}
			else if(reheatcoiltype==3) 
			{
				outputdata[13]="HotWater"; 
			}
			outputdata[14]=reheatcoilschedule;
			outputdata[15]=a.stringoutput(fantotalefficiency);
			outputdata[16]=a.stringoutput(fandeltapressure);
			outputdata[17]=a.stringoutput(fanmotorefficiency);
			outputdata[18]=supplyplenumname;
			outputdata[19]=returnplenumname;
			if(baseboardheatingtype==0) 
			{
				outputdata[20]="";
			}
			else if(baseboardheatingtype==1) 
			{
				outputdata[20]="None";
			}
			else if(baseboardheatingtype==2) 
			{
				outputdata[20]="Electric";
			}
			else if(baseboardheatingtype==3) 
			{
				outputdata[20]="HotWater"; 
			}
			outputdata[21]=baseboardheatingschedule;
			outputdata[22]=a.stringoutput(baseboardheatingcapacity);
		}

		/// <summary>
		/// Works as the inverse of setoutput and expects inputdata to hold 23 entries in the same
		/// slot order. The string comparisons are exact and case-sensitive, so "parallel" matches
		/// no branch and the field keeps its prior value, which is the constructor default for a
		/// fresh object.
		/// </summary>
		private void setinput()
		{
			doubledecision a=new doubledecision();
			zonename=inputdata[0];
			templatevavsystemname=inputdata[1];
			templatethermostatname=inputdata[2];
			primarysupplymaxflowrate=a.doubleoutput(inputdata[3]);
			supplyairsizingfactor=a.doubleoutput(inputdata[4]);
			primarysupplyminflowfraction=a.doubleoutput(inputdata[5]);
			secondarysupplymaxflowrate=a.doubleoutput(inputdata[6]);
			if(inputdata[7]=="") 
			{
				flowtype=0;
			}
			else if(inputdata[7]=="Parallel") 
			{
				flowtype=1;
			}
			else if(inputdata[7]=="Series") 
			{
				flowtype=2;
			}
			parallelfanonflowfraction=a.doubleoutput(inputdata[8]);
			// For example, inputdata[9] holding "Sum" sets outdoorairmethod to 4, which setoutput
			// turns back into "Sum".
			if(inputdata[9]=="") 
			{
				outdoorairmethod=0;
			}
			else if(inputdata[9]=="Flow/Person") 
			{
				outdoorairmethod=1;
			}
			else if(inputdata[9]=="Flow/Zone") 
			{
				outdoorairmethod=2;
			}
			else if(inputdata[9]=="Flow/Area") 
			{
				outdoorairmethod=3;
			}
			else if(inputdata[9]=="Sum") 
			{
				outdoorairmethod=4;
			}
			else if(inputdata[9]=="Maximum") 
			{
				outdoorairmethod=5;
			}
			outdoorairflowrateperperson=a.doubleoutput(inputdata[10]);
			outdoorairflowrateperzonefloorarea=a.doubleoutput(inputdata[11]);
			outdoorairflowrateperzone=a.doubleoutput(inputdata[12]);		
			if(inputdata[13]=="") 
			{
				reheatcoiltype=0;
			}
			else if(inputdata[13]=="None") 
			{
				reheatcoiltype=1;
			}
			else if(inputdata[13]=="Electric") 
			{
				reheatcoiltype=2;
			}
			else if(inputdata[13]=="HotWater") 
			{
				reheatcoiltype=3; 
			}

			reheatcoilschedule=inputdata[14];
			fantotalefficiency=a.doubleoutput(inputdata[15]);
			fandeltapressure=a.doubleoutput(inputdata[16]);
			fanmotorefficiency=a.doubleoutput(inputdata[17]);
			supplyplenumname=inputdata[18];
			returnplenumname=inputdata[19];
			if(inputdata[20]=="") 
			{
				baseboardheatingtype=0;
			}
			else if(inputdata[20]=="None") 
			{
				baseboardheatingtype=1;
			}
			else if(inputdata[20]=="Electric") 
			{
				baseboardheatingtype=2;
			}
			else if(inputdata[20]=="HotWater") 
			{
				baseboardheatingtype=3; 
			}
			baseboardheatingschedule=inputdata[21];
			baseboardheatingcapacity=a.doubleoutput(inputdata[22]);
		}

		/// <summary>
		/// setoutput must run first because outputdata and outputdescription are filled only there.
		/// </summary>
		public void writeout(StreamWriter sw)
		{
			setoutput();
			basicwriteout basewrite=new basicwriteout();
			basewrite.write(sw,objecttype,22,outputdata,outputdescription);
		}

		/// <summary>
		/// Replaces inputdata with the array returned by basicreadin.read for 23 fields and then
		/// parses it; setinput reads indices up to 22, so the returned array needs at least 23
		/// entries.
		/// </summary>
		public void readin(StreamReader sr)
		{
			basicreadin baseread=new basicreadin();
			inputdata=baseread.read(sr,23);
			setinput();
		}

	}
}
