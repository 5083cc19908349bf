/*
 * Bindable steam preheat inputs: HeatQtyType and Pressure notify on change, and PerformanceData is
 * a plain property.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// SteamPreheatTypeModel
	/// </summary>
	public partial class SteamPreheatTypeModel : ObservableObject
	{
		/// <summary>HeatQtyType</summary>
		[ObservableProperty]
		private HeatQtyType _heatQtyType;
		/// <summary>Pressure</summary>
		[ObservableProperty]
		private double _pressure;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData { get; set; }
		/// <summary>
		/// HeatQtyType keeps the enum's default value here, not None.
		/// </summary>
		public SteamPreheatTypeModel()
		{ }
		/// <summary>
		/// SteamPreheatTypeModel
		/// </summary>
		/// <param name="heatQtyType"></param>
		/// <param name="pressure"></param>
		public SteamPreheatTypeModel(HeatQtyType heatQtyType = HeatQtyType.None, double pressure = 0)
		{
			// PerformanceData has no null fallback and neither constructor sets it, so it reads
			// null until assigned.
			HeatQtyType = heatQtyType;
			Pressure = pressure;
		}


	}
}
