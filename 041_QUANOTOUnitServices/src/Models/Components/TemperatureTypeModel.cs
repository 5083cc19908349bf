/*
 * Bindable set of airflow and air temperature inputs. It holds cooling and heating CFM, each with
 * its own BulbTypeModel, plus UI flags and bypass settings. Both bulb properties start as new
 * instances, so they are not null unless a caller assigns null.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// TemperatureTypeModel
	/// </summary>
	public partial class TemperatureTypeModel : ObservableObject
	{ /// <summary>CfmDisabled</summary>
		/// <summary>
		/// CfmDisabled and CfmUiEnabled are separate fields that this class does not keep in step
		/// with each other.
		/// </summary>
		[ObservableProperty]
		private bool _cfmDisabled;
		/// <summary>CfmUiEnabled</summary>
		[ObservableProperty]
		private bool _cfmUiEnabled = true;
		/// <summary>OverrideMixedAirCfm</summary>
		[ObservableProperty]
		private bool _overrideMixedAirCfm = false;
		/// <summary>HideCooling</summary>
		[ObservableProperty]
		private bool _hideCooling = false;
		/// <summary>Name</summary>
		[ObservableProperty]
		private string _name;
		/// <summary>IsGPM</summary>
		[ObservableProperty]
		private bool _isGPM = false;
		/// <summary>CoolingCFM</summary>
		[ObservableProperty]
		private double _coolingCFM = 0;
		/// <summary>CoolingBulbs</summary>
		[ObservableProperty]
		private BulbTypeModel _coolingBulbs = new BulbTypeModel();
		/// <summary>HeatingCFM</summary>
		[ObservableProperty]
		private double _heatingCFM = 0;
		/// <summary>HeatingBulbs</summary>
		[ObservableProperty]
		private BulbTypeModel _heatingBulbs = new BulbTypeModel();
		/// <summary>HasBypass</summary>
		[ObservableProperty]
		private bool _hasBypass = false;
		/// <summary>BypassCfmPercent</summary>
		[ObservableProperty] 
		private double _bypassCfmPercent = 0;
		public TemperatureTypeModel()
		{
			// These writes go to the fields, not the generated setters, so no PropertyChanged
			// fires during construction. They assign the same values as the field initializers.
			_cfmUiEnabled = true;
			_coolingBulbs = new BulbTypeModel();
			_heatingBulbs = new BulbTypeModel();
		}
		/// <summary>
		/// TemperatureTypeModel
		/// </summary>
		/// <param name="heatingCFM"></param>
		/// <param name="heatingBulbs"></param>
		/// <param name="coolingCFM"></param>
		/// <param name="coolingBulbs"></param>
		public TemperatureTypeModel(double heatingCFM, BulbTypeModel heatingBulbs, double coolingCFM, BulbTypeModel coolingBulbs) : this()
		{
			// this() runs first, so the defaults exist. These assignments then go through the
			// generated setters. A null bulb argument replaces the default instance with null.
			HeatingCFM = heatingCFM;
			HeatingBulbs = heatingBulbs;
			CoolingCFM = coolingCFM;
			CoolingBulbs = coolingBulbs;
		}

	}
}
