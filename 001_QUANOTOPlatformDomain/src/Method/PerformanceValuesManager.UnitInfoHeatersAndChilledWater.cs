/*
 * Copies computed unit performance outputs into a PerformanceValues collection, one report
 * dictionary key per value. Each helper takes the target collection plus one output object and
 * appends entries. Several helpers return early on a null or empty input, so a caller can pass
 * optional sections without checking first. Feature string options decide which extra entries are
 * written: R454B, natural gas, outside air, return air and RA fan. The two heater helpers read an
 * emergency heater module and optionally a supplemental one, and the supply fan helper adds up
 * static pressures along the chosen air path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
  public partial class PerformanceValuesManager
  {
    /// <summary>
    /// Reads performance without a null check, so callers must pass a computed output; the three
    /// dimensions come from the inch-valued properties and the two weights are copied unchanged.
    /// </summary>
    private static void AddWeightAndDimensionValues(PerformanceValues values, UnitOutput performance)
    {
      values.Add(ReportDictionaryUnitInformation.UnitWidth, performance.UnitWidth_in);
      values.Add(ReportDictionaryUnitInformation.UnitHeight, performance.UnitHeight_in);
      values.Add(ReportDictionaryUnitInformation.UnitLength, performance.UnitLength_in);
      values.Add(ReportDictionaryUnitInformation.WeightOperating, performance.WeightOperating);
      values.Add(ReportDictionaryUnitInformation.WeightShipping, performance.WeightShipping);
    }

    private static void AddSoundValues(PerformanceValues values, SoundUnitOutput sound)
    {
      // A null sound output adds none of the sixteen sound entries, so units without sound data
      // leave those keys out of values rather than storing nulls.
      if (sound == null) { return; }
      // The eight octave bands from 63 Hz to 8000 Hz map in ascending order onto indexes 1 to 8,
      // first for discharge and then for return.
      values.Add(ReportDictionarySoundInformation.LWDischarge1, sound.DischargePowerLevelAt63Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge2, sound.DischargePowerLevelAt125Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge3, sound.DischargePowerLevelAt250Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge4, sound.DischargePowerLevelAt500Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge5, sound.DischargePowerLevelAt1000Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge6, sound.DischargePowerLevelAt2000Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge7, sound.DischargePowerLevelAt4000Hertz);
      values.Add(ReportDictionarySoundInformation.LWDischarge8, sound.DischargePowerLevelAt8000Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn1, sound.ReturnPowerLevelAt63Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn2, sound.ReturnPowerLevelAt125Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn3, sound.ReturnPowerLevelAt250Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn4, sound.ReturnPowerLevelAt500Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn5, sound.ReturnPowerLevelAt1000Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn6, sound.ReturnPowerLevelAt2000Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn7, sound.ReturnPowerLevelAt4000Hertz);
      values.Add(ReportDictionarySoundInformation.LWReturn8, sound.ReturnPowerLevelAt8000Hertz);
    }

    private static void AddA2LRequirements(PerformanceValues values, PerformanceValues a2lRequirements)
    {
      // A null or empty requirement set adds nothing; otherwise the whole collection is merged in
      // one call through the PerformanceValues overload of Add.
      if (a2lRequirements == null || a2lRequirements.Count == 0) { return; }
      values.Add(a2lRequirements);
    }


    /// <summary>
    /// moduleHeaterEmergency is dereferenced at once and must be non-null; nameplate and
    /// moduleHeaterSupplemental may be null. Heater, enter and leave are first bound to the
    /// emergency heater and later rebound to the supplemental heater, so the order of the blocks
    /// below matters.
    /// </summary>
    private static void AddElectricHeatValues(PerformanceValues values, FeatureString fs, UnitPerformanceModeOutput heating, Nameplate nameplate, ModuleHeaterOutput moduleHeaterEmergency, ModuleHeaterOutput moduleHeaterSupplemental = null)
    {
      HeaterOutput heater = moduleHeaterEmergency.Heater;
      AirStreamOutput enter = heater.AirEntering;
      AirStreamOutput leave = heater.AirLeaving;
      values.Add(ReportDictionaryHeatingGeneral.HeatDescription, "Electric Heat");
      // The heating outside and return air temperatures are written right after the description,
      // the same order the gas helper uses.
      AddHeatingOaRaTemperatureValues(values, heating);
      // Output capacity is written twice, in kW and in MBH, while input capacity is written only
      // in kW.
      values.Add(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW, heater.GetOutputCapacity(Units.Power_kW));
      values.Add(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_MBH, heater.GetOutputCapacity(Units.Power_MBH));
      values.Add(ReportDictionaryHeatingSectionElectricHeat.CapacityInput, heater.GetInputCapacity(Units.Power_kW));
      values.Add(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb, enter.DryBulb);
      values.Add(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb, enter.WetBulb);
      values.Add(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb, leave.DryBulb);
      values.Add(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb, leave.WetBulb);

      // Runs before the supplemental block rebinds heater, so opening area and minimum airflow
      // always describe the emergency heater.
      if (fs.UnitOptions.Has_R454B)
      {
        values.Add(ReportDictionaryHeatingSectionElectricHeat.OpeningArea, heater.OpeningArea_ft2);
        values.Add(ReportDictionaryHeatingSectionElectricHeat.MinimumAirflow, heater.MinimumAirflow_cfm);
      }

      // From here on heater, enter and leave refer to the supplemental heater; every entry in this
      // block except the next one comes from it.
      if (moduleHeaterSupplemental != null)
      {
        heater = moduleHeaterSupplemental.Heater;
        enter = heater.AirEntering;
        leave = heater.AirLeaving;

        // Reads moduleHeaterEmergency.Heater directly, because heater now points to the
        // supplemental heater.
        values.Add(ReportDictionaryHeatingSectionElectricHeat.CapacityOutputEmergencyMode_kW, moduleHeaterEmergency.Heater.GetOutputCapacity(Units.Power_kW));
        values.Add(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeCapacityInput_kW, heater.GetInputCapacity(Units.Power_kW));
        // Supplemental output here comes from GetOperatingCapacity, whereas the emergency output
        // above comes from GetOutputCapacity.
        values.Add(ReportDictionaryHeatingSectionElectricHeat.CapacityOutputSupplementalMode_kW, heater.GetOperatingCapacity(Units.Power_kW));
        values.Add(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirDryBulb_F, enter.DryBulb);
        values.Add(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirWetBulb_F, enter.WetBulb);
        values.Add(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirDryBulb_F, leave.DryBulb);
        values.Add(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirWetBulb_F, leave.WetBulb);
      }
      // Takes the first nameplate line of type ElectricHeat. A null nameplate, null LineItems or
      // no match leaves nli null, and the full load amperage entry is still added with a null
      // value.
      NameplateLineItem nli = nameplate?.LineItems?.FirstOrDefault(i => i.Type == NameplateLineItemType.ElectricHeat);
      values.Add(ReportDictionaryHeatingSectionElectricHeat.FullLoadAmperage, nli?.FullLoadAmperage);
    }

    private static void AddGasHeatValues(PerformanceValues values, FeatureString fs, UnitPerformanceModeOutput heating, ModuleHeaterOutput moduleHeaterEmergency, ModuleHeaterOutput moduleHeaterSupplemental = null)
    {
      // Any unit without the natural gas option is labelled as LP gas; no third fuel type is
      // checked.
      values.Add(ReportDictionaryHeatingGeneral.HeatDescription, fs.UnitOptions.Has_NaturalGas ? "Nat. Gas Heat" : "LP Gas Heat");
      AddHeatingOaRaTemperatureValues(values, heating);

      // The emergency heater must be non-null. Every value in this helper is in MBH, unlike the
      // electric helper's kW figures.
      HeaterOutput heater = moduleHeaterEmergency.Heater;
      values.Add(ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH, heater.GetInputCapacity(Units.Power_MBH));
      values.Add(ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH, heater.GetOutputCapacity(Units.Power_MBH));
      // Consumption repeats the input capacity in MBH, so it always equals CapacityInputMBH.
      values.Add(ReportDictionaryHeatingSectionGasHeat.Consumption, heater.GetInputCapacity(Units.Power_MBH));
      values.Add(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb, heater.AirEntering.DryBulb);
      values.Add(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb, heater.AirEntering.WetBulb);
      values.Add(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb, heater.AirLeaving.DryBulb);
      values.Add(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb, heater.AirLeaving.WetBulb);
      values.Add(ReportDictionaryHeatingSectionGasHeat.TurndownRatio, heater.MaxTurndown);

      // Like the electric helper, this reads the emergency heater, since the supplemental rebind
      // happens after it.
      if (fs.UnitOptions.Has_R454B)
      {
        values.Add(ReportDictionaryHeatingSectionGasHeat.OpeningArea, heater.OpeningArea_ft2);
        values.Add(ReportDictionaryHeatingSectionGasHeat.MinimumAirflow, heater.MinimumAirflow_cfm);
      }

      // Entering and leaving air are taken from the supplemental heater in locals ase and asl. The
      // emergency output is written again under its own key so both modes appear side by side.
      if (moduleHeaterSupplemental != null)
      {
        heater = moduleHeaterSupplemental.Heater;
        AirStreamOutput ase = heater.AirEntering;
        AirStreamOutput asl = heater.AirLeaving;

        values.Add(ReportDictionaryHeatingSectionGasHeat.CapacityOutputEmergencyMode_MBH, moduleHeaterEmergency.Heater.GetOutputCapacity(Units.Power_MBH));
        values.Add(ReportDictionaryHeatingSectionGasHeat.SupplementalModeCapacityInput_MBH, heater.GetInputCapacity(Units.Power_MBH));
        values.Add(ReportDictionaryHeatingSectionGasHeat.CapacityOutputSupplementalMode_MBH, heater.GetOutputCapacity(Units.Power_MBH));
        values.Add(ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirDryBulb_F, ase.DryBulb);
        values.Add(ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirWetBulb_F, ase.WetBulb);
        values.Add(ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirDryBulb_F, asl.DryBulb);
        values.Add(ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirWetBulb_F, asl.WetBulb);
      }
    }

    private static void AddEnergyEfficiencyValues(PerformanceValues values, RatingInformationOutput ratings)
    {
      // Null ratings add no efficiency entries at all. Otherwise every rated field is copied as
      // is, including null or empty ones.
      if (ratings == null) { return; }

      values.Add(ReportDictionaryEnergyEfficiency.Text_AHRI, ratings.DisplayText);
      values.Add(ReportDictionaryEnergyEfficiency.ListingDataLogo, ratings.ListingDataLogo);
      values.Add(ReportDictionaryEnergyEfficiency.ListedFor, ratings.ListedFor);
      values.Add(ReportDictionaryEnergyEfficiency.ListingModelString, ratings.ListingModel);
      values.Add(ReportDictionaryEnergyEfficiency.ListingModelString2, ratings.ListingModel2);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI, ratings.RatedCoolingCapacity);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity2_UnitCoolingModeRatedAHRI, ratings.RatedCoolingCapacity2);
      values.Add(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI, ratings.RatedCoolingEER);
      values.Add(ReportDictionaryEnergyEfficiency.EER2_UnitCoolingModeRatedAHRI, ratings.RatedCoolingEER2);
      values.Add(ReportDictionaryEnergyEfficiency.SEER_UnitCoolingModeRatedAHRI, ratings.RatedCoolingSEER);
      values.Add(ReportDictionaryEnergyEfficiency.SEER2_UnitCoolingModeRatedAHRI, ratings.RatedCoolingSEER2);
      values.Add(ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI, ratings.RatedCoolingIEER);
      values.Add(ReportDictionaryEnergyEfficiency.HSPF_UnitHeatingModeAHRI, ratings.RatedHeatingHSPF);
      values.Add(ReportDictionaryEnergyEfficiency.HSPF2_UnitHeatingModeAHRI, ratings.RatedHeatingHSPF2);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeRatedAHRI, ratings.RatedHeatingHighTempCapacity);
      values.Add(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeRatedAHRI, ratings.RatedHeatingHighTempCOP);
      values.Add(ReportDictionaryEnergyEfficiency.COP2_UnitHeatingModeRatedAHRI, ratings.RatedHeatingHighTempCOP2);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeLowTempRatedAHRI, ratings.RatedHeatingLowTempCapacity);
      values.Add(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeLowTempRatedAHRI, ratings.RatedHeatingLowTempCOP);
      values.Add(ReportDictionaryEnergyEfficiency.IPLVIPAHRIConditions, ratings.ChillerIPLVIPAHRIConditions);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModePartLoadRatedAHRI, ratings.RatedCoolingPartLoadCapacity);
      values.Add(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModePartLoadRatedAHRI, ratings.RatedCoolingPartLoadEER);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModePartLoadRatedAHRI, ratings.RatedHeatingPartLoadCapacity);
      values.Add(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModePartLoadRatedAHRI, ratings.RatedHeatingPartLoadCOP);
      values.Add(ReportDictionaryEnergyEfficiency.DOASSupplyAirflow_SCFM, ratings.RatedDOASSupplyAirflow_SCFM);
      values.Add(ReportDictionaryEnergyEfficiency.COPDOASConditionE, ratings.RatedCOPDOASConditionE);
      values.Add(ReportDictionaryEnergyEfficiency.COPDOASConditionF, ratings.RatedCOPDOASConditionF);
      values.Add(ReportDictionaryEnergyEfficiency.EATR, ratings.RatedEATR);
      values.Add(ReportDictionaryEnergyEfficiency.ISCOP2, ratings.RatedISCOP2);
      values.Add(ReportDictionaryEnergyEfficiency.ISMRE2, ratings.RatedISMRE2);
      values.Add(ReportDictionaryEnergyEfficiency.ISMRE2_70, ratings.RatedISMRE2_70);
      values.Add(ReportDictionaryEnergyEfficiency.MRC, ratings.RatedMRC);
      values.Add(ReportDictionaryEnergyEfficiency.MRE, ratings.RatedMRE);
      values.Add(ReportDictionaryEnergyEfficiency.DOASHeatingCapacity, ratings.RatedDOASHeatingCapacity);


      // The operating MRC is added only when RatedMRC has visible text. The operating EER, COP,
      // power and capacity entries below are always added.
      if (!string.IsNullOrWhiteSpace(ratings.RatedMRC))
      {
        values.Add(ReportDictionaryEnergyEfficiency.MRC_UnitCoolingModeOperating, ratings.OperatingCoolingMRC);
      }
      values.Add(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating, ratings.OperatingCoolingEER);
      values.Add(ReportDictionaryEnergyEfficiency.Power_UnitCoolingModeOperating_kW, ratings.OperatingCoolingPower_kW);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeOperating_MBH, ratings.OperatingCoolingNetCapacity_MBH);

      values.Add(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeOperating, ratings.OperatingHeatingCOP);
      values.Add(ReportDictionaryEnergyEfficiency.Power_UnitHeatingModeOperating_kW, ratings.OperatingHeatingPower_kW);
      values.Add(ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeOperating_MBH, ratings.OperatingHeatingNetCapacity_MBH);

    }

    /// <summary>
    /// Outside air values come from the operating condition input, while return air values come
    /// from the computed cooling mode output. coolingMode.ReturnAir is dereferenced before any
    /// option check, so it must be non-null even for units without return air.
    /// </summary>
    private static void AddBasicInfo(PerformanceValues values, UnitPerformanceModeOutput coolingMode, OperatingCondition coolingOc, FeatureString fs, string unitTag)
    {
      AirStreamPointInput outsideAsp = coolingOc.OutsideAirStreamPoint;
      AirStreamOutput returnAsp = coolingMode.ReturnAir.AirStreamPoint;

      values.Add(ReportDictionaryGeneralInformation.FeatureString, fs.FullFeatureString);
      values.Add(ReportDictionaryGeneralInformation.UnitTag, unitTag);
      values.Add(ReportDictionaryJobInformation.Altitude, coolingOc.Altitude);
      // Outside dry and wet bulb are always written; outside airflow needs the outside air option.
      values.Add(ReportDictionaryUnitInformation.OutsideAirDryBulb, outsideAsp.DryBulb);
      values.Add(ReportDictionaryUnitInformation.OutsideAirWetBulb, outsideAsp.WetBulb);
      if (fs.UnitOptions.Has_OutsideAir) { values.Add(ReportDictionaryUnitInformation.OutsideAirAirFlow, outsideAsp.StandardVolumetricFlowRate); }

      // All four return air entries, including the return external static pressure, depend on the
      // return air option.
      if (fs.UnitOptions.Has_ReturnAir)
      {
        values.Add(ReportDictionaryUnitInformation.ReturnAirAirFlow, returnAsp.StandardVolumetricFlowRate);
        values.Add(ReportDictionaryUnitInformation.ReturnAirDryBulb, returnAsp.DryBulb);
        values.Add(ReportDictionaryUnitInformation.ReturnAirWetBulb, returnAsp.WetBulb);
        values.Add(ReportDictionaryUnitInformation.ReturnAirExternalStaticPressure_inwg, coolingOc.ESPReturn);
      }
    }

    /// <summary>
    /// Shared by both heater helpers, so each heating section carries its own outside and return
    /// air temperatures. Both OutsideAir and ReturnAir of the heating mode must be non-null.
    /// </summary>
    private static void AddHeatingOaRaTemperatureValues(PerformanceValues values, UnitPerformanceModeOutput heatingMode)
    {
      AirStreamOutput outsideAsp = heatingMode.OutsideAir.AirStreamPoint;
      AirStreamOutput returnAsp = heatingMode.ReturnAir.AirStreamPoint;

      values.Add(ReportDictionaryHeatingGeneral.OutsideAirDryBulb, outsideAsp.DryBulb);
      values.Add(ReportDictionaryHeatingGeneral.OutsideAirWetBulb, outsideAsp.WetBulb);
      values.Add(ReportDictionaryHeatingGeneral.ReturnAirDryBulb, returnAsp.DryBulb);
      values.Add(ReportDictionaryHeatingGeneral.ReturnAirWetBulb, returnAsp.WetBulb);
    }

    /// <summary>
    /// Builds external static pressure and cabinet pressure drop for one air path. Relative
    /// pressures are added as magnitudes, so their sign does not matter. Example: supply −0.8 and
    /// return −0.3 in. wg on the return path without an RA fan gives an ESP of 1.1.
    /// </summary>
    private static void AddSupplyFanPathValues(PerformanceValues values, UnitPerformanceModeOutput cooling, FeatureString fs, ModuleDamperMixingOutput moduleEcon, ModuleFanOutput supplyFanModule, bool useReturnAirPath)
    {
      double espCooling = Math.Abs(cooling.SupplyAir.AirStreamPoint.RelativePressure);
      // With no economizer module the cabinet drop starts at zero instead of its
      // PressureDropCabinet_inwg.
      double pressureDropCabinet = moduleEcon != null ? moduleEcon.PressureDropCabinet_inwg : 0;
      List<ModuleOpeningOutput> cabinetsCooling = new List<ModuleOpeningOutput>();
      // On the return path with an RA fan, neither openings nor return pressure are added, so ESP
      // is supply pressure alone and the cabinet drop is economizer plus fan.
      if (useReturnAirPath)
      {
        if (!fs.UnitOptions.Has_RAFan)
        {
          cabinetsCooling.AddRange(cooling.Modules.OfType<ModuleOpeningOutput>().Where(m => m.Type == ModuleTypeEnum.ReturnAirOpening || m.Type == ModuleTypeEnum.SupplyAirDischargeOpening));
          espCooling += Math.Abs(cooling.ReturnAir.AirStreamPoint.RelativePressure);
        }
      }
      else
      {
        // The outside air path always counts the outside air opening, the discharge opening and
        // the outside air relative pressure.
        cabinetsCooling.AddRange(cooling.Modules.OfType<ModuleOpeningOutput>().Where(m => m.Type == ModuleTypeEnum.OutsideAirOpening || m.Type == ModuleTypeEnum.SupplyAirDischargeOpening));
        espCooling += Math.Abs(cooling.OutsideAir.AirStreamPoint.RelativePressure);
      }

      // Openings whose CabinetDetails is null add nothing. Example: economizer 0.1 + return
      // opening 0.05 + discharge 0.07 + fan 0.2 = 0.42 in. wg.
      foreach(ModuleOpeningOutput module in cabinetsCooling)
      {
        if (module.CabinetDetails != null)
        {
          pressureDropCabinet += module.CabinetDetails.PressureDropCabinet_inwg;
        }
      }
      // supplyFanModule is dereferenced without a check and must be non-null; its fan drop is
      // counted as part of the cabinet drop.
      pressureDropCabinet += supplyFanModule.FanPressureDrop_inwg;

      // The same ESP value is written under both the unit information key and the static pressure
      // key.
      values.Add(ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure, espCooling);
      values.Add(ReportDictionaryStaticPressure.ExternalPressureDrop, espCooling);
      values.Add(ReportDictionaryStaticPressure.CabinetPressureDrop, pressureDropCabinet);
    }
    /// <summary>
    /// An instance method, because the airflow entries depend on the PrintScfm and PrintAcfm
    /// members. A null module adds nothing.
    /// </summary>
    private void AddChilledWaterCoilValues(PerformanceValues values, ModuleWaterCoilOutput moduleCw, bool hasBypassModule)
    {
      if (moduleCw == null) { return; }

      HeatExchangerAirToWaterOutput cw = moduleCw.CoilWater;
      AirStreamOutput enter = cw.AirStreamEnteringIndoorHeatExhanger;
      AirStreamOutput leave = cw.AirStreamLeavingIndoorHeatExhanger;
      FluidStreamOutput fluidE = cw.WaterEntering;
      FluidStreamOutput fluidL = cw.WaterLeaving;

      values.Add(ReportDictionaryStaticPressure.CoolingCoilPressureDrop, cw.PressureDropAirSide_inwg);

      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb, enter.DryBulb);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb, enter.WetBulb);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb, leave.DryBulb);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb, leave.WetBulb);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea, cw.FaceAreaCoil_ft2);
      // RowsCoil is cast to int, so any fractional part is dropped.
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, (int)cw.RowsCoil);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch, cw.FinsPerInchCoil);
      values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide, cw.VelocityAirSide_fpm);

      // Coil airflow is reported only when a bypass module exists. Standard and actual flow are
      // each gated by their own flag, so both, one or neither may be added.
      if (hasBypassModule) {
        if (PrintScfm) { values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, enter.StandardVolumetricFlowRate); }
        if (PrintAcfm) { values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate_acfm, enter.ActualVolumetricFlowRate); }
      }

      // Btu/h values are scaled by 0.001 to MBH, for example 120000 btu/h becomes 120.
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilTotalCapacity, cw.CapacityTotalIndoorCoil_btuHOUR * 0.001);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilSensibleCapacity, cw.CapacitySensibleIndoorCoil_btuHOUR * 0.001);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilLatentCapacity, cw.CapacityLatentIndoorCoil_btuHOUR * 0.001);

      // Only the flow rate is multiplied by CoilQuantity, for example 15 gpm with 2 coils reports
      // 30 gpm; pressure drop, temperatures and velocity are written unscaled.
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFlowRate, fluidE.VolumetricFlow_gpm * cw.CoilQuantity);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropTotal, cw.PressureDropWaterSide_ft);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilEnteringTemperature, fluidE.Temperature_F);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilLeavingTemperature, fluidL.Temperature_F);
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity, cw.VelocityWaterSide_ftSEC);
      // Concentration is read from the entering stream only.
      values.Add(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration, fluidE.VolumetricConcentration);
      values.Add(ReportDictionaryChilledWaterCoil.MaxOperatingPressureGauge, cw.MaxOperatingPressure_psig);
    }
  }
}
