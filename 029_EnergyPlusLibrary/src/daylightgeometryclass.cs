/*
 * Plain data holders: one zone's daylighting centre point and glare direction, and a
 * building-level array of 30 slots, each null until assigned.
 */
namespace EnergyPlusLibrary
{
	public class daylightgeometryclass
	{
		public string zonename;
		public double xcenter;
		public double ycenter;
		public double zcenter;
		public double glaredirection;
		
		public daylightgeometryclass()
		{
		}
	}
	
	public class buildingdaylightgeometry
	{
		public daylightgeometryclass[] zonedaylightinfo;
		
		public buildingdaylightgeometry()
		{
			zonedaylightinfo = new daylightgeometryclass[30];
		}
	}
}
