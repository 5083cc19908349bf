using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Unit.Services.Models.Components;
using Fan = QUANOTO.Ecat.Domain.Objects.Fan;
using Motor = QUANOTO.Ecat.Domain.Objects.Motor;
using WaterTemperatureManagement = QUANOTO.Ecat.Domain.Objects.WaterTemperatureManagement;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Unit.Services.Services
{
    public static class PlatformMapping
    {
        #region Coil Directional Map
        public static FluidStreamPointInput ToFluidStreamPointInput(this WaterTemperatureManagement fluidStreamPointInput)
        {
            // Any stream not flagged as glycol is treated as chilled water, and the glycol percent
            // is passed through either way.
            FluidType type = fluidStreamPointInput.IsGlycol ? FluidType.GlycolBrine : FluidType.ChilledWater;
            return new FluidStreamPointInput(fluidStreamPointInput.Gpm, fluidStreamPointInput.FluidTemp, fluidStreamPointInput.GlycolPercent, type);
        }
        #endregion

        #region Heat Wheel Performance
        public static IEnumerable<PerformanceData> ToHeatWheelPerformanceDatas(this EngineResult result)
        {
            // Values are read as display strings with their unit labels attached. The flag is set
            // on the result's ReportDictionary and stays set after this method returns. Rows whose
            // Value is empty act as section headings for the Summer and Winter blocks that follow
            // them.
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>
            {
                // Summer
                new PerformanceData { Name = "Summer", Value = "" },
                new PerformanceData { Name = "Airflow", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.OutdoorAirCFM) },
                new PerformanceData { Name = "Supply Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerEDB) },
                new PerformanceData { Name = "Supply Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerEWB) },
                new PerformanceData { Name = "Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.OutdoorBypassPercent)},
                new PerformanceData { Name = "Exhaust Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.ExhaustBypassPercent) },
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerDeltaHeat) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerDeltaSensibleHeat) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerDeltaLatentHeat) },
                new PerformanceData { Name = "ERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerEnthalpyEffectiveness) },
                new PerformanceData { Name = "SERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.SummerSensibleEffectiveness)},

                // Winter
                new PerformanceData { Name = "Winter", Value = "" },
                new PerformanceData { Name = "Airflow", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.ExhaustCFM) },
                new PerformanceData { Name = "Supply Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterEDB) },
                new PerformanceData { Name = "Supply Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterEWB) },
                new PerformanceData { Name = "Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterBypassPercent) },
                new PerformanceData { Name = "Exhaust Bypass", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterExhaustBypassPercent)},
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterDeltaHeat) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterDeltaSensibleHeat) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterDeltaLatentHeat) },
                new PerformanceData { Name = "ERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterEnthalpyEffectiveness) },
                new PerformanceData { Name = "SERR", Value = result.ReportDictionary.GetValue(ReportDictionaryEnergyRecovery.WinterSensibleEffectiveness) },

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
            // Unit labels are switched on so every row's Value reads as text with its unit. Air PD
            // comes from the static-pressure dictionary rather than the heating-section
            // dictionary.
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>
                {
                    new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.Capacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirDb) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirWb) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirDb) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirWb) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.AirPD) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingFluid) },
                    
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.FluidVelocity) },
                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilVelocity) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilFaceAreaAluminumFinned) }
                };
        }
        #endregion
        #region Steam Heat

        /// <summary>
        /// Byline -  SteamHeat Performance Data
        /// </summary>
        public static IEnumerable<PerformanceData> ToSteamHeatPerformanceData(this EngineResult result)
        {
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>
            {
                new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.Capacity) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirDb) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirWb) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirDb) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirWb) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.AirPDWithOutLeavingDamper) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.CoilVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.SteamCoilFaceArea) },
                new PerformanceData { Name = "Condensate", Value = result.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.Condensate) }
            };
        }
        #endregion

        #region HotWaterPreHeat

        public static IEnumerable<PerformanceData> ToHotWaterPreheatPerformanceDatas(this EngineResult result)
        {
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>()
                {
                     new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.PreheatHeatOperatingMode) },
                    new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.Capacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringAirDb) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringAirWb) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingAirDb) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingAirWb) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.AirPDWithOutLeavingDamper) },

                    new PerformanceData { Name = "Entering Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringFluid) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingFluid) },
                    
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.FluidVelocity) },
                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.CoilVelocity) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionHotWater.CoilFaceAreaAluminumFinned) }
                };
        }

        #endregion

        #region SteamPreHeat

        public static IEnumerable<PerformanceData> ToSteamHeatPreheatPerformanceData(this EngineResult result)
        {
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>
            {
                new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.PreheatHeatOperatingMode) },
                new PerformanceData { Name = "Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.Capacity) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.EnteringAirDb) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.EnteringAirWb) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.LeavingAirDb) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.LeavingAirWb) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.AirPDWithOutLeavingDamper) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.CoilVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryPreHeatSectionSteam.SteamCoilFaceArea) },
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
            result.ReportDictionary.IncludeUnitLabels = true;
            return new List<PerformanceData>()
                {
                    new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.TotalCapacity) },
                    new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.SensibleCapacity) },
                    new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.LatentCapacity) },
                    new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.EnteringAirDbStandardEnteringWaterAndOperatingAir) },
                    new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.EnteringAirWbStandardEnteringWaterAndOperatingAir) },
                    new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirDbStandardEnteringWaterAndOperatingAir) },
                    new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.LeavingAirWbStandardEnteringWaterAndOperatingAir) },
                    new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.CoolingAirPD) },

                    new PerformanceData { Name = "Entering Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.EnteringFluid) },
                    new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.LeavingFluid) },
                    new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.FluidPressureDrop) },
                    new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryChilledWaterCoil.FluidVelocity) },

                    new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoilVelocityMechanicalCooling) },
                    new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoilFaceAreaAluminumFinned) },
                };
        }

        public static IEnumerable<PerformanceData> ToWatersideEconomizerPerformanceData(this EngineResult result)
        {
            result.ReportDictionary.IncludeUnitLabels = true;
            var performanceDatas = new List<PerformanceData>()
            {
                new PerformanceData { Name = "Operating Mode", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.OperatingMode) },
                new PerformanceData { Name = "Total Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.TotalCapacity) },
                new PerformanceData { Name = "Sensible Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.SensibleCapacity) },
                new PerformanceData { Name = "Latent Capacity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LatentCapacity) },
                new PerformanceData { Name = "Entering Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.EnteringAirDb) },
                new PerformanceData { Name = "Entering Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.EnteringAirWb) },
                new PerformanceData { Name = "Leaving Air DB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingAirDb) },
                new PerformanceData { Name = "Leaving Air WB", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingAirWb) },
                new PerformanceData { Name = "Air PD", Value = result.ReportDictionary.GetValue(ReportDictionaryStaticPressure.EconomizerAirPD) },

                new PerformanceData { Name = "Leaving Fluid", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.LeavingFluid) },
                new PerformanceData { Name = "Fluid PD", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.FluidPressureDrop) },
                new PerformanceData { Name = "Fluid Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.FluidVelocity) },
                new PerformanceData { Name = "Coil Velocity", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CoilVelocity) },
                new PerformanceData { Name = "Coil Face Area", Value = result.ReportDictionary.GetValue(ReportDictionaryWatersideEconomizer.CoilFaceAreaAluminumFinned) }
            };

            // The label flag is switched off again only in this method. The other builders leave
            // IncludeUnitLabels true on the shared ReportDictionary for any later callers.
            result.ReportDictionary.IncludeUnitLabels = false;
            return performanceDatas;
        }

        #endregion

        #region Fan

        /// <summary>
        /// Maps a selected fan assembly to a catalogue Fan. Prices, CFM limits and the damper and
        /// VFD flags are fixed defaults that this method does not fill from the selection. Charts
        /// are built twice, once at standard (sea-level) air and once at operating air, and both
        /// use single-fan curves.
        /// </summary>
        public static Fan ToFan(this IFanAssemblyForSelection fanAssembly)
        {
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
        /// Rebuilds Output from the catalogue Fan and the chosen motor. motorIndex must be a valid
        /// index into assembly.MotorList, or the list indexer throws. Model, Qty, Width,
        /// BlockedDuctStaticPressure, BandSize and FanStyle are read from ecatFan, so ToFan (or
        /// whatever sets them) has to run before this method.
        /// </summary>
        public static void UpdateFanOutput(this Fan ecatFan, IFanAssemblyForSelection assembly, int motorIndex)
        {
            ecatFan.Output = new FanOutputData
            {
                FanID = ecatFan.Model,
                FanQty = ecatFan.Qty,
                VFDQty = ecatFan.VfdQty,
                NewWidth = ecatFan.Width,
                FanDia = assembly.Fan.WheelDiameter,
                NewWidthPct = ((assembly.Fan.WheelWidth - assembly.Fan.BandSizeSelected) / assembly.Fan.WheelWidth),
                IsFullWidthFan = assembly.Fan.IsFullWidthFan,
                NewRPM = assembly.Fan.OperatingPointActual.RPM.Value,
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
        /// Copies an engine motor into the catalogue Motor constructor, which takes its arguments
        /// by position. The literal false and 0 arguments fill slots this mapping does not supply.
        /// Available HP is rounded to one place, and the other values pass through unchanged.
        /// </summary>
        public static Motor ToMotor(this IMotor iMotor)
        {
            var rpmOperating = iMotor.RPM_operating;
            var rpmNominal = iMotor.RPM_nominal;
            var motorSizeFeatureCode = iMotor.MotorSizeFeatureCode;
            var motorSizeFeatureValue = iMotor.MotorSizeFeatureValue;
            var motorTypeFeatureCode = iMotor.MotorTypeFeatureCode;
            var motorTypeFeatureValue = iMotor.MotorTypeFeatureValue;
            var motorEffType = iMotor.MotorEffType.ToString();
            var hpNominal = iMotor.HP_nominal;
            var hpAvailable = Math.Round(iMotor.HP_available, 1);
            var efficiencyNominal = iMotor.Efficiency_nominal;
            var frameSize = iMotor.FrameSize;
            var amperage = iMotor.Amperage;

            // The arguments are positional, so reordering them silently swaps the values.
            // Operating RPM goes near the front and nominal RPM goes last.
            return new Motor(iMotor.MotorID, rpmOperating, false, false, motorEffType, false, hpNominal, hpAvailable,
                    efficiencyNominal, frameSize, 0, amperage, 0, motorSizeFeatureCode, motorSizeFeatureValue,
                    motorTypeFeatureCode, motorTypeFeatureValue, rpmNominal);
        }

        #endregion

        /// <summary>
        /// Carries only airflow, static pressure and brake horsepower onto a chart point.
        /// </summary>
        private static FanDataPoint ToFanDataPoint(this IFanPoint point)
        {
            return new FanDataPoint
            {
                BHP = point.BrakeHorsepower,
                CFM = point.Airflow,
                SP = point.StaticPressure
            };
        }

        /// <summary>
        /// Returns nine values: octaves 1 to 8, then the A-weighted level, in that order.
        /// Convert.ToInt32 rounds half to even, so 72.5 becomes 72 and 73.5 becomes 74.
        /// </summary>
        private static int[] ToFanSoundInformationArray(this ISoundPoint point)
        {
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
