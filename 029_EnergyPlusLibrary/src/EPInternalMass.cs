/*
 * Holds an internal mass record (name, construction name, zone name, surface area) as four indexed
 * text fields. writeout fills the value and label arrays, then passes them to basicwriteout with
 * 3, the last index. readin asks basicreadin for 4 fields, and setinput copies them back in the
 * same order, parsing only the area as a number.
 */
using System;
using System.IO;
namespace EnergyPlusLibrary
{
	public class EPInternalMass
	{
		//Object and fields
		public string name;
		public string ConstructionName;
		public string ZoneName;
		public double surfacearea;
		
		string objecttype = "InternalMass";
		string[] outputdata = new string[4];
		string[] outputdescription = new string[4];
		string[] inputdata = new string[4];
		
		//Functions
		private void setoutputdata()
		{
			outputdescription[0] = "Name";
			outputdescription[1] = "Construction Name";
			outputdescription[2] = "Zone Name";
			outputdescription[3] = "Surface Area";
			
			doubledecision dd = new doubledecision();
			
			outputdata[0] = name;
			outputdata[1] = ConstructionName;
			outputdata[2] = ZoneName;
			outputdata[3] = dd.stringoutput(surfacearea);
		}
		private void setinput()
		{
			doubledecision dd = new doubledecision();
			name = inputdata[0];
			ConstructionName = inputdata[1];
			ZoneName = inputdata[2];
			surfacearea = dd.doubleoutput(inputdata[3]);
		}
		
		//Interface
		public void writeout(StreamWriter sw)
		{
			setoutputdata();
			
			basicwriteout bw = new basicwriteout();
			bw.write(sw,objecttype,3,outputdata,outputdescription);
		}
		
		public void readin(StreamReader sr)
		{
			basicreadin br = new basicreadin();
			inputdata = br.read(sr,4);
			setinput();
		}
	}
}
