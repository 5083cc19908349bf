/*
 * Plain data holder for a daylight dome: the dome, diffuser and construction names, its size, and
 * up to four transition zones each paired with a length; it has no methods.
 */
namespace EnergyPlusLibrary 
{
/// <summary>
/// EPdaylightdome builds an EnergyPlus daylight dome object
/// </summary>
public class EPdaylightdome
{
   public string name;
   public string domename;
   public string diffusername;
   public string constructionname;
   public double diameter;
   public double totallength;
   public double effthermalresistance;
   public string transzonename1;
   public double length1;
   public string transzonename2;
   public double length2;
   public string transzonename3;
   public double length3;
   public string transzonename4;
   public double length4;
}
}
