/*
 * Reads and writes one AvailabilityManager:NightCycle record as seven ordered string fields.
 * readin gets seven values through basicreadin into inputdata, and setinput parses them into typed
 * fields. writeout runs setoutput to turn the typed fields back into outputdata, which pairs slot
 * by slot with the labels in outputdescription, and passes both arrays to basicwriteout. All three
 * arrays share the slot order 0–6, which follows the record layout shown in the comment below.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
        /*
AvailabilityManager:NightCycle,
      NCCycle,                  !- Availability Manager Name
      ON_Schedule_For_Elev_Fan, !- Applicability Schedule Name
      ON_Schedule_For_Elev_Fan, !- Fan Schedule Name
      CycleOnAny,               !- Control Type
      1,                        !- Thermostat Tolerance {deltaC}
      900,                      !- Cycling Run Time {s}
      Zone One Invtd; !- Control Zone Name
        */
    class epavailabilitymanagernightcycle
    {
        string name;
        string schedulename;
        string fanschedulename;
        /// <summary>
        /// Integer code for the control type keyword: 0 blank, 1 StayOff, 2 CycleOnAny, 3
        /// CycleOnControlZone, 4 CycleOnAnyZoneFansOnly; setinput and setoutput both rely on this
        /// same mapping.
        /// </summary>
        int controltype;
        double thermostattolerance;
        double cyclingruntime;
        string controlzonename;

        /// <summary>
        /// All three arrays are indexed by field position: slot 3 holds the control type keyword,
        /// and slots 4 and 5 hold the numeric fields as text.
        /// </summary>
        string[] outputdata = new string[7];
        string[] outputdescription = new string[7];
        string[] inputdata = new string[7];

        void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdescription[0] = "Name";
            outputdescription[1] = "Applicability Schedule Name";
            outputdescription[2] = "Fan Schedule Name";
            outputdescription[3] = "Control Type";
            outputdescription[4] = "Thermostat Tolerance";
            outputdescription[5] = "Cycling Run Time";
            outputdescription[6] = "Control Zone Name";
            outputdata[0] = name;
            outputdata[1] = schedulename;
            outputdata[2] = fanschedulename;
            // A code outside 0–4 matches no branch and leaves slot 3 with whatever it held before,
            // which is null on the first call.
            if (controltype == 0)
            {
                outputdata[3] = "";
            }
            else if (controltype == 1)
            {
                outputdata[3] = "StayOff";
            }
            else if (controltype == 2)
            {
                outputdata[3] = "CycleOnAny";
            }
            else if (controltype == 3)
            {
                outputdata[3] = "CycleOnControlZone";
            }
            else if (controltype == 4)
            {
                outputdata[3] = "CycleOnAnyZoneFansOnly";
            }
            outputdata[4] = dd.stringoutput(thermostattolerance);
            outputdata[5] = dd.stringoutput(cyclingruntime);
            outputdata[6] = controlzonename;
        }
        void setinput()
        {
            doubledecision dd = new doubledecision();
            name = inputdata[0];
            schedulename = inputdata[1];
            fanschedulename = inputdata[2];
            // The comparisons are exact and case-sensitive, so for example "cycleonany" matches
            // nothing and controltype keeps its prior value.
            if (inputdata[3] == "")
            {
                controltype = 0;
            }
            else if (inputdata[3] == "StayOff")
            {
                controltype = 1;
            }
            else if (inputdata[3] == "CycleOnAny")
            {
                controltype = 2;
            }
            else if (inputdata[3] == "CycleOnControlZone")
            {
                controltype = 3;
            }
            else if (inputdata[3] == "CycleOnAnyZoneFansOnly")
            {
                controltype = 4;
            }
            thermostattolerance = dd.doubleoutput(inputdata[4]);
            cyclingruntime = dd.doubleoutput(inputdata[5]);
            controlzonename = inputdata[6];
        }

        void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout wo = new basicwriteout();
            // The count passed is Length - 1, which is 6 for the seven fields.
            wo.write(sw, "AvailabilityManager:NightCycle", outputdata.Length - 1, outputdata, outputdescription);
        }
        void readin(StreamReader sr)
        {
            basicreadin ri = new basicreadin();
            // read replaces inputdata with the array it returns, so setinput has to run after this
            // call to see the new values.
            inputdata = ri.read(sr, 7);
            setinput();
        }
    }
}
