/*
 * Holds the inputs of one Chiller:Electric object, including three sets of three curve
 * coefficients, and converts them to and from 31-slot string arrays. setoutput fills fixed labels
 * and the text of every field; writeout and writespecial then hand those arrays to basicwriteout's
 * write or write2. readin and readspecial fill inputdata from basicreadin's read or read2, and
 * setinput parses it back. Slot i means the same field in every array, from Name at 0 to Sizing
 * Factor at 30. The constructor seeds several non-empty defaults, and setoutput2 separately
 * formats a caller's array into labelled lines.
 */
using System;
using System.Text;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPelectricchiller
    {
        public string name;
        /// <summary>
        /// Integer code: 0 unset, 1 WaterCooled, 2 AirCooled, 3 EvaporativelyCooled, as mapped in
        /// setoutput and setinput.
        /// </summary>
        public int condensertype;
        public double nomcap;
        public double nominalcop;
        public string chilledwaterinletnodename;
        public string chilledwateroutletnodename;
        public string condenserinletnodename;
        public string condenseroutletnodename;
        public double minplr;
        public double maxplr;
        public double optimumplr;
        public double designcondenserinlettemp;
        public double temprisecoeff;
        public double designchilledwateroutlettemp;
        public double designchilledwaterflowrate;
        public double designcondenserwaterflowrate;
        public string compressorcurvename;
       
        /// <summary>
        /// Each curve has three coefficients, kept in slots 16 to 18 for capacity ratio, 19 to 21
        /// for power ratio and 22 to 24 for full load ratio. The arrays are fixed at three entries,
        /// and setinput overwrites them in place.
        /// </summary>
        public double[] capratiocurvecoeffs = new double[3];
        public double[] powerratiocurvecoeffs = new double[3];
        public double[] flratiocurvecoeffs = new double[3];
        public double chilledwateroutlettemplowlimit;
        /// <summary>
        /// Integer code: 0 unset, 1 ConstantFlow, 2 VariableFlow.
        /// </summary>
        public int chillerflowmode;
        public double designheatrecoverywaterflowrate;
        public string heatrecoveryinletnode;
        public string heatrecoveryoutletnode;
        public double sizingfactor;

        /// <summary>
        /// 31 slots each, one per written field.
        /// </summary>
        private string[] outputdata = new string[31];
        private string[] outputdescription = new string[31];
        private string[] inputdata = new string[31];
        private string objecttype = "Chiller:Electric";
        private doubledecision dd = new doubledecision();


        /// <summary>
        /// Fields not set here keep their C# defaults. A new object written straight away therefore
        /// has zero capacity, COP, part load ratios and flow rates, all three full load
        /// coefficients at zero, and empty condenser type and flow mode, because both codes start
        /// at 0.
        /// </summary>
        public EPelectricchiller()
        {
            // Name and node names start as empty strings rather than null, so their written fields
            // are blank.
            name = "";
           
            chilledwaterinletnodename="";
            chilledwateroutletnodename="";
            condenserinletnodename="";
            condenseroutletnodename="";
            heatrecoveryinletnode="";
            heatrecoveryoutletnode="";
            // These design temperatures, the temperature rise coefficient and the first two
            // coefficient sets are what gets written unless a caller or setinput replaces them.
            designcondenserinlettemp=29.44;
            temprisecoeff=1.19;
            designchilledwateroutlettemp=6.67;
            compressorcurvename="";
            capratiocurvecoeffs[0] = 1.006;
            capratiocurvecoeffs[1] = -0.0342;
            capratiocurvecoeffs[2] = 0.0007128;
            powerratiocurvecoeffs[0] = 3.06706;
            powerratiocurvecoeffs[1] = -2.7901;
            powerratiocurvecoeffs[2] = 0.77094;
        }

        /// <summary>
        /// Formats a caller-supplied array rather than the fields, and refills outputdescription as
        /// a side effect. data must have at least 32 entries because slots up to 31 are read. Each
        /// data[x] is paired with the label at x-1, so data[2] gets "Condenser Type" and data[31]
        /// gets "Sizing Factor".
        /// </summary>
        public string[] setoutput2(string[] data)
        {
            // The result has 32 entries. Slot 0 is copied unchanged from data[0], and slot 1 is
            // never assigned, so it stays null.
            string[] a = new string[32];

            outputdescription[0] = "Name";
            outputdescription[1] = "Condenser Type";
            outputdescription[2] = "Nominal Capacity";
            outputdescription[3] = "Nominal COP";
            outputdescription[4] = "Chilled Water Inlet Node Name";
            outputdescription[5] = "Chilled Water Outlet Node Name";
            outputdescription[6] = "Condenser Inlet Node Name";
            outputdescription[7] = "Condenser Outlet Node Name";
            outputdescription[8] = "Minimum Part Load Ratio";
            outputdescription[9] = "Maximum Part Load Ratio";
            outputdescription[10] = "Optimum Part Load Ratio";
            outputdescription[11] = "Design Condenser Inlet Temperature";
            outputdescription[12] = "Temperature Rise Coefficient";
            outputdescription[13] = "Design Chilled Water Outlet Temperature";
            outputdescription[14] = "Design Chilled Water Flow Rate";
            outputdescription[15] = "Design Condenser Water Flow Rate";
            outputdescription[16] = "Coefficient 1 of Capacity Ratio Curve";
            outputdescription[17] = "Coefficient 2 of Capacity Ratio Curve";
            outputdescription[18] = "Coefficient 3 of Capacity Ratio Curve";
            outputdescription[19] = "Coefficient 1 of Power Ratio Curve";
            outputdescription[20] = "Coefficient 2 of Power Ratio Curve";
            outputdescription[21] = "Coefficient 3 of Power Ratio Curve";
            outputdescription[22] = "Coefficient 1 of Full Load Ratio Curve";
            outputdescription[23] = "Coefficient 2 of Full Load Ratio Curve";
            outputdescription[24] = "Coefficient 3 of Full Load Ratio Curve";
            outputdescription[25] = "Chilled Water Outlet Temperature Lower Limit";
            outputdescription[26] = "Chiller Flow Mode";
            outputdescription[27] = "Design Heat Recovery Water Flow Rate";
            outputdescription[28] = "Heat Recovery Inlet Node Name";
            outputdescription[29] = "Heat Recovery Outlet Node Name";
            outputdescription[30] = "Sizing Factor";

            a[0] = data[0];
            // Each line is five spaces, the value, a comma, padding, then "!- " and the label. For
            // example, data[2] = "WaterCooled" gives "     WaterCooled,          !- Condenser
            // Type".
            for (int x = 2; x < 31; x++)
            {
                System.Text.StringBuilder rc = new System.Text.StringBuilder();
                rc.Append("     ");
                rc.Append(data[x]);
                rc.Append(",          !- ");
                rc.Append(outputdescription[x-1]);
                a[x] = rc.ToString();
            }
            // The last field ends with a semicolon instead of a comma, which closes the object in
            // the EnergyPlus input format.
            System.Text.StringBuilder sc=new System.Text.StringBuilder();
            sc.Append("     ");
            sc.Append(data[31]);
            sc.Append(";          !- ");
            sc.Append(outputdescription[30]);
            a[31] = sc.ToString();
            return a;
        }


        /// <summary>
        /// Rebuilds the labels and text values from the current fields; both write methods call it
        /// first, so the output always reflects the latest field values.
        /// </summary>
        private void setoutput()
        {
            

            outputdescription[0] = "Name";
		outputdescription[1] = "Condenser Type";
		outputdescription[2] = "Nominal Capacity";
		outputdescription[3] = "Nominal COP";
		outputdescription[4] = "Chilled Water Inlet Node Name";
		outputdescription[5] = "Chilled Water Outlet Node Name";
		outputdescription[6] = "Condenser Inlet Node Name";
		outputdescription[7] = "Condenser Outlet Node Name";
		outputdescription[8] = "Minimum Part Load Ratio";
		outputdescription[9] = "Maximum Part Load Ratio";
		outputdescription[10] = "Optimum Part Load Ratio";
		outputdescription[11] = "Design Condenser Inlet Temperature";
		outputdescription[12] = "Temperature Rise Coefficient";
		outputdescription[13] = "Design Chilled Water Outlet Temperature";
		outputdescription[14] = "Design Chilled Water Flow Rate";
		outputdescription[15] = "Design Condenser Water Flow Rate";
		outputdescription[16] = "Coefficient 1 of Capacity Ratio Curve";
		outputdescription[17] = "Coefficient 2 of Capacity Ratio Curve";
		outputdescription[18] = "Coefficient 3 of Capacity Ratio Curve";
		outputdescription[19] = "Coefficient 1 of Power Ratio Curve";
		outputdescription[20] = "Coefficient 2 of Power Ratio Curve";
		outputdescription[21] = "Coefficient 3 of Power Ratio Curve";
		outputdescription[22] = "Coefficient 1 of Full Load Ratio Curve";
		outputdescription[23] = "Coefficient 2 of Full Load Ratio Curve";
		outputdescription[24] = "Coefficient 3 of Full Load Ratio Curve";
		outputdescription[25] = "Chilled Water Outlet Temperature Lower Limit";
		outputdescription[26] = "Chiller Flow Mode";
		outputdescription[27] = "Design Heat Recovery Water Flow Rate";
		outputdescription[28] = "Heat Recovery Inlet Node Name";
		outputdescription[29] = "Heat Recovery Outlet Node Name";
		outputdescription[30] = "Sizing Factor";

            outputdata[0] = name;
            // A code outside 0 to 3 matches no branch and leaves slot 1 as the previous call set
            // it, which is null on the first call.
            if (condensertype == 0)
            {
                outputdata[1] = "";
            }
            else if (condensertype == 1)
            {
                outputdata[1] = "WaterCooled";
            }
            else if (condensertype == 2)
            {
                outputdata[1] = "AirCooled";
            }
            else if (condensertype == 3)
            {
                outputdata[1] = "EvaporativelyCooled";
            }
            outputdata[2] = dd.stringoutput(nomcap);
            outputdata[3] = dd.stringoutput(nominalcop);
            outputdata[4] = chilledwaterinletnodename;
            outputdata[5] = chilledwateroutletnodename;
            outputdata[6] = condenserinletnodename;
            outputdata[7] = condenseroutletnodename;
            outputdata[8] = dd.stringoutput(minplr);
            outputdata[9] = dd.stringoutput(maxplr);
            outputdata[10] = dd.stringoutput(optimumplr);
            outputdata[11] = dd.stringoutput(designcondenserinlettemp);
            outputdata[12] = dd.stringoutput(temprisecoeff);
            outputdata[13] = dd.stringoutput(designchilledwateroutlettemp);
            outputdata[14] = dd.stringoutput(designchilledwaterflowrate);
            outputdata[15] = dd.stringoutput(designcondenserwaterflowrate);
            // Coefficients are written in array order, three per curve.
            outputdata[16] = dd.stringoutput(capratiocurvecoeffs[0]);
            outputdata[17] = dd.stringoutput(capratiocurvecoeffs[1]);
            outputdata[18] = dd.stringoutput(capratiocurvecoeffs[2]);
            outputdata[19] = dd.stringoutput(powerratiocurvecoeffs[0]);
            outputdata[20] = dd.stringoutput(powerratiocurvecoeffs[1]);
            outputdata[21] = dd.stringoutput(powerratiocurvecoeffs[2]);
            outputdata[22] = dd.stringoutput(flratiocurvecoeffs[0]);
            outputdata[23] = dd.stringoutput(flratiocurvecoeffs[1]);
            outputdata[24] = dd.stringoutput(flratiocurvecoeffs[2]);
            outputdata[25] = dd.stringoutput(chilledwateroutlettemplowlimit);
            // A flow mode code outside 0 to 2 leaves slot 26 as it was.
            if (chillerflowmode == 0)
            {
                outputdata[26] = "";
            }
            else if (chillerflowmode == 1)
            {
                outputdata[26] = "ConstantFlow";
            }
            else if (chillerflowmode == 2)
            {
                outputdata[26] = "VariableFlow";
            }

            outputdata[27] = dd.stringoutput(designheatrecoverywaterflowrate);
            outputdata[28] = heatrecoveryinletnode;
            outputdata[29] = heatrecoveryoutletnode;
            outputdata[30] = dd.stringoutput(sizingfactor);


        }
        /// <summary>
        /// Inverse of setoutput: reads slots 0 to 30 of inputdata in the same order and converts
        /// numbers with dd.doubleoutput.
        /// </summary>
        private void setinput() //redundancies crop up
        {
            name = inputdata[0];
            // Only exact, case-sensitive matches change condensertype. Unrecognised text leaves it
            // as it was, so on a fresh object it stays 0 and is written back as an empty field.
            if (inputdata[1] == "")
            {
                condensertype = 0;
            }
            else if (inputdata[1] == "WaterCooled")
            {
                condensertype = 1;
            }
            else if (inputdata[1] == "AirCooled")
            {
                condensertype = 2;
            }
            else if (inputdata[1] == "EvaporativelyCooled")
            {
                condensertype = 3;
            }
            nomcap=dd.doubleoutput(inputdata[2]);
            nominalcop = dd.doubleoutput(inputdata[3]);
            chilledwaterinletnodename = inputdata[4];
            chilledwateroutletnodename = inputdata[5];
            condenserinletnodename = inputdata[6];
            condenseroutletnodename = inputdata[7];
            minplr=dd.doubleoutput(inputdata[8]);
            maxplr=dd.doubleoutput(inputdata[9]);
            optimumplr=dd.doubleoutput(inputdata[10]);
            designcondenserinlettemp=dd.doubleoutput(inputdata[11]);
            temprisecoeff=dd.doubleoutput(inputdata[12]);
            designchilledwateroutlettemp=dd.doubleoutput(inputdata[13]);
            designchilledwaterflowrate=dd.doubleoutput(inputdata[14]);
            designcondenserwaterflowrate=dd.doubleoutput(inputdata[15]);
            capratiocurvecoeffs[0]=dd.doubleoutput(inputdata[16]);
            capratiocurvecoeffs[1]=dd.doubleoutput(inputdata[17]);
            capratiocurvecoeffs[2]=dd.doubleoutput(inputdata[18]);
            powerratiocurvecoeffs[0]=dd.doubleoutput(inputdata[19]);
            powerratiocurvecoeffs[1]=dd.doubleoutput(inputdata[20]);
            powerratiocurvecoeffs[2]=dd.doubleoutput(inputdata[21]);
            flratiocurvecoeffs[0]=dd.doubleoutput(inputdata[22]);
            flratiocurvecoeffs[1]=dd.doubleoutput(inputdata[23]);
            flratiocurvecoeffs[2]=dd.doubleoutput(inputdata[24]);
            chilledwateroutlettemplowlimit=dd.doubleoutput(inputdata[25]);
            // The same rule applies to flow mode: only "", "ConstantFlow" and "VariableFlow"
            // change chillerflowmode.
            if (inputdata[26] == "")
            {
                chillerflowmode = 0;
            }
            else if (inputdata[26] == "ConstantFlow")
            {
                chillerflowmode = 1;
            }
            else if (inputdata[26] == "VariableFlow")
            {
                chillerflowmode = 2;
            }
            designheatrecoverywaterflowrate=dd.doubleoutput(inputdata[27]);
            heatrecoveryinletnode = inputdata[28];
            heatrecoveryoutletnode = inputdata[29];
            sizingfactor = dd.doubleoutput(inputdata[30]);


        }

        /// <summary>
        /// Uses the same field order as writeout, but sends the arrays through
        /// basicwriteout.write2; 30 is the index of the last slot.
        /// </summary>
        public void writespecial(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout();
            bwo.write2(sw, objecttype, 30, outputdata, outputdescription);
        }
        
       /// <summary>
       /// Pairs with writespecial. The array from read2 replaces inputdata before setinput parses
       /// slots 0 to 30.
       /// </summary>
       public void readspecial(StreamReader sr)
        {
            basicreadin bri = new basicreadin();
            inputdata = bri.read2(sr, 31);
            setinput();
        }


        /// <summary>
        /// setoutput must run before the write so that outputdata holds the current values.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout();
            bwo.write(sw, objecttype, 30, outputdata, outputdescription);
        }

       /// <summary>
       /// The returned array replaces inputdata and must hold at least 31 entries for setinput to
       /// succeed.
       /// </summary>
       public void readin(StreamReader sr)
        {
            basicreadin bri = new basicreadin();
            inputdata = bri.read(sr, 31);
            setinput();
        }
    }
}
