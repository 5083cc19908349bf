/*
 * Bindable gas heat inputs: HeatCFM, LADb, LADbCooling, HeatStaging and an IsHeat flag. LADb and
 * LADbCooling are hand-written with SetProperty, so they notify like the generated properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// GasHeatTypeModel
	/// </summary>
	public partial class GasHeatTypeModel : ObservableObject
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
		/// <summary>Is Heat</summary>
		[ObservableProperty]
		private bool _isHeat;
		/// <summary>
		/// All values stay at their type defaults: zero, and false for IsHeat.
		/// </summary>
		public GasHeatTypeModel()
        {

		}
		/// <summary>
		/// GasHeatTypeModel
		/// </summary>
		/// <param name="heatCfm"></param>
		/// <param name="ladb"></param>
		/// <param name="heatStaging"></param>
		/// <param name="isheat"></param>
		public GasHeatTypeModel(double heatCfm = 0, double ladb = 0, int heatStaging = 0, bool isheat = false)
		{
			// Unlike ElectricHeatTypeModel, HeatStaging defaults to zero here.
			HeatCFM = heatCfm;
			LADb = ladb;
			HeatStaging = heatStaging;
			IsHeat = isheat;
		}
	}
}
