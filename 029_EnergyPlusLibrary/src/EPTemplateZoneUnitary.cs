/*
 * Holds the fields of two template zone objects, HVACTemplate:Zone:Unitary and
 * HVACTemplate:Zone:VAV, as public members and moves them to and from a text stream in a fixed
 * positional order. Reading runs readin, then basicreadin.read, which fills inputdata, then
 * setinput, which maps each slot to a field and turns keyword strings into integer codes. Writing
 * runs writeout, then setoutput, which fills outputdata and outputdescription and turns the codes
 * back into keywords, then basicwriteout.write. Each class has two layouts: one taken when the
 * version argument equals exactly 7.0 and a shorter older one used by the overloads without a
 * version. The three arrays are per-instance scratch state shared by these steps, so the arrays
 * must be filled before write runs, and the stream must be read before setinput maps anything.
 */
namespace EnergyPlusLibrary
{
	using System;
	using System.IO;

	/// <summary>
	/// Fields of one HVACTemplate:Zone:Unitary object. The integer fields outdoorairmethod and
	/// baseboardheatingtype hold keyword codes that setinput and setoutput translate, and code 0
	/// always stands for an empty field.
	/// </summary>
	public class EPTemplateZoneUnitary
	{
		public string zonename;
	    public string unitarysystemname;
		public string thermostatname;
		public double supplyairmaxflow;
		/// <summary>
		/// zoneheatingsizingfactor and zonecoolingsizingfactor are filled and written only by the
		/// 7.0 layout, and supplyairsizingfactor only by the older one. The constructor does not
		/// set the two zone factors, so they start at the C# default of 0.0.
		/// </summary>
		public double zoneheatingsizingfactor;
		public double zonecoolingsizingfactor;
		public double supplyairsizingfactor;
		/// <summary>
		/// Code 0 is an empty field, 1 Flow/Person, 2 Flow/Zone, 3 Flow/Area, 4 Sum and 5 Maximum.
		/// Both layouts use this mapping, and so does the VAV class.
		/// </summary>
		public int outdoorairmethod;
		public double oaflowrateperperson;
		public double oaflowrateperzonefloorarea;
		public double oaflowrateperzone;
		public string supplyplenumname;
		public string returnplenumname;
        /// <summary>
        /// Code 0 is an empty field, 1 None, 2 Electric and 3 HotWater.
        /// </summary>
        public int baseboardheatingtype;
        public string baseboardschedule;
        public double baseboardheatingcap;

		/// <summary>
		/// Passed as the object type to basicwriteout.write for both layouts.
		/// </summary>
		private string objecttype = "HVACTemplate:Zone:Unitary";
		/// <summary>
		/// Sized for the 15-field 7.0 layout. The older layout fills only indices 0 to 13, so index
		/// 14 keeps whatever an earlier 7.0 setoutput put there.
		/// </summary>
		private string[] outputdata = new string[15];
		private string[] outputdescription = new string[15];
		/// <summary>
		/// Each readin call replaces this array with the one basicreadin.read returns, so its
		/// length comes from that call and not from this allocation.
		/// </summary>
		private string[] inputdata = new string[15];

		/// <summary>
		/// Used for every numeric conversion in both directions, through stringoutput on output and
		/// doubleoutput on input.
		/// </summary>
		private doubledecision dd = new doubledecision();

		/// <summary>
		/// These starting values also stay in place after a read whose keyword slot matches no
		/// known string, because setinput then skips the assignment.
		/// </summary>
		public EPTemplateZoneUnitary()
		{
			  zonename = "";
			  unitarysystemname = "";
			  thermostatname = "";
			  // Like every numeric field, these values are passed to dd.stringoutput as they stand
			  // if no read replaces them.
			  supplyairmaxflow = -1000.0;
			  supplyairsizingfactor = -999;  
			  outdoorairmethod = 1;  //flow/person
			  oaflowrateperperson = 0.00708;
			  oaflowrateperzonefloorarea = 0.0;
			  oaflowrateperzone = 0.0;
			  supplyplenumname = "";
			  returnplenumname = "";
			  baseboardheatingtype = 1;   //none
			  baseboardschedule = "";
			  baseboardheatingcap = -1000.0;
		}

        /// <summary>
        /// Builds the 15-field 7.0 layout into outputdescription and outputdata. For any version
        /// other than exactly 7.0 it assigns nothing, so both arrays keep whatever an earlier call
        /// left in them.
        /// </summary>
        public void setoutput(double version)
        {
            if (version == 7.0)
            {
                outputdescription[0] = "Zone Name";
                outputdescription[1] = "Template Unitary System Name";
                outputdescription[2] = "Template Thermostat Name";
                outputdescription[3] = "Supply Air Maximum Flow Rate";
                outputdescription[4] = "Zone Heating Sizing Factor";
                outputdescription[5] = "Zone Cooling Sizing Factor";
                outputdescription[6] = "Outdoor Air Method";
                outputdescription[7] = "Outdoor Air flow Rate per Person";
                outputdescription[8] = "Outdoor Air Flow Rate per Zone Floor Area";
                outputdescription[9] = "Outdoor Air Flow Rate per Zone";
                outputdescription[10] = "Supply Plenum Name";
                outputdescription[11] = "Return Plenum Name";
                outputdescription[12] = "Baseboard Heating Type";
                outputdescription[13] = "Basebaord Heating Availability Schedule Name";
                outputdescription[14] = "Basebaord Heating Capacity";

                outputdata[0] = zonename;
                outputdata[1] = unitarysystemname;
                outputdata[2] = thermostatname;
                // Numeric slots are formatted with dd.stringoutput at the same indices where
                // setinput(version) reads them with dd.doubleoutput.
                outputdata[3] = dd.stringoutput(supplyairmaxflow);
                outputdata[4] = dd.stringoutput(zoneheatingsizingfactor);
                outputdata[5] = dd.stringoutput(zonecoolingsizingfactor);
                // A code outside 0 to 5 matches no branch and leaves outputdata[6] as it was,
                // which is null on a fresh instance. Example: code 4 writes Sum.
                if (outdoorairmethod == 0)
                {
                    outputdata[6] = "";
                }
                else if (outdoorairmethod == 1)
                {
                    outputdata[6] = "Flow/Person";
                }
                else if (outdoorairmethod == 2)
                {
                    outputdata[6] = "Flow/Zone";
                }
                else if (outdoorairmethod == 3)
                {
                    outputdata[6] = "Flow/Area";
                }
                else if (outdoorairmethod == 4)
                {
                    outputdata[6] = "Sum";
                }
                else if (outdoorairmethod == 5)
                {
                    outputdata[6] = "Maximum";
                }
                outputdata[7] = dd.stringoutput(oaflowrateperperson);
                outputdata[8] = dd.stringoutput(oaflowrateperzonefloorarea);
                outputdata[9] = dd.stringoutput(oaflowrateperzone);
                outputdata[10] = supplyplenumname;
                outputdata[11] = returnplenumname;
                // Codes outside 0 to 3 leave slot 12 unchanged. The constructor's value of 1
                // writes None.
                if (baseboardheatingtype == 0)
                {
                    outputdata[12] = "";
                }
                else if (baseboardheatingtype == 1)
                {
                    outputdata[12] = "None";
                }
                else if (baseboardheatingtype == 2)
                {
                    outputdata[12] = "Electric";
                }
                else if (baseboardheatingtype == 3)
                {
                    outputdata[12] = "HotWater";
                }
                outputdata[13] = baseboardschedule;
                outputdata[14] = dd.stringoutput(baseboardheatingcap);
            }
        }

        /// <summary>
        /// Builds the older 14-field layout. It has a single Supply Air Sizing Factor at index 4,
        /// where the 7.0 layout has separate zone heating and cooling factors at 4 and 5, so every
        /// later field sits one index lower. For example, Outdoor Air Method is at 5 here and at 6
        /// in the 7.0 layout.
        /// </summary>
        private void setoutput()
        {
            outputdescription[0] = "Zone Name";
            outputdescription[1] = "Template Unitary System Name";
            outputdescription[2] = "Template Thermostat Name";
            outputdescription[3] = "Supply Air Maximum Flow Rate";
            outputdescription[4] = "Supply Air Sizing Factor";
            outputdescription[5] = "Outdoor Air Method";
            outputdescription[6] = "Outdoor Air flow Rate per Person";
            outputdescription[7] = "Outdoor Air Flow Rate per Zone Floor Area";
            outputdescription[8] = "Outdoor Air Flow Rate per Zone";
            outputdescription[9] = "Supply Plenum Name";
            outputdescription[10] = "Return Plenum Name";
            outputdescription[11] = "Baseboard Heating Type";
            outputdescription[12] = "Basebaord Heating Availability Schedule Name";
            outputdescription[13] = "Basebaord Heating Capacity";

            outputdata[0] = zonename;
            outputdata[1] = unitarysystemname;
            outputdata[2] = thermostatname;
            outputdata[3] = dd.stringoutput(supplyairmaxflow);
            // supplyairsizingfactor is written only in this layout. When no older-layout read has
            // set it, the constructor's -999 is passed on as it stands.
            outputdata[4] = dd.stringoutput(supplyairsizingfactor);
            // Same code-to-keyword mapping as the 7.0 layout, but shifted to slot 5. A code
            // outside 0 to 5 leaves slot 5 unchanged.
            if(outdoorairmethod == 0)
            {
                outputdata[5] = "";
            }
            else if (outdoorairmethod == 1)
            {
                outputdata[5] = "Flow/Person";
            }
            else if (outdoorairmethod == 2)
            {
                outputdata[5] = "Flow/Zone";
            }
            else if (outdoorairmethod == 3)
            {
                outputdata[5] = "Flow/Area";
            }
            else if (outdoorairmethod == 4)
            {
                outputdata[5] = "Sum";
            }
            else if (outdoorairmethod == 5)
            {
                outputdata[5] = "Maximum";
            }
            outputdata[6] = dd.stringoutput(oaflowrateperperson);
            outputdata[7] = dd.stringoutput(oaflowrateperzonefloorarea);
            outputdata[8] = dd.stringoutput(oaflowrateperzone);
            outputdata[9] = supplyplenumname;
            outputdata[10] = returnplenumname;
            // Codes outside 0 to 3 leave slot 11 as it was.
            if (baseboardheatingtype == 0)
            {
                outputdata[11] = "";
            }
            else if (baseboardheatingtype == 1)
            {
                outputdata[11] = "None";
            }
            else if (baseboardheatingtype == 2)
            {
                outputdata[11] = "Electric";
            }
            else if (baseboardheatingtype == 3)
            {
                outputdata[11] = "HotWater";
            }
            outputdata[12] = baseboardschedule;
            outputdata[13] = dd.stringoutput(baseboardheatingcap);
        }

        /// <summary>
        /// Maps the 15 slots read by readin(sr, version) onto fields, using the same indices as
        /// setoutput(version). For a version other than exactly 7.0 it assigns nothing, even though
        /// readin has already taken 15 fields from the stream.
        /// </summary>
        private void setinput(double version)
        {
            if (version == 7.0)
            {
                zonename = inputdata[0];
                unitarysystemname = inputdata[1];
                thermostatname = inputdata[2];
                supplyairmaxflow = dd.doubleoutput(inputdata[3]);
                zoneheatingsizingfactor = dd.doubleoutput(inputdata[4]);
                zonecoolingsizingfactor = dd.doubleoutput(inputdata[5]);
                // The comparison is C# string equality, which is exact and case-sensitive. Input
                // such as flow/person, or Sum with a trailing space, matches no branch, so
                // outdoorairmethod keeps its previous value. Example: Flow/Area gives 3, and
                // setoutput later writes Flow/Area back.
                if (inputdata[6] == "")
                {
                    outdoorairmethod = 0;
                }
                else if (inputdata[6] == "Flow/Person")
                {
                    outdoorairmethod = 1;
                }
                else if (inputdata[6] == "Flow/Zone")
                {
                    outdoorairmethod = 2;
                }
                else if (inputdata[6] == "Flow/Area")
                {
                    outdoorairmethod = 3;
                }
                else if (inputdata[6] == "Sum")
                {
                    outdoorairmethod = 4;
                }
                else if (inputdata[6] == "Maximum")
                {
                    outdoorairmethod = 5;
                }
                oaflowrateperperson = dd.doubleoutput(inputdata[7]);
                oaflowrateperzonefloorarea = dd.doubleoutput(inputdata[8]);
                oaflowrateperzone = dd.doubleoutput(inputdata[9]);
                supplyplenumname = inputdata[10];
                returnplenumname = inputdata[11];
                // Same rule for the baseboard keyword. Example: HotWater gives 3, and an unknown
                // word leaves baseboardheatingtype at its previous value, which is 1 on a fresh
                // instance.
                if (inputdata[12] == "")
                {
                    baseboardheatingtype = 0;
                }
                else if (inputdata[12] == "None")
                {
                    baseboardheatingtype = 1;
                }
                else if (inputdata[12] == "Electric")
                {
                    baseboardheatingtype = 2;
                }
                else if (inputdata[12] == "HotWater")
                {
                    baseboardheatingtype = 3;
                }
                baseboardschedule = inputdata[13];
                baseboardheatingcap = dd.doubleoutput(inputdata[14]);
            }
        }

        /// <summary>
        /// Maps the 14 slots of the older layout read by readin(sr), using the indices of
        /// setoutput(). Every field after the sizing factor comes from one slot lower than in
        /// setinput(version).
        /// </summary>
        private void setinput()
        {
            zonename = inputdata[0];
            unitarysystemname = inputdata[1];
            thermostatname = inputdata[2];
            supplyairmaxflow = dd.doubleoutput(inputdata[3]);
            // This layout sets supplyairsizingfactor but neither zone sizing factor. After such a
            // read, a 7.0 writeout emits whatever those two fields held before, which is 0.0 on a
            // fresh instance.
            supplyairsizingfactor = dd.doubleoutput(inputdata[4]);
            // Unmatched or differently cased keywords leave outdoorairmethod unchanged, as in the
            // 7.0 path.
            if (inputdata[5] == "")
            {
                outdoorairmethod = 0;
            }
            else if (inputdata[5] == "Flow/Person")
            {
                outdoorairmethod = 1;
            }
            else if (inputdata[5] == "Flow/Zone")
            {
                outdoorairmethod = 2;
            }
            else if (inputdata[5] == "Flow/Area")
            {
                outdoorairmethod = 3;
            }
            else if (inputdata[5] == "Sum")
            {
                outdoorairmethod = 4;
            }
            else if (inputdata[5] == "Maximum")
            {
                outdoorairmethod = 5;
            }
            oaflowrateperperson = dd.doubleoutput(inputdata[6]);
            oaflowrateperzonefloorarea = dd.doubleoutput(inputdata[7]);
            oaflowrateperzone = dd.doubleoutput(inputdata[8]);
            supplyplenumname = inputdata[9];
            returnplenumname = inputdata[10];
            // Example: None at slot 11 gives code 1. An unknown word leaves the previous code in
            // place.
            if (inputdata[11] == "")
            {
                baseboardheatingtype = 0;
            }
            else if (inputdata[11] == "None")
            {
                baseboardheatingtype = 1;
            }
            else if (inputdata[11] == "Electric")
            {
                baseboardheatingtype = 2;
            }
            else if (inputdata[11] == "HotWater")
            {
                baseboardheatingtype = 3;
            }
            baseboardschedule = inputdata[12];
            baseboardheatingcap = dd.doubleoutput(inputdata[13]);
        }

        /// <summary>
        /// Writes one HVACTemplate:Zone:Unitary object to sw, choosing the layout by an exact
        /// comparison of version with 7.0.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            // setoutput(version) fills the arrays only for exactly 7.0, so any other version
            // writes the older layout.
            if (version == 7.0)
            {
                setoutput(version);
                basicwriteout x = new basicwriteout();
                // The count passed is 14, one less than the 15 filled slots. Every write call in
                // this file follows that pattern (13 for 14 slots, 17 for 18, 25 for 26), while
                // the read calls pass the full slot count.
                x.write(sw, objecttype, 14, outputdata, outputdescription);
            }
            else
            {
                writeout(sw);
            }
        }

		/// <summary>
		/// Writes the older 14-field layout. setoutput() runs first because write uses both arrays
		/// as they stand at call time.
		/// </summary>
		public void writeout(StreamWriter sw)
		{
			setoutput();
			basicwriteout x = new basicwriteout();
			x.write(sw, objecttype, 13, outputdata, outputdescription);
		}

        /// <summary>
        /// Always reads 15 fields whatever the version, then setinput(version) applies them only
        /// when version is exactly 7.0. The VAV class differs: it reads nothing at all for other
        /// versions.
        /// </summary>
        public void readin(System.IO.StreamReader sr, double version)
        {
            basicreadin x = new basicreadin();
            inputdata = x.read(sr, 15);
            setinput(version);
        }

        /// <summary>
        /// Reads the 14-field older layout and maps it with setinput(), whose indices match
        /// setoutput(), so a read followed by a write keeps each field at its position.
        /// </summary>
        public void readin(StreamReader sr)
        {
            basicreadin x = new basicreadin();
            inputdata = x.read(sr, 14);
            setinput();
        }
	}

	/// <summary>
	/// Fields of one HVACTemplate:Zone:VAV object. It follows the same read and write flow as the
	/// unitary class, with 18 slots in the older layout and 26 in the 7.0 layout.
	/// </summary>
	public class EPTemplateZoneVAV
	{
	    public string zonename;
        public string templatezonevavsystemname;
		public string templatethermostatname;
        public double supplyairmaxflowrate;
        public double zoneheatingsizingfactor;
        public double zonecoolingsizingfactor;
	    /// <summary>
	    /// Code 0 is an empty field, 1 Constant, 2 FixedFlowRate and 3 Scheduled. Only the 7.0
	    /// layout reads and writes it, together with the three fields that follow.
	    /// </summary>
	    public int minimumairflowmethod;
        public double constantminflowfraction;
        public double fixedminimumflowrate;
        public string minflowfractionschedule;
		/// <summary>
		/// supplyairsizingfactor and supplyairminflowfraction are read and written only by the
		/// older layout. The 7.0 layout uses the zone sizing factors and the minimum-flow fields in
		/// their place.
		/// </summary>
		public double supplyairsizingfactor;
		public double supplyairminflowfraction;
		public int outdoorairmethod;
		public double outdoorairflowrateperperson;
		public double outdoorairflowrateperzonefloorarea;
		public double outdoorairflowrateperzone;
		/// <summary>
		/// Code 0 is an empty field, 1 None, 2 Electric and 3 HotWater.
		/// </summary>
		public int reheatcoiltype;
        public string reheatcoilschedule;
        /// <summary>
        /// Code 0 is an empty field, 1 Reverse and 2 Normal.
        /// </summary>
        public int heatingdamperaction;
        /// <summary>
        /// The three reheat limits and dsoaobjectname exist only in the 7.0 layout. The constructor
        /// gives dsoaobjectname no value, so it stays null until a 7.0 read or the caller sets it.
        /// </summary>
        public double maxflowperzoneareaduringreheat;
        public double maxflowfractionduringreheat;
        public double maxreheattemp;
        public string dsoaobjectname;
        public string supplyplenumname;
        public string returnplenumname;
        /// <summary>
        /// Uses the same codes as the unitary baseboard field: 0 empty, 1 None, 2 Electric and 3
        /// HotWater.
        /// </summary>
        public int baseboardheatertype; // or hotwater
        public string baseboardheatingschedule;
        public double baseboardheatingcap;

		private string objecttype = "HVACTemplate:Zone:VAV";
		/// <summary>
		/// 26 slots fit the 7.0 layout. The older layout uses only indices 0 to 17.
		/// </summary>
		private string[] outputdata = new string[26];
		private string[] outputdescription = new string[26];
		private string[] inputdata = new string[26];

        private doubledecision dd = new doubledecision();

		/// <summary>
		/// These starting values stand whenever a later read leaves a field unset. Examples are the
		/// 7.0-only fields after an older-layout read, the older-only fields after a 7.0 read, and
		/// any keyword that matches no branch.
		/// </summary>
		public EPTemplateZoneVAV()
		{
		  zonename = "";
          templatezonevavsystemname = "";
		  templatethermostatname = "";
          supplyairmaxflowrate = -1000;
          supplyairsizingfactor = -999;
          zoneheatingsizingfactor = -999;
          zonecoolingsizingfactor = -999;
		  minimumairflowmethod = 1;
          constantminflowfraction = 0.3; 
          fixedminimumflowrate = -999;
          minflowfractionschedule = "";
		  supplyairminflowfraction = 0.3;
		  outdoorairmethod = 1;
		  outdoorairflowrateperperson = 0.00944;
		  outdoorairflowrateperzonefloorarea = 0.0;
		  outdoorairflowrateperzone = 0.0;
		  reheatcoiltype = 1;
          reheatcoilschedule = "Constant";
		  heatingdamperaction = 1;
          supplyplenumname = "";
		  returnplenumname = "";
		  baseboardheatertype = 1;
		  baseboardheatingschedule = "";
		  baseboardheatingcap = -1000;
          maxreheattemp = -999;
          maxflowperzoneareaduringreheat = -999;
          maxflowfractionduringreheat = -999;
		}

		/// <summary>
		/// Builds the older 18-field layout, with supplyairsizingfactor at 4,
		/// supplyairminflowfraction at 5, and no minimum-flow-method or reheat-limit fields.
		/// writeout(sw) calls it itself before writing.
		/// </summary>
		public void setoutput()
		{
			outputdescription[0] = "Zone Name";
			outputdescription[1] = "Template VAV System Name";
			outputdescription[2] = "Template Thermostat Name";
			outputdescription[3] = "Supply Air Maximum Flow Rate";
			outputdescription[4] = "Supply Air Sizing Factor";
			outputdescription[5] = "Supply Air Minimum Flow Fraction";
			outputdescription[6] = "Outdoor Air Method";
			outputdescription[7] = "Outdoor Air Flow Rate per Person";
			outputdescription[8] = "Outdoor Air Flow Rate per Zone Floor Area";
			outputdescription[9] = "Outdoor Air Flow Rate per Zone";
			outputdescription[10] = "Reheat Coil Type";
			outputdescription[11] = "Reheat Coil Availability Schedule Name";
			outputdescription[12] = "Heating Damper Action";
			outputdescription[13] = "Supply Plenum Name";
			outputdescription[14] = "Return Plenum Name";
			outputdescription[15] = "Baseboard Heating Type";
			outputdescription[16] = "Baseboard Heating Availability Schedule Name";
			outputdescription[17] = "Baseboard Heating Capacity";

			outputdata[0] = zonename;
			outputdata[1] = templatezonevavsystemname;
			outputdata[2] = templatethermostatname;
			outputdata[3] = dd.stringoutput(supplyairmaxflowrate);
			outputdata[4] = dd.stringoutput(supplyairsizingfactor);
			outputdata[5] = dd.stringoutput(supplyairminflowfraction);
			// Codes outside 0 to 5 leave slot 6 as it was. Example: the constructor's 1 writes
			// Flow/Person.
			if (outdoorairmethod == 0)
			{
				outputdata[6] = "";
			}
			else if (outdoorairmethod == 1)
			{
				outputdata[6] = "Flow/Person";
			}
			else if (outdoorairmethod == 2)
			{
				outputdata[6] = "Flow/Zone";
			}
			else if (outdoorairmethod == 3)
			{
				outputdata[6] = "Flow/Area";
			}
			else if (outdoorairmethod == 4)
			{
				outputdata[6] = "Sum";
			}
			else if (outdoorairmethod == 5)
			{
				outputdata[6] = "Maximum";
			}
			outputdata[7] = dd.stringoutput(outdoorairflowrateperperson);
			outputdata[8] = dd.stringoutput(outdoorairflowrateperzonefloorarea);
			outputdata[9] = dd.stringoutput(outdoorairflowrateperzone);
			// Reheat coil codes 0 to 3 become an empty field, None, Electric or HotWater. Any
			// other code leaves slot 10 unchanged.
			if (reheatcoiltype == 0)
			{
				outputdata[10] = "";
			}
			else if (reheatcoiltype == 1)
			{
				outputdata[10] = "None";
			}
			else if (reheatcoiltype == 2)
			{
				outputdata[10] = "Electric";
			}
			else if (reheatcoiltype == 3)
			{
				outputdata[10] = "HotWater";
			}
			outputdata[11] = reheatcoilschedule;
			// The constructor's 1 writes Reverse. Codes outside 0 to 2 leave slot 12 as it was.
			if (heatingdamperaction == 0)
			{
				outputdata[12] = "";
			}
			else if (heatingdamperaction == 1)
			{
				outputdata[12] = "Reverse";
			}
			else if (heatingdamperaction == 2)
			{
				outputdata[12] = "Normal";
			}
			outputdata[13] = supplyplenumname;
			outputdata[14] = returnplenumname;
			// Codes outside 0 to 3 leave slot 15 unchanged.
			if (baseboardheatertype == 0)
			{
				outputdata[15] = "";
			}
			else if (baseboardheatertype == 1)
			{
				outputdata[15] = "None";
			}
			else if (baseboardheatertype == 2)
			{
				outputdata[15] = "Electric";
			}
			else if (baseboardheatertype == 3)
			{
				outputdata[15] = "HotWater";
			}
			outputdata[16] = baseboardheatingschedule;
			outputdata[17] = dd.stringoutput(baseboardheatingcap);
		}

        /// <summary>
        /// Builds the 26-field 7.0 layout. Compared with the older one, it puts the zone heating
        /// and cooling factors at 4 and 5, inserts the minimum-flow method and its three inputs at
        /// 6 to 9, and adds the reheat limits and outdoor air object name at 17 to 20. This moves
        /// Outdoor Air Method from 6 to 10. For any version other than exactly 7.0 it assigns
        /// nothing.
        /// </summary>
        public void setoutput(double version)
        {
            if (version == 7.0)
            {
                outputdescription[0] = "Zone Name";
                outputdescription[1] = "Template VAV System Name";
                outputdescription[2] = "Template Thermostat Name";
                outputdescription[3] = "Supply Air Maximum Flow Rate";
                outputdescription[4] = "Zone Heating Sizing Factor";
                outputdescription[5] = "Zone Cooling Sizing Factor";
                outputdescription[6] = "Zone Minimum Air Flow Input Method";
                outputdescription[7] = "Constant Minimum Air Flow Fraction";
                outputdescription[8] = "Fixed Minimum Air Flow Rate";
                outputdescription[9] = "Minimum Air Flow Fraction Schedule Name";
                outputdescription[10] = "Outdoor Air Method";
                outputdescription[11] = "Outdoor Air Flow Rate per Person";
                outputdescription[12] = "Outdoor Air Flow Rate per Zone Floor Area";
                outputdescription[13] = "Outdoor Air Flow Rate per Zone";
                outputdescription[14] = "Reheat Coil Type";
                outputdescription[15] = "Reheat Coil Availability Schedule Name";
                outputdescription[16] = "Heating Damper Action";
                outputdescription[17] = "Maximum Flow per Zone floor Area During Reheat";
                outputdescription[18] = "Maximum Flow Fraction During Reheat";
                outputdescription[19] = "Maximum Reheat Air Temperature";
                outputdescription[20] = "Design Specification Outdoor Air Object Name";
                outputdescription[21] = "Supply Plenum Name";
                outputdescription[22] = "Return Plenum Name";
                outputdescription[23] = "Baseboard Heating Type";
                outputdescription[24] = "Baseboard Heating Availability Schedule Name";
                outputdescription[25] = "Baseboard Heating Capacity";

                outputdata[0] = zonename;
                outputdata[1] = templatezonevavsystemname;
                outputdata[2] = templatethermostatname;
                outputdata[3] = dd.stringoutput(supplyairmaxflowrate);
                outputdata[4] = dd.stringoutput(zoneheatingsizingfactor);
                outputdata[5] = dd.stringoutput(zonecoolingsizingfactor);
                // Example: the constructor's 1 writes Constant, and constantminflowfraction 0.3
                // goes to slot 7. Codes outside 0 to 3 leave slot 6 unchanged.
                if (minimumairflowmethod == 0)
                {
                    outputdata[6] = "";
                }
                else if (minimumairflowmethod == 1)
                {
                    outputdata[6] = "Constant";
                }
                else if (minimumairflowmethod == 2)
                {
                    outputdata[6] = "FixedFlowRate";
                }
                else if (minimumairflowmethod == 3)
                {
                    outputdata[6] = "Scheduled";
                }
                outputdata[7] = dd.stringoutput(constantminflowfraction);
                outputdata[8] = dd.stringoutput(fixedminimumflowrate);
                outputdata[9] = minflowfractionschedule;
                // Same outdoor air mapping as the older layout, at slot 10 instead of 6.
                if (outdoorairmethod == 0)
                {
                    outputdata[10] = "";
                }
                else if (outdoorairmethod == 1)
                {
                    outputdata[10] = "Flow/Person";
                }
                else if (outdoorairmethod == 2)
                {
                    outputdata[10] = "Flow/Zone";
                }
                else if (outdoorairmethod == 3)
                {
                    outputdata[10] = "Flow/Area";
                }
                else if (outdoorairmethod == 4)
                {
                    outputdata[10] = "Sum";
                }
                else if (outdoorairmethod == 5)
                {
                    outputdata[10] = "Maximum";
                }
                outputdata[11] = dd.stringoutput(outdoorairflowrateperperson);
                outputdata[12] = dd.stringoutput(outdoorairflowrateperzonefloorarea);
                outputdata[13] = dd.stringoutput(outdoorairflowrateperzone);
                // Reheat coil keywords move from slot 10 in the older layout to slot 14 here.
                if (reheatcoiltype == 0)
                {
                    outputdata[14] = "";
                }
                else if (reheatcoiltype == 1)
                {
                    outputdata[14] = "None";
                }
                else if (reheatcoiltype == 2)
                {
                    outputdata[14] = "Electric";
                }
                else if (reheatcoiltype == 3)
                {
                    outputdata[14] = "HotWater";
                }
                outputdata[15] = reheatcoilschedule;
                // Damper action moves from slot 12 in the older layout to slot 16 here.
                if (heatingdamperaction == 0)
                {
                    outputdata[16] = "";
                }
                else if (heatingdamperaction == 1)
                {
                    outputdata[16] = "Reverse";
                }
                else if (heatingdamperaction == 2)
                {
                    outputdata[16] = "Normal";
                }
                outputdata[17] = dd.stringoutput(maxflowperzoneareaduringreheat);
                outputdata[18] = dd.stringoutput(maxflowfractionduringreheat);
                outputdata[19] = dd.stringoutput(maxreheattemp);
                // dsoaobjectname is copied without conversion, so this slot is null unless a 7.0
                // read or the caller has set the field.
                outputdata[20] = dsoaobjectname;
                outputdata[21] = supplyplenumname;
                outputdata[22] = returnplenumname;
                // Baseboard fields sit at 23 to 25 here, versus 15 to 17 in the older layout.
                if (baseboardheatertype == 0)
                {
                    outputdata[23] = "";
                }
                else if (baseboardheatertype == 1)
                {
                    outputdata[23] = "None";
                }
                else if (baseboardheatertype == 2)
                {
                    outputdata[23] = "Electric";
                }
                else if (baseboardheatertype == 3)
                {
                    outputdata[23] = "HotWater";
                }
                outputdata[24] = baseboardheatingschedule;
                outputdata[25] = dd.stringoutput(baseboardheatingcap);
            }
        }

        /// <summary>
        /// Maps the 18 slots read by readin(sr), using the indices of setoutput(). It leaves the
        /// 7.0-only fields, such as minimumairflowmethod and the zone sizing factors, at their
        /// current values.
        /// </summary>
        public void setinput()
        {
            zonename = inputdata[0];
            templatezonevavsystemname = inputdata[1];
            templatethermostatname = inputdata[2];
            supplyairmaxflowrate = dd.doubleoutput(inputdata[3]);
            supplyairsizingfactor = dd.doubleoutput(inputdata[4]);
            supplyairminflowfraction = dd.doubleoutput(inputdata[5]);
            // Exact, case-sensitive matching applies. Any string not listed leaves
            // outdoorairmethod at its previous value.
            if (inputdata[6] == "")
            {
                outdoorairmethod = 0;
            }
            else if (inputdata[6] == "Flow/Person")
            {
                outdoorairmethod = 1;
            }
            else if (inputdata[6] == "Flow/Zone")
            {
                outdoorairmethod = 2;
            }
            else if (inputdata[6] == "Flow/Area")
            {
                outdoorairmethod = 3;
            }
            else if (inputdata[6] == "Sum")
            {
                outdoorairmethod = 4;
            }
            else if (inputdata[6] == "Maximum")
            {
                outdoorairmethod = 5;
            }
            outdoorairflowrateperperson = dd.doubleoutput(inputdata[7]);
            outdoorairflowrateperzonefloorarea = dd.doubleoutput(inputdata[8]);
            outdoorairflowrateperzone = dd.doubleoutput(inputdata[9]);
            // Example: Electric at slot 10 gives reheatcoiltype 2. setoutput() writes it back as
            // Electric.
            if (inputdata[10] == "")
            {
                reheatcoiltype = 0;
            }
            else if (inputdata[10] == "None")
            {
                reheatcoiltype = 1;
            }
            else if (inputdata[10] == "Electric")
            {
                reheatcoiltype = 2;
            }
            else if (inputdata[10] == "HotWater")
            {
                reheatcoiltype = 3;
            }
            reheatcoilschedule = inputdata[11];
            // Reverse gives 1 and Normal gives 2. Anything else except an empty string leaves
            // heatingdamperaction unchanged.
            if (inputdata[12] == "")
            {
                heatingdamperaction = 0;
            }
            else if (inputdata[12] == "Reverse")
            {
                heatingdamperaction = 1;
            }
            else if (inputdata[12] == "Normal")
            {
                heatingdamperaction = 2;
            }
            supplyplenumname = inputdata[13];
            returnplenumname = inputdata[14];
            if (inputdata[15] == "")
            {
                baseboardheatertype = 0;
            }
            else if (inputdata[15] == "None")
            {
                baseboardheatertype = 1;
            }
            else if (inputdata[15] == "Electric")
            {
                baseboardheatertype = 2;
            }
            else if (inputdata[15] == "HotWater")
            {
                baseboardheatertype = 3;
            }
            baseboardheatingschedule = inputdata[16];
            baseboardheatingcap = dd.doubleoutput(inputdata[17]);
        }

        /// <summary>
        /// Maps the 26 slots of the 7.0 layout onto fields, using the indices of
        /// setoutput(version). For any other version it assigns nothing, although readin(sr,
        /// version) never reaches this call in that case.
        /// </summary>
        public void setinput(double version)
        {
            if(version == 7.0)
            {
                zonename = inputdata[0];
                templatezonevavsystemname = inputdata[1];
                templatethermostatname = inputdata[2];
                supplyairmaxflowrate = dd.doubleoutput(inputdata[3]);
                zoneheatingsizingfactor = dd.doubleoutput(inputdata[4]);
                zonecoolingsizingfactor = dd.doubleoutput(inputdata[5]);
                // Example: Scheduled gives 3, and the schedule name itself comes from slot 9 into
                // minflowfractionschedule. An unknown keyword keeps the previous method, which is
                // 1 on a fresh instance.
                if (inputdata[6] == "")
                {
                    minimumairflowmethod = 0;
                }
                else if (inputdata[6] == "Constant")
                {
                    minimumairflowmethod = 1;
                }
                else if (inputdata[6] == "FixedFlowRate")
                {
                    minimumairflowmethod = 2;
                }
                else if (inputdata[6] == "Scheduled")
                {
                    minimumairflowmethod = 3;
                }
                constantminflowfraction = dd.doubleoutput(inputdata[7]);
                fixedminimumflowrate = dd.doubleoutput(inputdata[8]);
                minflowfractionschedule = inputdata[9];
                // Outdoor air keywords are read from slot 10 here, four places later than in the
                // older layout.
                if (inputdata[10] == "")
                {
                    outdoorairmethod = 0;
                }
                else if (inputdata[10] == "Flow/Person")
                {
                    outdoorairmethod = 1;
                }
                else if (inputdata[10] == "Flow/Zone")
                {
                    outdoorairmethod = 2;
                }
                else if (inputdata[10] == "Flow/Area")
                {
                    outdoorairmethod = 3;
                }
                else if (inputdata[10] == "Sum")
                {
                    outdoorairmethod = 4;
                }
                else if (inputdata[10] == "Maximum")
                {
                    outdoorairmethod = 5;
                }
                outdoorairflowrateperperson = dd.doubleoutput(inputdata[11]);
                outdoorairflowrateperzonefloorarea = dd.doubleoutput(inputdata[12]);
                outdoorairflowrateperzone = dd.doubleoutput(inputdata[13]);
                if (inputdata[14] == "")
                {
                    reheatcoiltype = 0;
                }
                else if (inputdata[14] == "None")
                {
                    reheatcoiltype = 1;
                }
                else if (inputdata[14] == "Electric")
                {
                    reheatcoiltype = 2;
                }
                else if (inputdata[14] == "HotWater")
                {
                    reheatcoiltype = 3;
                }
                reheatcoilschedule = inputdata[15];
                if (inputdata[16] == "")
                {
                    heatingdamperaction = 0;
                }
                else if (inputdata[16] == "Reverse")
                {
                    heatingdamperaction = 1;
                }
                else if (inputdata[16] == "Normal")
                {
                    heatingdamperaction = 2;
                }
                // The three reheat limits follow the damper action at 17 to 19, and the outdoor
                // air object name is at 20. This puts the plenum names at 21 and 22 here, versus
                // 13 and 14 in the older layout.
                maxflowperzoneareaduringreheat = dd.doubleoutput(inputdata[17]);
                maxflowfractionduringreheat = dd.doubleoutput(inputdata[18]);
                maxreheattemp = dd.doubleoutput(inputdata[19]);
                dsoaobjectname = inputdata[20];
                supplyplenumname = inputdata[21];
                returnplenumname = inputdata[22];
                if (inputdata[23] == "")
                {
                    baseboardheatertype = 0;
                }
                else if (inputdata[23] == "None")
                {
                    baseboardheatertype = 1;
                }
                else if (inputdata[23] == "Electric")
                {
                    baseboardheatertype = 2;
                }
                else if (inputdata[23] == "HotWater")
                {
                    baseboardheatertype = 3;
                }
                baseboardheatingschedule = inputdata[24];
                baseboardheatingcap = dd.doubleoutput(inputdata[25]);
            }
        }

	    /// <summary>
	    /// Writes the older layout. The count passed is 17, one less than its 18 filled slots,
	    /// following the same pattern as the other write calls.
	    /// </summary>
	    public void writeout(StreamWriter sw)
	    {
            setoutput();
            basicwriteout x = new basicwriteout();
            x.write(sw, objecttype, 17, outputdata, outputdescription);
        }

        /// <summary>
        /// Writes nothing unless version is exactly 7.0, unlike the unitary class, which writes
        /// its older layout for any other version.
        /// </summary>
        public void writeout(StreamWriter sw, double version)
        {
            if (version == 7.0)
            {
                setoutput(version);
                basicwriteout x = new basicwriteout();
                x.write(sw, objecttype, 25, outputdata, outputdescription);
            }
        }

        /// <summary>
        /// Reads 26 fields only when version is exactly 7.0. Otherwise nothing is read from sr and
        /// no field changes.
        /// </summary>
        public void readin(StreamReader sr, double version)
        {
            if (version == 7.0)
            {
                basicreadin x = new basicreadin();
                inputdata = x.read(sr, 26);
                setinput(version);
            }
        }

        /// <summary>
        /// Reads the 18-field older layout and maps it through setinput(). The 7.0-only fields keep
        /// their current values.
        /// </summary>
        public void readin(StreamReader sr)
        {
            basicreadin x = new basicreadin();
            inputdata = x.read(sr, 18);
            setinput();
        }
	}
}
