/*
 * Bindable hot water preheat inputs: a WaterTemperatureManagement object, a HeatQtyType and a
 * PerformanceData sequence. Only HeatQtyType raises change notifications.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// HotWaterPreheatTypeModel
	/// </summary>
	public partial class HotWaterPreheatTypeModel : ObservableObject
	{
		/// <summary>WaterTemperatureManagement</summary>
		public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
		private IEnumerable<PerformanceData> _performanceData;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData
		{
			// A null field reads as an empty array, so enumeration never meets null.
			get => _performanceData ?? Array.Empty<PerformanceData>();
			set => _performanceData = value;
		}
		/// <summary>HeatQtyType</summary>
		[ObservableProperty]
		private HeatQtyType _heatQtyType = HeatQtyType.None;
		/// <summary>
		/// Here the water temperature object is created new. The other constructor stores whatever
		/// the caller passes, including null.
		/// </summary>
		public HotWaterPreheatTypeModel()
		{
			WaterTemperatureManagement = new WaterTemperatureManagement();
		}
		/// <summary>
		/// HotWaterPreheatTypeModel
		/// </summary>
		/// <param name="wtm"></param>
		/// <param name="heatQtyType"></param>
		public HotWaterPreheatTypeModel(WaterTemperatureManagement wtm, HeatQtyType heatQtyType = HeatQtyType.None)
		{
			// PerformanceData is not set here; it reads as empty through the getter's fallback.
			HeatQtyType = heatQtyType;
			WaterTemperatureManagement = wtm;
		}
	}
}
