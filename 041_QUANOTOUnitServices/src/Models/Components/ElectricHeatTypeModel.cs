/*
 * Bindable electric heat inputs: HeatCFM, LADb, LADbCooling, HeatStaging and a heat pump flag.
 * LADb and LADbCooling are hand-written with SetProperty, so they notify exactly like the
 * generated properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// ElectricHeatTypeModel
	/// </summary>
	public partial class ElectricHeatTypeModel : ObservableObject
	{

		/// <summary>Heat CFM</summary>
		[ObservableProperty]
		private double _heatCFM;
		private double _ladb;
		/// <summary>LADb</summary>
		public double LADb
		{
			get => _ladb;
			set => SetProperty(ref _ladb, value);
		}
		/// <summary>
		/// Neither constructor sets LADbCooling, so it stays zero until a caller assigns it.
		/// </summary>
		private double _ladbCooling;
		/// <summary>LADbCooling</summary>
		public double LADbCooling
		{
			get => _ladbCooling;
			set => SetProperty(ref _ladbCooling, value);
		}
		/// <summary>HeatStaging</summary>
		[ObservableProperty]
		private int _heatStaging;
		/// <summary>Is Heat Pump</summary>
		[ObservableProperty]
		private bool _isHeatPump;
		/// <summary>
		/// This constructor leaves HeatStaging at zero, while the other constructor defaults it to
		/// one.
		/// </summary>
		public ElectricHeatTypeModel()
		{

		}
		/// <summary>
		/// ElectricHeatTypeModel
		/// </summary>
		/// <param name="heatCfm"></param>
		/// <param name="ladb"></param>
		/// <param name="heatstaging"></param>
		/// <param name="isHeatPump"></param>
		public ElectricHeatTypeModel(double heatCfm = 0, double ladb = 0, int heatstaging = 1, bool isHeatPump = false)
		{
			// With all defaults, HeatCFM and LADb are zero, HeatStaging is 1 and IsHeatPump is
			// false.
			HeatCFM = heatCfm;
			LADb = ladb;
			IsHeatPump = isHeatPump;
			HeatStaging = heatstaging;
		}
	}
}
