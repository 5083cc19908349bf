/*
 * Holds the inputs of one Chiller:Electric:EIR object and moves them between its public fields and
 * three 27-slot string arrays. To write, setoutput fills outputdescription with fixed field labels
 * and outputdata with each field as text, and writeout then passes both arrays to basicwriteout.
 * To read, readin fills inputdata from basicreadin and setinput parses it back into the fields.
 * Slot i means the same field in every array, so adding or moving a field means changing
 * setoutput, setinput and the array sizes together. Condenser type and flow mode are kept as small
 * integer codes and mapped to their text names here.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPchillerelectricEIR //newest chiller electric model
    {
        public string name;
        public double referencecapacity;//nominal capacity
        public double referencecop;//nominal cop
        public double referenceLCWT; //reference chilled water outlet temperature //default to 6.67C
        public double referenceECWT;//reference entering condenser fluid temperature  //default to 29.44C
        public double referenceCWflowrate; //reference chilled water flow rate
        public double referencecondenserwaterflowrate;//reference condenser water flow rate
        public string ccftcurvename;//cooling capacity function of temperature curve name
        public string eirftcurvename;//electric input to cooling output ratio function of temperature curve
        public string eirfplrcurvename;//name
        public double minplr;
        public double maxplr;
        public double optimumplr;
        public double minunloadingratio;
        public string chilledwaterinletnodename;
        public string chilledwateroutletnodename;
        public string condenserinletnodename;
        public string condenseroutletnodename;
        /// <summary>
        /// Integer code translated by setoutput and setinput: 0 unset, 1 WaterCooled, 2 AirCooled,
        /// 3 EvaporativelyCooled.
        /// </summary>
        public int condensertype; //AirCooled, WaterCooled, EvaporativelyCooled
        public double condenserfanpowerratio;//this input is useful for air or evaporatively cooled chillers1 by default
        public double compressormotorefficiency;
        public double LCWTlowerlimit;//leaving chilled water lower temperature limit
        /// <summary>
        /// Integer code translated by setoutput and setinput: 0 unset, 1 ConstantFlow, 2
        /// VariableFlow.
        /// </summary>
        public int chillerflowmode;////this input is useful for water cooled chillers, // ConstantFlow VariableFlow by default
        public double designheatrecoverywaterflowrate;//only pertinent for heat recovery chillers
        public string heatrecoveryinletnodename;
        public string heatrecoveryoutletnodename;
        public double sizingfactor;//1 by default

        /// <summary>
        /// Indexed in step with outputdescription and inputdata, with one slot per field, from Name
        /// at 0 to Sizing Factor at 26.
        /// </summary>
        private string[] outputdata = new string[27];
        private string[] outputdescription = new string[27];
        private string[] inputdata = new string[27];
        /// <summary>
        /// Passed to the writer as the name of the object being written.
        /// </summary>
        private string objecttype="Chiller:Electric:EIR";
        /// <summary>
        /// One converter serves both directions: stringoutput turns a double into text for
        /// outputdata, and doubleoutput turns text from inputdata back into a double.
        /// </summary>
        private doubledecision dd = new doubledecision();

        /// <summary>
        /// Rebuilds both output arrays from the current field values, so a field changed after the
        /// last write appears in the next one.
        /// </summary>
        private void setoutput()
        {
           

            outputdescription[0] = "Name";
		    outputdescription[1] = "Reference Capacity";
		    outputdescription[2] = "Reference COP";
		    outputdescription[3] = "Reference Leaving Chilled Water Temperature";
		    outputdescription[4] = "Reference Entering Condenser Fluid Temperature";
		    outputdescription[5] = "Reference Chilled Water Flow Rate";
		    outputdescription[6] = "Reference Condenser Water Flow Rate";
		    outputdescription[7] = "Cooling Capacity Function of Temperature Curve Name";
		    outputdescription[8] = "Electric Input to Cooling Output Ratio Function of Temperature Curve Name";
		    outputdescription[9] = "Electric Input to Cooling Output Ratio Function of Part Load ratio Curve Name";
		    outputdescription[10] = "Minimum Part Load Ratio";
		    outputdescription[11] = "Maximum Part Load Ratio";
		    outputdescription[12] = "Optimum part Load Ratio";
		    outputdescription[13] = "Minimum Unloading Ratio";
		    outputdescription[14] = "Chilled Water Inlet Node Name";
		    outputdescription[15] = "Chilled Water Outlet Node Name";
		    outputdescription[16] = "Condenser Inlet Node Name";
		    outputdescription[17] = "Condenser Outlet Node Name";
		    outputdescription[18] = "Condenser Type";
		    outputdescription[19] = "Condenser Fan Power Ratio";
		    outputdescription[20] = "Compressor Motor Efficiency";
		    outputdescription[21] = "Leaving Chilled Water Lower Temperature Limit";
		    outputdescription[22] = "Chiller Flow Mode";
		    outputdescription[23] = "Design Heat Recovery Water Flow Rate";
		    outputdescription[24] = "Heat Recovery Inlet Node Name";
		    outputdescription[25] = "Heat Recovery Outlet Node Name";
		    outputdescription[26] = "Sizing Factor";

            outputdata[0] = name;      
            outputdata[1] = dd.stringoutput(referencecapacity);
            outputdata[2] = dd.stringoutput(referencecop);
            outputdata[3] = dd.stringoutput(referenceLCWT);
            outputdata[4] = dd.stringoutput(referenceECWT);
            outputdata[5] = dd.stringoutput(referenceCWflowrate);
            outputdata[6] = dd.stringoutput(referencecondenserwaterflowrate);
            outputdata[7] = ccftcurvename;
            outputdata[8] = eirftcurvename;
            outputdata[9] = eirfplrcurvename;
            outputdata[10] = dd.stringoutput(minplr);
            outputdata[11] = dd.stringoutput(maxplr);
            outputdata[12] = dd.stringoutput(optimumplr);
            outputdata[13] = dd.stringoutput(minunloadingratio);
            outputdata[14] = chilledwaterinletnodename;
            outputdata[15] = chilledwateroutletnodename;
            outputdata[16] = condenserinletnodename;
            outputdata[17] = condenseroutletnodename;
            // Code 0 writes an empty field. A code outside 0 to 3 matches no branch and leaves
            // slot 18 as the previous call set it, which is null on the first call.
            if (condensertype == 0)
            {
                outputdata[18] = "";
            }
            else if(condensertype==1)
            {
                outputdata[18] = "WaterCooled";
            }
            else if(condensertype==2)
            {
                outputdata[18] = "AirCooled";
            }
            else if(condensertype==3)
            {
                outputdata[18] = "EvaporativelyCooled";
            }
            outputdata[19] = dd.stringoutput(condenserfanpowerratio);
            outputdata[20] = dd.stringoutput(compressormotorefficiency);
            outputdata[21] = dd.stringoutput(LCWTlowerlimit);
            // A flow mode code outside 0 to 2 likewise leaves slot 22 as it was.
            if (chillerflowmode == 0)
            {
                outputdata[22] = "";
            }
            else if (chillerflowmode == 1)
            {
                outputdata[22] = "ConstantFlow";
            }
            else if (chillerflowmode == 2)
            {
                outputdata[22] = "VariableFlow";
            }
            
            outputdata[23] = dd.stringoutput(designheatrecoverywaterflowrate);
            outputdata[24] = heatrecoveryinletnodename;
            outputdata[25] = heatrecoveryoutletnodename;
            outputdata[26] = dd.stringoutput(sizingfactor);
          

        }
        /// <summary>
        /// Reads inputdata in the same slot order setoutput writes. Text fields are taken as they
        /// are and numeric ones go through dd.doubleoutput.
        /// </summary>
        private void setinput() //redundancies crop up
        {
            name = inputdata[0];
            referencecapacity = dd.doubleoutput(inputdata[1]);
            referencecop = dd.doubleoutput(inputdata[2]);
            referenceLCWT = dd.doubleoutput(inputdata[3]);
            referenceECWT = dd.doubleoutput(inputdata[4]);
            referenceCWflowrate = dd.doubleoutput(inputdata[5]);
            referencecondenserwaterflowrate = dd.doubleoutput(inputdata[6]);
            ccftcurvename = inputdata[7];
            eirftcurvename = inputdata[8];
            eirfplrcurvename = inputdata[9];
            minplr = dd.doubleoutput(inputdata[10]);
            maxplr = dd.doubleoutput(inputdata[11]);
            optimumplr = dd.doubleoutput(inputdata[12]);
            minunloadingratio = dd.doubleoutput(inputdata[13]);
            chilledwaterinletnodename = inputdata[14];
            chilledwateroutletnodename = inputdata[15];
            condenserinletnodename = inputdata[16];
            condenseroutletnodename = inputdata[17];
            // The comparisons are exact and case sensitive, so "watercooled" matches no branch and
            // condensertype keeps the value it had before.
            if (inputdata[18] == "")
            {
                condensertype = 0;
            }
            else if (inputdata[18] == "WaterCooled")
            {
                condensertype = 1;
            }
            else if (inputdata[18] == "AirCooled")
            {
                condensertype = 2;
            }
            else if (inputdata[18] == "EvaporativelyCooled")
            {
                condensertype = 3;
            }
            condenserfanpowerratio = dd.doubleoutput(inputdata[19]);
            compressormotorefficiency = dd.doubleoutput(inputdata[20]);
            LCWTlowerlimit = dd.doubleoutput(inputdata[21]);
            // Only "", "ConstantFlow" and "VariableFlow" change chillerflowmode; any other text
            // leaves it unchanged.
            if (inputdata[22] == "")
            {
                chillerflowmode = 0;
            }
            else if (inputdata[22] == "ConstantFlow")
            {
                chillerflowmode = 1;
            }
            else if (inputdata[22] == "VariableFlow")
            {
                chillerflowmode = 2;
            }
            
            designheatrecoverywaterflowrate = dd.doubleoutput(inputdata[23]);
            heatrecoveryinletnodename = inputdata[24];
            heatrecoveryoutletnodename = inputdata[25];
            sizingfactor = dd.doubleoutput(inputdata[26]);
        }

        /// <summary>
        /// Calling setoutput first is what brings outputdata up to date. Without it the writer
        /// would get the arrays from the previous write, or nulls.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout();
            // 26 is the index of the last of the 27 fields.
            bwo.write(sw, objecttype, 26 , outputdata, outputdescription);
        }

       /// <summary>
       /// The array returned by bri.read replaces inputdata, and setinput then reads slots 0 to 26,
       /// so the reader must return at least 27 entries or setinput throws
       /// IndexOutOfRangeException.
       /// </summary>
       public void readin(StreamReader sr)
        {
            basicreadin bri = new basicreadin();
            inputdata = bri.read(sr, 31);
            setinput();
        }
    }
}
