/*
 * Converts results from the selection engine into the unit-service models used for display and
 * output. The EngineResult methods each switch the result's ReportDictionary to labelled output.
 * Each then reads a fixed set of keys into an eagerly built list of name/value rows, and the order
 * of the rows is the display order. The fan mappers first copy an IFanAssemblyForSelection into a
 * Fan, along with its motors, curve points and sound arrays. UpdateFanOutput then reads some of
 * those copied Fan fields back, together with the chosen motor, to build the fan's Output record.
 * The result for ToFluidStreamPointInput depends only on its argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Unit.Services.Models.Components;
using Fan = QUANOTO.Ecat.Domain.Objects.Fan;
using Motor = QUANOTO.Ecat.Domain.Objects.Motor;
using WaterTemperatureManagement = QUANOTO.Ecat.Domain.Objects.WaterTemperatureManagement;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Unit.Services.Services
{
    /// <summary>
    /// Every member is an extension method, so callers write
    /// result.ToChilledWaterPerformanceDatas() or assembly.ToFan() on the engine and selection
    /// objects.
    /// </summary>
    public static class PlatformMapping
    {
        #region Coil Directional Map
        public static FluidStreamPointInput ToFluidStreamPointInput(this WaterTemperatureManagement fluidStreamPointInput)
        {
            // The boolean only picks between two fluid types. No other glycol kind can come out of
            // this mapping.
            FluidType type = fluidStreamPointInput.IsGlycol ? FluidType.EthyleneGlycol_Water : FluidType.Water;
            // GlycolPercent is passed on even when IsGlycol is false, so the consumer receives it
            // alongside the plain Water type. Arguments are positional: flow, then temperature,
            // then percent, then type.
            return new FluidStreamPointInput(fluidStreamPointInput.Gpm, fluidStreamPointInput.FluidTemp, fluidStreamPointInput.GlycolPercent, type);
        }
        #endregion

        #region Heat Wheel Performance
        /// <summary>
        /// Builds the energy-recovery table as two blocks, each started by a header row whose Value
        /// is an empty string. The summer block reads the cooling-capacity keys and the winter
        /// block reads the heating-capacity keys.
        /// </summary>
        public static IEnumerable<PerformanceData> ToHeatWheelPerformanceDatas(this EngineResult result)
        {
            // The flag is set on the shared ReportDictionary before any GetValue call, so every
            // value below comes back with its unit label. This method does not reset the flag, so
            // it is still true after the call returns.
            result.ReportDictionary.IncludeUnitLabels = true;
            // Row names repeat between the Summer and Winter blocks, so a consumer can only tell
            // the two "Airflow" rows apart by their position after the header row, not by Name.
            return new List<PerformanceData>
            {
                // Summer
                new PerformanceData { Name = "Summer", Value = "" },
                new PerformanceData { Name = "Airflow", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerOutsideAirFlow) },
                new PerformanceData { Name = "Supply Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerSupplyAirDB) },
                new PerformanceData { Name = "Supply Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerSupplyAirWB) },
                new PerformanceData { Name = "Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow)},
                new PerformanceData { Name = "Exhaust Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow) },
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerCoolingCapacityTotal_MBH) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerCoolingCapacitySensible_MBH) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerCoolingCapacityLatent_MBH) },
                new PerformanceData { Name = "ERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerEnthalpyRecoveryRatio) },
                new PerformanceData { Name = "SERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerSensibleEnergyRecoveryRatio)},

                // Winter
                new PerformanceData { Name = "Winter", Value = "" },
                new PerformanceData { Name = "Airflow", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterExhaustAirFlow) },
                new PerformanceData { Name = "Supply Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterSupplyAirDB) },
                new PerformanceData { Name = "Supply Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterSupplyAirWB) },
                new PerformanceData { Name = "Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow) },
                new PerformanceData { Name = "Exhaust Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow)},
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterHeatingCapacityTotal_MBH) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterHeatingCapacitySensible_MBH) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterHeatingCapacityLatent_MBH) },
                new PerformanceData { Name = "ERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterEnthalpyRecoveryRatio) },
                new PerformanceData { Name = "SERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterSensibleEnergyRecoveryRatio) },

            };
        }
        #endregion

        #region HotWater

        /// <summary>
        /// Byline - Performance Data HotWater
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<PerformanceData> ToHotWaterPerformanceDatas(this EngineResult result)
        {
            // Set first so every GetValue in the list initializer returns a labelled string. The
            // flag stays true after return.
            result.ReportDictionary.IncludeUnitLabels = true;
            // "Air PD" is read from the static-pressure dictionary (heater pressure drop), not
            // from the hot-water section keys like the other rows. The same static-pressure key is
            // also used for steam heat.
            return new List<PerformanceData>
                {
                    new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.Capacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirDB) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirWB) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirDB) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirWB) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingFluid) },
                    
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_ft) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity) },
                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FaceVelocity) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FaceArea) }
                };
        }
        #endregion
        #region Steam Heat

        /// <summary>
        /// Byline -  SteamHeat Performance Data
        /// </summary>
        public static IEnumerable<PerformanceData> ToSteamHeatPerformanceData(this EngineResult result)
        {
            // Same labelled-output setting as the hot-water mapper. It is left on after return.
            result.ReportDictionary.IncludeUnitLabels = true;
            // Unlike hot water, steam rows have no fluid temperature, fluid pressure drop or fluid
            // velocity. Instead they end with a Condensate row.
            return new List<PerformanceData>
            {
                new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.Capacity) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirDB) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirWB) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirDB) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirWB) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.FaceVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.FaceArea) },
                new PerformanceData { Name = "Condensate", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.Condensate) }
            };
        }
        #endregion

        #region HotWaterPreHeat

        /// <summary>
        /// Preheat variant of the hot-water table. It starts with an Operating Mode row and adds an
        /// Entering Fluid row. Its Air PD row comes from the preheat pressure-drop key rather than
        /// the heater one.
        /// </summary>
        public static IEnumerable<PerformanceData> ToHotWaterPreheatPerformanceDatas(this EngineResult result)
        {
            // Labels are turned on before the reads and are not turned off afterwards.
            result.ReportDictionary.IncludeUnitLabels = true;
            // The list is built eagerly, so all GetValue calls happen while the flag is true,
            // before the method returns.
            return new List<PerformanceData>()
                {
                     new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.OperatingMode) },
                    new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.TotalCapacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringAirDB) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringAirWB) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingAirDB) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingAirWB) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.PreheatPressureDrop) },

                    new PerformanceData { Name = "Entering Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringFluid) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingFluid) },
                    
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC) },
                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FaceVelocity) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FaceArea) }
                };
        }

        #endregion

        #region SteamPreHeat

        /// <summary>
        /// Steam counterpart of the hot-water preheat table. It has the same leading Operating Mode
        /// row and the same preheat Air PD key, and ends with Condensate.
        /// </summary>
        public static IEnumerable<PerformanceData> ToSteamHeatPreheatPerformanceData(this EngineResult result)
        {
            // Switches the shared dictionary to labelled values and leaves it that way.
            result.ReportDictionary.IncludeUnitLabels = true;
            // Row order here is the display order: mode, capacity, air temperatures, air pressure
            // drop, coil geometry, then condensate.
            return new List<PerformanceData>
            {
                new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.OperatingMode) },
                new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.TotalCapacity) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.EnteringAirDB) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.EnteringAirWB) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.LeavingAirDB) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.LeavingAirWB) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.PreheatPressureDrop) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.FaceVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.FaceArea) },
                new PerformanceData { Name = "Condensate", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.Condensate) }
            };
        }

        #endregion

        #region ChilledWater

        /// <summary>
        /// Byline - ChilledWater Performance Data
        /// </summary>
        public static IEnumerable<PerformanceData> ToChilledWaterPerformanceDatas(this EngineResult result)
        {
            // Same labelled-output setting as the other section mappers, also left on after
            // return.
            result.ReportDictionary.IncludeUnitLabels = true;
            // Values come from three dictionaries: capacities and fluid data from the
            // chilled-water coil keys, air temperatures and coil geometry from the cooling-section
            // keys, and Air PD from the static-pressure keys.
            return new List<PerformanceData>()
                {
                    new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilTotalCapacity) },
                    new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilSensibleCapacity) },
                    new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilLatentCapacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.CoolingCoilPressureDrop) },

                    new PerformanceData { Name = "Entering Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilEnteringTemperature) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilLeavingTemperature) },
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropTotal) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity) },

                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea) },
                };
        }

        /// <summary>
        /// Economizer table. It has the same row layout as chilled water but starts with an
        /// Operating Mode row, and every value except Air PD comes from the waterside-economizer
        /// keys.
        /// </summary>
        public static IEnumerable<PerformanceData> ToWatersideEconomizerPerformanceData(this EngineResult result)
        {
            // Labels are enabled only for the reads below. The flag is reset after the list is
            // built.
            result.ReportDictionary.IncludeUnitLabels = true;
            // The list is held in a variable instead of returned directly so that the flag can be
            // reset before returning.
            var performanceDatas = new List<PerformanceData>()
            {
                new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.OperatingMode) },
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CapacityTotal) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CapacitySensible) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CapacityLatent) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.EnteringAirDryBulb) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.EnteringAirWetBulb) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingAirDryBulb) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingAirWetBulb) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.WatersideEconomizerPressureDrop) },

                new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingFluid) },
                new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.FluidPressureDrop) },
                new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.FluidVelocity) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CoilAirVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CoilFaceArea) }
            };

            // This is the only mapper here that turns labels back off. The rows above have already
            // been read as labelled strings, so the reset affects only later reads of this
            // dictionary.
            result.ReportDictionary.IncludeUnitLabels = false;
            // The list is returned after the reset, so its values keep their labels.
            return performanceDatas;
        }

        #endregion

        #region Fan

        /// <summary>
        /// Flattens the selected fan assembly into a Fan. It copies identity, geometry, curves and
        /// sound data, and converts every motor in MotorList. CfmMax, CfmMin, Price, HasDamper,
        /// FieldInstaledVFDs and FullFS are always set to fixed defaults here, whatever the
        /// assembly holds.
        /// </summary>
        public static Fan ToFan(this IFanAssemblyForSelection fanAssembly)
        {
            // MotorList must hold at least one motor, because First() throws on an empty sequence.
            // WidthPercent is 100 minus the band share of the wheel width, truncated to int: a
            // band of 2.5 on a width of 10 gives 100 - 25 = 75. Efficiency is rounded to three
            // places and then scaled, so 0.6547 becomes 0.655 and then about 65.5. Rpm treats a
            // missing RPM as 0. BHP is rounded to 1 place; Newsp and SpSeaLevel are rounded to 2
            // places, while Sp keeps the unrounded single-fan static pressure. Curve points,
            // operating points and the stall line all go through ToFanDataPoint.
            return new Fan
            {
                Id = fanAssembly.FanAssemblyID,
                Type = fanAssembly.FanScope.To<FanType>(),
                FanFeatureCode1 = fanAssembly.Fan.FanFeatureCode1,
                FanFeatureValue1 = fanAssembly.Fan.FanFeatureValue1,
                IsFullWidthFan = fanAssembly.Fan.IsFullWidthFan,
                CfmMax = 0,
                CfmMin = 0,
                HasDamper = false,
                Description = fanAssembly.Fan.Name,
                FanAssemblyId = fanAssembly.FanAssemblyID,
                FieldInstaledVFDs = false,
                FullFS = null,
                Model = fanAssembly.Fan.Description,
                MinimumMotorHP = fanAssembly.MotorList.First().HP_nominal.ToString(),
                MinVavSp = fanAssembly.Fan.MinimumVavBoxStaticPressure,
                Qty = fanAssembly.Fan.Quantity,
                Width = fanAssembly.Fan.WheelWidth,
                WidthPercent = (int)(100d - (fanAssembly.Fan.BandSizeSelected / fanAssembly.Fan.WheelWidth) * 100d),
                SoundInformation = fanAssembly.Fan.SoundInlet.ToFanSoundInformationArray(),
                SoundOutletInformation = fanAssembly.Fan.SoundOutlet.ToFanSoundInformationArray(),
                Motors = fanAssembly.MotorList.Select(x => x.ToMotor()).ToList(),
                Price = 0,
                WR2C1 = fanAssembly.Fan.WR2,
                InletArea = fanAssembly.Fan.InletArea_ft2,
                OutleArea = fanAssembly.Fan.OutletArea_ft2,
                BandSize = fanAssembly.Fan.BandSizeSelected,
                SiteElevation = fanAssembly.SiteElevation_ft,
                FanChartOperatingPointAtSeaLevel = fanAssembly.Fan.OperatingPointStandardAirSingleFan.ToFanDataPoint(),
                FanChartDataPointsAtSeaLevel = fanAssembly.Fan.PerformanceDataAtStandardAirSingleFan.DataPoints.Select(x => x.ToFanDataPoint()).ToList(),
                BhpSeaLevel = Math.Round(fanAssembly.Fan.OperatingPointStandardAirSingleFan.BrakeHorsepower, 1),
                SpSeaLevel = Math.Round(fanAssembly.Fan.OperatingPointStandardAirSingleFan.StaticPressure, 2),
                FanChartOperatingPoint = fanAssembly.Fan.OperatingPointActualSingleFan.ToFanDataPoint(),
                FanChartDataPoints = fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.DataPoints.Select(x => x.ToFanDataPoint()).ToList(),
                Bhp = Math.Round(fanAssembly.Fan.OperatingPointActualSingleFan.BrakeHorsepower, 1),
                BlockedDuctStaticPressure = Math.Round(fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.BlockedDuctStaticPressure, 1),
                Cfm = fanAssembly.Fan.OperatingPointActual.Airflow,
                Efficiency = Math.Round(fanAssembly.Fan.OperatingPointActual.Efficiency, 3) * 100,
                MinCFMPoint_CFM = fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.MinimumAirFlowBeforeStall.Airflow,
                MinCFMPoint_SP = fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.MinimumAirFlowBeforeStall.StaticPressure,
                Newsp = Math.Round(fanAssembly.Fan.OperatingPointActualSingleFan.StaticPressure, 2),
                Rpm = ((int)Math.Round(fanAssembly.Fan.OperatingPointActual.RPM.GetValueOrDefault())),
                Sp = fanAssembly.Fan.OperatingPointActualSingleFan.StaticPressure,
                StallLine = fanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.StallLine.Select(f => f.ToFanDataPoint()).ToList()
            };
        }

        /// <summary>
        /// Fills ecatFan.Output for one chosen motor. motorIndex must be a valid index into
        /// assembly.MotorList, because every Mtr field reads that entry. FanID, FanQty, VFDQty,
        /// NewWidth, BlockedDuctStaticPressure, BandSize and FanStyle are taken from ecatFan
        /// itself, so ToFan (or another step that sets these fields) has to run first. Otherwise
        /// these come out as whatever ecatFan held before.
        /// </summary>
        public static void UpdateFanOutput(this Fan ecatFan, IFanAssemblyForSelection assembly, int motorIndex)
        {
            // NewWidthPct is a fraction, not a percentage, unlike WidthPercent in ToFan: width 10
            // and band 2.5 give (10 - 2.5) / 10 = 0.75. NewFanEff is efficiency times 100 with no
            // rounding. MtrVolt is built from the motor's voltage, phase and frequency, so 460, 3
            // and 60 give "460V/3Ø/60Hz". LWCI and LWCO use collection-initializer syntax without
            // new, which calls Add on the collections FanOutputData already holds. Each gets nine
            // floats: octaves 1 to 8 followed by the A-weighted level.
            ecatFan.Output = new FanOutputData
            {
                FanID = ecatFan.Model,
                FanQty = ecatFan.Qty,
                VFDQty = ecatFan.VfdQty,
                NewWidth = ecatFan.Width,
                FanDia = assembly.Fan.WheelDiameter,
                NewWidthPct = ((assembly.Fan.WheelWidth - assembly.Fan.BandSizeSelected) / assembly.Fan.WheelWidth),
                IsFullWidthFan = assembly.Fan.IsFullWidthFan,
                NewRPM = assembly.Fan.OperatingPointActual.RPM.GetValueOrDefault(),
                NewBHP = assembly.Fan.OperatingPointActualSingleFan.BrakeHorsepower,
                NewFanEff = (assembly.Fan.OperatingPointActualSingleFan.Efficiency * 100),
                MtrRPM = (int)assembly.MotorList[motorIndex].RPM_nominal,
                MtrVolt = assembly.MotorList[motorIndex].Voltage + "V/" + assembly.MotorList[motorIndex].Phase + "Ø/" + assembly.MotorList[motorIndex].Frequency_nominal + "Hz",
                MtrBypass = "No",
                MtrHP = (assembly.MotorList[motorIndex].HP_nominal),
                nMtrEff = assembly.MotorList[motorIndex].Efficiency_nominal,
                MtrFrame = assembly.MotorList[motorIndex].FrameSize,
                MtrWR2 = "0",
                MtrFLA = assembly.MotorList[motorIndex].Amperage.ToString(),
                CFM = (int)assembly.Fan.OperatingPointActual.Airflow,
                TSP = assembly.Fan.OperatingPointStandardAir.StaticPressure,
                TotalSP = assembly.Fan.OperatingPointActual.StaticPressure,
                FIVFD = false,
                FullWidth = assembly.Fan.WheelWidth,
                AvHP = assembly.MotorList[motorIndex].HP_available,
                LWCI = { (float)assembly.Fan.SoundInlet.Octave1, (float)assembly.Fan.SoundInlet.Octave2, (float)assembly.Fan.SoundInlet.Octave3, (float)assembly.Fan.SoundInlet.Octave4, (float)assembly.Fan.SoundInlet.Octave5, (float)assembly.Fan.SoundInlet.Octave6, (float)assembly.Fan.SoundInlet.Octave7, (float)assembly.Fan.SoundInlet.Octave8, (float)assembly.Fan.SoundInlet.AWeight },
                LWCO = { (float)assembly.Fan.SoundOutlet.Octave1, (float)assembly.Fan.SoundOutlet.Octave2, (float)assembly.Fan.SoundOutlet.Octave3, (float)assembly.Fan.SoundOutlet.Octave4, (float)assembly.Fan.SoundOutlet.Octave5, (float)assembly.Fan.SoundOutlet.Octave6, (float)assembly.Fan.SoundOutlet.Octave7, (float)assembly.Fan.SoundOutlet.Octave8, (float)assembly.Fan.SoundOutlet.AWeight },
                RPMMAX = (int)assembly.Fan.RPMMax,
                WR2C1 = assembly.Fan.WR2,
                RPMTest = assembly.Fan.SourceDataFanSingleFan.RPM.To<int>(),
                InletArea = assembly.Fan.InletArea_ft2,
                OutletArea = assembly.Fan.OutletArea_ft2,
                BlockedDuctStaticPressure = ecatFan.BlockedDuctStaticPressure,
                BandSize = ecatFan.BandSize,
                FanStyle = ecatFan.FanStyle,
            };
        }

        #endregion

        #region Motor

        /// <summary>
        /// Builds the unit-service Motor from an IMotor. The values are first read into locals and
        /// then handed to a positional constructor.
        /// </summary>
        public static Motor ToMotor(this IMotor iMotor)
        {
            // The operating RPM goes in second position and the nominal RPM goes last. Both are
            // passed positionally, so swapping them would still compile.
            var rpmOperating = iMotor.RPM_operating;
            var rpmNominal = iMotor.RPM_nominal;
            var motorSizeFeatureCode = iMotor.MotorSizeFeatureCode;
            var motorSizeFeatureValue = iMotor.MotorSizeFeatureValue;
            var motorTypeFeatureCode = iMotor.MotorTypeFeatureCode;
            var motorTypeFeatureValue = iMotor.MotorTypeFeatureValue;
            // The efficiency type enum is passed as its name string.
            var motorEffType = iMotor.MotorEffType.ToString();
            var hpNominal = iMotor.HP_nominal;
            // Available horsepower is rounded to one decimal, for example 7.46 becomes 7.5, while
            // nominal HP and efficiency are passed unrounded.
            var hpAvailable = Math.Round(iMotor.HP_available, 1);
            var efficiencyNominal = iMotor.Efficiency_nominal;
            var frameSize = iMotor.FrameSize;
            var amperage = iMotor.Amperage;

            // The literal false and 0 arguments fill constructor slots that this mapping always
            // sets to fixed values. Every argument is positional, so this list has to match the
            // Motor constructor's parameter order exactly.
            return new Motor(iMotor.MotorID, rpmOperating, false, false, motorEffType, false, hpNominal, hpAvailable,
                    efficiencyNominal, frameSize, 0, amperage, 0, motorSizeFeatureCode, motorSizeFeatureValue,
                    motorTypeFeatureCode, motorTypeFeatureValue, rpmNominal);
        }

        #endregion

        /// <summary>
        /// Copies one curve or operating point into the chart model, keeping only airflow, static
        /// pressure and brake horsepower. ToFan uses it for operating points, curve data and the
        /// stall line.
        /// </summary>
        private static FanDataPoint ToFanDataPoint(this IFanPoint point)
        {
            // Values are copied without rounding, unlike the rounded Bhp and Sp fields that ToFan
            // sets beside these points.
            return new FanDataPoint
            {
                BHP = point.BrakeHorsepower,
                CFM = point.Airflow,
                SP = point.StaticPressure
            };
        }

        /// <summary>
        /// Turns a sound point into a nine-element int array in the fixed order octave 1 to 8, then
        /// A-weight. Consumers index into it by position.
        /// </summary>
        private static int[] ToFanSoundInformationArray(this ISoundPoint point)
        {
            // If the octave values are double or decimal, Convert.ToInt32 rounds to the nearest
            // integer and sends halves to the even neighbour (72.5 becomes 72, 73.5 becomes 74).
            // The float copies in UpdateFanOutput keep the fractions.
            return new int[] {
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
    }
}
