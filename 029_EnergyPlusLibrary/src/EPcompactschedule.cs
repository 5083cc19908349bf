/*
 * Writes a Schedule:Compact object. This class writes the name and limits lines, then each of the
 * first ndates EPthroughdate entries writes its own block. Only the last entry is told that it
 * ends the object, so the final Until line carries the closing semicolon.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPcompactschedule builds an EnergyPlus Compact Schedule object
/// </summary>

   public class EPcompactschedule
   {
      public string name;
      public string limitstypename;
      /// <summary>
      /// Entries are not created here; every slot below ndates must be assigned before writeout or
      /// it throws NullReferenceException.
      /// </summary>
      public EPthroughdate[] datedata = new EPthroughdate[365];
      public int ndates = 0;
      private string[] outputdata = new string[367];
      private string[] outputdescription = new string[367];
      
      private void setoutputdata()
      {
         outputdata[0] = name;
         outputdata[1] = limitstypename;
         outputdescription[0] = "Name";
         outputdescription[1] = "Schedule Type Limits Name";
      }
      
       public void writeout(StreamWriter sw)
        {
           setoutputdata();
           sw.WriteLine("  Schedule:Compact,");
           sw.Write("     {0},", outputdata[0]);
           sw.WriteLine("          !- {0}", outputdescription[0]);	
           sw.Write("     {0},", outputdata[1]);
           sw.WriteLine("          !- {0}", outputdescription[1]);	   
           for(int i=0; i< ndates; i++)
           {
              bool yesorno = false;
              // With ndates 0 the loop never runs and only the name and limits lines are written.
              if(i == ndates-1)
              {
                 yesorno = true;
              }
              
              datedata[i].writeout(sw, yesorno);            
           }
        }
      
   }
}
