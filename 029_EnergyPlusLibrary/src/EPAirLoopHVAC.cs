using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPAirLoopHVAC builds an EnergyPlus AirLoopHVAC object and
/// gathers all of the required parameters.
///
/// </summary>
public class EPAirLoopHVAC
{
   // name, controller list, availability manager list, supply airflow, branch, connection, supply in, demand out, demand in, supply out
   public string objecttype = "AirLoopHVAC";
   public string name;
   public string controllerlist;
   public string availabilitymanagerlist;
   public double supplyairflow;
   public string airflowautocalc;
   public string branchlistname;
   public string connectorlist;
   public string supplysideinletnode;
   public string demandsideoutletnode;
   public string demandsideinletnode;
   public string supplysideoutletnode;
   private string[] outputdata = new string[10];
   private string[] outputdescription = new string[10];
   
   /// <summary>
   /// Slot order must follow the field order of the object; slot 3 is the flow value formatted
   /// through doubledecision.
   /// </summary>
   private void setoutputdata()
   {
      outputdata[0] = name; //name
      outputdata[1] = controllerlist; //controller list
      outputdata[2] = availabilitymanagerlist; //availability list
      doubledecision dd = new doubledecision();
      outputdata[3] = dd.stringoutput(supplyairflow); //supply air flow
      outputdata[4] = branchlistname; //branch list
      outputdata[5] = connectorlist; //conector list
      outputdata[6] = supplysideinletnode; //supply side inlet node
      outputdata[7] = demandsideoutletnode; //demand side outlet node
      outputdata[8] = demandsideinletnode; //demand side inlet node
      outputdata[9] = supplysideoutletnode; //supply side outlet node
      
      outputdescription[0] = "Name";
      outputdescription[1] = "Controller List Name";
      outputdescription[2] = "Availability Manager List Name";
      outputdescription[3] = "Design Supply Air Flow rate {m3/s}";
      outputdescription[4] = "Branch List Name";
      outputdescription[5] = "Connector List Name";
      outputdescription[6] = "Supply Side Inlet Node Name";
      outputdescription[7] = "Demand Side Outlet Node Name";
      outputdescription[8] = "Demand Side Inlet Node Names";
      outputdescription[9] = "Supply Side Outlet Node Names";      
   }

   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // 9 is one less than the ten slots filled, the same convention the other writers use with
      // bw.write.
      bw.write(sw, "AirLoopHVAC", 9, outputdata, outputdescription);
   }
}
}
