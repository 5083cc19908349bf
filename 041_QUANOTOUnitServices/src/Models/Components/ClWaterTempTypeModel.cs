/*
 * Bindable set of water-side inputs: WaterTemp, LWT, FluidType, Glycol, and the flow and
 * pressure-drop figures Gpm, BuildingGpm and BuildingPd. Every property notifies listeners on
 * change.
 */
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// ClWaterTempTypeModel
	/// </summary>
	public partial class ClWaterTempTypeModel : ObservableObject
	{
		/// <summary>WaterTemp</summary>
		[ObservableProperty]
		private double _waterTemp;
		/// <summary>
		/// LWT is written by hand over this field because the generator would name it Lwt, not LWT.
		/// </summary>
		private double _lwt;
		/// <summary>LWT</summary>
		public double LWT
		{
			get => _lwt;
			// SetProperty raises PropertyChanged only when the new value differs from the stored
			// one.
			set => SetProperty(ref _lwt, value);
		}
		/// <summary>FluidType</summary>
		[ObservableProperty]
		private FluidType _fluidType;
		/// <summary>Glycol</summary>
		[ObservableProperty]
		private double _glycol;
		/// <summary>BuildingGpm</summary>
		[ObservableProperty]
		private double _buildingGpm;
		/// <summary>BuildingPd</summary>
		[ObservableProperty]
		private double _buildingPd;
		/// <summary>Gpm</summary>
		[ObservableProperty]
		private double _gpm;
		/// <summary>
		/// With this constructor, FluidType holds the enum's default value rather than the Water
		/// default of the other constructor.
		/// </summary>
		public ClWaterTempTypeModel()
		{

		}
		/// <summary>
		/// ClWaterTempTypeModel
		/// </summary>
		/// <param name="wTemp"></param>
		/// <param name="lwt"></param>
		/// <param name="fluidtype"></param>
		/// <param name="glycol"></param>
		/// <param name="gpm"></param>
		/// <param name="buildingGpm"></param>
		/// <param name="buildingPd"></param>
		public ClWaterTempTypeModel(double wTemp = 0, double lwt = 0, FluidType fluidtype = FluidType.Water, double glycol = 0, double gpm = 0, double buildingGpm = 0, double buildingPd = 0)
		{
			// With all defaults, FluidType is Water and every numeric value is zero.
			WaterTemp = wTemp;
			LWT = lwt;
			FluidType = fluidtype;
			Glycol = glycol;
			Gpm = gpm;
			BuildingGpm = buildingGpm;
			BuildingPd = buildingPd;
		}
	}
}
