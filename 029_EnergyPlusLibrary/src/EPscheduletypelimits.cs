/*
 * Emits a ScheduleTypeLimits object from a name, a numeric type and either continuous or discrete
 * limits. Without a version, or with any version other than 7.0, the two limits are joined into
 * one "lower:upper" range field. For version 7.0 they become separate lower and upper fields,
 * which moves the numeric type one slot later. writeout fills the table and then passes
 * basicwriteout the index of its last used slot.
 */
using System;
using System.IO;
using System.Text;

namespace EnergyPlusLibrary 
{

/// <summary>
/// EPscheduletypelimits builds an EnergyPlus ScheduleTypeLimits object
/// </summary>
public class EPscheduletypelimits
{
   public string objecttype = "ScheduleTypeLimits";
   public string name;
   public string range;
   public string numerictype;
   public double upperlimit;
   public double lowerlimit;
   public int unittype;
   /// <summary>
   /// Only contlimits and disclimits feed the output; numerictype decides which pair is used.
   /// </summary>
   public double[] contlimits = new double[2];
   public int[] disclimits = new int[2];
   public int numtype;
   private enum numerictypechoice
   {
      CONTINUOUS,
      DISCRETE
   };
   private string[] outputdata = new string[5];
   private string[] outputdescription = new string[5];
   private doubledecision dd = new doubledecision();
   
   private void setoutput()
   {
	  outputdata[0] = name;
      outputdata[1] = "";
      // Only these exact spellings match; with any other numerictype the range stays empty. For
      // continuous limits 0 and 1 the range reads "0:1".
      if(numerictype == "CONTINUOUS" || numerictype == "Continuous")
      {
         StringBuilder builder = new StringBuilder();
         builder.Append(contlimits[0]);
         builder.Append(":");
         builder.Append(contlimits[1]);
         outputdata[1] = builder.ToString();
      }
      else if(numerictype == "DISCRETE" || numerictype == "Discrete")
      {
         StringBuilder builder = new StringBuilder();
         builder.Append(disclimits[0]);
         builder.Append(":");
         builder.Append(disclimits[1]);
         outputdata[1] = builder.ToString();
      }
      outputdata[2] = numerictype;
      outputdescription[0] = "Name";
      outputdescription[1] = "Range";
      outputdescription[2] = "Numeric Type";
   }
   
   private void setoutput(double version)
   {
      if(version != 7.0)
      {
	     outputdata[0] = name;
         outputdata[1] = "";
         if(numerictype == "CONTINUOUS" || numerictype == "Continuous")
         {
            StringBuilder builder = new StringBuilder();
            builder.Append(contlimits[0]);
            builder.Append(":");
            builder.Append(contlimits[1]);
            outputdata[1] = builder.ToString();
         }
         else if(numerictype == "DISCRETE" || numerictype == "Discrete")
         {
            StringBuilder builder = new StringBuilder();
            builder.Append(disclimits[0]);
            builder.Append(":");
            builder.Append(disclimits[1]);
            outputdata[1] = builder.ToString();
         }
         outputdata[2] = numerictype;
         outputdescription[0] = "Name";
         outputdescription[1] = "Range";
         outputdescription[2] = "Numeric Type";
      }
      else
      {
         outputdata[0] = name;
         // This branch also accepts lowercase spellings, and it does not clear slots 1 and 2
         // first, so an unmatched numerictype leaves whatever an earlier call put there.
         if(numerictype == "Continuous" || numerictype == "continuous" || numerictype == "CONTINUOUS")
         {
            outputdata[1] = dd.stringoutput(contlimits[0]);
            outputdata[2] = dd.stringoutput(contlimits[1]);
         }
         else if(numerictype == "DISCRETE" || numerictype == "discrete" || numerictype == "Discrete")
         {
            outputdata[1] = dd.stringoutput(disclimits[0]);
            outputdata[2] = dd.stringoutput(disclimits[1]);
         }
         outputdata[3] = numerictype;
         outputdescription[0] = "Name";
         outputdescription[1] = "Lower Limit";
         outputdescription[2] = "Upper Limit";
         outputdescription[3] = "Numeric Type";
      }
   }

   public void writeout(StreamWriter sw)
   {
      setoutput();
      basicwriteout bw = new basicwriteout();
      bw.write(sw, "ScheduleTypeLimits", 2, outputdata, outputdescription);
   }
   
   public void writeout(StreamWriter sw, double version)
   {
      // The count is the index of the numeric type slot: 2 in the joined layout and 3 when version
      // 7.0 splits the limits.
      int numoutputs = 2;
      if(version == 7.0)
      {
         numoutputs = 3;
      }
      setoutput(version);
      basicwriteout bw = new basicwriteout();
      bw.write(sw, "ScheduleTypeLimits", numoutputs, outputdata, outputdescription);
   }
      

}
}
