/*
 * Pairs a cooling and a heating WaterTemperatureManagement for seasonal condensing. Neither
 * property raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// WTM for seasonal condensing
	/// </summary>
	public partial class MdWTMSeason : ObservableObject
	{
		/// <summary>Cooling</summary>
		public WaterTemperatureManagement Cooling { get; set; }
		/// <summary>Heating</summary>
		public WaterTemperatureManagement Heating { get; set; }
		/// <summary>
		/// Each season gets its own new instance, so the two never start as the same object.
		/// </summary>
		public MdWTMSeason()
		{
			Cooling = new WaterTemperatureManagement();
			Heating = new WaterTemperatureManagement();
		}
		/// <summary>
		/// MdWTMSeason
		/// </summary>
		/// <param name="coolingCondenser"></param>
		/// <param name="heatingCondenser"></param>
		public MdWTMSeason(WaterTemperatureManagement coolingCondenser, WaterTemperatureManagement heatingCondenser)
		{
			// Both arguments are stored as given, with no null check. Passing the same object for
			// both seasons is allowed.
			Cooling = coolingCondenser;
			Heating = heatingCondenser;
		}
	}
}
