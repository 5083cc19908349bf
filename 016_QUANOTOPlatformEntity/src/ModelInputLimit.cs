using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents an QUANOTO product's component model's operational envelope.
/// </summary>
[Table(TableName)]
public sealed class ModelInputLimit : BaseEntity
{
	/// <summary>
	/// Every limit is nullable, so null means no limit was given for this model; it does not mean
	/// zero. Min and max are independent columns, and nothing here checks that min is at most max.
	/// </summary>
	internal const string TableName = "ModelInputLimit";

	//##################################################
	//########## Mixed Air - CFM ".0" ##################
	//##################################################

	/// <summary>
	/// The mixed air cooling CFM minimum.
	/// </summary>
	public double? MixedAirCoolingCFMMin { get; set; }

	/// <summary>
	/// The mixed air cooling CFM maximum.
	/// </summary>
	public double? MixedAirCoolingCFMMax { get; set; }

	/// <summary>
	/// The mixed air heating CFM minimum.
	/// </summary>
	public double? MixedAirHeatingCFMMin { get; set; }

	/// <summary>
	/// The mixed air heating CFM maximum.
	/// </summary>
	public double? MixedAirHeatingCFMMax { get; set; }

	//##################################################
	//########## Outside Air - CFM ".0" ################
	//##################################################

	/// <summary>
	/// The outside air cooling CFM minimum.
	/// </summary>
	public double? OutsideAirCoolingCFMMin { get; set; }

	/// <summary>
	/// The outside air cooling CFM maximum.
	/// </summary>
	public double? OutsideAirCoolingCFMMax { get; set; }

	/// <summary>
	/// The outside air heating CFM minimum.
	/// </summary>
	public double? OutsideAirHeatingCFMMin { get; set; }

	/// <summary>
	/// The outside air heating CFM maximum.
	/// </summary>
	public double? OutsideAirHeatingCFMMax { get; set; }

	//##################################################
	//########## Return Air - CFM ".0" #################
	//##################################################

	/// <summary>
	/// The return air cooling CFM minimum.
	/// </summary>
	public double? ReturnAirCoolingCFMMin { get; set; }

	/// <summary>
	/// The return air cooling CFM maximum.
	/// </summary>
	public double? ReturnAirCoolingCFMMax { get; set; }

	/// <summary>
	/// The return air heating CFM minimum.
	/// </summary>
	public double? ReturnAirHeatingCFMMin { get; set; }

	/// <summary>
	/// The return air heating CFM maximum.
	/// </summary>
	public double? ReturnAirHeatingCFMMax { get; set; }

	//##################################################
	//########## Outside Air - Dry Bulb ################
	//##################################################

	/// <summary>
	/// The outside air cooling dry bulb minimum.
	/// </summary>
	public double? OutsideAirCoolingDryBulbMin { get; set; }

	/// <summary>
	/// The outside air cooling dry bulb maximum.
	/// </summary>
	public double? OutsideAirCoolingDryBulbMax { get; set; }

	/// <summary>
	/// The outside air heating dry bulb minimum.
	/// </summary>
	public double? OutsideAirHeatingDryBulbMin { get; set; }

	/// <summary>
	/// The outside air heating dry bulb maximum.
	/// </summary>
	public double? OutsideAirHeatingDryBulbMax { get; set; }

	//##################################################
	//########## Return Air - Dry Bulb #################
	//##################################################

	/// <summary>
	/// The return air cooling dry bulb minimum.
	/// </summary>
	public double? ReturnAirCoolingDryBulbMin { get; set; }

	/// <summary>
	/// The return air cooling dry bulb maximum.
	/// </summary>
	public double? ReturnAirCoolingDryBulbMax { get; set; }

	/// <summary>
	/// The return air heating dry bulb minimum.
	/// </summary>
	public double? ReturnAirHeatingDryBulbMin { get; set; }

	/// <summary>
	/// The return air heating dry bulb maximum.
	/// </summary>
	public double? ReturnAirHeatingDryBulbMax { get; set; }

	//##################################################
	//########## Mixed Air - Dry Bulb ##################
	//##################################################

	/// <summary>
	/// The mixed air cooling dry bulb minimum.
	/// </summary>
	public double? MixedAirCoolingDryBulbMin { get; set; }

	/// <summary>
	/// The mixed air cooling dry bulb maximum.
	/// </summary>
	public double? MixedAirCoolingDryBulbMax { get; set; }

	/// <summary>
	/// The mixed air heating dry bulb minimum.
	/// </summary>
	public double? MixedAirHeatingDryBulbMin { get; set; }

	/// <summary>
	/// The mixed air heating dry bulb maximum.
	/// </summary>
	public double? MixedAirHeatingDryBulbMax { get; set; }

	//##################################################
	//########## Static Pressures ######################
	//##################################################

	/// <summary>
	/// The supply static pressure external minimum.
	/// </summary>
	public double? SupplyStaticPressureExternalMin { get; set; }

	/// <summary>
	/// The supply static pressure external maximum.
	/// </summary>
	public double? SupplyStaticPressureExternalMax { get; set; }

	/// <summary>
	/// The return static pressure external minimum.
	/// </summary>
	public double? ReturnStaticPressureExternalMin { get; set; }

	/// <summary>
	/// The return static pressure external maximum.
	/// </summary>
	public double? ReturnStaticPressureExternalMax { get; set; }

	/// <summary>
	/// The dirty filter static pressure minimum.
	/// </summary>
	public double? DirtyFilterStaticPressureMin { get; set; }

	/// <summary>
	/// The dirty filter static pressure maximum.
	/// </summary>
	public double? DirtyFilterStaticPressureMax { get; set; }

	//##################################################
	//########## Gross Return Air Bypass ###############
	//##################################################

	/// <summary>
	/// Return air bypass maximum percentage value.
	/// </summary>
	[NotMapped]
	public double? ReturnAirBypassMax { get; set; } = 0.5;

	//##################################################
	//########## Water Flow Limits #####################
	//##################################################
	/// <summary>
	/// Chilled Water Cooling Coil Watermodule's GPM min
	/// </summary>
	public double? ChilledWaterGPMMin{ get; set; }
	/// <summary>
	/// Chilled Water Cooling Coil Watermodule's GPM max
	/// </summary>
	public double? ChilledWaterGPMMax{ get; set; }
	/// <summary>
	/// Waterside Economizer Watermodule's GPM min
	/// </summary>
	public double? WatersideEconomizerGPMMin{ get; set; }
	/// <summary>
	/// Waterside Economizer Watermodule's GPM max
	/// </summary>
	public double? WatersideEconomizerGPMMax{ get; set; }
	/// <summary>
	/// DX Suction temperature limits.
	/// </summary>
	public double? SuctionTemperatureMin{ get; set; }
	/// <summary>
	/// DX Suction temperature limits.
	/// </summary>
	public double? SuctionTemperatureMax{ get; set; }
	/// <summary>
	/// DX Chiller's water flow GPM limits.
	/// </summary>
	public double? WaterHXGPMMin{ get; set; }
	/// <summary>
	/// DX Chiller's water flow GPM limits.
	/// </summary>
	public double? WaterHXGPMMax{ get; set; }
	/// <summary>
	/// DX Chiller's Cooling EWT limits.
	/// </summary>
	public double? WaterHXCoolingEWTMin{ get; set; }
	/// <summary>
	/// DX Chiller's Cooling EWT limits.
	/// </summary>
	public double? WaterHXCoolingEWTMax{ get; set; }
	/// <summary>
	/// DX Chiller's Heating EWT limits.
	/// </summary>
	public double? WaterHXHeatingEWTMin{ get; set; }
	/// <summary>
	/// DX Chiller's Heating EWT limits.
	/// </summary>
	public double? WaterHXHeatingEWTMax{ get; set; }
	/// <summary>
	/// Chiller flow rate limits. (1/Hour (if unit height is greater than 40in) OR 2/Hour (if unit height is less than or equal to 40in))
	/// </summary>
	public double? ChillerFlowRateMin { get; set; }
	/// <summary>
	/// Chiller flow rate limits. (1/Hour (if unit height is greater than 40in) OR 2/Hour (if unit height is less than or equal to 40in))
	/// </summary>
	public double? ChillerFlowRateMax { get; set; }
}
