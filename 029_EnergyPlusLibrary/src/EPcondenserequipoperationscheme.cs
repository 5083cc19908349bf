/*
 * Builds the CondenserEquipmentOperationSchemes record for output. setoutput lays out 25 parallel
 * label and value slots, with the name first and then one type/name/schedule triple per scheme.
 * writeout then passes them to basicwriteout.write.
 */
using System;
using System.IO;


namespace EnergyPlusLibrary
{
    public class EPcondenserequipoperationscheme
    {
        private string objectdesignation = "CondenserEquipmentOperationSchemes";
        public string name;
        public string[] objectname = new string[8];
        public string[] objecttype = new string[8];
        public string[] schedulename = new string[8];
        public int nschemes;
        private string[] outputdata = new string[25];
        private string[] outputdescription = new string[25];
        private void setoutput()
        {
            outputdescription[0] = "Name";
            for (int i = 0; i < 8; i++)
            {
                outputdescription[i * 3 + 1] = "Control Scheme " + (i + 1) + " Object Type";
                outputdescription[i * 3 + 2] = "Control Scheme" + (i + 1) + " Name";
                outputdescription[i * 3 + 3] = "Control Scheme" + (i + 1) + " Schedule Name";
            }
            outputdata[0] = name;
            // Scheme i occupies slots 3i+1 to 3i+3, so the eighth scheme (i = 7) ends at slot 24,
            // the last one. Up to 8 schemes fit, and nschemes above 8 throws
            // IndexOutOfRangeException. The type is written before the name, even though
            // objectname is declared first.
            for (int i = 0; i < nschemes; i++)
            {
                outputdata[i * 3 + 1] = objecttype[i];
                outputdata[i * 3 + 2] = objectname[i];
                outputdata[i * 3 + 3] = schedulename[i];
            }
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout qw = new basicwriteout();
            // 3 * 8 = 24, the highest index of the 25 slots, matching the length-minus-one value
            // the other writers pass.
            qw.write(sw, objectdesignation, 3 * 8 , outputdata, outputdescription);
        }
    }
}
