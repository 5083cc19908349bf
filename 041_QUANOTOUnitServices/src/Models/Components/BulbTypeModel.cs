using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// BulbTypeModel
	/// </summary>
	public partial class BulbTypeModel : ObservableObject
	{
		/// <summary>DryBulb</summary>
		[ObservableProperty]
		private double _dryBulb;
		/// <summary>WetBulb</summary>
		[ObservableProperty]
		private double _wetBulb;
		/// <summary>
		/// Both values start at 0 until set.
		/// </summary>
		public BulbTypeModel()
		{

		}
		/// <summary>
		/// BulbTypeModel
		/// </summary>
		/// <param name="dryBulb"></param>
		/// <param name="wetBulb"></param>
		public BulbTypeModel(double dryBulb, double wetBulb)
		{
			// Dry bulb is set before wet bulb; no check relates the two.
			DryBulb = dryBulb;
			WetBulb = wetBulb;
		}
	}
}
