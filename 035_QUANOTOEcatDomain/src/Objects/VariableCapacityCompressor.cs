/*
 * Holds cooling and heating modulation settings for a variable-capacity compressor as a unit
 * condition. A new instance starts with zeroed values and a fresh Conditions. SetCompressorValues
 * then fills the limits and defaults from staging options and resets the current values, so
 * calling it again discards any values set since.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Objects;

public class VariableCapacityCompressor : UnitCondition
{
	public double DefaultModulationValueCooling { get; set; }

	public double ModulationValueCooling { get; set; }
	public double MaxModulationValueCooling { get; set; }
	public double MinModulationValueCooling { get; set; }
	public double DefaultModulationValueHeating { get; set; }

	public double ModulationValueHeating { get; set; }
	public double MaxModulationValueHeating { get; set; }
	public double MinModulationValueHeating { get; set; }
	public ModulationValueUnits ModulationValueUnit { get; set; }

	public VariableCapacityCompressor() {
		MaxModulationValueCooling = 0;
		MinModulationValueCooling = 0;
		ModulationValueCooling = 0;
		MaxModulationValueHeating = 0;
		MinModulationValueHeating = 0;
		ModulationValueHeating = 0;

		ModulationValueUnit = default;
		conditions = new Conditions();
	}

	/// <summary>
	/// Both seasons take the same maximum and minimum from options, while their defaults come from
	/// separate cooling and heating fields. A null options throws NullReferenceException on the
	/// first read.
	/// </summary>
	public void SetCompressorValues(UnitCoolingStagingOptions options) {
		MaxModulationValueCooling = options.MaximumModulationValue;
		MinModulationValueCooling = options.MinimumModulationValue;
		DefaultModulationValueCooling = options.DefaultModulationValueCooling;
		MaxModulationValueHeating = options.MaximumModulationValue;
		MinModulationValueHeating = options.MinimumModulationValue;
		DefaultModulationValueHeating = options.DefaultModulationValueHeating;
		ModulationValueUnit = options.ModulationValueUnits;

		ModulationValueCooling = 100;
		ModulationValueHeating = 100;
	}
}
