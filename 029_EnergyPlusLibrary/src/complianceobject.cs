/*
 * Converts a building rotation between an index kept in buildingrotation (0 to 3) and the degree
 * text of a one-field Compliance:Building object (0, 90, 180 or 270). readin takes the single
 * field through basicreadin, and setinput maps its degree value back to the index. writeout runs
 * setoutputdata first, so the field and its description are current, then hands both arrays to
 * basicwriteout.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Summary description for complianceobject.
    /// </summary>
    /// 
    #region Building Rotation for Appendix G
    public class complianceobject
    {
        /// <summary>
        /// Quarter-turn index: 0, 1, 2 and 3 stand for 0, 90, 180 and 270 degrees, so 2 is written
        /// as "180".
        /// </summary>
        public int buildingrotation;
        string objecttype = "Compliance:Building";
        string[] outputdata = new string[1];
              
        string[] outputdescription = new string[1];
        string[] inputdata = new string[1];
        
        private void setoutputdata()
        {
            // An index outside 0 to 3 leaves outputdata[0] as it was, which is null on a new
            // object, while the description is still set.
            if (buildingrotation == 0)
            {
                outputdata[0] = "0";
            }
            else if (buildingrotation == 1)
            {
                outputdata[0] = "90";
            }
            else if (buildingrotation == 2)
            {
                outputdata[0] = "180";
            }
            else if (buildingrotation == 3)
            {
                outputdata[0] = "270";
            }
            outputdescription[0]="Building Rotation for Appendix G";
        }
        private void setinput()  
        {
            doubledecision dd = new doubledecision();
            double buildingrotationvalue = dd.doubleoutput(inputdata[0]);
            // Exact equality only: 0, 90, 180 or 270 change the index, and a value such as 45
            // leaves buildingrotation as it was.
            if (buildingrotationvalue == 0)
            {
                buildingrotation = 0;
            }
            else if (buildingrotationvalue == 90)
            {
                buildingrotation = 1;
            }
            else if (buildingrotationvalue == 180)
            {
                buildingrotation = 2;
            }
            else if (buildingrotationvalue == 270)
            {
                buildingrotation = 3;
            }
        } 
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutputdata();
            basicwriteout bw = new basicwriteout();
            // The 0 passed here is the index of the last field, since only slot 0 is used.
            bw.write(sw,objecttype,0,outputdata,outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin br = new basicreadin();
            inputdata = br.read(sr,1);
            setinput(); 
        }

    }
    #endregion
}
