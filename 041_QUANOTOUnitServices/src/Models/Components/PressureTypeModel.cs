/*
 * Bindable static pressure inputs: SupplySP, RASP, DirtyFiltSP and VAVSP, each notifying on
 * change. RASP and VAVSP are hand-written with SetProperty, which keeps their all-capital names.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// PressureTypeModel
	/// </summary>
	public partial class PressureTypeModel : ObservableObject
    {
		/// <summary>DirtyFiltSP</summary>
		[ObservableProperty]
		private double _dirtyFiltSP;
		private double _rasp;
        /// <summary>RASP</summary>
		public double RASP
		{
			get => _rasp;
			// SetProperty raises PropertyChanged only when the value actually changes.
			set => SetProperty(ref _rasp, value);
		}
        /// <summary>SupplySP</summary>
		[ObservableProperty]
		private double _supplySP;
		private double _vavsp;
        /// <summary>VAVSP</summary>
		public double VAVSP
		{
			get => _vavsp;
			set => SetProperty(ref _vavsp, value);
		}
		/// <summary>
		/// All four pressures stay zero here.
		/// </summary>
		public PressureTypeModel()
        {
		}

		/// <summary>
		/// PressureTypeModel
		/// </summary>
		/// <param name="supply"></param>
		/// <param name="raEa"></param>
		/// <param name="dirtyFilter"></param>
		/// <param name="vavSpMin"></param>
		public PressureTypeModel(double supply = 0, double raEa = 0, double dirtyFilter = 0, double vavSpMin = 0)
		{
			// Parameter names differ from property names: raEa feeds RASP, dirtyFilter feeds
			// DirtyFiltSP and vavSpMin feeds VAVSP.
			SupplySP = supply;
			RASP = raEa;
			DirtyFiltSP = dirtyFilter;
			VAVSP = vavSpMin;
		}
	}
}
