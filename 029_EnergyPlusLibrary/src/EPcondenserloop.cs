/*
 * Holds the settings of one CondenserLoop and writes them out as a record. writeout first calls
 * setoutput, which copies every field into a fixed slot of an 18-entry value array beside a
 * matching label array. The five numeric fields are turned into text by
 * doubledecision.stringoutput, and the string fields are copied as they are. Both arrays, the
 * "CondenserLoop" keyword and the highest index then go to basicwriteout.write.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// This is the Condenser Loop object of EnergyPlus.
    /// </summary>
    public class EPcondenserloop
    {
        /// <summary>
        /// Parallel arrays: slot k of outputdescription labels slot k of outputdata, so adding a
        /// field means growing both arrays and the count passed in writeout.
        /// </summary>
        private string[] outputdata = new string[18];
        private string[] outputdescription = new string[18];
        public string name;
        public string fluidtype;
        public string condensereqopschemename;
        public string condenserlooptempsetpointnodename;
        public double maxlooptemp;
        public double minlooptemp;
        public double maxflowrate;
        public double minflowrate;
        public double condenserloopvolume;
        public string condensersideinletnodename;
        public string condensersideoutletnodename;
        public string condensersidebranchlistname;
        public string condensersideconnectorlistname;
        public string demandsideinletnodename;
        public string demandsideoutletnodename;
        public string condenserdemandsidebranchlistname;
        public string condenserdemandsideconnectorlistname;
        public string loaddistributionscheme;

        /// <summary>
        /// Labels and values are rebuilt on every call, so setoutput has to run right before
        /// writing for the output to reflect the current field values.
        /// </summary>
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Fluid Type";
            outputdescription[2] = "Condenser Equipment Operation Scheme Name";
            outputdescription[3] = "Condenser Loop Temperature Setpoint Node Name or Reference";
            outputdescription[4] = "Maximum Loop Temperature";
            outputdescription[5] = "Minimum Loop Temperature";
            outputdescription[6] = "Maximum Loop Flow Rate";
            outputdescription[7] = "Minimum Loop Flow Rate";
            outputdescription[8] = "Condenser Loop Volume";
            outputdescription[9] = "Condenser Side Inlet Node Name";
            outputdescription[10] = "Condenser Side Outlet Node Name";
            outputdescription[11] = "Condenser Side Branch List Name";
            outputdescription[12] = "Condenser Side Connector List Name";
            outputdescription[13] = "Demand Side Inlet Node Name";
            outputdescription[14] = "Demand Side Outlet Node Name";
            outputdescription[15] = "Condenser Demand Side Branch List Name";
            outputdescription[16] = "Condenser Demand Side Connector List Name";
            outputdescription[17] = "Load Distribution Scheme";

            // Converting through doubledecision keeps the numeric fields as strings in the same
            // array as the text fields, so every slot can be written the same way.
            doubledecision modify = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = fluidtype;
            outputdata[2] = condensereqopschemename;
            outputdata[3] = condenserlooptempsetpointnodename;
            // Slots 4 to 8 are the only numeric ones: the temperature limits, the flow-rate limits
            // and the loop volume, in that order.
            outputdata[4] = modify.stringoutput(maxlooptemp);
            outputdata[5] = modify.stringoutput(minlooptemp);
            outputdata[6] = modify.stringoutput(maxflowrate);
            outputdata[7] = modify.stringoutput(minflowrate);
            outputdata[8] = modify.stringoutput(condenserloopvolume);
            outputdata[9] = condensersideinletnodename;
            outputdata[10] = condensersideoutletnodename;
            outputdata[11] = condensersidebranchlistname;
            outputdata[12] = condensersideconnectorlistname;
            outputdata[13] = demandsideinletnodename;
            outputdata[14] = demandsideoutletnodename;
            outputdata[15] = condenserdemandsidebranchlistname;
            outputdata[16] = condenserdemandsideconnectorlistname;
            outputdata[17] = loaddistributionscheme;
        }

        /// <summary>
        /// This writes out the CondenserLoop to the .idf file.  
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            // Runs setoutput first so the arrays hold the current field values.
            setoutput();
            basicwriteout kp = new basicwriteout();
            // 17 is the last index of the 18 slots.
            kp.write(sw,"CondenserLoop",17,outputdata,outputdescription);
        }
    }
}
