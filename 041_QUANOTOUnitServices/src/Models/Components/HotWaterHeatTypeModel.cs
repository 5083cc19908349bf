/*
 * Bindable hot water heat inputs: HeatCfm, HeatQtyType, CircuitType, a WaterTemperatureManagement
 * object and a PerformanceData sequence. PerformanceData never reads as null because its getter
 * substitutes an empty array. The water temperature object and PerformanceData raise no change
 * notifications.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// HotWaterHeatTypeModel
	/// </summary>
	public partial class HotWaterHeatTypeModel : ObservableObject
	{
		/// <summary>HeatCfm</summary>
		[ObservableProperty]
		private double _heatCfm;
		/// <summary>WaterTemperatureManagement</summary>
		public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
		/// <summary>HeatQtyType</summary>
		[ObservableProperty] 
		private HeatQtyType _heatQtyType = HeatQtyType.None;
		/// <summary>CircuitType</summary>
		[ObservableProperty]
		private CircuitType _circuitType;
		private IEnumerable<PerformanceData> _performanceData;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData
		{
			// If the field is null, whether never set or set to null, the getter returns an empty
			// array, so callers can always enumerate it.
			get => _performanceData ?? Array.Empty<PerformanceData>();
			// This setter does not raise PropertyChanged, so bindings do not see a new sequence.
			set => _performanceData = value;
		}
		public HotWaterHeatTypeModel()
		{
			// The parameterless constructor leaves CircuitType at the enum's default value, not
			// Counterflow.
			WaterTemperatureManagement = new WaterTemperatureManagement();
		}
        /// <summary>
        /// HotWaterHeatTypeModel
        /// </summary>
        /// <param name="wtm"></param>
        /// <param name="heatcfm"></param>
        /// <param name="heatQtyType"></param>
        /// <param name="circuitType"></param>
		public HotWaterHeatTypeModel(WaterTemperatureManagement wtm, double heatcfm = 0, HeatQtyType heatQtyType = HeatQtyType.None, CircuitType circuitType = CircuitType.Counterflow)
		{
			// The water temperature argument is stored as given, with no null check, and
			// CircuitType defaults to Counterflow.
			HeatCfm = heatcfm;
			WaterTemperatureManagement = wtm;
			HeatQtyType = heatQtyType;
			CircuitType = circuitType;
		}

	}
}
