/*
 * Writes a Site:GroundTemperature:BuildingSurface object from twelve monthly temperatures that
 * start at 18.0 and can be overwritten through the public array.
 */
using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPGroundTempBuildingSurface builds an EnergyPlus Ground Temperature object
/// </summary>

public class EPGroundTempBuildingSurface
{
   public string objecttype = "Site:GroundTemperature:BuildingSurface";
   /// <summary>
   /// Index 0 is January and index 11 is December, matching the labels in writeout.
   /// </summary>
   public double[] monthlygroundtemps = new double[12];

   /// <summary>
   /// Every month gets the same default, so a caller that sets only some months keeps 18.0 in the
   /// rest.
   /// </summary>
   public EPGroundTempBuildingSurface()
   {
      for(int i = 0; i < 12; i++)
      {
         monthlygroundtemps[i] = 18.0;
      }
   }
   
   public void writeout(StreamWriter sw)
   {
      sw.WriteLine("  Site:GroundTemperature:BuildingSurface,");
      // Values go through composite formatting with the writer's format provider, so the default
      // 18.0 is written as 18.
      sw.Write("     {0},", monthlygroundtemps[0]);
      sw.WriteLine("          !- January Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[1]);
      sw.WriteLine("          !- February Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[2]);
      sw.WriteLine("          !- March Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[3]);
      sw.WriteLine("          !- April Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[4]);
      sw.WriteLine("          !- May Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[5]);
      sw.WriteLine("          !- June Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[6]);
      sw.WriteLine("          !- July Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[7]);
      sw.WriteLine("          !- August Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[8]);
      sw.WriteLine("          !- September Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[9]);
      sw.WriteLine("          !- October Ground Temperature {C}");
      sw.Write("     {0},", monthlygroundtemps[10]);
      sw.WriteLine("          !- November Ground Temperature {C}");
      // December ends with a semicolon rather than a comma because it is the object's last field.
      sw.Write("     {0};", monthlygroundtemps[11]);
      sw.WriteLine("          !- December Ground Temperature {C}");
      sw.WriteLine();
   }
}
}
