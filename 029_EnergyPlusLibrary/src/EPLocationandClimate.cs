using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPLocationandClimate builds an EnergyPlus Location and Climate object
/// </summary>

public class EPLocationandClimate
{
   private EPGroundTempBuildingSurface groundtemp = new EPGroundTempBuildingSurface();
   private EPRunPeriod Period = new EPRunPeriod();

   public EPLocationandClimate()
   {
   }

   /// <summary>
   /// Writes the run period first, then the ground temperatures, both with their default values
   /// unless changed elsewhere.
   /// </summary>
   public void writeout(StreamWriter sw)
   {
      Period.writeout(sw);
      groundtemp.writeout(sw);
   }
}
}
