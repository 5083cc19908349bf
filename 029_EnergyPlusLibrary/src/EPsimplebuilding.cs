/*
 * Converts a simple building description between integer codes and text. writeout labels eight
 * fields, turns buildingtype (0 to 5) and orientation (0 to 7) into names and renders the six
 * numbers through doubledecision. It then hands all eight fields to basicwriteout.write2 with 7,
 * the last index. readin gets eight strings from basicreadin.read2, and setinput reverses the same
 * tables. The name tables in setoutputdata and setinput must match for a write and read to round
 * trip.
 */
using System.IO;

namespace EnergyPlusLibrary
{
	public class EPsimplebuilding
	{
		public int buildingtype;
		public double nstoreys;
		public double sqft;
		public double sqftperton;
		public double tons;
		public double lengthratio;
		public double widthratio;
		public int orientation;
		
		string objecttype = "SimpleBuildingData";
		string[] outputdata = new string[8];
		string[] outputdescription = new string[8];
		string[] inputdata = new string[8];		
		
		private void setoutputdata()
		{
			outputdescription[0] = "Building type";
			outputdescription[1] = "Stories";
			outputdescription[2] = "Square Area";
			outputdescription[3] = "area/load";
			outputdescription[4] = "total load";
			outputdescription[5] = "length ratio";
			outputdescription[6] = "width ratio";
			outputdescription[7] = "orientation";
			
			// Codes map to names in order, from 0 Office through 5 MUA. A code outside 0 to 5
			// leaves outputdata[0] as it was: null on first use, otherwise the value from an
			// earlier write.
			if (buildingtype == 0)
			{
				outputdata[0] = "Office";
			}
			else
			if (buildingtype == 1)
			{
				outputdata[0] = "School";
			}
			else
			if (buildingtype == 2)
			{
				outputdata[0] = "Retail";
			}
			else
			if (buildingtype == 3)
			{
				outputdata[0] = "Hospital";
			}
			else
			if (buildingtype == 4)
			{
				outputdata[0] = "SingleZone";
			}
			else
			if (buildingtype == 5)
			{
				outputdata[0] = "MUA";
			}
			
			doubledecision dd = new doubledecision();
			
			outputdata[1] = dd.stringoutput(nstoreys);
			outputdata[2] = dd.stringoutput(sqft);
			outputdata[3] = dd.stringoutput(sqftperton);
			outputdata[4] = dd.stringoutput(tons);
			outputdata[5] = dd.stringoutput(lengthratio);
			outputdata[6] = dd.stringoutput(widthratio);
			
			// Orientation runs around the compass in eighths, from 0 North to 7 NorthWest; for
			// example, 3 writes SouthEast. Any other code leaves outputdata[7] unchanged.
			if (orientation == 0)
			{
				outputdata[7] = "North";
			}
			else
			if (orientation == 1)
			{
				outputdata[7] = "NorthEast";
			}
			else
			if (orientation == 2)
			{
				outputdata[7] = "East";
			}
			else
			if (orientation == 3)
			{
				outputdata[7] = "SouthEast";
			}
			else
			if (orientation == 4)
			{
				outputdata[7] = "South";
			}
			else
			if (orientation == 5)
			{
				outputdata[7] = "SouthWest";
			}
			else
			if (orientation == 6)
			{
				outputdata[7] = "West";
			}
			else
			if (orientation == 7)
			{
				outputdata[7] = "NorthWest";
			}
			
		}
		private void setinput()
		{
			// Matching is exact and case-sensitive; a string not in the list, such as "office",
			// leaves buildingtype at its previous value.
			if (inputdata[0] == "Office")
			{
				buildingtype = 0;
			}
			else
			if (inputdata[0] == "School")
			{
				buildingtype = 1;
			}
			else
			if (inputdata[0] == "Retail")
			{
				buildingtype = 2;
			}
			else
			if (inputdata[0] == "Hospital")
			{
				buildingtype = 3;
			}
			else
			if (inputdata[0] == "SingleZone")
			{
				buildingtype = 4;
			}
			else
			if (inputdata[0] == "MUA")
			{
				buildingtype = 5;
			}
			
			doubledecision dd = new doubledecision();
						
			nstoreys = dd.doubleoutput(inputdata[1]);
			sqft = dd.doubleoutput(inputdata[2]);
			sqftperton = dd.doubleoutput(inputdata[3]);
			tons = dd.doubleoutput(inputdata[4]);
			lengthratio = dd.doubleoutput(inputdata[5]);
			widthratio = dd.doubleoutput(inputdata[6]);
			
			// Same table as in setoutputdata, reversed, so "SouthEast" gives 3; unknown text keeps
			// the current orientation.
			if (inputdata[7] == "North")
			{
				orientation = 0;
			}
			else
			if (inputdata[7] == "NorthEast")
			{
				orientation = 1;
			}
			else
			if (inputdata[7] == "East")
			{
				orientation = 2;
			}
			else
			if (inputdata[7] == "SouthEast")
			{
				orientation = 3;
			}
			else
			if (inputdata[7] == "South")
			{
				orientation = 4;
			}
			else
			if (inputdata[7] == "SouthWest")
			{
				orientation = 5;
			}
			else
			if (inputdata[7] == "West")
			{
				orientation = 6;
			}
			else
			if (inputdata[7] == "NorthWest")
			{
				orientation = 7;
			}
		}
		
		public void writeout(StreamWriter sw)
		{
			setoutputdata();
			
			basicwriteout bw = new basicwriteout();
			bw.write2(sw,objecttype,7,outputdata,outputdescription);
		}
		
		/// <summary>
		/// Uses read2 to pair with the write2 call in writeout; setinput needs at least eight
		/// entries back.
		/// </summary>
		public void readin(StreamReader sr)
		{
			basicreadin br = new basicreadin();
			inputdata = br.read2(sr,8);
			setinput();
			
		}
		
		
		
		
	}
}
