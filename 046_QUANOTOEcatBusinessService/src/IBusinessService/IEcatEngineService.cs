using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Ecat.SystemPerformance;

namespace QUANOTO.Ecat.BusinessService.IBusinessService
{
	using System;
	using Domain.Enums;
	using Orders.Models.FeatureEditor;
    using Orders.Models.FeatureEditor.FanModels;
    using Unit = QUANOTO.Ecat.Domain.Objects.Unit;

	/// <summary>
	/// Engine-side contract for performance, fan, pricing and default-condition calculations driven
	/// by a feature string and unit conditions, kept apart from the catalog and order service
	/// contract.
	/// </summary>
	public interface IEcatEngineService
    {
        /// <summary>
        /// Calculates unit performance.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <param name="userSuppliedInputs">Unit conditions</param>
        /// <returns>Performance result</returns>
        EngineResult CalculateUnitPerformance(
            FeatureString fs,
            UnitConditions userSuppliedInputs);

        /// <summary>
        /// Calculates unit performance to specified motor/fan Guids.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <param name="userSuppliedInputs">Unit conditions</param>
        /// <param name="supplyFanGuid">Supply fan Guid</param>
        /// <param name="returnFanGuid">Return fan Guid</param>
        /// <param name="exhaustFanGuid">Exhaust fan Guid</param>
        /// <param name="supplyMotorGuid">Supply motor Guid</param>
        /// <param name="returnMotorGuid">Return motor Guid</param>
        /// <param name="exhaustMotorGuid">Exhaust motor Guid</param>
        /// <returns>Performance result</returns>
        EngineResult CalculateUnitPerformance(FeatureString fs, UnitConditions userSuppliedInputs, Guid? supplyFanGuid, Guid? returnFanGuid, Guid? exhaustFanGuid, Guid? supplyMotorGuid, Guid? returnMotorGuid, Guid? exhaustMotorGuid);

        /// <summary>
        /// Calculates unit performance, return data in string list.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <param name="uc">Unit conditions</param>
        /// <returns>Formatted performance result</returns>
        string[] CalculateUnitPerformanceStringArray(FeatureString fs, UnitConditions uc);

        /// <summary>
        /// Calculates the heat module performance.
        /// </summary>
        /// <param name="componentModel">ComponentModel</param>
        /// <returns>UnitOutput</returns>
        UnitOutput CalculateHeatModulePerformance(ComponentModel componentModel, UnitConditions unitCondition);

        /// <summary>
        /// Calculates the energy recovery module performance.
        /// </summary>
        /// <returns>ModuleEnergyRecoveryOutput</returns>
        ModuleEnergyRecoveryOutput CalculateHeatWheelModulePerformance();

        /// <summary>
        /// Creates a new FansModel.
        /// </summary>
        /// <param name="featureString">FeatureString to parse</param>
        /// <param name="unit">Unit instance to compare.</param>
        /// <returns>New FanModel</returns>
        FansModel CreateFansModels(FeatureString featureString, Unit unit);

        /// <summary>
        /// Calculates the mixed air condition.
        /// </summary>
        /// <param name="model">UnitConditionsModel</param>
        /// <param name="featureString">FeatureString</param>
        /// <returns>CombinedTemperatureModel object</returns>
        CombinedTemperatureModel CalculateMixedAirCondition(UnitConditionsModel model, FeatureString featureString);

        /// <summary>
        /// Gets data for rl file
        /// </summary>
        /// <param name="output">Result</param>
        /// <param name="featureString">FeatureString</param>
        /// <param name="operating">Operating conditions list</param>
        /// <param name="Tag">FeatureString Tag</param>
        /// <returns>Foramtted array for FATest.dll to print RL file.</returns>
        string[] GetRlOutputData(UnitOutput output, FeatureString featureString, List<OperatingCondition> operating, string Tag);

        /// <summary>
        /// Gets the motor assembly price.
        /// </summary>
        /// <param name="featureString">FeatureString</param>
        /// <param name="fanQty">Fan quantity</param>
        /// <param name="vfdQty">VFD quantity</param>
        /// <param name="motorSizeCode">Motor size code</param>
        /// <param name="fanType">Fan type</param>
        /// <returns>Motor assembly price</returns>
        decimal GetMotorAssemblyPrice(FeatureString featureString, int fanQty, int vfdQty, string motorSizeCode, string fanType);

        /// <summary>
        /// Gets the fan price.
        /// </summary>
        /// <param name="featureString">FeatureString</param>
        /// <param name="fanQty">Fan quantity</param>
        /// <param name="fanType">Fan type</param>
        /// <param name="fanConfigCode">Fan config code</param>
        /// <param name="fanCode">Fan code</param>
        /// <returns>Fan price</returns>
        decimal GetFanPrice(FeatureString featureString, int fanQty, string fanType, string fanConfigCode, string fanCode);

        /// <summary>
        /// Gets the default input values for a feature string.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <returns>Default input object</returns>
        ModelDefaultInput GetOperatingConditionDefaults(FeatureString fs);

        /// <summary>
        /// Occurs when the FeatureString changed.
        /// </summary>
        EventHandler<DictionaryEventArgs> OnFeatureStringChangedEventHandler { get; set; }

        /// <summary>
        /// Gets the unit cooling staging options.
        /// </summary>
        UnitCoolingStagingOptions GetUnitCoolingStagingOptions(FeatureString fs);
    }
}
