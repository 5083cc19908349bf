/*
 * Holds chilled water coil inputs as a bindable object. Rows, Fpi and CircuitType raise change
 * notifications through the toolkit's generated properties. WaterTemperatureManagement and
 * PerformanceData are plain properties that raise none.
 */
using CommunityToolkit.Mvvm.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Domain.Enums;
using System;
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Unit.Services.Models.Components
{
	/// <summary>
	/// ChilledWaterCoilTypeModel
	/// </summary>
	public partial class ChilledWaterCoilTypeModel : ObservableObject
	{
		
		/// <summary>
		/// WaterTemperatureManagement observable object for cold water
		/// </summary>
		public WaterTemperatureManagement WaterTemperatureManagement{ get; set; }
        
		/// <summary>Rows</summary>
		[ObservableProperty] 
		private int _rows = 0;
		/// <summary>Fpi</summary>
		[ObservableProperty] 
		private int _fpi = 0;
		/// <summary>CircuitType</summary>
		[ObservableProperty]
		private CircuitType _circuitType;
		/// <summary>PerformanceData</summary>
		public IEnumerable<PerformanceData> PerformanceData { get; set; }
		/// <summary>
		/// This constructor creates a new WaterTemperatureManagement but leaves PerformanceData
		/// null.
		/// </summary>
		public ChilledWaterCoilTypeModel()
		{
			WaterTemperatureManagement = new WaterTemperatureManagement();
		}
		/// <summary>
		/// ChilledWaterCoilTypeModel
		/// </summary>
		/// <param name="wtm"></param>
		/// <param name="rows"></param>
		/// <param name="fpi"></param>
		/// <param name="circuitType"></param>
		public ChilledWaterCoilTypeModel(WaterTemperatureManagement wtm, int rows = 0, int fpi = 0, CircuitType circuitType = CircuitType.Counterflow)
		{
			// The argument is stored as given, with no null check.
			WaterTemperatureManagement = wtm;
			CircuitType = circuitType;
			Fpi = fpi;
			Rows = rows;
			// Starting with an empty sequence lets callers enumerate PerformanceData without a
			// null check after this constructor runs.
			PerformanceData = Array.Empty<PerformanceData>();
		}
	}
}
