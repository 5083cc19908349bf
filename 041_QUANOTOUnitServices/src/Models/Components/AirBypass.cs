using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// AirBypass Observable Model
	/// </summary>
	public partial class AirBypass : ObservableObject
	{
		/// <summary>
		/// Generates the BypassCfmPercent property, which raises change notification on set.
		/// </summary>
		[ObservableProperty]
		private double _bypassCfmPercent;
		/// <summary>
		/// AirBypass Contructor
		/// </summary>
		public AirBypass()
		{

		}
		/// <summary>
		/// AirBypass Contructor
		/// </summary>
		/// <param name="bypassCfmPct"></param>
		public AirBypass(double bypassCfmPct)
		{
			// Set through the property so the generated change notification fires.
			BypassCfmPercent = bypassCfmPct;
		}
	}
}
