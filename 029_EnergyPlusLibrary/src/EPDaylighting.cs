/*
 * Maps a zone's daylighting controls to and from nineteen text fields. writeout fills outputdata
 * and outputdescription index by index through setoutputdata and passes them to basicwriteout with
 * 18, the last index. readin asks basicreadin for 19 fields, and setinput converts them back into
 * the public fields in the same index order. The two index orders must stay aligned, since writing
 * and reading share no other mapping. Fields the constructor leaves out, such as the coordinates
 * and the glare angle, start at 0, and zonename starts at null.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	
	public class EPDaylighting
	{
		//Object and fields//////
		public string zonename;
		public int nreferencepoints;
		public double xfirstpoint;
		public double yfirstpoint;
		public double zfirstpoint;
		public double xsecondpoint;
		public double ysecondpoint;
		public double zsecondpoint;
		public double fracfirstpoint;
		public double fracsecondpoint;
		public double illuminancesetpoint1;
		public double illuminancesetpoint2;
		public int lightingcontroltype;
		public double glareangle;
		public double maxglareindex;
		public double mininputpowerfrac;
		public double minlightingoutputfrac;
		public int ncontrolsteps;
		public double problightingreset;
		String objecttype = "Daylighting:Controls";
		String[] outputdata = new String[19];
		String[] outputdescription = new String[19];
		String[] inputdata = new String[19];
		
		//Defaults//
		public EPDaylighting()
		{	
				// Defaults for a new object; setinput overwrites every one of them, so they only
				// matter for objects built in code and then written.
				nreferencepoints = 1;
				zfirstpoint = 0.8;
				zsecondpoint = 0.8;
				fracfirstpoint = 1.0;
				fracsecondpoint = 0.0;
				illuminancesetpoint1 = 500.0;
				illuminancesetpoint2 = 500.0;
				lightingcontroltype = 1;
				maxglareindex = 22.0;
				mininputpowerfrac = 0.3;
				minlightingoutputfrac = 0.2;
				ncontrolsteps = 1;
				problightingreset = 1.0;
		}
		
		//////Functions
		private void setoutputdata()
		{
			// Each label sits at the same index as the value it describes in outputdata below;
			// both arrays hold 19 entries.
			outputdescription[0] = "Zone Name";
			outputdescription[1] = "Total Daylighting Reference Points";
			outputdescription[2] = "X-Coordinate of First Reference Point";
			outputdescription[3] = "Y-Coordinate of First Reference Point";
			outputdescription[4] = "Z-Coordinate of First Reference Point";
			outputdescription[5] = "X-Coordinate of Second Reference Point";
			outputdescription[6] = "Y-Coordinate of Second Reference Point";
			outputdescription[7] = "Z-Coordinate of Second Reference Point";
			outputdescription[8] = "Fraction of Zone Controlled by First Reference Point";
			outputdescription[9] = "Fraction of Zone Controled by Second Reference point";
			outputdescription[10] = "Illuminance Setpoint at First Reference Point";
			outputdescription[11] = "Illuminance Setpoint at Second Reference Point";
			outputdescription[12] = "Lighting Control Type";
			outputdescription[13] = "Glare Calculation Azimuth Angle of View Direction Clockwise from Zone y-Axis";
			outputdescription[14] = "Maximum Allowable Discomfort Glare Index";
			outputdescription[15] = "Minimum Input Power Fraction for Continuous Dimming Control";
			outputdescription[16] = "Minimum Light Output Fraction for Continuous Dimming Control";
			outputdescription[17] = "Number of Stepped Control Steps";
			outputdescription[18] = "Probability Lighting will be Reset When Needed in Manual Stepped Control";
			
			doubledecision dd = new doubledecision();
			
			outputdata[0] = zonename;
			// Integer fields are written with int.ToString, while every double passes through
			// doubledecision.stringoutput.
			outputdata[1] = nreferencepoints.ToString();
			outputdata[2] = dd.stringoutput(xfirstpoint);
			outputdata[3] = dd.stringoutput(yfirstpoint);
			outputdata[4] = dd.stringoutput(zfirstpoint);
			outputdata[5] = dd.stringoutput(xsecondpoint);
			outputdata[6] = dd.stringoutput(ysecondpoint);
			outputdata[7] = dd.stringoutput(zsecondpoint);
			outputdata[8] = dd.stringoutput(fracfirstpoint);
			outputdata[9] = dd.stringoutput(fracsecondpoint);
			outputdata[10] = dd.stringoutput(illuminancesetpoint1);
			outputdata[11] = dd.stringoutput(illuminancesetpoint2);
			outputdata[12] = lightingcontroltype.ToString();
			outputdata[13] = dd.stringoutput(glareangle);
			outputdata[14] = dd.stringoutput(maxglareindex);
			outputdata[15] = dd.stringoutput(mininputpowerfrac);
			outputdata[16] = dd.stringoutput(minlightingoutputfrac);
			outputdata[17] = ncontrolsteps.ToString();
			outputdata[18] = dd.stringoutput(problightingreset);
		}
		/// <summary>
		/// Reads back in the same index order that setoutputdata writes, so inputdata must hold at
		/// least 19 entries or the indexing throws.
		/// </summary>
		private void setinput()
		{
			doubledecision dd = new doubledecision();
			
			zonename = inputdata[0];
			// Convert.ToInt32 returns 0 for a null string and throws FormatException for an empty
			// or non-numeric one, so the three integer fields need digits.
			nreferencepoints = Convert.ToInt32(inputdata[1]);
			xfirstpoint = dd.doubleoutput(inputdata[2]);
			yfirstpoint = dd.doubleoutput(inputdata[3]);
			zfirstpoint = dd.doubleoutput(inputdata[4]);
			xsecondpoint = dd.doubleoutput(inputdata[5]);
			ysecondpoint = dd.doubleoutput(inputdata[6]);
			zsecondpoint = dd.doubleoutput(inputdata[7]);
			fracfirstpoint = dd.doubleoutput(inputdata[8]);
			fracsecondpoint = dd.doubleoutput(inputdata[9]);
			illuminancesetpoint1 = dd.doubleoutput(inputdata[10]);
			illuminancesetpoint2 = dd.doubleoutput(inputdata[11]);
			lightingcontroltype = Convert.ToInt32(inputdata[12]);
			glareangle = dd.doubleoutput(inputdata[13]);
			maxglareindex = dd.doubleoutput(inputdata[14]);
			mininputpowerfrac = dd.doubleoutput(inputdata[15]);
			minlightingoutputfrac = dd.doubleoutput(inputdata[16]);
			ncontrolsteps = Convert.ToInt32(inputdata[17]);
			problightingreset = dd.doubleoutput(inputdata[18]);
		}
		
		
		//////Interface Functions
		public void writeout(StreamWriter sw)
		{
			setoutputdata();
			
			basicwriteout bw = new basicwriteout();
			bw.write(sw,objecttype,18,outputdata,outputdescription);
		}
		
		/// <summary>
		/// Replaces inputdata with the array from basicreadin before setinput runs; setinput reads
		/// only inputdata, so this order is required.
		/// </summary>
		public void readin(StreamReader sr)
		{
			basicreadin br = new basicreadin();
			inputdata = br.read(sr,19);
			setinput();
		}
	}	
}
