/*
 * Holds a no-mass material record of six fields: name, roughness, thermal resistance and three
 * absorptances. Numeric fields start at -999.0 and roughness at 0. setoutputdata renders them
 * beside matching labels, writing roughness as its EPgeneral.roughchoices member name, and
 * writeout sends both arrays to basicwriteout with 5, the highest index.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	public class EPNoMassMaterial
	{
		public string materialname;
		public int roughness;
		public double thermalresistance;
		public double thermalabsorptance;
		public double solarabsorptance;
		public double visibleabsorptance;
		int finalentry;
		
		public string objecttype = "Material:NoMass";
		string[] outputdata = new string[6];
		string[] outputdescription = new string[6];
		
		public EPNoMassMaterial()
		{
			materialname = "";
			roughness = 0;
			thermalresistance = -999.0;
			thermalabsorptance = -999.0;
			solarabsorptance = -999.0;
			visibleabsorptance = -999.0;
		}
		
		//functions
		
		private void setoutputdata()
		{
			doubledecision dd = new doubledecision();
			
			outputdata[0] = materialname;
			outputdata[1] = ((EPgeneral.roughchoices)roughness).ToString();
			outputdata[2] = dd.stringoutput(thermalresistance);
			outputdata[3] = dd.stringoutput(thermalabsorptance);
			outputdata[4] = dd.stringoutput(solarabsorptance);
			outputdata[5] = dd.stringoutput(visibleabsorptance);
			
			outputdescription[0] = "Name";
			outputdescription[1] = "Roughness";
			outputdescription[2] = "Thermal Resistance {m2-K/W}";
			outputdescription[3] = "Thermal Absorptance";
			outputdescription[4] = "Solar Absorptance";
			outputdescription[5] = "Visible Absortpance";							
			
			// Leaves finalentry at the lowest non-empty index; if every slot is empty it keeps its
			// earlier value, which is 0 on a fresh object.
			for (int doubleout = 5; doubleout >= 0; doubleout--)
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
			myObject.write(sw,objecttype,5,outputdata,outputdescription);		
		}
		
		private void writestatement1(StreamWriter sw, int output)
		{
			sw.Write("     {0},",outputdata[output]);
			sw.WriteLine("          !- {0}",outputdescription[output]);
		}
		/// <summary>
		/// Writes a field terminated by a semicolon, then an extra blank line, unlike
		/// writestatement1, which ends the field with a comma.
		/// </summary>
		private void writestatement2(StreamWriter sw, int output)
		{
			sw.Write("     {0};",outputdata[output]);
			sw.WriteLine("          !- {0}",outputdescription[output]);
			sw.WriteLine();
		}
		
		/// <summary>
		/// Maps the -999.0 constructor default to an empty string and any other value to its
		/// ToString text.
		/// </summary>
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
