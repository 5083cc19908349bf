/*
 * Holds a connector list of one or two connectors and writes it as a ConnectorList object, always
 * passing slots 0 to 4.
 */
using System;
using System.IO;
namespace EnergyPlusLibrary
{
	//ConnectorList class used to set up connections
	public class EPconnectorlist
	{
		public string name;
		public string[] objecttype = new string [2];
		public string[] objectname = new string [2];
		string[] outputdata = new string [5];
		string[] outputdescription = new string [5];
		void setoutput()
		{
			outputdata[0]=name;
			outputdata[1]=objecttype[0];
			outputdata[2]=objectname[0];
			// A null or empty second type blanks both second-connector slots, so objectname[1] is
			// then not written.
			if (objecttype[1]!="" && objecttype[1]!=null)
			{
			outputdata[3]=objecttype[1];
			outputdata[4]=objectname[1];
			}
			else
			{
			outputdata[3]="";
			outputdata[4]="";
			}

			outputdescription[0]="Name";
			outputdescription[1]="Connector 1 Object Type";
			outputdescription[2]="Connector 1 Name";
			outputdescription[3]="Connector 2 Object Type";
			outputdescription[4]="Connector 2 Name";
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			writeobj.write(Direct,"ConnectorList",4,outputdata,outputdescription);
		}
	}
}
