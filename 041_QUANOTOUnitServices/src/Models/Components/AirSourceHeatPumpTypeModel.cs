using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// AirSourceHeatPumpTypeModel
	/// </summary>
	public partial class AirSourceHeatPumpTypeModel : ObservableObject
	{

		/// <summary>Heat CFM Override</summary>
		[ObservableProperty]
		private double _heatCfm;
		/// <summary>Is Heat Pump</summary>
		[ObservableProperty]
		private bool _isHeatPump;
		/// <summary>
		/// Both constructors give HeatCfm 0 and IsHeatPump false unless values are passed.
		/// </summary>
		public AirSourceHeatPumpTypeModel()
		{

		}
		/// <summary>
		/// AirSourceHeatPumpTypeModel
		/// </summary>
		/// <param name="heatCfm"></param>
		/// <param name="isheat"></param>
		public AirSourceHeatPumpTypeModel(double heatCfm = 0, bool isheat = false)
		{
			// Assigned through the generated properties, so change notifications fire during
			// construction.
			HeatCfm = heatCfm;
			IsHeatPump = isheat;
		}
	}
}
