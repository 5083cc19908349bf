/*
 * Holds one air-gap material record, a name and a thermal resistance, and writes it out. writeout
 * first fills the parallel value and label arrays through setoutputdata, then hands both to
 * basicwriteout with 1, the highest index of those arrays.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	public class EPAirGapMaterial
	{
		public string materialname;
		public double thermalresistance;
		int finalentry;
		
		public string objecttype = "Material:AirGap";
		string[] outputdata = new string[2];
		string[] outputdescription = new string[2];
		
		public EPAirGapMaterial()
		{
			materialname = "";
			thermalresistance = -999.0;
		}
		
		//functions
		
		private void setoutputdata()
		{
			doubledecision dd = new doubledecision();
			
			outputdata[0] = materialname;
			outputdata[1] = dd.stringoutput(thermalresistance);
			
			outputdescription[0] = "Name";
			outputdescription[1] = "Thermal Resistance {m2-K/W}";
			
			// Walks indices 1 down to 0, so finalentry ends as the lowest index whose value is not
			// empty; a null value also counts as not empty.
			for (int doubleout = 1; doubleout >= 0; doubleout--)
			{
				if (outputdata[doubleout] != "")
				{
					finalentry = doubleout;
				}
			}
		}
		
		public void writeout(StreamWriter sw)
		{
			setoutputdata();
			
			basicwriteout myObject= new basicwriteout();
			myObject.write(sw,"Material:AirGap",1,outputdata,outputdescription);		
		}
				
		private string setoptionaldata(double input)
		{
			string outputvalue;
			
			if (input != -999.0)
			{
				outputvalue = (input.ToString());
			}
			else
			{
				outputvalue = "";
			}
			return outputvalue;
		}
	}
}
