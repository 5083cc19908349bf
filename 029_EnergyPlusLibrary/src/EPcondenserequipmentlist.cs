/*
 * Builds the CondenserEquipmentList record. writeout calls setoutput, which fills two parallel
 * 21-slot arrays: labels in one and values in the other, with the name in slot 0 and then one
 * type/name pair per equipment. It then passes both arrays and the object keyword to
 * basicwriteout.write.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPcondenserequipmentlist
    {
        private string objectdesignation = "CondenserEquipmentList";
        public string name;
        public string[] objecttype = new string[10];
        public string[] objectname = new string[10];
        public int nobjects;
        private string[] outputdata = new string[21];
        private string[] outputdescription = new string[21];
        private void setoutput()
        {
            outputdescription[0] = "Name";
            for (int i = 0; i < 10; i++)
            {
                outputdescription[i * 2 + 1] = "Equipment " + (i + 1) + " Object Type";
                outputdescription[i * 2 + 2] = "Equipment " + (i + 1) + " Name";
            }
            outputdata[0] = name;
            // Only the first nobjects pairs are copied, and item i goes to slots 2i+1 and 2i+2.
            // For example, the third item (i = 2) fills slots 5 and 6. With nobjects above 10 the
            // loop reads past the 10-entry arrays and throws IndexOutOfRangeException, and slots
            // that are never filled stay null.
            for (int i = 0; i < nobjects; i++)
            {
                outputdata[i * 2 + 1] = objecttype[i];
                outputdata[i * 2 + 2] = objectname[i];
            }
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout qw = new basicwriteout();
            // 20 equals the array length minus one, the same pattern the other writers here
            // follow.
            qw.write(sw, objectdesignation,20, outputdata, outputdescription);
        }
    }
}
