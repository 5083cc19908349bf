/*
 * Holds the settings of an uncontrolled single-duct air terminal and turns them into two private
 * four-slot string arrays of values and labels. The three names are copied as text, and the
 * maximum air flow rate goes through doubledecision.stringoutput.
 */
namespace EnergyPlusLibrary
{
    public class epairterminalsingleductuncontrolled
    {
        //input parameters
        public string objecttype = "AirTerminal:SingleDuct:Uncontrolled";
        public string name;                       //input parameter (Alpha)
        public string availschedname;             //input parameter (Alpha)
        public string zonesupplyairnodename;      //input parameter (Alpha)
        public double maxairflowrate;             //input parameter (Numeric)

        /// <summary>
        /// Index i of outputdata is labelled by index i of outputdescription.
        /// </summary>
        private string[] outputdata = new string[4];
        private string[] outputdescription = new string[4];

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Zone Supply Air Node Name";
            outputdescription[3] = "Maximum Air Flow Rate";
             
            doubledecision ddobject = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = availschedname;
            outputdata[2] = zonesupplyairnodename;
            outputdata[3] = ddobject.stringoutput(maxairflowrate);
        }
    }
}
