/*
 * Holds one system instance; its two setter methods do nothing.
 */
namespace EnergyPlusLibrary
{
public class TotalBuildingClass
{

    public system sys = new system();
	public void setsys()
	{
	}

	public void setbuilding()
	{
	}
}
}
