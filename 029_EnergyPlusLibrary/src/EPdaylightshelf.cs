namespace EnergyPlusLibrary 
{
/// <summary>
/// EPdaylightshelf builds an EnergyPlus daylight shelf object
/// </summary>
public class EPdaylightshelf
{
   /// <summary>
   /// Holds the shelf settings only; no writer.
   /// </summary>
   public string name;
   public string windowname;
   public string inshelfname;
   public string outshelfname;
   public string outshelfconstruction;
   public double outsideviewfactor;
}
}
