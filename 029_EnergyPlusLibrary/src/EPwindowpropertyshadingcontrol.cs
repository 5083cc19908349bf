/*
 * Holds one WindowProperty:ShadingControl record in public fields and converts it to and from the
 * twelve text fields of an IDF object. Writing runs writeout, then setoutputdata, which turns the
 * integer codes into keyword strings and pairs each field with a description before basicwriteout
 * writes them. Reading runs readin, then basicreadin.read, then setinput, which maps the keywords
 * back to the same codes. Both directions share one numbering in which code 0 stands for a blank
 * field, so a recognised keyword read in is written back unchanged. These codes do not follow the
 * ordinals of the EPshadingcontrol enums.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Class containing methods and members for reading, writing and storing
    /// operational controls for window shades.
    /// </summary>
    public class epwindowpropertyshadingcontrol
    {
        #region MEMBERS
        /// <summary>
        /// Construction Name:
        /// </summary>
        public string name;

        /// <summary>
        /// Shading Type:
        /// </summary>
        public int shadingtype;

        /// <summary>
        /// Construction with Shading Name:
        /// </summary>
        public string constructionwithshadingname;

        /// <summary>
        /// Shading Control Type:
        /// </summary>
        public int shadingcontroltype;

        /// <summary>
        /// Schedule Name:
        /// </summary>
        public string schedulename;

        /// <summary>
        /// Setpoint:
        /// </summary>
        public double setpoint;

        /// <summary>
        /// Shading Control Is Scheduled:
        /// </summary>
        public int shadingcontrolscheduled;

        /// <summary>
        /// Glare Control Is Active:
        /// </summary>
        public int glarecontrolactive;

        /// <summary>
        /// Shading Device Material Name:
        /// </summary>
        public string shadingdevicematerialname;

        /// <summary>
        /// Type of Slat Angle Control for Blinds:
        /// </summary>
        public int slatanglecontroltype;

        /// <summary>
        /// Slat Angle Schedule Name:
        /// </summary>
        public string slatangleschedule;

        /// <summary>
        /// Setpoint 2:
        /// </summary>
        public double setpoint2;

        /// <summary>
        /// Holds output data for eventual writing to an idf file.
        /// </summary>
        private string[] outputdata = new string[12];

        /// <summary>
        /// Holds descriptions for output data for eventual writing to 
        /// an idf file.
        /// </summary>
        private string[] outputdescription = new string[12];

        /// <summary>
        /// Holds input data after reading.
        /// </summary>
        private string[] inputdata = new string[12];

        /// <summary>
        /// Records object type that is written as the first field 
        /// to an idf file.
        /// </summary>
        private string objecttype = "WindowProperty:ShadingControl";
        #endregion

        /// <summary>
        /// Constructor: Sets string values to empty, setpoints to -999 and
        /// the scheduled and glare flags to "No".
        /// </summary>
        public epwindowpropertyshadingcontrol()
        {
            name = "";
            shadingtype = 0;
            constructionwithshadingname = "";
            shadingcontroltype = 0;
            schedulename = "";
            // Both setpoints start at -999.0; how that number appears in the file is decided by
            // doubledecision.stringoutput when writing.
            setpoint = -999.0;
            setpoint2 = -999.0;
            // Code 1 maps to "No" in setoutputdata, so a new object writes No for both the
            // scheduled and glare fields; a blank field would need code 0.
            shadingcontrolscheduled = 1;
            glarecontrolactive = 1;
            shadingdevicematerialname = "";
            slatanglecontroltype = 0;
            slatangleschedule = "";
        }

        #region METHODS
        /// <summary>
        /// Sets up output data strings and descriptions for writing out to
        /// an idf file.
        /// </summary>
        private void setoutputdata()
        {
            // doubledecision is used only for the two setpoints (slots 5 and 11); every other slot
            // is either a string field copied as is or a keyword taken from the code tables below.
            doubledecision test = new doubledecision();

            // Descriptions are set on every call in the same slot order as outputdata, so slot i
            // of each array describes the same IDF field.
            outputdescription[0] = "Name";
            outputdescription[1] = "Shading Type";
            outputdescription[2] = "Construction with Shading Name";
            outputdescription[3] = "Shading Control Type";
            outputdescription[4] = "Schedule Name";
            outputdescription[5] = "Setpoint";
            outputdescription[6] = "Shading Control Is Scheduled";
            outputdescription[7] = "Glare Control Is Active";
            outputdescription[8] = "Shading Device Material Name";
            outputdescription[9] = "Type of Slat Angle Control for Blinds";
            outputdescription[10] = "Slat Angle Schedule Name";
            outputdescription[11] = "Setpoint 2";

            outputdata[0] = name;

            // Shading type codes run 0 to 8, with 0 meaning blank; this order (3 =
            // BetweenGlassShade, 4 = ExteriorScreen) differs from EPshadingcontrol.shadings. A
            // code outside 0 to 8 matches no branch, so outputdata[1] keeps whatever an earlier
            // call stored, or null on the first call.
            if (shadingtype == 0)
            {
                outputdata[1] = "";
            }
            else if (shadingtype == 1)
            {
                outputdata[1] = "InteriorShade";
            }
            else if (shadingtype == 2)
            {
                outputdata[1] = "ExteriorShade";
            }
            else if (shadingtype == 3)
            {
                outputdata[1] = "BetweenGlassShade";
            }
            else if (shadingtype == 4)
            {
                outputdata[1] = "ExteriorScreen";
            }
            else if (shadingtype == 5)
            {
                outputdata[1] = "InteriorBlind";
            }
            else if (shadingtype == 6)
            {
                outputdata[1] = "ExteriorBlind";
            }
            else if (shadingtype == 7)
            {
                outputdata[1] = "BetweenGlassBlind";
            }
            else if (shadingtype == 8)
            {
                outputdata[1] = "SwitchableGlazing";
            }

            outputdata[2] = constructionwithshadingname;

            // Control type codes run 0 to 21, and code 1 is AlwaysOn, whereas AlwaysOn is ordinal
            // 0 in EPshadingcontrol.controls. Codes 20 and 21 name keywords that enum has no
            // member for. Example: shadingcontroltype = 6 writes OnIfHighOutdoorAirTemperature.
            if (shadingcontroltype == 0)
            {
                outputdata[3] = "";
            }
            else if (shadingcontroltype == 1)
            {
                outputdata[3] = "AlwaysOn";
            }
            else if (shadingcontroltype == 2)
            {
                outputdata[3] = "AlwaysOff";
            }
            else if (shadingcontroltype == 3)
            {
                outputdata[3] = "OnIfScheduleAllows";
            }
            else if (shadingcontroltype == 4)
            {
                outputdata[3] = "OnIfHighSolarOnWindow";
            }
            else if (shadingcontroltype == 5)
            {
                outputdata[3] = "OnIfHighHorizontalSolar";
            }
            else if (shadingcontroltype == 6)
            {
                outputdata[3] = "OnIfHighOutdoorAirTemperature";
            }
            else if (shadingcontroltype == 7)
            {
                outputdata[3] = "OnIfHighZoneAirTemperature";
            }
            else if (shadingcontroltype == 8)
            {
                outputdata[3] = "OnIfHighZoneCooling";
            }
            else if (shadingcontroltype == 9)
            {
                outputdata[3] = "OnIfHighGlare";
            }
            else if (shadingcontroltype == 10)
            {
                outputdata[3] = "MeetDaylightIlluminanceSetpoint";
            }
            else if (shadingcontroltype == 11)
            {
                outputdata[3] = "OnNightIfLowOutdoorTempAndOffDay";
            }
            else if (shadingcontroltype == 12)
            {
                outputdata[3] = "OnNightIfLowInsideTempAndOffDay";
            }
            else if (shadingcontroltype == 13)
            {
                outputdata[3] = "OnNightIfHeatingAndOffDay";
            }
            else if (shadingcontroltype == 14)
            {
                outputdata[3] = "OnNightIfLowOutdoorTempAndOnDayIfCooling";
            }
            else if (shadingcontroltype == 15)
            {
                outputdata[3] = "OnNightIfHeatingAndOnDayIfCooling";
            }
            else if (shadingcontroltype == 16)
            {
                outputdata[3] = "OffNightAndOnDayIfCoolingAndHighSolarOnWindow";
            }
            else if (shadingcontroltype == 17)
            {
                outputdata[3] = "OnNightAndOnDayIfCoolingAndHighSolarOnWindow";
            }
            else if (shadingcontroltype == 18)
            {
                outputdata[3] = "OnIfHighOutdoorAirTempAndHighSolarOnWindow";
            }
            else if (shadingcontroltype == 19)
            {
                outputdata[3] = "OnIfHighOutdoorAirTempAndHighHorizontalSolar";
            }
            else if (shadingcontroltype == 20)
            {
                outputdata[3] = "OnIfHighZoneAirTempAndHighSolarOnWindow";
            }
            else if (shadingcontroltype == 21)
            {
                outputdata[3] = "OnIfHighZoneAirTempAndHighHorizontalSolar";
            }

            outputdata[4] = schedulename;
            // The setpoint is handed to stringoutput like any other number, including a -999.0
            // left over from the constructor.
            outputdata[5] = test.stringoutput(setpoint);

            // Yes/No flags use a three-way code: 0 is blank, 1 is No and 2 is Yes, the same
            // mapping setinput applies when reading.
            if (shadingcontrolscheduled == 0)
            {
                outputdata[6] = "";
            }
            else if (shadingcontrolscheduled == 1)
            {
                outputdata[6] = "No";
            }
            else if (shadingcontrolscheduled == 2)
            {
                outputdata[6] = "Yes";
            }

            if (glarecontrolactive == 0)
            {
                outputdata[7] = "";
            }
            else if (glarecontrolactive == 1)
            {
                outputdata[7] = "No";
            }
            else if (glarecontrolactive == 2)
            {
                outputdata[7] = "Yes";
            }

            outputdata[8] = shadingdevicematerialname;

            // Slat angle codes are 0 blank, 1 FixedSlatAngle, 2 ScheduledSlatAngle and 3
            // BlockBeamSolar, one higher than the matching members of
            // EPshadingcontrol.slatcontrols, where FixedSlatAngle is 0.
            if (slatanglecontroltype == 0)
            {
                outputdata[9] = "";
            }
            else if (slatanglecontroltype == 1)
            {
                outputdata[9] = "FixedSlatAngle";
            }
            else if (slatanglecontroltype == 2)
            {
                outputdata[9] = "ScheduledSlatAngle";
            }
            else if (slatanglecontroltype == 3)
            {
                outputdata[9] = "BlockBeamSolar";
            }

            outputdata[10] = slatangleschedule;
            outputdata[11] = test.stringoutput(setpoint2);

        }

        /// <summary>
        /// Writes out data to an idf file.
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw)
        {
            // Both arrays are rebuilt from the current fields before each write, so changes made
            // since the last write are included; skipping this step would hand basicwriteout stale
            // or null entries.
            setoutputdata();
            basicwriteout test = new basicwriteout();
            // The 11 passed here is the last index of the 12-slot arrays, the same pattern the
            // other writers follow (28 for 29 slots, 13 for 14).
            test.write(sw, objecttype, 11, outputdata, outputdescription);
        }

        /// <summary>
        /// Reads data from an idf file that is already open and set to the proper 
        /// position for reading.
        /// </summary>
        /// <param name="sr"></param>
        public void readin(StreamReader sr)
        {
            // The reader must already sit at this object's fields; the array returned by
            // basicreadin replaces inputdata outright.
            basicreadin test = new basicreadin();
            // Here 12 is the field count, while the writer passes 11; setinput reads indices 0 to
            // 11, so the returned array must hold at least 12 entries.
            inputdata = test.read(sr, 12);
            // setinput has to run after the read because it works only from inputdata.
            setinput();
        }

        /// <summary>
        /// Reverses setoutputdata: it copies the name fields directly and maps each keyword back to
        /// its integer code using the same tables.
        /// </summary>
        private void setinput()
        {
            doubledecision test = new doubledecision();

            name = inputdata[0];

            // Matching uses C# string equality, so it is exact and case-sensitive. A keyword in
            // other casing, or an unknown one, matches no branch and leaves shadingtype at its
            // previous value, which is the constructor's 0 on a fresh object.
            if (inputdata[1] == "")
            {
                shadingtype = 0;
            }
            else if (inputdata[1] == "InteriorShade")
            {
                shadingtype = 1;
            }
            else if (inputdata[1] == "ExteriorShade")
            {
                shadingtype = 2;
            }
            else if (inputdata[1] == "BetweenGlassShade")
            {
                shadingtype = 3;
            }
            else if (inputdata[1] == "ExteriorScreen")
            {
                shadingtype = 4;
            }
            else if (inputdata[1] == "InteriorBlind")
            {
                shadingtype = 5;
            }
            else if (inputdata[1] == "ExteriorBlind")
            {
                shadingtype = 6;
            }
            else if (inputdata[1] == "BetweenGlassBlind")
            {
                shadingtype = 7;
            }
            else if (inputdata[1] == "SwitchableGlazing")
            {
                shadingtype = 8;
            }

            // Name fields are stored exactly as read; nothing is trimmed or checked here.
            constructionwithshadingname = inputdata[2];

            // The same rule applies to the control type: "OnIfHighGlare" sets 9, and an unmatched
            // keyword keeps the old code.
            if (inputdata[3] == "")
            {
                shadingcontroltype = 0;
            }
            else if (inputdata[3] == "AlwaysOn")
            {
                shadingcontroltype = 1;
            }
            else if (inputdata[3] == "AlwaysOff")
            {
                shadingcontroltype = 2;
            }
            else if (inputdata[3] == "OnIfScheduleAllows")
            {
                shadingcontroltype = 3;
            }
            else if (inputdata[3] == "OnIfHighSolarOnWindow")
            {
                shadingcontroltype = 4;
            }
            else if (inputdata[3] == "OnIfHighHorizontalSolar")
            {
                shadingcontroltype = 5;
            }
            else if (inputdata[3] == "OnIfHighOutdoorAirTemperature")
            {
                shadingcontroltype = 6;
            }
            else if (inputdata[3] == "OnIfHighZoneAirTemperature")
            {
                shadingcontroltype = 7;
            }
            else if (inputdata[3] == "OnIfHighZoneCooling")
            {
                shadingcontroltype = 8;
            }
            else if (inputdata[3] == "OnIfHighGlare")
            {
                shadingcontroltype = 9;
            }
            else if (inputdata[3] == "MeetDaylightIlluminanceSetpoint")
            {
                shadingcontroltype = 10;
            }
            else if (inputdata[3] == "OnNightIfLowOutdoorTempAndOffDay")
            {
                shadingcontroltype = 11;
            }
            else if (inputdata[3] == "OnNightIfLowInsideTempAndOffDay")
            {
                shadingcontroltype = 12;
            }
            else if (inputdata[3] == "OnNightIfHeatingAndOffDay")
            {
                shadingcontroltype = 13;
            }
            else if (inputdata[3] == "OnNightIfLowOutdoorTempAndOnDayIfCooling")
            {
                shadingcontroltype = 14;
            }
            else if (inputdata[3] == "OnNightIfHeatingAndOnDayIfCooling")
            {
                shadingcontroltype = 15;
            }
            else if (inputdata[3] == "OffNightAndOnDayIfCoolingAndHighSolarOnWindow")
            {
                shadingcontroltype = 16;
            }
            else if (inputdata[3] == "OnNightAndOnDayIfCoolingAndHighSolarOnWindow")
            {
                shadingcontroltype = 17;
            }
            else if (inputdata[3] == "OnIfHighOutdoorAirTempAndHighSolarOnWindow")
            {
                shadingcontroltype = 18;
            }
            else if (inputdata[3] == "OnIfHighOutdoorAirTempAndHighHorizontalSolar")
            {
                shadingcontroltype = 19;
            }
            else if (inputdata[3] == "OnIfHighZoneAirTempAndHighSolarOnWindow")
            {
                shadingcontroltype = 20;
            }
            else if (inputdata[3] == "OnIfHighZoneAirTempAndHighHorizontalSolar")
            {
                shadingcontroltype = 21;
            }

            schedulename = inputdata[4];
            // The setpoint text is converted by doubledecision.doubleoutput, which decides what a
            // blank field becomes.
            setpoint = test.doubleoutput(inputdata[5]);

            // An unrecognised value leaves shadingcontrolscheduled unchanged, so a fresh object
            // keeps the constructor's 1, which is written out as "No".
            if (inputdata[6] == "")
            {
                shadingcontrolscheduled = 0;
            }
            else if (inputdata[6] == "No")
            {
                shadingcontrolscheduled = 1;
            }
            else if (inputdata[6] == "Yes")
            {
                shadingcontrolscheduled = 2;
            }

            if (inputdata[7] == "")
            {
                glarecontrolactive = 0;
            }
            else if (inputdata[7] == "No")
            {
                glarecontrolactive = 1;
            }
            else if (inputdata[7] == "Yes")
            {
                glarecontrolactive = 2;
            }

            shadingdevicematerialname = inputdata[8];

            // Example: "BlockBeamSolar" gives slatanglecontroltype = 3, which setoutputdata turns
            // back into "BlockBeamSolar" on the next write.
            if (inputdata[9] == "")
            {
                slatanglecontroltype = 0;
            }
            else if (inputdata[9] == "FixedSlatAngle")
            {
                slatanglecontroltype = 1;
            }
            else if (inputdata[9] == "ScheduledSlatAngle")
            {
                slatanglecontroltype = 2;
            }
            else if (inputdata[9] == "BlockBeamSolar")
            {
                slatanglecontroltype = 3;
            }

            slatangleschedule = inputdata[10];
            // Slot 11 is the last field the reader must supply; it is converted by the same
            // doubleoutput call as the first setpoint.
            setpoint2 = test.doubleoutput(inputdata[11]);

        }
        #endregion
    }
}
