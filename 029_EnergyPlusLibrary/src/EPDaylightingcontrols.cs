/*
 * Holds daylighting control settings for one zone as public fields; it only sets defaults and
 * writes nothing itself.
 */
namespace EnergyPlusLibrary 
{
/// <summary>
/// EPDaylightingcontrols builds an EnergyPlus Daylighting control object
/// </summary>
public class EPDaylightingcontrols
{
   public string Zonename;
   public int refpoints;
   public double[] ref1coord = new double[3];
   public double[] ref2coord = new double[3];
   public double zonefrac1;
   public double zonefrac2;
   public double lightsetpoint1;
   public double lightsetpoint2;
   public int lightingcontroltype;
   public int occupantview;
   public int discomfortglareindex;
   public double minlightinput;
   public double minlightoutput;
   public int ncontrolsteps;
   public double probman;
   
   /// <summary>
   /// Defaults describe one reference point carrying the whole zone fraction, with both reference
   /// heights at 0.8; the other coordinates, zonefrac2 and occupantview stay at zero like every
   /// unset numeric field.
   /// </summary>
   public EPDaylightingcontrols()
   {
      refpoints = 1;
      ref1coord[2] = 0.8;
      ref2coord[2] = 0.8;
      zonefrac1 = 1.0;
      lightsetpoint1 = 500.0;
      lightsetpoint2 = 500.0;
      lightingcontroltype = 1;
      discomfortglareindex = 22;
      minlightinput = 0.3;
      minlightoutput = 0.2;
      ncontrolsteps = 1;
      probman = 1.0;
   }
}
}
