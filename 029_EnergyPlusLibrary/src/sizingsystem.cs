/*
 * Holds the settings of one system sizing record as public fields, which the constructor fills
 * with defaults, and turns them into text for output. setoutput fills two parallel 19-slot arrays:
 * outputdata with each field's value and outputdescription with its label at the same index.
 * Integer fields are codes that select a keyword string, while doubles are formatted through
 * doubledecision.stringoutput. Code 0 in any coded field writes an empty string instead of a
 * keyword.
 */
using System;

namespace EnergyPlusLibrary
{
    public class sizingsystem
    {
        public string airloopname; // this should match exactly the name of the air loop in the HVACTemplate:System:Central, or in a HVACTemplate:System:VAV
        /// <summary>
        /// Code 0 blank, 1 Sensible, 2 VentilationRequirement.
        /// </summary>
        public int typeofload;
        public double designoutdoorairflowrate;
        public double minsystemairflowratio;
        public double preheatdesigntemp;
        public double preheatdesignhumrat;
        public double precooldesigntemp;
        public double precooldesignhumrat;
        public double centralcoolingdesignsupplyairtemp;
        public double centralheatingdesignsupplyairtemp;
        /// <summary>
        /// Code 0 blank, 1 NonCoincident, 2 Coincident.
        /// </summary>
        public int sizingoption;
        /// <summary>
        /// Both 100% outdoor air flags use 0 blank, 1 No, 2 Yes, so their default of 1 writes No.
        /// </summary>
        public int outdoorairincooling100;
        public int outdoorairinheating100;
        public double centralcoolingdesignsupplyairhumrat;
        public double centralheatingdesignsupplyairhumrat;
        /// <summary>
        /// Both air flow method codes use 0 blank, 1 DesignDay, 2 Flow/System, and each method's
        /// rate field comes right after it in the output order.
        /// </summary>
        public int coolingdesignairflowmethod;
        public double cooligndesignairflowrate;
        public int heatingdesignairflowmethod;
        public double heatingdesignairflowrate;

        /// <summary>
        /// Index i of outputdata and outputdescription refers to the same field, from 0 to 18.
        /// </summary>
        string[] outputdata = new string[19];
        string[] outputdescription = new string[19];

        /// <summary>
        /// The defaults give a Sensible, NonCoincident sizing with DesignDay flow methods, both
        /// 100% outdoor air flags at No and both design flow rates at zero, while airloopname
        /// starts empty.
        /// </summary>
        public sizingsystem()
        {
            airloopname = "";
            typeofload = 1;
            designoutdoorairflowrate = -1000;
            minsystemairflowratio = 1;
            preheatdesigntemp = 7;
            preheatdesignhumrat = 0.008;
            precooldesigntemp = 11;
            precooldesignhumrat = 0.008;
            centralcoolingdesignsupplyairtemp = 12;
            centralheatingdesignsupplyairtemp = 50;
            sizingoption = 1;
            outdoorairincooling100 = 1;
            outdoorairinheating100 = 1;
            centralheatingdesignsupplyairhumrat = 0.008;
            centralcoolingdesignsupplyairhumrat = 0.008;
            coolingdesignairflowmethod = 1;
            heatingdesignairflowmethod = 1;
            cooligndesignairflowrate = 0;
            heatingdesignairflowrate = 0;
        }

        void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = airloopname;
            // A typeofload outside 0–2 matches no branch, so slot 1 keeps its previous content,
            // which is null on the first call; the other coded fields behave the same way.
            if (typeofload == 0)
            {
                outputdata[1] = "";
            }
            else if (typeofload == 1)
            {
                outputdata[1] = "Sensible";
            }
            else if (typeofload == 2)
            {
                outputdata[1] = "VentilationRequirement";
            }
            // Every double goes through the same dd instance; for example, the default
            // preheatdesigntemp of 7 lands in slot 4 as whatever string stringoutput returns for
            // 7.
            outputdata[2] = dd.stringoutput(designoutdoorairflowrate);
            outputdata[3] = dd.stringoutput(minsystemairflowratio);
            outputdata[4] = dd.stringoutput(preheatdesigntemp);
            outputdata[5] = dd.stringoutput(preheatdesignhumrat);
            outputdata[6] = dd.stringoutput(precooldesigntemp);
            outputdata[7] = dd.stringoutput(precooldesignhumrat);
            outputdata[8] = dd.stringoutput(centralcoolingdesignsupplyairtemp);
            outputdata[9] = dd.stringoutput(centralheatingdesignsupplyairtemp);
            if (sizingoption == 0)
            {
                outputdata[10] = "";
            }
            else if (sizingoption == 1)
            {
                outputdata[10] = "NonCoincident";
            }
            else if (sizingoption == 2)
            {
                outputdata[10] = "Coincident";
            }
            if (outdoorairincooling100 == 0)
            {
                outputdata[11] = "";
            }
            else if (outdoorairincooling100 == 1)
            {
                outputdata[11] = "No";
            }
            else if (outdoorairincooling100 == 2)
            {
                outputdata[11] = "Yes";
            }
            if (outdoorairinheating100 == 0)
            {
                outputdata[12] = "";
            }
            else if (outdoorairinheating100 == 1)
            {
                outputdata[12] = "No";
            }
            else if (outdoorairinheating100 == 2)
            {
                outputdata[12] = "Yes";
            }
            outputdata[13] = dd.stringoutput(centralcoolingdesignsupplyairhumrat);
            outputdata[14] = dd.stringoutput(centralheatingdesignsupplyairhumrat);
            if (coolingdesignairflowmethod == 0)
            {
                outputdata[15] = "";
            }
            else if (coolingdesignairflowmethod == 1)
            {
                outputdata[15] = "DesignDay";
            }
            else if (coolingdesignairflowmethod == 2)
            {
                outputdata[15] = "Flow/System";
            }
            // Slot 16 carries cooligndesignairflowrate, placed between the two method keywords so
            // that each method is followed by its own rate.
            outputdata[16] = dd.stringoutput(cooligndesignairflowrate);
            if (heatingdesignairflowmethod == 0)
            {
                outputdata[17] = "";
            }
            else if (heatingdesignairflowmethod == 1)
            {
                outputdata[17] = "DesignDay";
            }
            else if (heatingdesignairflowmethod == 2)
            {
                outputdata[17] = "Flow/System";
            }
            outputdata[18] = dd.stringoutput(heatingdesignairflowrate);
            // The labels are assigned after the values but do not depend on them, so this order
            // inside setoutput does not change the result.
            outputdescription[0] = "AirLoop Name";
            outputdescription[1] = "Type of Load to Size On";
            outputdescription[2] = "Design Outdoor Air Flow Rate";
            outputdescription[3] = "Minimum System Air Flow Ratio";
            outputdescription[4] = "Preheat Design Temperature";
            outputdescription[5] = "Preheat Design Humidity Ratio";
            outputdescription[6] = "Precool Design Temperature";
            outputdescription[7] = "Precool Design Humidity Ratio";
            outputdescription[8] = "Central Cooling Design Supply Air Temperature";
            outputdescription[9] = "Cental Heating Design Supply Air Temperature";
            outputdescription[10] = "Sizing Option";
            outputdescription[11] = "100% Outdoor Air in Cooling";
            outputdescription[12] = "100% Outdoor Air in Heating";
            outputdescription[13] = "Central Cooling Design Supply Air Humidity Ratio";
            outputdescription[14] = "Central Heating Design Supply Air Humidity Ratio";
            outputdescription[15] = "Cooling Design Air Flow Method";
            outputdescription[16] = "Cooling Design Air Flow Rate";
            outputdescription[17] = "Heating Design Air Flow Method";
            outputdescription[18] = "Heating Design Air Flow Rate";
        }
    }
}
