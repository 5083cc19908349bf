/*
 * Pairs a cooling and a heating water temperature management setting for one unit.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components;

public class MdWTMSeason : ObservableObject
{
	public WaterTemperatureManagement Cooling { get; set; }
	public WaterTemperatureManagement Heating { get; set; }

	/// <summary>
	/// Creates fresh instances so neither side starts out null.
	/// </summary>
	public MdWTMSeason()
	{
		Cooling = new WaterTemperatureManagement();
		Heating = new WaterTemperatureManagement();
	}

	public MdWTMSeason(WaterTemperatureManagement coolingCondenser, WaterTemperatureManagement heatingCondenser)
	{
		Cooling = coolingCondenser;
		Heating = heatingCondenser;
	}
}
