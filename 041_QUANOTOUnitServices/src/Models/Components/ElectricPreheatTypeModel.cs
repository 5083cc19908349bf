/*
 * Bindable electric preheat inputs: HeatCfm, EaTemp, LaDb and a PreheatOn flag, each notifying
 * listeners when changed.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{	
	/// <summary>ElectricPreheatTypeModel</summary>
	public partial class ElectricPreheatTypeModel : ObservableObject
	{
		/// <summary>HeatCfm</summary>
		[ObservableProperty] 
		private double _heatCfm;
		/// <summary>EaTemp</summary>
		[ObservableProperty] 
		private double _eaTemp;
		/// <summary>
		/// LaDb is written by hand over this field because the generator would name it Ladb.
		/// </summary>
		private double _ladb;
		/// <summary>LaDb</summary>
		public double LaDb
		{
			get => _ladb;
			set => SetProperty(ref _ladb, value);
		}
		/// <summary>PreheatOn</summary>
		[ObservableProperty] 
		private bool _preheatOn;
		public ElectricPreheatTypeModel()
		{

		}
		/// <summary>
		/// ElectricPreheatTypeModel
		/// </summary>
		/// <param name="heatCfm"></param>
		/// <param name="eaTemp"></param>
		/// <param name="laDb"></param>
		/// <param name="preheatOn"></param>
		public ElectricPreheatTypeModel(double heatCfm = 0, double eaTemp = 0, double laDb = 0, bool preheatOn = false)
		{
			// All four values are stored as passed; with the defaults, preheat is off and every
			// number is zero.
			HeatCfm = heatCfm;
			EaTemp = eaTemp;
			LaDb = laDb;
			PreheatOn = preheatOn;
		}
	}
}
