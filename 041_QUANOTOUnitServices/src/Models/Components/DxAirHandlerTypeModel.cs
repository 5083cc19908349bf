/*
 * Bindable wrapper around a single Suction value that notifies listeners when it changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// DxAirHandlerTypeModel
	/// </summary>
	public partial class DxAirHandlerTypeModel : ObservableObject
	{
		/// <summary>Suction</summary>
		[ObservableProperty] 
		private double _suction;
		/// <summary>
		/// A call with no arguments binds here, so Suction stays zero.
		/// </summary>
		public DxAirHandlerTypeModel()
		{
		}
		/// <summary>
		/// DxAirHandlerTypeModel
		/// </summary>
		/// <param name="suction"></param>
		public DxAirHandlerTypeModel(double suction = 0)
		{
			Suction = suction;
		}
	}
}
