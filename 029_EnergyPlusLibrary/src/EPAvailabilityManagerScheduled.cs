using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPAvailabilityManagerScheduled builds an EnergyPlus Availability Manager Scheduled object
/// and gathers all of the required parameters.
///
/// </summary>
public class EPAvailabilityManagerScheduled
{
   public string objecttype = "AvailabilityManager:Scheduled";
   public string name;
   public string schedulename;

   private string[] outputdata = new string[2];
   private string[] outputdescription = new string[2];
   
   public void setoutputdata()
   {
      outputdata[0] = name;
      outputdata[1] = schedulename;
      outputdescription[0] = "Name";
      outputdescription[1] = "Schedule Name";
   }
   
   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // 1 for the two slots, name and schedule.
      bw.write(sw, "AvailabilityManager:Scheduled", 1, outputdata, outputdescription);
   }

}
}
