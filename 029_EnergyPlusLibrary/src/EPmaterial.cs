/*
 * Holds one opaque material record of nine fields and writes it out. The constructor marks every
 * numeric field with -999.0 and roughness with 0. setoutputdata turns these into strings beside
 * matching labels, and writeout passes both arrays to basicwriteout with 8, the highest index. The
 * roughness integer is written as the name of the matching EPgeneral.roughchoices member.
 */
using System.IO;

namespace EnergyPlusLibrary
{
	public class EPMaterial
	{
		public string materialname;
		public int roughness;
		public double thickness;
		public double conductivity;
		public double density;
		public double specificheat;
		public double thermalabsorptance;
		public double solarabsorptance;
		public double visibleabsorptance;
		int finalentry;
		
		public string objecttype = "Material";
		string[] outputdata = new string[9];
		string[] outputdescription = new string[9];
		
		public EPMaterial()
		{
			materialname = "";
			roughness = 0;
			thickness = -999.0;
			conductivity = -999.0;
			density = -999.0;
			specificheat = -999.0;
			thermalabsorptance = -999.0;
			solarabsorptance = -999.0;
			visibleabsorptance = -999.0;
		}
		
		//functions
		
		private void setoutputdata()
		{
			doubledecision dd = new doubledecision();
			
			outputdata[0] = materialname;
			// Enum ToString gives the member name for a defined value; an int with no matching
			// member prints as its digits instead.
			outputdata[1] = ((EPgeneral.roughchoices)roughness).ToString();
			outputdata[2] = dd.stringoutput(thickness);
			outputdata[3] = dd.stringoutput(conductivity);
			outputdata[4] = dd.stringoutput(density);
			outputdata[5] = dd.stringoutput(specificheat);
			outputdata[6] = dd.stringoutput(thermalabsorptance);
			outputdata[7] = dd.stringoutput(solarabsorptance);
			outputdata[8] = dd.stringoutput(visibleabsorptance);
			
			outputdescription[0] = "Name";
			outputdescription[1] = "Roughness";
			outputdescription[2] = "Thickness {m}";
			outputdescription[3] = "Conductivity {W/m-K}";
			outputdescription[4] = "Density {kg/m3}";
			outputdescription[5] = "Specific Heat {J/kg-K}";
			outputdescription[6] = "Thermal Absorptance";
			outputdescription[7] = "Solar Absorptance";
			outputdescription[8] = "Visible Absorptance";			
			
			// Ends with finalentry holding the lowest index whose value is not empty, since each
			// later match in this descending walk overwrites the earlier one.
			for (int doubleout = 8; doubleout >= 0; doubleout--)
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
			myObject.write(sw,objecttype,8,outputdata,outputdescription);		
		}
		
		private void writestatement1(StreamWriter sw, int output)
		{
			sw.Write("     {0},",outputdata[output]);
			sw.WriteLine("          !- {0}",outputdescription[output]);
		}
		/// <summary>
		/// Same as writestatement1, but ends the field with a semicolon and adds a blank line.
		/// </summary>
		private void writestatement2(StreamWriter sw, int output)
		{
			sw.Write("     {0};",outputdata[output]);
			sw.WriteLine("          !- {0}",outputdescription[output]);
			sw.WriteLine();
		}
		
		/// <summary>
		/// Returns an empty string for the -999.0 default and the number's ToString text otherwise.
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
