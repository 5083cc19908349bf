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
   private string[] outputdata = new string[58];
   private string[] outputdescription = new string[58];
   
   private void setoutputdata()
   {
      outputdata[0] = name;
      doubledecision dd = new doubledecision();
      outputdata[1] = dd.stringoutput(maxflow);
      outputdescription[0] = "Name";
      outputdescription[1] = "Maximum Flow Rate {m3/s}";	 
      
      // Each component fills five slots starting at 5n+2, so component 1 uses slots 2 to 6; the
      // arrays allow at most 11 components.
      for(int n = 0; n < ncomponents; n++)
      { 
         StringBuilder builder = new StringBuilder();
         builder.Append("Component ");
         builder.Append(n + 1);
         builder.Append(" Object Type");
         StringBuilder builder2 = new StringBuilder();
         builder2.Append("Component ");
         builder2.Append(n + 1);
         builder2.Append(" Name");
         StringBuilder builder3 = new StringBuilder();
         builder3.Append("Component ");
         builder3.Append(n + 1);
         builder3.Append(" Inlet Node Name");
         StringBuilder builder4 = new StringBuilder();
         builder4.Append("Component ");
         builder4.Append(n + 1);
         builder4.Append(" Outlet Node Name");
         StringBuilder builder5 = new StringBuilder();
         builder5.Append("Component ");
         builder5.Append(n + 1);
         builder5.Append(" Branch Control Type");
         
         outputdata[(5*n)+2] = objecttype[n]; //component 1 object type
         outputdata[(5*n)+3] = objectname[n]; //component 1 name
         outputdata[(5*n)+4] = inletnode[n]; //component 1 inlet node name
         outputdata[(5*n)+5] = outletnode[n]; //component 1 outlet node name
         outputdata[(5*n)+6] = branchcontrol[n]; // component 1 branch control type
      
         outputdescription[(5*n)+2] = builder.ToString();
         outputdescription[(5*n)+3] = builder2.ToString();
         outputdescription[(5*n)+4] = builder3.ToString();
         outputdescription[(5*n)+5] = builder4.ToString();
         outputdescription[(5*n)+6] = builder5.ToString();
         
      }

   }

   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // For n components this gives 5n+1, e.g. 2 components give 11, one less than the 5n+2 slots
      // filled.
      bw.write(sw, "Branch", ((5*(ncomponents - 1)) + 6), outputdata, outputdescription);     
   }

}
}
