/*
 * Bindable steam heat inputs: WaterTemperatureManagement, HeatCfm, Pressure, HeatQtyType,
 * CircuitType and a PerformanceData sequence. Only HeatCfm, Pressure, HeatQtyType and CircuitType
 * raise change notifications. PerformanceData reads as an empty array whenever its field is null.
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
	/// SteamHeatTypeModel
	/// </summary>
	public partial class SteamHeatTypeModel : ObservableObject
	{
		/// <summary>WaterTemperatureManagement</summary>
		public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
		/// <summary>HeatCfm</summary>
		[ObservableProperty]
		private double _heatCfm;
		/// <summary>Pressure</summary>
		[ObservableProperty]
		private double _pressure;
		/// <summary>HeatQtyType</summary>
		[ObservableProperty]
		private HeatQtyType _heatQtyType;
		/// <summary>CircuitType</summary>
		[ObservableProperty]
		private CircuitType _circuitType;
		private IEnumerable<PerformanceData> _performanceData;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData
		{
			// A null field, whether never set or set to null, reads as an empty array, so callers
			// can always enumerate it.
			get => _performanceData ?? Array.Empty<PerformanceData>();
			// Assigning a new sequence raises no PropertyChanged.
			set => _performanceData = value;
		}
		public SteamHeatTypeModel()
		{
			// The parameterless constructor leaves HeatQtyType and CircuitType at their enum
			// default values.
			WaterTemperatureManagement = new WaterTemperatureManagement();
		}
        /// <summary>
        /// SteamHeatTypeModel
        /// </summary>
        /// <param name="wc"></param>
        /// <param name="heatCfm"></param>
        /// <param name="pressure"></param>
        /// <param name="heatQtyType"></param>
        /// <param name="circuitType"></param>
		public SteamHeatTypeModel(WaterTemperatureManagement wc, double heatCfm = 0, double pressure = 0, HeatQtyType heatQtyType = HeatQtyType.None, CircuitType circuitType = CircuitType.FourPipe)
		{
			// The argument is stored as given, with no null check. CircuitType defaults to
			// FourPipe here, while the hot water heat model defaults to Counterflow.
			WaterTemperatureManagement = wc;
			HeatCfm = heatCfm;
			Pressure = pressure;
			HeatQtyType = heatQtyType;
			CircuitType = circuitType;
		}
	}
}
