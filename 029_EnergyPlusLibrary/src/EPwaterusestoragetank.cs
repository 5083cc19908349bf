/*
 * Holds the settings of a water storage tank and turns them into two public 14-slot string arrays,
 * with a value and its label at each index. setoutput copies the text fields and passes volumes,
 * flow rates and capacities through doubledecision.stringoutput. It picks the float-valve supply
 * type from an integer code.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPwaterusestoragetank
    {
        public string name;                         //input parameter (Alpha)
        public string waterqualitysubcategory;      //input parameter (Alpha)
        public double maxcap;                       //input parameter (Numeric)
        public double initialvolume;                //input parameter (Numeric)
        public double inflowrate;                   //input parameter (Numeric)
        public double outflowrate;                  //input parameter (Numeric)
        public string overflow;                     //input parameter (Alpha)
        /// <summary>
        /// Float-valve supply code: 0 None, 1 Mains, 2 GroundwaterWell, 3 OtherTank; other values
        /// leave slot 7 as it was, which is null on the first call.
        /// </summary>
        public int floatsupply;                    //input parameter (Alpha)
        public double floatfillcap;                 //input parameter (Numeric)
        public double floatfullcap;                 //input parameter (Numeric)
        public double backupmainscap;               //input parameter (Numeric)
        /// <summary>
        /// Written as given regardless of floatsupply; nothing here ties it to code 3.
        /// </summary>
        public string othertankname;                //input parameter (Alpha)
        /// <summary>
        /// Thermal mode is free text, unlike the float supply, which is chosen by code.
        /// </summary>
        public string thermalmode;                  //input parameter (Alpha)
        public string watertempschedule;            //input parameter (Alpha)

        /// <summary>
        /// Public parallel arrays, each slot pairing a value with its label; they hold null until
        /// setoutput runs.
        /// </summary>
        public string[] outputdata = new string[14];
        public string[] outputdescription = new string[14];

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Water Quality Subcategory";
            outputdescription[2] = "Maximum Capacity";
            outputdescription[3] = "Initial Volume";
            outputdescription[4] = "Design In Flow Rate";
            outputdescription[5] = "Design Out Flow Rate";
            outputdescription[6] = "Overflow Destination";
            outputdescription[7] = "Type of Supply Controlled by Float Valve";
            outputdescription[8] = "Float Valve On Capacity";
            outputdescription[9] = "Float Valve Off Capacity";
            outputdescription[10] = "Backup Mains Capacity";
            outputdescription[11] = "Other Tank Name";
            outputdescription[12] = "Water Thermal Mode";
            outputdescription[13] = "Water Temperature Schedule Name";
            
            doubledecision ddobject = new doubledecision();

            outputdata[0]=name ;
            outputdata[1]=waterqualitysubcategory;
            outputdata[2]=ddobject.stringoutput(maxcap);
            outputdata[3]=ddobject.stringoutput(initialvolume);
            outputdata[4]=ddobject.stringoutput(inflowrate);
            outputdata[5]=ddobject.stringoutput(outflowrate);
            outputdata[6]=overflow;
            if (floatsupply==0)
            {
                outputdata[7]="None";
            }
            else if (floatsupply==1)
            {
                outputdata[7]="Mains";
            }
            else if (floatsupply==2) 
            {
                outputdata[7]="GroundwaterWell";
            }
            else if (floatsupply==3)
            {
                outputdata[7]="OtherTank";
            }            
            // Float valve on and off capacities and backup mains capacity are numeric and go
            // through the same formatter as the tank volumes.
            outputdata[8]=ddobject.stringoutput(floatfillcap);
            outputdata[9]=ddobject.stringoutput(floatfullcap);
            outputdata[10]=ddobject.stringoutput(backupmainscap);
            outputdata[11]=othertankname;
            outputdata[12]=thermalmode;
            outputdata[13]=watertempschedule;
        }
    }
}
