/*
 * Builds an EnergyPlus BranchList object from a name and up to 100 branch names, copying the first
 * nbranches names into slots 1 onward with "Branch k Name" labels before basicwriteout emits them.
 */
using System.IO;
using System.Text;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPBranchlist builds an EnergyPlus Branchlist object and gathers all of the
/// required parameters.
///
/// </summary>
public class EPBranchlist
{
   public string objecttype = "BranchList";
   public string name;
   public int nbranches;
   public string[] branchnames = new string[100];
   private string[] outputdata = new string[101];
   private string[] outputdescription = new string[101];

   private void setoutputdata()
   {
      outputdata[0] = name;
      outputdescription[0] = "Name";
      for(int n = 0; n < nbranches; n++)
      {
         StringBuilder builder = new StringBuilder();
         builder.Append("Branch ");
         builder.Append(n+1);
         builder.Append(" Name");
         outputdata[n+1] = branchnames[n];
         outputdescription[n+1] = builder.ToString();
      }
   }
   
   public void writeout(StreamWriter sw)
   {
      setoutputdata();
      basicwriteout bw = new basicwriteout();
      // nbranches is also the index of the last filled slot, so three branches end at slot 3; a
      // count above 100 reaches branchnames[100] and throws IndexOutOfRangeException.
      bw.write(sw, "BranchList", nbranches, outputdata, outputdescription);

   }

}
}
