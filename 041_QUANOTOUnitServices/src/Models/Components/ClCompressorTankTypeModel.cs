/*
 * Bindable holder for a tank's MinLoopTemp, MaxLoopTemp, ExternalGal and Code, each raising change
 * notifications when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components
{   /// <summary>ClCompressorTankTypeModel</summary>
	public partial class ClCompressorTankTypeModel : ObservableObject
	{ 
		/// <summary>MinLoopTemp</summary>
		[ObservableProperty]
		private double _minLoopTemp;
		/// <summary>MaxLoopTemp</summary>
		[ObservableProperty]
		private double _maxLoopTemp;
		/// <summary>ExternalGal</summary>
		[ObservableProperty]
		private double _externalGal;
		/// <summary>Code</summary>
		[ObservableProperty]
		private string _code;
		/// <summary>
		/// Here Code stays null, whereas the other constructor's default gives an empty string.
		/// </summary>
		public ClCompressorTankTypeModel()
		{

		}
		/// <summary>
		/// ClCompressorTankTypeModel
		/// </summary>
		/// <param name="mlooptemp"></param>
		/// <param name="maxlooptemp"></param>
		/// <param name="extgal"></param>
		/// <param name="code"></param>
		public ClCompressorTankTypeModel(double mlooptemp = 0, double maxlooptemp = 0, double extgal = 0, string code = "")
		{
			// Values are stored as passed, with no check that MinLoopTemp is at most MaxLoopTemp.
			MinLoopTemp = mlooptemp;
			MaxLoopTemp = maxlooptemp;
			ExternalGal = extgal;
			Code = code;
		}
	}
}
