/*
 * Bindable holder for a single DesiredLeavingAirTemperature value that notifies listeners when it
 * changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// ModulatingReheatTypeModel
	/// </summary>
	public partial class ModulatingReheatTypeModel: ObservableObject
    {
		/// <summary>DesiredLeavingAirTemperature</summary>
		[ObservableProperty] 
		private double _desiredLeavingAirTemperature;
		/// <summary>
		/// A call with no arguments binds here, and the temperature stays zero.
		/// </summary>
		public ModulatingReheatTypeModel()
		{

		}
		/// <summary>
		/// ModulatingReheatTypeModel
		/// </summary>
		/// <param name="desiredLeavingAirTemp"></param>
		public ModulatingReheatTypeModel(double desiredLeavingAirTemp = 0)
		{
			// The value is stored as passed, with no range check.
			DesiredLeavingAirTemperature = desiredLeavingAirTemp;
		}
	}
}
