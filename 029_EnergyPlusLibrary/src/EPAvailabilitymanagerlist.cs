using System;
using System.IO;
using System.Text;

namespace EnergyPlusLibrary 
{
	
/// <summary>
/// EPAvailabilitymanagerlist builds an EnergyPlus AvailabilityManagerAssignmentList object
/// and gathers all of the required parameters.
///
/// </summary>
public class EPAvailabilitymanagerlist
{
   
   /*
   1.) List name (e.g. Availability Manager List 1)
   2.) Availability Manager Object Type (e.g. Availability Manager:Operational Fault)
   3.) Availability Managaer Name (e,g, Availability Manager Operational Fault 1)
   */
   
   private string objecttype = "AvailabilityManagerAssignmentList";
   public string name;
   public int availmanagers;
   public string[] availmantype = new string[6];
   public string[] availmanname = new string[6];
   private string[] outputdata = new string[15];
   private string[] outputdescription = new string[15];
   
   private void setoutputdata()
   {
      outputdata[0] = name; // Object name
      outputdescription[0] = "Name";
      
      // Only the first availmanagers pairs are filled; labels start at 1. The arrays allow at most
      // 6.
      for(int n = 0; n < availmanagers; n++)
      {
         outputdata[2*n+1] = availmantype[n]; // E.g. Availability Manager:Operational Fault
         outputdata[2*n+2] = availmanname[n]; // Availability Manager Operational Fault 1 etc.
         StringBuilder typeTitle = new StringBuilder();
         typeTitle.Append("Availability Manager ");
         typeTitle.Append(n + 1);
         typeTitle.Append(" Object Type");
         StringBuilder nameTitle = new StringBuilder();
         nameTitle.Append("Availability Manager ");
         nameTitle.Append(n + 1);
         nameTitle.Append(" Name");
         outputdescription[(2*n)+1] = typeTitle.ToString();
         outputdescription[(2*n)+2] = nameTitle.ToString();
      }
   }

   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // 2 x availmanagers is one less than the slot count including the name, e.g. 2 managers give
      // 4 for 5 slots.
      bw.write(sw, "AvailabilityManagerAssignmentList", (2*availmanagers), outputdata, outputdescription);
   }

}
}
