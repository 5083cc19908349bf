/*
 * Holds one air distribution unit, which pairs an outlet node with a named air terminal, and
 * writes it as a ZoneHVAC:AirDistributionUnit object. setoutput turns the terminal type code into
 * one of eleven terminal object names and the two leakage fractions into text through
 * doubledecision. writeout then sends the six slots to basicwriteout.
 */
using System;
using System.IO;
namespace EnergyPlusLibrary
{
	//ZoneHVAC:AirDistributionUnit - connects an air terminal unit to the zone equipment list
	public class EPZoneHVACAirDistributionunit
	{
		public string objecttype="ZoneHVAC:AirDistributionUnit";
		public string name;
		public string outletnodename;
		/// <summary>
		/// Code from 0 to 10 that chooses the terminal type in setoutput; for example, 2 gives
		/// AirTerminal:SingleDuct:ConstantVolume:Reheat, the type EPairterminalsingleductcvreheat
		/// writes.
		/// </summary>
		public int terminalobjecttype;
		public string airterminalname;
		public double upstreamleakage;
		public double downstreamleakage;
		string[] outputdata = new string [6];
		string[] outputdescription = new string [6];
		void setoutput()
		{
			outputdata[0]=name;
			outputdata[1]=outletnodename;
			// A code outside 0 to 10 leaves slot 2 unchanged, so it keeps the previous call's text
			// or stays null on the first call.
			if (terminalobjecttype==0)
			{
				outputdata[2]="AirTerminal:DualDuct:ConstantVolume";
			}
			else if (terminalobjecttype==1)
			{
				outputdata[2]="AirTerminal:DualDuct:VAV";
			}
			else if (terminalobjecttype==2)
			{
				outputdata[2]="AirTerminal:SingleDuct:ConstantVolume:Reheat";
			}
			else if (terminalobjecttype==3)
			{
				outputdata[2]="AirTerminal:SingleDuct:VAV:Reheat";
			}
			else if (terminalobjecttype==4)
			{
				outputdata[2]="AirTerminal:SingleDuct:VAV:NoReheat";
			}
			else if (terminalobjecttype==5)
			{
				outputdata[2]="AirTerminal:SingleDuct:SeriesPIU:Reheat";
			}
			else if (terminalobjecttype==6)
			{
				outputdata[2]="AirTerminal:SingleDuct:ParallelPIU:Reheat";
			}
			else if (terminalobjecttype==7)
			{
				outputdata[2]="AirTerminal:SingleDuct:ConstantVolume:FourPipeInduction";
			}
			else if (terminalobjecttype==8)
			{
				outputdata[2]="AirTerminal:SingleDuct:VAV:Reheat:VariableSpeedFan";
			}
			else if (terminalobjecttype==9)
			{
				outputdata[2]="AirTerminal:SingleDuct:VAV:HeatAndCool:Reheat";
			}
			else if (terminalobjecttype==10)
			{
				outputdata[2]="AirTerminal:SingleDuct:VAV:HeatAndCool:NoReheat";
			}
			outputdata[3]=airterminalname;
			doubledecision doubleout = new doubledecision();
			outputdata[4]=doubleout.stringoutput(upstreamleakage);
			outputdata[5]=doubleout.stringoutput(downstreamleakage);
			outputdescription[0]="Name";
			outputdescription[1]="Air Distribution Unit Outlet Node Name";
			outputdescription[2]="Air Terminal Object Type";
			outputdescription[3]="Air Terminal Name";
			outputdescription[4]="Nominal Upstream Leakage Fraction";
			outputdescription[5]="Constant Downstream Leakage Fraction";
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// 5 is the index of the last of the six slots.
			writeobj.write(Direct,"ZoneHVAC:AirDistributionUnit",5,outputdata,outputdescription);
		}
	}
}
