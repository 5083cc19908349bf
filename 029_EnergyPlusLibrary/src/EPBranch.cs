/*
 * Builds an EnergyPlus Branch object. setoutputdata lays the name, the maximum flow and five
 * fields per component into one flat table with matching labels. writeout then hands that table to
 * basicwriteout, together with the index of its last used slot. The component arrays hold up to
 * eleven entries, and ncomponents decides how many of them are copied.
 */
using System;
using System.IO;
using System.Text;

namespace EnergyPlusLibrary 
{

/// <summary>
/// EPBranch builds an EnergyPlus Branch object and gathers all of the
/// required parameters.
///
/// </summary>
public class EPBranch
{
   public string objecclass = "Branch";
   public string name;
   public double maxflow;
   public string autosizeflow;
   public int ncomponents;
   // arrays for each component on the branch
   public string[] objecttype = new string[11];
   public string[] objectname = new string[11];
   public string[] inletnode = new string[11];
   public string[] outletnode = new string[11];
   public string[] branchcontrol = new string[11];
   /// <summary>
   /// 58 slots leave room for the two header fields plus five for each of the eleven components.
   /// </summary>
   private string[] outputdata = new string[58];
   private string[] outputdescription = new string[58];
   
   private void setoutputdata()
   {
      outputdata[0] = name;
      doubledecision dd = new doubledecision();
      outputdata[1] = dd.stringoutput(maxflow);
      outputdescription[0] = "Name";
      outputdescription[1] = "Maximum Flow Rate {m3/s}";	 
      
      // Component n occupies slots 5n+2 through 5n+6, so the second component (n = 1) fills slots
      // 7 to 11; an ncomponents above 11 runs past the component arrays and throws
      // IndexOutOfRangeException.
      for(int n = 0; n < ncomponents; n++)
      { 
         StringBuilder typeTitle = new StringBuilder();
         typeTitle.Append("Component ");
         typeTitle.Append(n + 1);
         typeTitle.Append(" Object Type");
         StringBuilder nameTitle = new StringBuilder();
         nameTitle.Append("Component ");
         nameTitle.Append(n + 1);
         nameTitle.Append(" Name");
         StringBuilder inletTitle = new StringBuilder();
         inletTitle.Append("Component ");
         inletTitle.Append(n + 1);
         inletTitle.Append(" Inlet Node Name");
         StringBuilder outletTitle = new StringBuilder();
         outletTitle.Append("Component ");
         outletTitle.Append(n + 1);
         outletTitle.Append(" Outlet Node Name");
         StringBuilder controlTitle = new StringBuilder();
         controlTitle.Append("Component ");
         controlTitle.Append(n + 1);
         controlTitle.Append(" Branch Control Type");
         
         outputdata[(5*n)+2] = objecttype[n]; //component 1 object type
         outputdata[(5*n)+3] = objectname[n]; //component 1 name
         outputdata[(5*n)+4] = inletnode[n]; //component 1 inlet node name
         outputdata[(5*n)+5] = outletnode[n]; //component 1 outlet node name
         outputdata[(5*n)+6] = branchcontrol[n]; // component 1 branch control type
      
         outputdescription[(5*n)+2] = typeTitle.ToString();
         outputdescription[(5*n)+3] = nameTitle.ToString();
         outputdescription[(5*n)+4] = inletTitle.ToString();
         outputdescription[(5*n)+5] = outletTitle.ToString();
         outputdescription[(5*n)+6] = controlTitle.ToString();
         
      }

   }

   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // 5*(ncomponents - 1) + 6 is the last component slot: for two components it is 11, and with
      // no components it falls to 1, the maximum flow slot.
      bw.write(sw, "Branch", ((5*(ncomponents - 1)) + 6), outputdata, outputdescription);     
   }

}
}
