/*
 * Translates between this application's unit models and the calculation platform's inputs and
 * results, using static extension methods that share no state. Unit conditions plus a feature
 * string become a two-item OperatingCondition list, cooling first and heating second. Optional
 * fields are filled only for options flagged in the feature string's UnitOptions, and M2 units add
 * one ModuleOperatingConditions per module. In the other direction, engine results are looked up
 * by OperatingMode and by module type or feature string, then turned into PerformanceData display
 * rows or back into an M2UnitConditionsModel. Selected fan assemblies become Fan, Motor and
 * FanOutputData objects, and the SystemProperties updaters write fixed defaults and input limits.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using HeatExchangerAirToSteamOutput = QUANOTO.Platform.Domain.HeatExchangerAirToSteamOutput;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.BusinessService
{
  /// <summary>
  /// Holds no fields, so each call works only on its arguments. The flags in UnitOptions decide
  /// which optional inputs a mapping copies, and every reader of engine results finds a mode by its
  /// OperatingMode value rather than by its position in the list.
  /// </summary>
  public static class PlatformMapping
  {
    #region public

    /// <summary>
    /// Always takes the module-aware path. That path as-casts fs to FeatureStringM2 and reads its
    /// Modules list, so an M2 feature string is required.
    /// </summary>
    public static List<OperatingCondition> ToOperatingCondition(this M2Unit unit, FeatureString fs)
    {
      return ToOperatingConditionWithModules(unit, fs);
    }

    public static List<OperatingCondition> ToOperatingCondition(this Domain.Objects.UnitConditions model, FeatureString fs)
    {
      // The six listed types all share the rooftop mapping. M2 and every type not listed end in an
      // exception, with unlisted types falling out of the switch to NotSupportedException.
      var type = fs.GetFSType;
      switch (type)
      {
        case FeatureStringType.M2:
          throw new NotImplementedException();

        case FeatureStringType.M2Module:
        case FeatureStringType.AirMover:
        case FeatureStringType.Rooftop:
        case FeatureStringType.RooftopFS:
        case FeatureStringType.Rooftop2FS:
        case FeatureStringType.Mark6:
          return model.ToOperatingConditionRooftop(fs);
      }

      throw new NotSupportedException();
    }

    #endregion public

    #region private

    /// <summary>
    /// Starts one cooling and one heating condition from the same model, then copies each optional
    /// component's inputs only when its UnitOptions flag is set. Fields for absent options keep
    /// whatever the OperatingCondition constructor gives them, and the list returned holds cooling
    /// first and heating second.
    /// </summary>
    private static List<OperatingCondition> ToOperatingConditionRooftop(this Domain.Objects.UnitConditions model, FeatureString fs)
    {
      var ocCooling = new OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.CompressorCoolingOperation
      };
      var ocHeating = new OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.MechanicalHeatingOperation
      };

      // The air streams must be populated first, because the heat-pump step below writes into
      // MixedAirStreamPoint, which exists only after these calls create it.
      ocHeating.PopulateAirFlowsHeatingMode(model);
      ocCooling.PopulateAirFlowsCoolingMode(model);
      // Both modes get the same four static pressures from the model.
      ocCooling.PopulateExternalPressures(model);
      ocHeating.PopulateExternalPressures(model);

      // A water-cooled condenser copies the same condenser water loop, converted through
      // ToFluidStreamPointInput, into both modes.
      if (fs.UnitOptions.Has_WaterCooledCond)
      {
        ocCooling.WaterCondenserFluidStreamPoint = model.WaterCooledCondenser.WaterTemperatureManagement.ToFluidStreamPointInput();
        ocHeating.WaterCondenserFluidStreamPoint = model.WaterCooledCondenser.WaterTemperatureManagement.ToFluidStreamPointInput();
      }
      // This block runs after the water-cooled block. When a unit is both water-cooled and a heat
      // pump, the water-source heat-pump loop therefore replaces the condenser loop set just above
      // in both modes.
      if (fs.UnitOptions.Has_WaterCooledCond && fs.UnitOptions.Has_HeatPump)
      {
        ocCooling.WaterCondenserFluidStreamPoint = model.WaterSourceHeatPump.WaterTemperatureManagement.ToFluidStreamPointInput();
        ocHeating.WaterCondenserFluidStreamPoint = model.WaterSourceHeatPump.WaterTemperatureManagement.ToFluidStreamPointInput();
      }
      if (fs.UnitOptions.Has_DXAirHandler)
      {
        // A DX air handler passes the same suction temperature to cooling and heating.
        ocCooling.SaturatedSuctionEvaporatorTemperature = model.DxAirHandler.Suction;
        ocHeating.SaturatedSuctionEvaporatorTemperature = model.DxAirHandler.Suction;
      }
      if (fs.UnitOptions.Has_ChilledWaterCoil)
      {
        // The chilled-water coil loop is converted once per mode from the same model data, so both
        // modes carry identical fluid inputs.
        ocCooling.ChilledWaterCoilFluidStreamPoint = model.ChilledWaterCoil.WaterTemperatureManagement.ToFluidStreamPointInput();
        ocHeating.ChilledWaterCoilFluidStreamPoint = model.ChilledWaterCoil.WaterTemperatureManagement.ToFluidStreamPointInput();
      }
      if (fs.UnitOptions.Has_EAFan)
      {
        // PopulateAirFlowsCoolingMode has already given the cooling condition a sizing option,
        // falling back to CFM for unknown values. With an exhaust fan, this switch sets both modes
        // and throws on any sizing other than CFM or Percent, so the heating condition gets a
        // sizing option only on this path.
        switch (model.ExhaustFan.Sizing)
        {
          case ExhaustFanSizingType.CFM:
            ocCooling.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.CFM;
            ocHeating.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.CFM;
            break;

          case ExhaustFanSizingType.Percent:
            ocCooling.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.Percent;
            ocHeating.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.Percent;
            break;

          default:
            throw new NotImplementedException("Exhaust fan sizing case not found.");
        }
      }
      if (fs.UnitOptions.Has_HeatWheel)
      {
      }
      if (fs.UnitOptions.Has_HotWaterPreheat)
      {
        // The three preheat options (hot water, electric and steam) are each copied identically
        // into both modes, whichever other options are present.
        ocCooling.HotWaterPreheatCoilFluidStreamPoint = model.HotWaterPreheat.WaterTemperatureManagement.ToFluidStreamPointInput();
        ocHeating.HotWaterPreheatCoilFluidStreamPoint = model.HotWaterPreheat.WaterTemperatureManagement.ToFluidStreamPointInput();
      }
      if (fs.UnitOptions.Has_ElectricPreheat)
      {
        ocCooling.PreheatDesiredTemperature = model.ElectricPreheat.LaDb;
        ocHeating.PreheatDesiredTemperature = model.ElectricPreheat.LaDb;
      }
      if (fs.UnitOptions.Has_SteamPreheat)
      {
        ocCooling.SteamPreheatCoilPressureGauge_psi = model.SteamPreheat.Pressure;
        ocHeating.SteamPreheatCoilPressureGauge_psi = model.SteamPreheat.Pressure;
      }
      if (fs.UnitOptions.Has_HeatPump)
      {
        // Only the flow rate of the mixed-air points built above is replaced with the heat-pump
        // heating CFM, in both modes; their dry and wet bulbs stay as populated.
        ocCooling.MixedAirStreamPoint.StandardVolumetricFlowRate = model.AirSourceHeatPump.HeatCfm;
        ocHeating.MixedAirStreamPoint.StandardVolumetricFlowRate = model.AirSourceHeatPump.HeatCfm;
      }
      if (fs.UnitOptions.Has_GasHeat)
      {
        // Gas heat and electric heat both write the heating-only target temperature. If both flags
        // are set, the electric value, assigned second, is the one kept.
        ocHeating.HeatDesiredTemperature = model.GasHeat.LaDb;
      }
      if (fs.UnitOptions.Has_ElectricHeat)
      {
        ocHeating.HeatDesiredTemperature = model.ElectricHeat.LaDb;
      }
      if (fs.UnitOptions.Has_SteamHeat)
      {
        // Steam heat pressure is set on both modes, not only on heating.
        ocHeating.SteamCoilPressureGauge_psi = model.SteamHeat.Pressure;
        ocCooling.SteamCoilPressureGauge_psi = model.SteamHeat.Pressure;
      }
      if (fs.UnitOptions.Has_HotWaterHeat)
      {
        ocCooling.HotWaterCoilFluidStreamPoint = model.HotWaterHeat.WaterTemperatureManagement.ToFluidStreamPointInput();
        ocHeating.HotWaterCoilFluidStreamPoint = model.HotWaterHeat.WaterTemperatureManagement.ToFluidStreamPointInput();
      }
      if (fs.UnitOptions.Has_ModulatingHotGasReheat)
      {
        // Cooling keeps the model's desired leaving air temperature for modulating reheat.
        ocCooling.ReheatDesiredTemperature = model.ModulatingReheat.DesiredLeavingAirTemperature;
        ocHeating.ReheatDesiredTemperature = 0;//if heating then hotgasreheat is off
      }
      if (fs.UnitOptions.Has_VariableCompacityCompressors)
      {
        // The stored modulation value is divided by 100 to give the fraction the platform field
        // expects.
        ocCooling.CompressorModulationFraction = model.VariableCapacityCompressor.ModulationValueCooling / 100;
        ocHeating.CompressorModulationFraction = model.VariableCapacityCompressor.ModulationValueCooling / 100;
      }

      // Callers that read this list by position get cooling at index 0 and heating at index 1.
      return new List<OperatingCondition>() { ocCooling, ocHeating };
    }

    /// <summary>
    /// Maps an M2 unit. Unit-level air streams come from M2UnitConditions with fixed static
    /// pressures. Then each module listed in the feature string gets its own cooling and heating
    /// ModuleOperatingConditions, appended to the matching unit-level condition in feature-string
    /// order.
    /// </summary>
    private static List<OperatingCondition> ToOperatingConditionWithModules(this M2Unit unit, FeatureString fs)
    {
      var ocCooling = new OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.CompressorCoolingOperation
      };
      var ocHeating = new OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.MechanicalHeatingOperation
      };

      ocHeating.PopulateAirFlowsHeatingMode(unit.M2UnitConditions);
      ocCooling.PopulateAirFlowsCoolingMode(unit.M2UnitConditions);
      // These static pressures are not read from the model. Supply is fixed at 0.35, and return,
      // minimum VAV and dirty filter are fixed at 0, identically in both modes.
      ocHeating.ESPSupply = 0.35;
      ocHeating.ESPReturn = 0;
      ocHeating.ESPMinVAVSystem = 0;
      ocHeating.DirtyFilterAllowance = 0;
      ocCooling.ESPSupply = 0.35;
      ocCooling.ESPReturn = 0;
      ocCooling.ESPMinVAVSystem = 0;
      ocCooling.DirtyFilterAllowance = 0;

      // The as-cast yields null for any feature string that is not a FeatureStringM2, and reading
      // Modules on that null throws NullReferenceException. With an empty module list, both
      // conditions come back with no module entries.
      foreach (var fsModule in (fs as FeatureStringM2).Modules)
      {
        // Pairs each feature-string module with the unit module whose FsObject has the same full
        // feature string. FirstOrDefault gives null when nothing matches, but module is only
        // dereferenced in the chilled-water and hot-water branches, so an unmatched module without
        // those coils still maps.
        var module = unit.Modules.FirstOrDefault(x => x.FsObject.FullFeatureString == fsModule.FullFeatureString);

        // Separate objects are built per mode so that cooling and heating values can differ. Both
        // are tagged with the module's full feature string.
        var ocModuleCooling = new ModuleOperatingConditions()
        {
          ModuleFS = fsModule.FullFeatureString
        };
        var ocModuleHeating = new ModuleOperatingConditions()
        {
          ModuleFS = fsModule.FullFeatureString
        };

        // Chilled-water and hot-water coils take their values from the matched module's engine
        // data, and each mode stores the same values.
        if (fsModule.UnitOptions.Has_ChilledWaterCoil)
        {
          ocModuleCooling.PopulateChilledWaterConditions(module.ModuleConditions.ChilledWaterCoilEngineData);
          ocModuleHeating.PopulateChilledWaterConditions(module.ModuleConditions.ChilledWaterCoilEngineData);
        }
        if (fsModule.UnitOptions.Has_HotWaterHeat)
        {
          ocModuleCooling.PopulateHotWaterConditions(module.ModuleConditions.HotWaterCoilEngineData);
          ocModuleHeating.PopulateHotWaterConditions(module.ModuleConditions.HotWaterCoilEngineData);
        }
        // Water-cooled condenser modules get fixed loop values rather than model data: 27
        // entering, 30 maximum loop, plain chilled water with 0 glycol, and a flow of 85 gpm for
        // cooling against 65 gpm for heating.
        if (fsModule.UnitOptions.Has_WaterCooledCond)
        {
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_EnteringWaterTemperature, 27);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FlowRateWaterVolume_gpm, 85);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_MaximumWaterLoopTemperature, 30);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FluidType, FluidType.ChilledWater);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_GlycolPercent_byVolume, 0);

          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_EnteringWaterTemperature, 27);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FlowRateWaterVolume_gpm, 65);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_MaximumWaterLoopTemperature, 30);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FluidType, FluidType.ChilledWater);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_GlycolPercent_byVolume, 0);
        }
        // The DX check combines the module's own flag with the unit-level water-cooled flag, so no
        // module gets these inputs on a water-cooled unit. The values are fixed R-410A settings
        // that differ between modes only in the SECT entry, 45 for cooling and 85 for heating.
        // They use the same keys the chilled-water branch writes, and they are stored after it.
        if (fsModule.UnitOptions.Has_DXAirHandler && !fs.UnitOptions.Has_WaterCooledCond)
        {
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 1);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 45);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.Refrigerant_410A);
          ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);

          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 1);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 85);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.Refrigerant_410A);
          ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);
        }
        if (fs.UnitOptions.Has_EAFan)
        {
        }
        // These checks read the unit-level flags on fs, not fsModule, so they give the same
        // outcome for every module. A set flag throws on the first iteration, before any module is
        // added, and with no modules nothing throws.
        if (fs.UnitOptions.Has_HeatWheel)
        {
          throw new NotImplementedException();
        }
        if (fs.UnitOptions.Has_HeatPump)
        {
          throw new NotImplementedException();
        }
        if (fs.UnitOptions.Has_GasHeat)
        {
          throw new NotImplementedException();
        }
        if (fs.UnitOptions.Has_ElectricHeat)
        {
          throw new NotImplementedException();
        }
        if (fs.UnitOptions.Has_SteamHeat)
        {
          throw new NotImplementedException();
        }
        if (fs.UnitOptions.Has_HGReheat)
        {
          throw new NotImplementedException();
        }
        // A module is appended only after all the checks above have passed, so the two lists
        // always grow in step.
        ocCooling.ModuleConditions.Add(ocModuleCooling);
        ocHeating.ModuleConditions.Add(ocModuleHeating);
      }
      return new List<OperatingCondition>() { ocCooling, ocHeating };
    }

    /// <summary>
    /// Converts a water-loop setting into a platform fluid point. IsGlycol alone picks Glycol or
    /// ChilledWater, and GlycolPercent is passed through either way. The argument order is flow,
    /// temperature, glycol percent, fluid type.
    /// </summary>
    public static Platform.Domain.Objects.FluidStreamPointInput ToFluidStreamPointInput(this Domain.Objects.WaterTemperatureManagement fluidStreamPointInput)
    {
      var fluidType = fluidStreamPointInput.IsGlycol ? Platform.Domain.Enum.FluidType.Glycol : Platform.Domain.Enum.FluidType.ChilledWater;

      return new Platform.Domain.Objects.FluidStreamPointInput(fluidStreamPointInput.Gpm, fluidStreamPointInput.FluidTemp, fluidStreamPointInput.GlycolPercent, fluidType);
    }

    /// <summary>
    /// A one-to-one mapping of five values, and ToWaterType below maps the same five back. Any
    /// other WaterType throws NotImplementedException.
    /// </summary>
    public static Platform.Domain.Enum.FluidType ToFluidType(this WaterType waterType)
    {
      switch (waterType)
      {
        case WaterType.AirToWater:
          return Platform.Domain.Enum.FluidType.AirToWater;

        case WaterType.R134a:
          return Platform.Domain.Enum.FluidType.Refrigerant_134A;

        case WaterType.ChilledWater:
          return Platform.Domain.Enum.FluidType.ChilledWater;

        case WaterType.Glycol:
          return Platform.Domain.Enum.FluidType.Glycol;

        case WaterType.Brine:
          return Platform.Domain.Enum.FluidType.Brine;

        default:
          throw new NotImplementedException();
      }
    }
    #endregion private

    #region
    /// <summary>
    /// Fills altitude and four air points from the heating-season bulbs. The design point repeats
    /// the mixed-air values, and each point's flow is the stream's single CFM, which the cooling
    /// version uses too.
    /// </summary>
    private static void PopulateAirFlowsHeatingMode(this OperatingCondition ocHeating, UnitConditions uc)
    {
      ocHeating.Altitude = uc.Altitude;
      ocHeating.MixedAirStreamPoint = new AirStreamPointInput(
        uc.MixedAir.HeatingBulbs.DryBulb, uc.MixedAir.HeatingBulbs.WetBulb, uc.MixedAir.Cfm);
      ocHeating.DesignAirStreamPoint = new AirStreamPointInput(
        uc.MixedAir.HeatingBulbs.DryBulb, uc.MixedAir.HeatingBulbs.WetBulb, uc.MixedAir.Cfm);
      ocHeating.OutsideAirStreamPoint = new AirStreamPointInput(
        uc.OutsideAir.HeatingBulbs.DryBulb, uc.OutsideAir.HeatingBulbs.WetBulb, uc.OutsideAir.Cfm);
      ocHeating.ReturnAirStreamPoint = new AirStreamPointInput(
        uc.ReturnAir.HeatingBulbs.DryBulb, uc.ReturnAir.HeatingBulbs.WetBulb, uc.ReturnAir.Cfm);
    }

    /// <summary>
    /// Same layout as the heating version but with the cooling-season bulbs. It also sets the
    /// exhaust-fan sizing, where any value other than CFM or Percent falls back to CFM instead of
    /// throwing.
    /// </summary>
    private static void PopulateAirFlowsCoolingMode(this OperatingCondition ocCooling, UnitConditions uc)
    {
      ocCooling.Altitude = uc.Altitude;
      ocCooling.MixedAirStreamPoint = new AirStreamPointInput(
        uc.MixedAir.CoolingBulbs.DryBulb, uc.MixedAir.CoolingBulbs.WetBulb, uc.MixedAir.Cfm);
      ocCooling.DesignAirStreamPoint = new AirStreamPointInput(
        uc.MixedAir.CoolingBulbs.DryBulb, uc.MixedAir.CoolingBulbs.WetBulb, uc.MixedAir.Cfm);
      ocCooling.OutsideAirStreamPoint = new AirStreamPointInput(
        uc.OutsideAir.CoolingBulbs.DryBulb, uc.OutsideAir.CoolingBulbs.WetBulb, uc.OutsideAir.Cfm);
      ocCooling.ReturnAirStreamPoint = new AirStreamPointInput(
        uc.ReturnAir.CoolingBulbs.DryBulb, uc.ReturnAir.CoolingBulbs.WetBulb, uc.ReturnAir.Cfm);

      // Only the cooling condition gets a sizing option here. The rooftop mapping sets heating's
      // only when the unit has an exhaust fan.
      switch (uc.ExhaustFan.Sizing)
      {
        case ExhaustFanSizingType.CFM:
          ocCooling.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.CFM;
          break;

        case ExhaustFanSizingType.Percent:
          ocCooling.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.Percent;
          break;

        default:
          ocCooling.ExhaustFanSizingOption = Platform.Domain.Enum.ExhaustFanSizingTypeEnum.CFM;
          break;
      }
    }

    /// <summary>
    /// For M2 models, the mixed-air point carries only the supply CFM, with dry and wet bulb set to
    /// NaN. The fields ending in 1 hold the heating-season outside and return bulbs, and this
    /// overload touches neither altitude nor the design point.
    /// </summary>
    private static void PopulateAirFlowsHeatingMode(this OperatingCondition ocHeating, M2UnitConditionsModel uc)
    {
      ocHeating.MixedAirStreamPoint = new AirStreamPointInput(
        double.NaN, double.NaN, (double)uc.SACFM);
      ocHeating.OutsideAirStreamPoint = new AirStreamPointInput(
        (double)uc.OADB1, (double)uc.OAWB1, uc.OutsideAirCfm);
      ocHeating.ReturnAirStreamPoint = new AirStreamPointInput(
        (double)uc.RADB1, (double)uc.RAWB1, uc.ReturnAirCfm);
    }

    /// <summary>
    /// The cooling counterpart reads the plain OADB, OAWB, RADB and RAWB fields. Mixed air again
    /// has NaN bulbs and the supply CFM as its flow.
    /// </summary>
    private static void PopulateAirFlowsCoolingMode(this OperatingCondition ocCooling, M2UnitConditionsModel uc)
    {
      ocCooling.MixedAirStreamPoint = new AirStreamPointInput(
        double.NaN, double.NaN, (double)uc.SACFM);
      ocCooling.OutsideAirStreamPoint = new AirStreamPointInput(
        (double)uc.OADB, (double)uc.OAWB, uc.OutsideAirCfm);
      ocCooling.ReturnAirStreamPoint = new AirStreamPointInput(
        (double)uc.RADB, (double)uc.RAWB, uc.ReturnAirCfm);
    }

    /// <summary>
    /// Copies the model's four static pressures one-to-one. The rooftop path calls it for both
    /// modes, while the M2 paths assign these fields themselves.
    /// </summary>
    private static void PopulateExternalPressures(this OperatingCondition oc, UnitConditions uc)
    {
      oc.ESPSupply = uc.SupplyStaticPressure;
      oc.ESPReturn = uc.RaEaStaticPressure;
      oc.ESPMinVAVSystem = uc.VavSpMin;
      oc.DirtyFilterAllowance = uc.DirtyFilterStaticPressure;
    }
   
    /// <summary>
    /// Stores five entries from the coil engine data under the CRefrig keys. The third entry is
    /// fixed at 30, and the fluid type is converted with To&lt;FluidType&gt;().
    /// </summary>
    private static void PopulateChilledWaterConditions(this ModuleOperatingConditions oc, CoilEngineData uc)
    {
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, uc.GPM);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, uc.EntFluidTemp);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, uc.FluidType.To<Platform.Domain.Enum.FluidType>());
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, uc.GlycolConcentrationPercent);
    }
    /// <summary>
    /// Stores the hot-water coil's flow, entering temperature, fluid type and glycol percent under
    /// the H-fluid keys, with the maximum loop temperature fixed at 30.
    /// </summary>
    private static void PopulateHotWaterConditions(this ModuleOperatingConditions oc, CoilEngineData uc)
    {
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFlowRate_gpm, uc.GPM);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesEnteringTemperature_F, uc.EntFluidTemp);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesMaximumLoopTemperature_F, 30);
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFluidType, uc.FluidType.To<Platform.Domain.Enum.FluidType>());
      oc.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesGlycolPercent_byVolume, uc.GlycolConcentrationPercent);
    }
    #endregion

    #region
    #region to OperatingCondition
    /// <summary>
    /// Takes the feature string from the unit. It builds the unit-level cooling condition and adds
    /// one module condition per unit module, does the same for heating, and returns cooling then
    /// heating. The as-cast makes fs null for non-M2 feature strings, and each module step reads
    /// fs.UnitOptions, so a unit with any modules needs an M2 feature string.
    /// </summary>
    private static List<Platform.Domain.Objects.OperatingCondition> ToOperatingCondition(this M2Unit unit)
    {
      List<Platform.Domain.Objects.OperatingCondition> ocs = new List<Platform.Domain.Objects.OperatingCondition>();


      var unitOperatingConditionCooling = ToOperatingConditionCooling(unit.M2UnitConditions, unit.FeatureString as QUANOTO.FeatureStrings.FeatureStringM2);
      foreach (var module in unit.Modules)
      {
        unitOperatingConditionCooling.ModuleConditions.Add(ToOperatingConditionCooling(module, unit.FeatureString as QUANOTO.FeatureStrings.FeatureStringM2));

      }
      var unitOperatingConditionHeating = ToOperatingConditionHeating(unit.M2UnitConditions, unit.FeatureString as QUANOTO.FeatureStrings.FeatureStringM2);
      foreach (var module in unit.Modules)
      {
        unitOperatingConditionHeating.ModuleConditions.Add(ToOperatingConditionHeating(module, unit.FeatureString as QUANOTO.FeatureStrings.FeatureStringM2));

      }
      ocs.Add(unitOperatingConditionCooling);
      ocs.Add(unitOperatingConditionHeating);

      return ocs;
    }

    /// <summary>
    /// Uses the same air-stream layout as the M2 PopulateAirFlowsCoolingMode overload and takes
    /// supply and return pressures from the model. Minimum VAV is fixed at 0 and the dirty-filter
    /// allowance at 0.2, against 0 in ToOperatingConditionWithModules.
    /// </summary>
    private static Platform.Domain.Objects.OperatingCondition ToOperatingConditionCooling(this M2UnitConditionsModel model, QUANOTO.FeatureStrings.FeatureStringM2 fs)
    {
      var ocCooling = new Platform.Domain.Objects.OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.CompressorCoolingOperation
      };

      ocCooling.MixedAirStreamPoint = new AirStreamPointInput(double.NaN, double.NaN, (double)model.SACFM);
      ocCooling.OutsideAirStreamPoint = new AirStreamPointInput((double)model.OADB, (double)model.OAWB, model.OutsideAirCfm);
      ocCooling.ReturnAirStreamPoint = new AirStreamPointInput((double)model.RADB, (double)model.RAWB, model.ReturnAirCfm);
      ocCooling.ESPSupply = (double)model.SupplyStaticPressure;
      ocCooling.ESPReturn = (double)model.RaEaStaticPressure;
      ocCooling.ESPMinVAVSystem = 0;
      ocCooling.DirtyFilterAllowance = 0.2;
      return ocCooling;
    }

    /// <summary>
    /// Re-parses the module description into a feature string with CreateInstance, then stores
    /// fixed loop values for each coil option that module has. The module is identified by its
    /// description, not by a lookup in the unit's feature string.
    /// </summary>
    private static Platform.Domain.Objects.ModuleOperatingConditions ToOperatingConditionCooling(this M2ComponentModel model, QUANOTO.FeatureStrings.FeatureStringM2 fs)
    {
      var ocModuleCooling = new Platform.Domain.Objects.ModuleOperatingConditions();
      ocModuleCooling.ModuleFS = model.ModuleDescription;

      var fsModule = QUANOTO.FeatureStrings.FeatureString.CreateInstance(model.ModuleDescription);

      // Hot-water coils get fixed values of 14 gpm, 180 entering and 30 maximum loop, with
      // ChilledWater as the fluid type and 0 glycol.
      if (fsModule.UnitOptions.Has_HotWaterHeat)
      {
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFlowRate_gpm, 14);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesEnteringTemperature_F, 180);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesMaximumLoopTemperature_F, 30);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFluidType, FluidType.ChilledWater);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesGlycolPercent_byVolume, 0);
      }
      // The chilled-water branch and the DX branch below both write the CRefrig keys, and the DX
      // values are stored last. The DX check also requires the unit-level fs to have no
      // water-cooled condenser.
      if (fsModule.UnitOptions.Has_ChilledWaterCoil)
      {
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 14);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 45);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.ChilledWater);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);
      }
      if (fsModule.UnitOptions.Has_WaterCooledCond)
      {
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_EnteringWaterTemperature, 27);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FlowRateWaterVolume_gpm, 85);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_MaximumWaterLoopTemperature, 30);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FluidType, FluidType.ChilledWater);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_GlycolPercent_byVolume, 0);
      }
      if (fsModule.UnitOptions.Has_DXAirHandler && !fs.UnitOptions.Has_WaterCooledCond)
      {
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 1);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 45);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.Refrigerant_410A);
        ocModuleCooling.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);
      }
      // As in the module loop, these flags come from the unit-level fs, so they act the same for
      // every module of the unit.
      if (fs.UnitOptions.Has_EAFan)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_HeatWheel)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_HeatPump)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_GasHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_ElectricHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_SteamHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_ModulatingHotGasReheat)
      {
        throw new NotImplementedException();
      }
      return ocModuleCooling;
    }

    /// <summary>
    /// The heating counterpart of the unit-level cooling builder. It reads the bulbs ending in 1
    /// and applies the same pressures, 0 minimum VAV and 0.2 dirty-filter allowance.
    /// </summary>
    private static Platform.Domain.Objects.OperatingCondition ToOperatingConditionHeating(this M2UnitConditionsModel model, QUANOTO.FeatureStrings.FeatureStringM2 fs)
    {
      var ocHeating = new Platform.Domain.Objects.OperatingCondition()
      {
        OperatingMode = Platform.Domain.Enum.UnitOperationMode.MechanicalHeatingOperation
      };

      ocHeating.MixedAirStreamPoint = new AirStreamPointInput(double.NaN, double.NaN, (double)model.SACFM);
      ocHeating.OutsideAirStreamPoint = new AirStreamPointInput((double)model.OADB1, (double)model.OAWB1, model.OutsideAirCfm);
      ocHeating.ReturnAirStreamPoint = new AirStreamPointInput((double)model.RADB1, (double)model.RAWB1, model.ReturnAirCfm);

      ocHeating.ESPSupply = (double)model.SupplyStaticPressure;
      ocHeating.ESPReturn = (double)model.RaEaStaticPressure;
      ocHeating.ESPMinVAVSystem = 0;
      ocHeating.DirtyFilterAllowance = 0.2;
      return ocHeating;
    }

    /// <summary>
    /// Mirrors the module cooling mapping. The only value that differs is the water-cooled
    /// condenser flow, 65 gpm here against 85 gpm for cooling.
    /// </summary>
    private static Platform.Domain.Objects.ModuleOperatingConditions ToOperatingConditionHeating(this M2ComponentModel model, QUANOTO.FeatureStrings.FeatureStringM2 fs)
    {
      var ocModuleHeating = new Platform.Domain.Objects.ModuleOperatingConditions();
      ocModuleHeating.ModuleFS = model.ModuleDescription;

      ocModuleHeating.ModuleFS = model.ModuleDescription;

      var fsModule = QUANOTO.FeatureStrings.FeatureString.CreateInstance(model.ModuleDescription);

      if (fsModule.UnitOptions.Has_HotWaterHeat)
      {
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFlowRate_gpm, 14);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesEnteringTemperature_F, 180);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesMaximumLoopTemperature_F, 30);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesFluidType, FluidType.ChilledWater);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.HFluidPropertiesGlycolPercent_byVolume, 0);
      }
      if (fsModule.UnitOptions.Has_ChilledWaterCoil)
      {
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 14);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 45);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.ChilledWater);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);
      }
      if (fsModule.UnitOptions.Has_WaterCooledCond)
      {
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_EnteringWaterTemperature, 27);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FlowRateWaterVolume_gpm, 65);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_MaximumWaterLoopTemperature, 30);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_FluidType, FluidType.ChilledWater);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.FluidStream_GlycolPercent_byVolume, 0);
      }
      if (fsModule.UnitOptions.Has_DXAirHandler && !fs.UnitOptions.Has_WaterCooledCond)
      {
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSuperHeat_R, 1);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSECT_F, 45);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSCT_F, 30);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesRefrigType, FluidType.Refrigerant_410A);
        ocModuleHeating.StoreValue(Platform.Domain.Objects.ModuleInputs.CRefrigFluidPropertiesSubCooling_F, 0);
      }
      if (fs.UnitOptions.Has_EAFan)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_HeatWheel)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_HeatPump)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_GasHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_ElectricHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_SteamHeat)
      {
        throw new NotImplementedException();
      }
      if (fs.UnitOptions.Has_ModulatingHotGasReheat)
      {
        throw new NotImplementedException();
      }
      return ocModuleHeating;
    }
    #endregion
    #region to Performance

    /// <summary>
    /// Returns a Summer separator row followed by the cooling-mode energy-recovery rows, then a
    /// Winter separator followed by the heating-mode rows. First throws InvalidOperationException
    /// if either mode is missing. A missing energy-recovery output, or one of another class,
    /// becomes null through FirstOrDefault and the as-cast, and ToPerformanceData then throws on
    /// its first member access.
    /// </summary>
    public static IEnumerable<PerformanceData> ToHeatWheelPerformanceDatas(this EngineResult result)
    {
      var data = new List<PerformanceData>();
      var summer = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.CompressorCoolingOperation)
        .ModuleOutputList.FirstOrDefault(y => y.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery)
        as Platform.Domain.ModuleEnergyRecoveryOutput;
      data.Add(new PerformanceData() { Name = "Summer", Value = "_ _ _ _ _ _ _ _" });
      data.AddRange(summer.ToPerformanceData());
      var winter = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
        .ModuleOutputList.FirstOrDefault(y => y.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery)
        as Platform.Domain.ModuleEnergyRecoveryOutput;
      data.Add(new PerformanceData() { Name = "Winter", Value = "_ _ _ _ _ _ _ _" });
      data.AddRange(winter.ToPerformanceData());
      return data;
    }

    /// <summary>
    /// Finds the heating-mode output whose FeatureString equals the selected module's full feature
    /// string and reads the hot-water coil from either M2 coil class. Any other class, including
    /// ModuleHeaterOutput, throws NotImplementedException with the output's type stored in Data.
    /// When nothing matches, module.GetType() throws NullReferenceException first.
    /// </summary>
    public static IEnumerable<PerformanceData> ToHotWaterPerformanceDatas(this EngineResult result, QUANOTO.FeatureStrings.FeatureStringM2Module selectedModule)
    {
      var module = (result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
      .ModuleOutputList.FirstOrDefault(y => y.FeatureString == selectedModule.FullFeatureString));

      IEnumerable<PerformanceData> performanceData;
      if (module is Platform.Domain.Objects.ModuleM2CoilCWOutput moduleM2CoilCWOutput)
      {
        performanceData = moduleM2CoilCWOutput.CoilHotWater.ToPerformanceData();
      }
      else if (module is Platform.Domain.Objects.ModuleM2CoilDXOutput moduleM2CoilDXOutput)
      {
        performanceData = moduleM2CoilDXOutput.CoilHotWater.ToPerformanceData();
      }
      else if (module is Platform.Domain.ModuleHeaterOutput heatOutput)
      {
        throw new NotImplementedException("Unexpected type in ToHotWaterPerformanceDatas") { Data = { { "ModuleOutputType", module.GetType() } } };
      }
      else
      {
        throw new NotImplementedException("Unexpected type in ToHotWaterPerformanceDatas") { Data={ {"ModuleOutputType", module.GetType() } } };
      }

      return performanceData;
    }
    /// <summary>
    /// The unit-level variant uses the first heating-mode output tagged WaterCoil, which must be a
    /// ModuleWaterCoilOutput. The same null rule applies when no output carries that tag.
    /// </summary>
    public static IEnumerable<PerformanceData> ToHotWaterPerformanceDatas(this EngineResult result)
    {
      var ismodule = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
      .ModuleOutputList.FirstOrDefault(x => x.ModuleTypeIdentifier == ModuleTypeEnum.WaterCoil);
      IEnumerable<PerformanceData> performanceData;

      if (ismodule is Platform.Domain.ModuleWaterCoilOutput coilOutput)
      {
        performanceData = coilOutput.CoilWater.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Unexpected type in ToHotWaterPerformanceDatas") { Data = { { "ModuleOutputType", ismodule.GetType() } } };
      }

      return performanceData;

    }
    /// <summary>
    /// Uses the same WaterCoil lookup as the unit-level hot-water variant but accepts only a
    /// ModuleSteamOutput. It therefore succeeds only when the first heating-mode output tagged
    /// WaterCoil is of that class.
    /// </summary>
    public static IEnumerable<PerformanceData> ToSteamHeatPerformanceData(this EngineResult result)
    {
      var ismodule = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
      .ModuleOutputList.FirstOrDefault(x => x.ModuleTypeIdentifier == ModuleTypeEnum.WaterCoil);
      IEnumerable<PerformanceData> performanceData = new List<PerformanceData>();

      if (ismodule is Platform.Domain.ModuleSteamOutput steamOutput)
      {
        performanceData = steamOutput.CoilSteam.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Unexpected type in ToSteamPerformanceDatas") { Data = { { "ModuleOutputType", ismodule.GetType() } } };
      }

      return performanceData;
    }
    /// <summary>
    /// Takes the first heating-mode output tagged either PreheatWaterCoil or CoolingWaterCoil, in
    /// list order, so when both exist the earlier one is used.
    /// </summary>
    public static IEnumerable<PerformanceData> ToHotWaterPreheatPerformanceDatas(this EngineResult result)
    {
      var ismodule = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
      .ModuleOutputList.FirstOrDefault(x => x.ModuleTypeIdentifier == ModuleTypeEnum.PreheatWaterCoil || x.ModuleTypeIdentifier == ModuleTypeEnum.CoolingWaterCoil);
      IEnumerable<PerformanceData> performanceData;

      if (ismodule is Platform.Domain.ModuleWaterCoilOutput coilOutput)
      {
        performanceData = coilOutput.CoilWater.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Unexpected type in ToHotWaterPerformanceDatas") { Data = { { "ModuleOutputType", ismodule.GetType() } } };
      }

      return performanceData;

    }
    /// <summary>
    /// Uses the same two-tag preheat lookup as the method above, but reads steam coil rows and
    /// rejects every output class except ModuleSteamOutput.
    /// </summary>
    public static IEnumerable<PerformanceData> ToSteamHeatPreheatPerformanceData(this EngineResult result)
    {
      var ismodule = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation)
      .ModuleOutputList.FirstOrDefault(x => x.ModuleTypeIdentifier == ModuleTypeEnum.PreheatWaterCoil || x.ModuleTypeIdentifier == ModuleTypeEnum.CoolingWaterCoil);
      IEnumerable<PerformanceData> performanceData = new List<PerformanceData>();

      if (ismodule is Platform.Domain.ModuleSteamOutput steamOutput)
      {
        performanceData = steamOutput.CoilSteam.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Unexpected type in ToSteamPerformanceDatas") { Data = { { "ModuleOutputType", ismodule.GetType() } } };
      }

      return performanceData;
    }

    /// <summary>
    /// Reads the cooling mode instead of heating, using the first output tagged ChilledWater, which
    /// must be a ModuleWaterCoilOutput.
    /// </summary>
    public static IEnumerable<PerformanceData> ToChilledWaterPerformanceDatas(this EngineResult result)
    {
      var ismodule = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.CompressorCoolingOperation)
            .ModuleOutputList.FirstOrDefault(x => x.ModuleTypeIdentifier == ModuleTypeEnum.ChilledWater);
      IEnumerable<PerformanceData> performanceData;

      if (ismodule is Platform.Domain.ModuleWaterCoilOutput chilledWaterCoil)
      {
        performanceData = chilledWaterCoil.CoilWater.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Module output class not found for chilled water performance.") { Data = { { "ModuleOutputType", ismodule.GetType() } } };
      }

      return performanceData;
    }

    /// <summary>
    /// Matches the selected module by feature string in the cooling mode. Only a
    /// ModuleM2CoilCWOutput is accepted, so a DX coil module, which the hot-water lookup does
    /// accept, throws here.
    /// </summary>
    public static IEnumerable<PerformanceData> ToChilledWaterPerformanceDatas(this EngineResult result, QUANOTO.FeatureStrings.FeatureStringM2Module selectedModule)
    {
      var module = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.CompressorCoolingOperation)
    .ModuleOutputList.FirstOrDefault(y => y.FeatureString == selectedModule.FullFeatureString);
      IEnumerable<PerformanceData> performanceData;

      if (module is Platform.Domain.Objects.ModuleM2CoilCWOutput moduleM2CoilCWOutput)
      {
        performanceData = moduleM2CoilCWOutput.CoilColdWater.ToPerformanceData();
      }
      else
      {
        throw new NotImplementedException("Module output class not found for chilled water performance.") { Data = { { "ModuleOutputType", module.GetType() } } };

      }

      return performanceData;
    }

    #region fans
    /// <summary>
    /// Builds the application's Fan from a selected assembly. Airflow, RPM and efficiency come from
    /// the actual-air operating point; sea-level BHP and pressures come from the standard-air
    /// single-fan point; charts and the stall line come from standard-air data. Price, CFM limits,
    /// damper and VFD flags are fixed defaults, and MotorList must not be empty because
    /// MinimumMotorHP reads its first motor.
    /// </summary>
    public static Domain.Objects.Fan ToFan(this IFanAssemblyForSelection fanAssembly)
    {
      // Efficiency is rounded to three decimals before it is scaled, so 0.7234 becomes about 72.3.
      // BHP is rounded to one decimal, Newsp and SpSeaLevel to two, and RPM to a whole number,
      // with a null RPM giving 0. WidthPercent subtracts the banded share of the wheel width, as a
      // percentage, from 100.
      var fan = new Domain.Objects.Fan
      {
        Id = fanAssembly.FanAssemblyID,
        Type = fanAssembly.FanScope.To<FanType>(),
        FanFeatureCode1 = fanAssembly.Fan.FanFeatureCode1,
        FanFeatureValue1 = fanAssembly.Fan.FanFeatureValue1,
        IsFullWidthFan = fanAssembly.Fan.IsFullWidthFan,
        Bhp = Math.Round(fanAssembly.Fan.OperatingPointActualSingleFan.BrakeHorsepower  ,1),
        BhpSeaLevel  = Math.Round(fanAssembly.Fan.OperatingPointStandardAirSingleFan.BrakeHorsepower, 1),
        Cfm = fanAssembly.Fan.OperatingPointActual.Airflow,
        CfmMax = 0,
        CfmMin = 0,
        HasDamper = false,
        Description = fanAssembly.Fan.Name,
        Efficiency = Math.Round(fanAssembly.Fan.OperatingPointActual.Efficiency, 3) * 100,
        FanAssemblyId = fanAssembly.FanAssemblyID,
        FanChartDataPointsAtSeaLevel = fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.DataPoints.Select(x => ToFanDataPoint(x)).ToList(),
        FieldInstaledVFDs = false,
        FullFS = null,
        Model = fanAssembly.Fan.Description,
        MinimumMotorHP = fanAssembly.MotorList.First().HP_nominal.ToString(),
        MinVavSp = fanAssembly.Fan.MinimumVavBoxStaticPressure,
        Newsp = Math.Round(fanAssembly.Fan.OperatingPointActualSingleFan.StaticPressure, 2),
        Qty = fanAssembly.Fan.Quantity,
        Rpm = (int)Math.Round(fanAssembly.Fan.OperatingPointActual.RPM ?? 0),
        Sp = fanAssembly.Fan.OperatingPointStandardAirSingleFan.StaticPressure,
        SpSeaLevel = Math.Round(fanAssembly.Fan.OperatingPointStandardAirSingleFan.StaticPressure, 2),
        Width = fanAssembly.Fan.WheelWidth,
        WidthPercent = (100 - (fanAssembly.Fan.BandSizeSelected / fanAssembly.Fan.WheelWidth * 100)).To<int>(),
        SoundInformation = fanAssembly.Fan.SoundInlet.ToFanSoundInformationArray(),
        SoundOutletInformation = fanAssembly.Fan.SoundOutlet.ToFanSoundInformationArray(),
        Motors = fanAssembly.MotorList.Select(x => ToMotor(x)).ToList(),
        Price = decimal.Zero,
        WR2C1 = fanAssembly.Fan.WR2,
        InletArea = fanAssembly.Fan.InletArea_ft2,
        OutleArea = fanAssembly.Fan.OutletArea_ft2,
        StallLine = fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.StallLine.Select(f => ToFanDataPoint(f)).ToList(),
        MinCFMPoint_CFM = fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.MinimumAirFlowBeforeStall.Airflow,
        MinCFMPoint_SP = fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.MinimumAirFlowBeforeStall.StaticPressure,
        BlockedDuctStaticPressure = Math.Round(fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.BlockedDuctStaticPressure, 1)
      };

      // Copies operating-air BHP onto the sea-level chart points by index. The operating-air data
      // therefore needs at least as many points as the standard-air data, in matching order, and
      // each chart point ends up with standard-air CFM and SP but operating-air BHP.
      for (int i = 0; i < fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.DataPoints.Count(); i++)
      {
        fan.FanChartDataPointsAtSeaLevel[i].BHP = fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.DataPoints[i].BrakeHorsepower;
      }

      return fan;
    }

    /// <summary>
    /// motorIndex must be a valid index into assembly.MotorList. A null operating RPM gives 0.
    /// </summary>
    public static void UpdateFanOutput(this Domain.Objects.Fan ecatFan, IFanAssemblyForSelection assembly, int motorIndex)
    {
      // Builds a fresh FanOutputData from the Fan and the chosen motor and assigns it to Output at
      // the end, replacing any earlier output. Identity and quantity fields come from the Fan;
      // performance, motor and sound values come from the assembly.
      var fan = ecatFan;
      var output = new FanOutputData();
      output.FanID = ecatFan.Model;
      output.FanQty = ecatFan.Qty;
      output.VFDQty = ecatFan.VfdQty;
      output.NewWidth = ecatFan.Width;
      output.FanDia = assembly.Fan.WheelDiameter;
      // NewWidthPct divides the unbanded width by the wheel width and is not multiplied by 100,
      // unlike WidthPercent in ToFan.
      output.NewWidthPct = (assembly.Fan.WheelWidth - assembly.Fan.BandSizeSelected) / assembly.Fan.WheelWidth;
      output.IsFullWidthFan = assembly.Fan.IsFullWidthFan;
      output.NewRPM = assembly.Fan.OperatingPointActual.RPM.GetValueOrDefault();
      output.NewBHP = assembly.Fan.OperatingPointActualSingleFan.BrakeHorsepower;
      output.NewFanEff = assembly.Fan.OperatingPointActualSingleFan.Efficiency * 100;
      output.MtrRPM = (int)assembly.MotorList[motorIndex].RPM_nominal;
      // Joins voltage, phase and nominal frequency, so 460, 3 and 60 give "460V/3Ø/60Hz".
      output.MtrVolt = assembly.MotorList[motorIndex].Voltage + "V/" + assembly.MotorList[motorIndex].Phase + "Ø/" + assembly.MotorList[motorIndex].Frequency_nominal + "Hz";
      output.MtrBypass = "No";
      output.MtrHP = assembly.MotorList[motorIndex].HP_nominal;
      output.nMtrEff = assembly.MotorList[motorIndex].Efficiency_nominal;
      output.MtrFrame = assembly.MotorList[motorIndex].FrameSize;
      output.MtrWR2 = "0";
      output.MtrFLA = assembly.MotorList[motorIndex].Amperage.ToString();
      output.CFM = (int)assembly.Fan.OperatingPointActual.Airflow;
      output.TSP = assembly.Fan.OperatingPointStandardAir.StaticPressure;
      output.TotalSP = assembly.Fan.OperatingPointActual.StaticPressure;
      output.FIVFD = false;
      output.FullWidth = assembly.Fan.WheelWidth;
      output.AvHP = assembly.MotorList[motorIndex].HP_available;
      // Nine inlet sound values are added in a fixed order, octave bands 1 to 8 and then the
      // A-weighted level, each narrowed to float. LWCO below uses the same order for the outlet.
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave1);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave2);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave3);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave4);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave5);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave6);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave7);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.Octave8);
      output.LWCI.Add((float)assembly.Fan.SoundInlet.AWeight);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave1);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave2);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave3);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave4);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave5);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave6);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave7);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.Octave8);
      output.LWCO.Add((float)assembly.Fan.SoundOutlet.AWeight);
      // RPMMAX and RPMTest are converted to int; WR2C1, inlet and outlet areas and blocked-duct
      // pressure are copied as they are.
      output.RPMMAX = (int)assembly.Fan.RPMMax;
      output.WR2C1 = assembly.Fan.WR2;
      output.RPMTest = assembly.Fan.SourceDataFanSingleFan.RPM.To<int>();
      output.InletArea = assembly.Fan.InletArea_ft2;
      output.OutletArea = assembly.Fan.OutletArea_ft2;
      output.BlockedDuctStaticPressure = ecatFan.BlockedDuctStaticPressure;
      fan.Output = output;
    }

    /// <summary>
    /// Converts a platform motor through Motor's positional constructor, so argument order matters.
    /// Operating and nominal RPM go through Convert.ToInt32, and available HP is rounded to one
    /// decimal. Bypass and the two other flags are passed as false, along with a literal 0 and
    /// decimal.Zero.
    /// </summary>
    public static Domain.Objects.Motor ToMotor(this Platform.Domain.Interface.IMotor iMotor)
    {
      int rpm_operating = Convert.ToInt32(iMotor.RPM_operating);
      bool isbypass = false;
      bool isElectronic = false;
      int nominalRpm = Convert.ToInt32(iMotor.RPM_nominal);
      string motorSize_code = iMotor.MotorSizeFeatureCode;
      string motorSize_value = iMotor.MotorSizeFeatureValue;
      string motorType_code = iMotor.MotorTypeFeatureCode;
      string motorType_value = iMotor.MotorTypeFeatureValue;

      return new Domain.Objects.Motor(iMotor.MotorID, rpm_operating, false, false, iMotor.MotorEffType.ToString(),
        isbypass, iMotor.HP_nominal, Math.Round(iMotor.HP_available, 1), iMotor.Efficiency_nominal, iMotor.FrameSize, 0, iMotor.Amperage, decimal.Zero,
        motorSize_code, motorSize_value, motorType_code, motorType_value, nominalRpm);
    }

    /// <summary>
    /// A chart point keeps only airflow, static pressure and brake horsepower.
    /// </summary>
    private static FanDataPoint ToFanDataPoint(this Platform.Domain.Interface.IFanPoint point)
    {
      return new FanDataPoint()
      {
        BHP = point.BrakeHorsepower,
        CFM = point.Airflow,
        SP = point.StaticPressure
      };
    }

    /// <summary>
    /// Converts each band to int with Convert.ToInt32, in the same octave 1 to 8 then A-weighted
    /// order that UpdateFanOutput uses.
    /// </summary>
    private static int[] ToFanSoundInformationArray(this Platform.Domain.Interface.ISoundPoint point)
    {
      return new int[]
       {
        Convert.ToInt32(point.Octave1),
        Convert.ToInt32(point.Octave2),
        Convert.ToInt32(point.Octave3),
        Convert.ToInt32(point.Octave4),
        Convert.ToInt32(point.Octave5),
        Convert.ToInt32(point.Octave6),
        Convert.ToInt32(point.Octave7),
        Convert.ToInt32(point.Octave8),
        Convert.ToInt32(point.AWeight)
       };
    }
    #endregion fans

    /// <summary>
    /// Reads an engine result back into M2 unit conditions. Cooling-mode values fill the plain
    /// fields, and heating-mode values fill those ending in 1 or starting with Heat. Each First
    /// call throws InvalidOperationException if a mode, an M2 chilled-water or DX coil output, or
    /// that coil's evaporator-coil-output connection is missing.
    /// </summary>
    public static M2UnitConditionsModel ToM2UnitConditionsModel(this Platform.Domain.Objects.EngineResult result)
    {
      var OutCooling = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.CompressorCoolingOperation);
      var outHeating = result.UnitOutput.UnitPerformanceModeOutputList.First(x => x.OperatingMode == UnitOperationMode.MechanicalHeatingOperation);

      var uc = new M2UnitConditionsModel();

      // Mixed air is read at the EvaporatorCoilOutput connection of the first M2 chilled-water or
      // DX coil output in each mode.
      var mixAir = OutCooling.ModuleOutputList.First(x => (x is Platform.Domain.Objects.ModuleM2CoilCWOutput || x is Platform.Domain.Objects.ModuleM2CoilDXOutput)) .ModuleConnections.First(y => y.ConnectionCharacteristics == ConnectionCharacteristicEnum.EvaporatorCoilOutput).AirStreamPoint;
      var mixAirHeat = outHeating.ModuleOutputList.First(x => (x is Platform.Domain.Objects.ModuleM2CoilCWOutput || x is Platform.Domain.Objects.ModuleM2CoilDXOutput)).ModuleConnections.First(y => y.ConnectionCharacteristics == ConnectionCharacteristicEnum.EvaporatorCoilOutput).AirStreamPoint;
      // The int casts truncate toward zero, so 79.9 becomes 79 and a flow of 1999.6 becomes 1999.
      // The heating mixed-air bulbs are kept as strings at full precision.
      uc.MixedAirCFM = (int)mixAir.StandardVolumetricFlowRate;
      uc.MaDB = (int)mixAir.DryBulb;
      uc.MaWB = (int)mixAir.WetBulb;
      uc.HeatMixedAirDryBulb = mixAirHeat.DryBulb.ToString();
      uc.HeatMixedAirWetBulb = mixAirHeat.WetBulb.ToString();

      var outAir = OutCooling.OutsideAir.AirStreamPoint;
      var outAirHeat = outHeating.OutsideAir.AirStreamPoint;
      uc.OutsideAirCfm = (int)outAir.StandardVolumetricFlowRate;
      // Outside-air relative pressure goes to OAESP. The outside bulbs keep their fractional
      // values, unlike the truncated mixed-air bulbs.
      uc.OAESP = outAir.RelativePressure;
      uc.OADB = outAir.DryBulb;
      uc.OAWB = outAir.WetBulb;
      uc.OADB1 = outAirHeat.DryBulb;
      uc.OAWB1 = outAirHeat.WetBulb;
      
      var retAir = OutCooling.ReturnAir.AirStreamPoint;
      var retAirHeat = outHeating.ReturnAir.AirStreamPoint;
      // RaCFM and ReturnAirCfm both get the cooling return-air flow.
      uc.RaCFM = (int)retAir.StandardVolumetricFlowRate;
      uc.ReturnAirCfm = (int)retAir.StandardVolumetricFlowRate;
      uc.RADB = retAir.DryBulb;
      uc.RAWB = retAir.WetBulb;
      uc.RADB1 = retAirHeat.DryBulb;
      uc.RAWB1 = retAirHeat.WetBulb;

      var exhaust = OutCooling.ExhaustAir.AirStreamPoint;
      var exhaustHeat = outHeating.ExhaustAir.AirStreamPoint;
      // Only cooling-mode exhaust flow and relative pressure are stored.
      uc.ExCFM = (int)exhaust.StandardVolumetricFlowRate;
      uc.EXAESP = exhaust.RelativePressure;

      var supply = OutCooling.SupplyAir.AirStreamPoint;
      var supplyHeat = outHeating.SupplyAir.AirStreamPoint;
      // SACFM is the truncated cooling supply flow, and the supply relative pressure becomes
      // SupplyStaticPressure.
      uc.SACFM = (int)supply.StandardVolumetricFlowRate;
      uc.SupplyStaticPressure = (double)supply.RelativePressure;

      return uc;
    }

    /// <summary>
    /// Turns a water-coil result into label and value rows. Capacities in btu/h are multiplied by
    /// 0.001 and shown as MBH with one decimal, so 125,430 btu/h gives "125.4 MBH". Temperatures
    /// get one decimal and °F, and the other values follow each row's format string.
    /// </summary>
    private static IEnumerable<PerformanceData> ToPerformanceData(this HeatExchangerAirToWaterOutput coil)
    {
      return new List<PerformanceData>()
      {
        new PerformanceData() { Name = "Coil Qt:", Value = string.Format("{0:F1} MBH", coil.CapacityTotalIndoorCoil_btuHOUR * 0.001)},
        new PerformanceData() { Name = "Coil Qs:",Value = string.Format("{0:F1} MBH", coil.CapacitySensibleIndoorCoil_btuHOUR * 0.001) },
        new PerformanceData() { Name = "Ent Air DB:", Value = string.Format("{0:F1} °F", coil.AirStreamEnteringIndoorHeatExhanger.DryBulb)} ,
        new PerformanceData() { Name = "Ent Air WB:",Value = string.Format("{0:F1} °F", coil.AirStreamEnteringIndoorHeatExhanger.WetBulb)},
        new PerformanceData() { Name = "Lvg Air DB:", Value = string.Format("{0:F1} °F", coil.AirStreamLeavingIndoorHeatExhanger.DryBulb)},
        new PerformanceData() { Name = "Lvg Air WB", Value = string.Format("{0:F1} °F",coil.AirStreamLeavingIndoorHeatExhanger.WetBulb)},
        new PerformanceData(){Name = "Air PD", Value = string.Format("{0:F2} wg in",coil.PressureDropAirSide_inwg)},
        new PerformanceData() { Name = "Lvg Fluid:", Value = string.Format("{0:F1} °F", coil.WaterLeaving.Temperature_F)},
        new PerformanceData() { Name = "Fluid PD:",Value = string.Format("{0:F1} ft", coil.PressureDropWaterSide_ft)},
        new PerformanceData() { Name = "Fluid Vel:", Value = string.Format("{0:F2} FPS", coil.VelocityWaterSide_ftSEC)},
        new PerformanceData() { Name = "Coil Vel:", Value = string.Format("{0:F2} FPS", coil.VelocityAirSide_fpm)},
        new PerformanceData() { Name = "Coil FA:", Value = string.Format("{0:F2} ft2", coil.FaceAreaCoil_ft2)},
      };
    }

    /// <summary>
    /// Rows use air stream 1 for the entering flow and the leaving bulbs, plus the bypass flow on
    /// each side. The three capacities are divided by 1000 to give the MBH figures named in the
    /// labels.
    /// </summary>
    private static IEnumerable<PerformanceData> ToPerformanceData(this Platform.Domain.ModuleEnergyRecoveryOutput input)
    {
      return new List<PerformanceData>() {
        new PerformanceData() { Name = "CFM", Value = string.Format("{0:F0}", input.EnergyRecovery.AirStream1Entering.ActualVolumetricFlowRate)},
        new PerformanceData() { Name = "DB", Value = string.Format("{0:F1}", input.EnergyRecovery.AirStream1Leaving.DryBulb) },
        new PerformanceData() { Name = "WB", Value = string.Format("{0:F1}", input.EnergyRecovery.AirStream1Leaving.WetBulb)},
        new PerformanceData() { Name = "Bypass", Value = string.Format("{0:F1}", input.BypassAirStreamSide1.StandardVolumetricFlowRate)},
        new PerformanceData() { Name = "ExBypass", Value = string.Format("{0:F1}", input.BypassAirStreamSide2.StandardVolumetricFlowRate)},
        new PerformanceData() { Name = "Total Cap (MBH)", Value = string.Format("{0:F1}", input.EnergyRecovery.CapacityTotal_btuHOUR / 1000) },
        new PerformanceData() { Name = "Sen Cap (MBH)", Value = string.Format("{0:F1}", input.EnergyRecovery.CapacitySensible_btuHOUR / 1000) },
        new PerformanceData() { Name = "Latent Cap (MBH)", Value = string.Format("{0:F1}", input.EnergyRecovery.CapacityLatent_btuHOUR / 1000) }
      };
    }

    /// <summary>
    /// The steam coil rows cover capacity, entering and leaving air bulbs, air pressure drop,
    /// velocity and face area, and condensate rate, each formatted with the precision in its own
    /// format string.
    /// </summary>
    private static IEnumerable<PerformanceData> ToPerformanceData(this HeatExchangerAirToSteamOutput coil)
    {
      return new List<PerformanceData>()
      {
        new PerformanceData() { Name = "Capacity:",Value = string.Format("{0:F1} MBH", coil.CapacityTotalIndoorCoil_btuHOUR * 0.001) },
        new PerformanceData() { Name = "Ent Air DB:",Value = string.Format("{0:F1} °F", coil.AirStreamEnteringIndoorHeatExhanger.DryBulb) },
        new PerformanceData() { Name = "Ent Air WB:",Value = string.Format("{0:F1} °F", coil.AirStreamEnteringIndoorHeatExhanger.WetBulb) },
        new PerformanceData() { Name = "Lvg Air DB:",Value = string.Format("{0:F1} °F", coil.AirStreamLeavingIndoorHeatExhanger.DryBulb) },
        new PerformanceData() { Name = "Lvg Air WB",Value = string.Format("{0:F1} °F", coil.AirStreamLeavingIndoorHeatExhanger.WetBulb) },
        new PerformanceData() { Name = "Air PD",Value = string.Format("{0:F2} wg in", coil.PressureDropAirSide_inwg) },
        new PerformanceData() { Name = "Coil Vel:", Value = string.Format("{0:F2} FPS", coil.VelocityAirSide_fpm)},
        new PerformanceData() { Name = "Coil FA:", Value = string.Format("{0:F2} ft2", coil.FaceAreaCoil_ft2)},
        new PerformanceData() { Name = "Condensate:",Value = string.Format("{0:F2} lb/hr", coil.CondensateRate) },
      };
    }



    /// <summary>
    /// The reverse of ToFluidStreamPointInput, with arguments given in the order concentration,
    /// temperature, flow, type. The fluid type goes through ToWaterType, so any type outside its
    /// five throws.
    /// </summary>
    private static WaterTemperatureManagement ToWaterTemperatureManagement(this Platform.Domain.Objects.FluidStreamPointInput fluidStreamPointInput)
    {
      var response = Domain.Objects.WaterTemperatureManagement
        .Create(fluidStreamPointInput.FluidPoint.VolumetricConcentration,
        fluidStreamPointInput.FluidPoint.Temperature, fluidStreamPointInput.VolumetricFlowRate,
        fluidStreamPointInput.FluidPoint.FluidType.ToWaterType());
      return response;
    }

    /// <summary>
    /// The inverse of ToFluidType for the same five values. Every other platform fluid type,
    /// including 410A refrigerant, throws NotImplementedException.
    /// </summary>
    private static WaterType ToWaterType(this Platform.Domain.Enum.FluidType fluidType)
    {
      switch (fluidType)
      {
        case Platform.Domain.Enum.FluidType.AirToWater:
          return WaterType.AirToWater;

        case Platform.Domain.Enum.FluidType.Brine:
          return WaterType.Brine;
        case Platform.Domain.Enum.FluidType.ChilledWater:
          return WaterType.ChilledWater;
        case Platform.Domain.Enum.FluidType.Glycol:
          return WaterType.Glycol;
        case Platform.Domain.Enum.FluidType.Refrigerant_134A:
          return WaterType.R134a;
        default:
          throw new NotImplementedException();
      }
    }
    #endregion to performance
    #endregion

    #region To Unit


    #region EngineResult

    /// <summary>
    /// A null input returns with nothing changed. Otherwise, airflows and fluid flows come from the
    /// model defaults and everything else is set to fixed numbers.
    /// </summary>
    public static void UpdateFromDefaults(this SystemProperties systemProperties, FeatureString fs, Platform.Entity.ModelDefaultInput input)
    {
      if (input == null) return;
      systemProperties.RLCond.nMinVAVSP = 0;
      // Static pressures fall back to 0 through GetValueOrDefault. The CFM and GPM values below
      // are read with .Value, so each must be present or InvalidOperationException is thrown.
      systemProperties.RLCond.nReturnSP = (float)input.ReturnStaticPressureExternal.GetValueOrDefault();
      systemProperties.RLCond.nSupplySP = (float)input.SupplyStaticPressureExternal.GetValueOrDefault();
      // The mixed-air CFM, truncated to int, seeds three fields: the condition CFM, the default
      // evaporator CFM and the heating minimum VAV CFM.
      systemProperties.RLCond.iCFM = (int)input.MixedAirCFM.Value;
      systemProperties.ud.lEvapDefaultCFM = (int)input.MixedAirCFM.Value;
      systemProperties.RLCond.iHeatMinCFMVAV = (int)input.MixedAirCFM.Value;
      systemProperties.RLCond.iOptHeatSizing = 0;
      systemProperties.RLCond.iRACfm = (int)input.ReturnAirCFM.Value;
      systemProperties.RLCond.iRedOACFM = (int)input.OutsideAirCFM.Value;
      systemProperties.RLCond.nEvapBypass = 20;
      // A water-cooled unit takes the heat-exchanger GPM with a fluid temperature of 85. Any other
      // unit takes the chilled-water GPM with 45.
      if (fs.UnitOptions.Has_WaterCooledCond)
      {
        systemProperties.RLCond.nFLGPM = (float)input.WaterHXFluidGPM.Value;
        systemProperties.RLCond.nFLTemp = 85;
      }
      else
      {
        systemProperties.RLCond.nFLGPM = (float)input.ChilledWaterGPM.Value;
        systemProperties.RLCond.nFLTemp = 45;
      }
      // From here on, only the two GPM fields read the input; every other field gets a fixed
      // number that ignores the model defaults.
      systemProperties.RLCond.nHeatFLTemp = 150;
      systemProperties.RLCond.nHeatGpm = (float)input.HotWaterGPM.Value;
      systemProperties.RLCond.nHeatInLADB = 80;
      systemProperties.RLCond.nHeatMaDB = 60;
      systemProperties.RLCond.nHeatMaWB = 45;
      systemProperties.RLCond.nHeatOaDB = 10;
      systemProperties.RLCond.nHeatOaWB = 9;
      systemProperties.RLCond.nHeatPSIG = 15;
      systemProperties.RLCond.nHeatRaDB = 75;
      systemProperties.RLCond.nHeatRaWB = 62;
      systemProperties.RLCond.nMADB = 80;
      systemProperties.RLCond.nMAWB = 67;
      systemProperties.RLCond.nOADB = 95;
      systemProperties.RLCond.nOAWB = 75;
      systemProperties.RLCond.nPreHeatFLTemp = 180;
      systemProperties.RLCond.nPreHeatGPM = (float)input.ChilledWaterGPM.Value;
      systemProperties.RLCond.nPreHeatLVTemp = 40;
      systemProperties.RLCond.nPreHeatPSIG = 15;
      systemProperties.RLCond.nRADB = 75;
      systemProperties.RLCond.nRAWB = 62;
      systemProperties.RLCond.nReheatTemp = 75;
      systemProperties.RLCond.nReturnBypass = 20;
    }

    /// <summary>
    /// Sets the evaporator CFM range from the cooling limits, truncated to int, plus fixed fluid
    /// velocity (1 to 8) and suction temperature (35 to 55) ranges. Both CFM limits are read with
    /// .Value, so they must be present.
    /// </summary>
    public static void UpdateFromInputLimits(this SystemProperties systemProperties, FeatureString fs, Platform.Entity.ModelInputLimit input)
    {
      systemProperties.ud.lEvapMaxCFM = (int)input.MixedAirCoolingCFMMax.Value;
      systemProperties.ud.lEvapMinCFM = (int)input.MixedAirCoolingCFMMin.Value;
      systemProperties.ud.nMaxflFPS = 8f;
      systemProperties.ud.nMaxSuctionTemp = 55;
      systemProperties.ud.nMinflFPS = 1;
      systemProperties.ud.nMinSuctionTemp = 35;
    }

    public static void UpdateFromEngineResults(this SystemProperties systemProperties, FeatureString fs, Platform.Domain.Objects.EngineResult input)
    {
    }
    #endregion
    #endregion To Unit
  }
}
