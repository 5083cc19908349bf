/*
 * Fills a fixed table with one name plus eight controller type/name pairs. It then hands that
 * table to basicwriteout to emit an AirLoopHVAC:ControllerList object, with a field count derived
 * from ncontrols. writeout refills the table on every call, so field changes made between calls
 * are picked up.
 */
using System;
using System.IO;
using System.Text;

namespace EnergyPlusLibrary 
{
	
/// <summary>
/// EPAirLoopHVACControllerList builds an EnergyPlus AirLoopHVAC:ControllerList object
/// and gathers all of the required parameters.
///
/// </summary>
public class EPAirLoopHVACControllerList
{
   /// 1.) List name (e.g. Controller List 1)
   /// 2.) Controller Name*
   public string objecttype = "AirLoopHVAC:ControllerList";
   public string listname;
   public int ncontrols;
   public string[] controltypes = new string[8];
   public string[] controlnames = new string[8];
   private string[] outputdata = new string[17];
   private string[] outputdescription = new string[17];
   private void setupoutput()
   {
      outputdata[0] = listname; // Object name
      outputdescription[0] = "Name";
      
      for(int n = 0; n < 8; n++)
      {
         StringBuilder typeTitle = new StringBuilder();
         typeTitle.Append("Controller ");
         typeTitle.Append(n);
         typeTitle.Append(" Object Type");
         StringBuilder nameTitle = new StringBuilder();
         nameTitle.Append("Controller ");
         nameTitle.Append(n);
         nameTitle.Append(" Name");
         // Controller n lands in slots 2n+1 and 2n+2, so n = 0 fills slots 1 and 2 and n = 7 fills
         // 15 and 16; all eight pairs are copied whatever ncontrols holds.
         outputdata[(2*n)+1] = controltypes[n];
         outputdata[(2*n)+2] = controlnames[n];
         outputdescription[(2*n)+1] = typeTitle.ToString();
         outputdescription[(2*n)+2] = nameTitle.ToString();
      }
   }

   public void writeout(StreamWriter sw)
   {
      setupoutput();
      basicwriteout bw = new basicwriteout();
      // 2*(ncontrols - 1) + 2 equals 2*ncontrols, the index of the last controller name slot; for
      // ncontrols = 2 the count is 4, and ncontrols only affects this count.
      bw.write(sw, "AirLoopHVAC:ControllerList", ((2*(ncontrols - 1)) + 2), outputdata, outputdescription);
   }

}
}
