/*
 * Models a ratchet object and writes it as eight value/label pairs. baselinechoice and
 * seasonfchoice turn input names into integer codes, and setoutput turns those codes back into
 * names. Both directions share one code order: sources 0 to 9 name fixed variables and 10 means
 * the free-text field is used. The seasons are coded 0 to 5. writeout rebuilds the pairs before
 * each write.
 */
using System.IO;

namespace EnergyPlusLibrary
{
	public class EPutilitycostratchet
	{

		string objecttype = "UtilityCost:Ratchet";
		public string ratchetvariablename;
		public string tariffname;
		/// <summary>
		/// Codes 0 to 9 map to fixed source names. A code of 10 writes otherbaselinesource (or
		/// otheradjustmentvariable) as it stands, and any other code leaves the slot unset.
		/// </summary>
		public int baselinesourcevariable;
		public string otherbaselinesource;
		public int adjustmentsourcevariable;
		public string otheradjustmentvariable;
		/// <summary>
		/// 0 to 5 mean Annual, Winter, Spring, Summer, Fall and Monthly, the same order
		/// seasonfchoice returns.
		/// </summary>
		public int seasonfrom;
		public int seasonto;
		public double multipliervalue;
		public double offsetvalue;
		/// <summary>
		/// When true, the matching name field is written in place of the numeric value.
		/// </summary>
		public bool variablemultiplier;
		public bool variableoffset;
		public string variablemultipliername;
		public string variabloffsetname;
		string[] outputdata = new string[8];
		string[] outputdescription = new string[8];

		/// <summary>
		/// The first six names accept four spellings each, but the off-peak and mid-peak names
		/// accept only two. Any other string returns 10. Example: "Peakdemand" gives 3, but
		/// "offpeakdemand" gives 10, so the caller must then put the raw text in
		/// otherbaselinesource for it to be written.
		/// </summary>
		public int baselinechoice(string input)
		{
			int endchoice = 0;

			if ((input == "totalEnergy") || (input == "TotalEnergy") || (input == "totalenergy") || (input == "Totalenergy"))
			{
				endchoice = 0;
			}
			else if ((input == "totalDemand") || (input == "TotalDemand") || (input == "totaldemand") || (input == "Totaldemand"))
			{
				endchoice = 1;
			}
			else if ((input == "peakEnergy") || (input == "PeakEnergy") || (input == "peakenergy") || (input == "Peakenergy"))
			{
				endchoice = 2;
			}
			else if ((input == "peakDemand") || (input == "PeakDemand") || (input == "peakdemand") || (input == "Peakdemand"))
			{
				endchoice = 3;
			}
			else if ((input == "shoulderEnergy") || (input == "ShoulderEnergy") || (input == "shoulderenergy") || (input == "Shoulderenergy"))
			{
				endchoice = 4;
			}
			else if ((input == "shoulderDemand") || (input == "ShoulderDemand") || (input == "shoulderdemand") || (input == "Shoulderdemand"))
			{
				endchoice = 5;
			}
			else if ((input == "offPeakEnergy") || (input == "OffPeakEnergy"))
			{
				endchoice = 6;
			}
			else if ((input == "offPeakDemand") || (input == "OffPeakDemand"))
			{
				endchoice = 7;
			}
			else if ((input == "midPeakEnergy") || (input == "MidPeakEnergy"))
			{
				endchoice = 8;
			}
			else if ((input == "midPeakDemand") || (input == "MidPeakDemand"))
			{
				endchoice = 9;
			}
			else
			{
				endchoice = 10;
			}

			return endchoice;
		}

		/// <summary>
		/// Matches are exact and case-sensitive, and the checks are separate ifs that cannot
		/// overlap. Unknown input stays 0 (Annual). Example: "winter" gives 0, not 1.
		/// </summary>
		public int seasonfchoice(string input)
		{
			int endchoice = 0;
			if (input == "Annual")
			{
				endchoice = 0;
			}
			if (input == "Winter")
			{
				endchoice = 1;
			}
			if (input == "Spring")
			{
				endchoice = 2;
			}
			if (input == "Summer")
			{
				endchoice = 3;
			}
			if (input == "Fall")
			{
				endchoice = 4;
			}
			if (input == "Monthly")
			{
				endchoice = 5;
			}
			return endchoice;
		}

		/// <summary>
		/// Codes outside the mapped ranges leave slots 2 to 5 holding their previous contents,
		/// which is null on the first call.
		/// </summary>
		void setoutput()
		{
			outputdata[0] = ratchetvariablename;
			outputdata[1] = tariffname;
			if (baselinesourcevariable == 0)
			{
				outputdata[2] = "totalEnergy";
			}
			else if (baselinesourcevariable == 1)
			{
				outputdata[2] = "totalDemand";
			}
			else if (baselinesourcevariable == 2)
			{
				outputdata[2] = "peakEnergy";
			}
			else if (baselinesourcevariable == 3)
			{
				outputdata[2] = "peakDemand";
			}
			else if (baselinesourcevariable == 4)
			{
				outputdata[2] = "shoulderEnergy";
			}
			else if (baselinesourcevariable == 5)
			{
				outputdata[2] = "shoulderDemand";
			}
			else if (baselinesourcevariable == 6)
			{
				outputdata[2] = "offPeakEnergy";
			}
			else if (baselinesourcevariable == 7)
			{
				outputdata[2] = "offPeakDemand";
			}
			else if (baselinesourcevariable == 8)
			{
				outputdata[2] = "midPeakEnergy";
			}
			else if (baselinesourcevariable == 9)
			{
				outputdata[2] = "midPeakDemand";
			}
			else if (baselinesourcevariable == 10)
			{
				outputdata[2] = otherbaselinesource;
			}
			if (adjustmentsourcevariable == 0)
			{
				outputdata[3] = "totalEnergy";
			}
			else if (adjustmentsourcevariable == 1)
			{
				outputdata[3] = "totalDemand";
			}
			else if (adjustmentsourcevariable == 2)
			{
				outputdata[3] = "peakEnergy";
			}
			else if (adjustmentsourcevariable == 3)
			{
				outputdata[3] = "peakDemand";
			}
			else if (adjustmentsourcevariable == 4)
			{
				outputdata[3] = "shoulderEnergy";
			}
			else if (adjustmentsourcevariable == 5)
			{
				outputdata[3] = "shoulderDemand";
			}
			else if (adjustmentsourcevariable == 6)
			{
				outputdata[3] = "offPeakEnergy";
			}
			else if (adjustmentsourcevariable == 7)
			{
				outputdata[3] = "offPeakDemand";
			}
			else if (adjustmentsourcevariable == 8)
			{
				outputdata[3] = "midPeakEnergy";
			}
			else if (adjustmentsourcevariable == 9)
			{
				outputdata[3] = "midPeakDemand";
			}
			else if (adjustmentsourcevariable == 10)
			{
				outputdata[3] = otheradjustmentvariable;
			}
			if (seasonfrom == 0)
			{
				outputdata[4] = "Annual";
			}
			else if (seasonfrom == 1)
			{
				outputdata[4] = "Winter";
			}
			else if (seasonfrom == 2)
			{
				outputdata[4] = "Spring";
			}
			else if (seasonfrom == 3)
			{
				outputdata[4] = "Summer";
			}
			else if (seasonfrom == 4)
			{
				outputdata[4] = "Fall";
			}
			else if (seasonfrom == 5)
			{
				outputdata[4] = "Monthly";
			}
			if (seasonto == 0)
			{
				outputdata[5] = "Annual";
			}
			else if (seasonto == 1)
			{
				outputdata[5] = "Winter";
			}
			else if (seasonto == 2)
			{
				outputdata[5] = "Spring";
			}
			else if (seasonto == 3)
			{
				outputdata[5] = "Summer";
			}
			else if (seasonto == 4)
			{
				outputdata[5] = "Fall";
			}
			else if (seasonto == 5)
			{
				outputdata[5] = "Monthly";
			}

			doubledecision doubledecision = new doubledecision();
			if (variablemultiplier == true)
			{
				outputdata[6] = variablemultipliername;
			}
			else
			{
				// When no variable is named, the fixed multiplier is turned into text by
				// doubledecision.stringoutput; the offset is handled the same way.
				outputdata[6] = doubledecision.stringoutput(multipliervalue);
			}

			if (variableoffset == true)
			{
				outputdata[7] = variabloffsetname;
			}
			else
			{
				outputdata[7] = doubledecision.stringoutput(offsetvalue);
			}
			outputdescription[0] = "Ratchet Variable Name";
			outputdescription[1] = "Tariff Name";
			outputdescription[2] = "Baseline Source Variable";
			outputdescription[3] = "Adjustment Source Variable";
			outputdescription[4] = "Season From";
			outputdescription[5] = "Season To";
			outputdescription[6] = "Multiplier Value or Variable Name";
			outputdescription[7] = "Offset Value or Variable Name";
		}

		/// <summary>
		/// Calls setoutput first so the written pairs match the current field values.
		/// </summary>
		public void writeout(StreamWriter sw)
		{
			setoutput();
			basicwriteout basicwriteout = new basicwriteout();
			basicwriteout.write(sw, objecttype, 7, outputdata, outputdescription);
		}
	}
}
