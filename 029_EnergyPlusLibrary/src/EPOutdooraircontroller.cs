/*
 * Turns a Controller:OutdoorAir description into 25 value and label pairs and writes them through
 * basicwriteout. Right after that, it writes the linked mechanical ventilation controller when
 * that controller has a name. setoutput maps the integer codes for economizer type, control
 * action, lockout, minimum limit and the two humidity switches to their keyword text. Numeric
 * fields go through doubledecision, so sentinel values become blank, autosize or autocalculate.
 * The outdoor air object refers to the ventilation controller and the curve only by name, in slots
 * 19 and 12.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPOutdooraircontroller
    {

        /// <summary>
        /// writeout passes the literal type string, not this field.
        /// </summary>
        public string objecttype = "Controller:OutdoorAir";
        public string name;
        public string reliefairoutletnodename;
        public string returnairnodename;
        public string mixedairnodename;
        public string actuatornodename;
        public double minoutdoorairflow;
        public double maxoutdoorairflow;
        public int economizercontroltype;
        public int Economizercontrolaction;
        public double Econmaxlimitdrybulb;
        public double Econmaxlimitenthalpy;
        public double Econmaxdewpoint;
        /// <summary>
        /// Only this curve's name is written by this class; the curve's coefficients are not
        /// written here.
        /// </summary>
        public cubiccurve elecenthalpylimitcurve = new cubiccurve();
        public double Econminlimitdrybulbtemp;
        public int lockouttype;
        public int minlimittype;
        public string minoutdoorairschedulename;
        public string minfracoutdoorairschedule;
        public string maxfracoutdoorairschedule;
        /// <summary>
        /// This controller starts with a null name, so writeout skips it until a caller gives it a
        /// name.
        /// </summary>
        public EPMechanicalventilationcontroller mechventcontroller = new EPMechanicalventilationcontroller();
        public string timeofdayeconcontrolschedname;
        public int highhumidity;
        public string humidistatcontrolzonename;
        public double highhumidityoutdoorairflowratio;
        public int controlhiinhumidityonouthumidityratio;

        /// <summary>
        /// Both arrays are sized to the 25 fields, indices 0 to 24, and are reused on each write.
        /// </summary>
        string[] outputdata = new string[25];
        string[] outputdescription = new string[25];

        private void setoutput() {
            outputdata[0] = name;
            outputdata[1] = reliefairoutletnodename;
            outputdata[2] = returnairnodename;
            outputdata[3] = mixedairnodename;
            outputdata[4] = actuatornodename;

            doubledecision output = new doubledecision();
            outputdata[5] = output.stringoutput(minoutdoorairflow);
            outputdata[6] = output.stringoutput(maxoutdoorairflow);

            // Codes 0 to 7 each select one keyword. Any other code, such as 8, leaves slot 7 as it
            // was, which is null on a first call.
            if (economizercontroltype == 0)
            {
                outputdata[7] = "FixedDryBulb";
            }
            else if (economizercontroltype == 1)
            {
                outputdata[7] = "DifferentialDryBulb";
            }
            else if (economizercontroltype == 2)
            {
                outputdata[7] = "FixedEnthalpy";
            }
            else if (economizercontroltype == 3)
            {
                outputdata[7] = "DifferentialEnthalpy";
            }
            else if (economizercontroltype == 4)
            {
                outputdata[7] = "ElectronicEnthalpy";
            }
            else if (economizercontroltype == 5)
            {
                outputdata[7] = "FixedDewPointAndDryBulb";
            }
            else if (economizercontroltype == 6)
            {
                outputdata[7] = "DifferentialDryBulbAndEnthalpy";
            }
            else if (economizercontroltype == 7)
            {
                outputdata[7] = "NoEconomizer";
            }

            // Only 0 and 1 are mapped; a code of 2 leaves slot 8 untouched.
            if (Economizercontrolaction == 0)
            {
                outputdata[8] = "MinimumFlowWithBypass";
            }
            else if (Economizercontrolaction == 1)
            {
                outputdata[8] = "ModulateFlow";
            }

            outputdata[9] = output.stringoutput(Econmaxlimitdrybulb);
            outputdata[10] = output.stringoutput(Econmaxlimitenthalpy);
            outputdata[11] = output.stringoutput(Econmaxdewpoint);
            // A curve left at its defaults supplies a null name here.
            outputdata[12] = elecenthalpylimitcurve.name;
            outputdata[13] = output.stringoutput(Econminlimitdrybulbtemp);

            // Codes 0 to 2 map to the three lockout keywords; other codes leave slot 14 unchanged.
            if (lockouttype == 0)
            {
                outputdata[14] = "NoLockout";
            }
            else if (lockouttype == 1)
            {
                outputdata[14] = "LockoutWithHeating";
            }
            else if (lockouttype == 2)
            {
                outputdata[14] = "LockoutWithCompressor";
            }

            // 0 gives FixedMinimum and 1 gives ProportionalMinimum; other codes leave slot 15
            // unchanged.
            if (minlimittype == 0)
            {
                outputdata[15] = "FixedMinimum";
            }
            else if (minlimittype == 1)
            {
                outputdata[15] = "ProportionalMinimum";
            }

            outputdata[16] = minoutdoorairschedulename;
            outputdata[17] = minfracoutdoorairschedule;
            outputdata[18] = maxfracoutdoorairschedule;
            // Only the reference name goes here; writeout writes the referenced controller itself
            // as a separate object.
            outputdata[19] = mechventcontroller.name;
            outputdata[20] = timeofdayeconcontrolschedname;

            // 0 maps to No and 1 to Yes; other codes leave slot 21 unchanged.
            if (highhumidity == 0)
            {
                outputdata[21] = "No";
            }
            else if (highhumidity == 1)
            {
                outputdata[21] = "Yes";
            }

            outputdata[22] = humidistatcontrolzonename;
            outputdata[23] = output.stringoutput(highhumidityoutdoorairflowratio);

            // Unlike the other switches, codes outside 0 and 1 set an explicit empty string, so
            // this slot never keeps a value from an earlier call.
            if (controlhiinhumidityonouthumidityratio == 0)
            {
                outputdata[24] = "No";
            }
            else if (controlhiinhumidityonouthumidityratio == 1)
            {
                outputdata[24] = "Yes";
            }
            else
            {
                outputdata[24] = "";
            }


            //Write the Output Description

            outputdescription[0] = "Name";
            outputdescription[1] = "Relief Air Outlet Node Name";
            outputdescription[2] = "Return Air Node Name";
            outputdescription[3] = "Mixed Air Node Name";
            outputdescription[4] = "Actuator Node Name";
            outputdescription[5] = "Minimum Outdoor Air Flow Rate {m3/s}";
            outputdescription[6] = "Maximum Outdoor Air Flow Rate {m3/s}";
            outputdescription[7] = "Economizer Control Type";
            outputdescription[8] = "Economizer Control Action Type";
            outputdescription[9] = "Economizer Maximum Limit Dry-Bulb Temperature {C}";
            outputdescription[10] = "Economizer Maximum Limit Enthalpy {J/kg}";
            outputdescription[11] = "Economizer Maximum Limit Dewpoint Temperature {C}";
            outputdescription[12] = "Electronic Enthalpy Limit Curve Name";
            outputdescription[13] = "Economizer Minimum Limit Dry-Bulb Temperature {C}";
            outputdescription[14] = "Lockout Type";
            outputdescription[15] = "Minimum Limit Type";
            outputdescription[16] = "Minimum Outdoor Air Schedule Name";
            outputdescription[17] = "Minimum Fraction of Outdoor Air Schedule Name";
            outputdescription[18] = "Maximum Fraction of Outdoor Air Schedule Name";
            outputdescription[19] = "Mechanical Ventilation Controller Name";
            outputdescription[20] = "Time of Day Economizer Control Schedule Name";
            outputdescription[21] = "High Humidity Control";
            outputdescription[22] = "Humidistat Control Zone Name";
            outputdescription[23] = "High Humidity Outdoor Air Flow Ratio";
            outputdescription[24] = "Control High Indoor Humidity Based on Outdoor Humidity Ratio";

        }

        public void writeout(StreamWriter sw) {
            setoutput();
            basicwriteout output = new basicwriteout();

            // 24 is the index of the last slot of the 25-entry arrays.
            output.write(sw, "Controller:OutdoorAir", 24, outputdata, outputdescription);


            // Both an empty name and a null name skip the nested write, and then only the outdoor
            // air object is written. When the controller is written, it follows this object in the
            // same writer.
            if (mechventcontroller.name != "" && mechventcontroller.name != null)
            {

                // The controller's writeout rebuilds its own arrays from its current fields, so
                // changes to it made before this call are included.
                mechventcontroller.writeout(sw);

            }


        }

    }




}
