namespace EnergyPlusLibrary 
{
/// <summary>
/// EPBuildingsurfacedetailed builds an EnergyPlus Building Surface:Detailed
/// object from user input
/// </summary>
public class EPbuildingsurfacedetailed
{
   /// <summary>
   /// Surface and boundary types are stored as int codes.
   /// </summary>
   public string name;
   public int surfacetype;
   public string constructionname;
   public string zonename;
   public int outsideboundary;
}
}
