/*
 * Bindable holder for one exhaust fan sizing choice, which starts as ExhaustFanSizingType.None.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// ExhaustFanTypeModel
	/// </summary>
	public partial class ExhaustFanTypeModel : ObservableObject
	{
		/// <summary>Sizing</summary>
		[ObservableProperty]
		private ExhaustFanSizingType _sizing = ExhaustFanSizingType.None;

		/// <summary>
		/// A call with no arguments binds here rather than to the all-optional overload, and the
		/// field initializer keeps Sizing at None.
		/// </summary>
		public ExhaustFanTypeModel() { }
		/// <summary>
		/// ExhaustFanTypeModel
		/// </summary>
		/// <param name="fanSizingType"></param>
		public ExhaustFanTypeModel(ExhaustFanSizingType fanSizingType = ExhaustFanSizingType.None)
		{
			Sizing = fanSizingType;
		}
	}
}
