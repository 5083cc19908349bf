/*
 * Holds the settings of one constant-volume reheat air terminal and writes them as an
 * AirTerminal:SingleDuct:ConstantVolume:Reheat object. setoutput fills eleven value slots and
 * their labels, turning the numeric fields into text through doubledecision and the coil type code
 * into an object type name. writeout then sends slots 0 to 10 to basicwriteout.
 */
using System;
using System.IO;
namespace EnergyPlusLibrary
{
	//AirTerminal:SingleDuct:ConstantVolume:Reheat - Portion of the equipment list that is meant to take the output of the air loop,
	//add some heating and provide it to the zone.
	public class EPairterminalsingleductcvreheat
	{
		public string objecttype="AirTerminal:SingleDuct:ConstantVolume:Reheat";
		public string name;
		public string schedulename;
		public string airoutletnode;
		public string airinletnode;
		public double maxairflowrate;
		public string hotwaterinletnode;
		/// <summary>
		/// Code for the reheat coil type, mapped in setoutput: 0 water, 1 electric, 2 gas, 3 steam.
		/// </summary>
		public int reheatcoilobjecttype;
		public string reheatcoilobjectname;
		public double maxhotwaterflowrate;
		public double minhotwaterflowrate;
		public double convergencetolerance;
		string[] outputdata = new string [11];
		string[] outputdescription = new string [11];
		void setoutput()
		{
			outputdata[0]=name;
			outputdata[1]=schedulename;
			outputdata[2]=airoutletnode;
			outputdata[3]=airinletnode;
			doubledecision doubleout = new doubledecision();
			outputdata[4]=doubleout.stringoutput(maxairflowrate);
			outputdata[5]=hotwaterinletnode;
			// A code other than 0 to 3 leaves slot 6 unchanged, so it keeps the previous call's
			// text or stays null on the first call.
			if (reheatcoilobjecttype==0)
			{
				outputdata[6]="Coil:Heating:Water";
			}
			else if (reheatcoilobjecttype==1)
			{
				outputdata[6]="Coil:Heating:Electric";
			}
			else if (reheatcoilobjecttype==2)
			{
				outputdata[6]="Coil:Heating:Gas";
			}
			else if (reheatcoilobjecttype==3)
			{
				outputdata[6]="Coil:Heating:Steam";
			}
			outputdata[7]=reheatcoilobjectname;
			outputdata[8]=doubleout.stringoutput(maxhotwaterflowrate);
			outputdata[9]=doubleout.stringoutput(minhotwaterflowrate);
			outputdata[10]=doubleout.stringoutput(convergencetolerance);
			outputdescription[0]="Name";
			outputdescription[1]="Availability Schedule Name";
			outputdescription[2]="Air Outlet Node Name";
			outputdescription[3]="Air Inlet Node Name";
			outputdescription[4]="Maximum Air Flow Rate {m3/s}";
			outputdescription[5]="Hot Water or Steam Inlet Node Name";
			outputdescription[6]="Reheat Coil Object Type";
			outputdescription[7]="Reheat Coil Name";
			outputdescription[8]="Maximum Hot Water or Steam Flow Rate {m3/s}";
			outputdescription[9]="Minimum Hot Water or Steam Flow Rate {m3/s}";
			outputdescription[10]="Convergence Tolerance";
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// 10 is the index of the last of the eleven slots.
			writeobj.write(Direct,"AirTerminal:SingleDuct:ConstantVolume:Reheat",10,outputdata,outputdescription);
		}
	}
}
