/*
 * These private helpers copy heating and capacity results from a unit's calculated performance
 * outputs into a PerformanceValues collection, each value filed under a report dictionary key.
 * Each helper covers one source: a hot water, steam, electric or direct-fired gas preheat; a hot
 * water or steam heating coil; or the cooling capacity summary. The coil helpers return without
 * adding anything when their module is null, while the electric and direct-fired helpers use their
 * module at once, so callers must pass a non-null one. Capacities in btu/hr are multiplied by
 * 0.001 to give MBH, and steam pressures in psia have 14.7 subtracted to give gauge psi.
 */
using System;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Fills the hot water preheat section from a water coil module, and reads the return air
        /// point from the heating mode. The heating mode is dereferenced without a check, so it
        /// must be non-null whenever the module is non-null.
        /// </summary>
        private static void AddHotWaterCoilPreHeatValues(PerformanceValues values, ModuleWaterCoilOutput module, UnitPerformanceModeOutput heating)
        {
            // A null module means the unit has no such preheat, so no keys at all are added, not
            // even the static pressure entry below.
            if (module == null)
                return;

            HeatExchangerAirToWaterOutput coil = module.CoilWater;
            // The air-side pressure drop goes under the static pressure dictionary rather than the
            // preheat section, so the unit's pressure summary picks up the preheat contribution.
            values.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, coil.PressureDropAirSide_inwg);
            values.Add(ReportDictionaryPreHeatSectionHotWater.PreheatDescription, "Hot Water Preheat");
            // Converts btu/hr to MBH, for example 250,000 btu/hr times 0.001 gives 250 MBH.
            values.Add(ReportDictionaryPreHeatSectionHotWater.CapacityOutput_MBH, (coil.CapacityTotalIndoorCoil_btuHOUR * 0.001));
            // Return air is taken from the heating mode's return air stream, not from the coil, so
            // it can differ from the coil entering conditions written next.
            values.Add(ReportDictionaryPreHeatSectionHotWater.ReturnAirDryBulb_F, heating.ReturnAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.ReturnAirWetBulb_F, heating.ReturnAir.AirStreamPoint.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringAirDryBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringAirWetBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingAirDryBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingAirWetBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringFluidTemp_F, coil.WaterEntering.Temperature_F);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingFluidTemp_F, coil.WaterLeaving.Temperature_F);
            // The entering flow is multiplied by CoilQuantity to give the total for all coils, for
            // example 20 gpm times 2 coils gives 40 gpm, while the other coil values are written
            // as the coil reports them.
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidFlowRate_GPM, coil.WaterEntering.VolumetricFlow_gpm * coil.CoilQuantity);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft, coil.PressureDropWaterSide_ft);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent, coil.WaterEntering.VolumetricConcentration);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC, coil.VelocityWaterSide_ftSEC);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFaceArea_FT2, coil.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilRows, (int)coil.RowsCoil);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFinsPerInch, coil.FinsPerInchCoil);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFaceVelocity_ftMIN, coil.VelocityAirSide_fpm);
        }

        /// <summary>
        /// Overload for the mixed-air preheat hot water module. It writes the same keys in the same
        /// way as the water coil overload above and also adds the operating mode, so a change to
        /// one key list usually belongs in both.
        /// </summary>
        private static void AddHotWaterCoilPreHeatValues(PerformanceValues values, ModuleMixedAirPreheatHotWaterCoilOutput module, UnitPerformanceModeOutput heating)
        {
            if (module == null)
                return;

            HeatExchangerAirToWaterOutput coil = module.CoilWater;
            values.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, coil.PressureDropAirSide_inwg);
            values.Add(ReportDictionaryPreHeatSectionHotWater.PreheatDescription, "Hot Water Preheat");
            values.Add(ReportDictionaryPreHeatSectionHotWater.CapacityOutput_MBH, (coil.CapacityTotalIndoorCoil_btuHOUR * 0.001));
            values.Add(ReportDictionaryPreHeatSectionHotWater.ReturnAirDryBulb_F, heating.ReturnAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.ReturnAirWetBulb_F, heating.ReturnAir.AirStreamPoint.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringAirDryBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringAirWetBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingAirDryBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingAirWetBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionHotWater.EnteringFluidTemp_F, coil.WaterEntering.Temperature_F);
            values.Add(ReportDictionaryPreHeatSectionHotWater.LeavingFluidTemp_F, coil.WaterLeaving.Temperature_F);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidFlowRate_GPM, coil.WaterEntering.VolumetricFlow_gpm * coil.CoilQuantity);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft, coil.PressureDropWaterSide_ft);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent, coil.WaterEntering.VolumetricConcentration);
            values.Add(ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC, coil.VelocityWaterSide_ftSEC);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFaceArea_FT2, coil.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilRows, (int)coil.RowsCoil);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFinsPerInch, coil.FinsPerInchCoil);
            values.Add(ReportDictionaryPreHeatSectionHotWater.CoilFaceVelocity_ftMIN, coil.VelocityAirSide_fpm);
            // The operating mode is stored as its ToString text rather than as the enum value.
            values.Add(ReportDictionaryPreHeatSectionHotWater.OperatingMode, module.OperatingMode.ToString());
        }

        /// <summary>
        /// Fills the steam preheat section for the mixed-air module. It matches the
        /// ModuleSteamOutput overload below, except that it also writes the operating mode.
        /// </summary>
        private static void AddSteamCoilPreHeatValues(PerformanceValues values, ModuleMixedAirPreheatSteamCoilOutput module, UnitPerformanceModeOutput heating)
        {
            if (module == null)
                return;

            HeatExchangerAirToSteamOutput coil = module.CoilSteam;
            values.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, coil.PressureDropAirSide_inwg);
            values.Add(ReportDictionaryPreHeatSectionSteam.PreheatDescription, "Steam Distributing Preheat");
            values.Add(ReportDictionaryPreHeatSectionSteam.CapacityOutput_MBH, (coil.CapacityTotalIndoorCoil_btuHOUR * 0.001));
            values.Add(ReportDictionaryPreHeatSectionSteam.ReturnAirDryBulb_F, heating.ReturnAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.ReturnAirWetBulb_F, heating.ReturnAir.AirStreamPoint.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.EnteringAirDryBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.EnteringAirWetBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.LeavingAirDryBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.LeavingAirWetBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            // Converts absolute to gauge pressure by removing standard atmospheric pressure, for
            // example 29.7 psia minus 14.7 gives 15 psig.
            values.Add(ReportDictionaryPreHeatSectionSteam.SteamPressureGauge_psi, coil.WaterEntering.Pressure_psia - 14.7);
            // The condensate rate is written as the coil reports it, with no unit conversion here.
            values.Add(ReportDictionaryPreHeatSectionSteam.SteamCondensate_lbHR, coil.CondensateRate);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFaceArea_FT2, coil.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilRows, (int)coil.RowsCoil);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFinsPerInch, coil.FinsPerInchCoil);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFaceVelocity_ftMIN, coil.VelocityAirSide_fpm);
            values.Add(ReportDictionaryPreHeatSectionSteam.OperatingMode, module.OperatingMode.ToString());
        }

        /// <summary>
        /// Overload for a plain steam module without an operating mode. The same module type also
        /// feeds AddSteamHeatingCoilValues, so which section a steam module fills depends on which
        /// helper the caller picks.
        /// </summary>
        private static void AddSteamCoilPreHeatValues(PerformanceValues values, ModuleSteamOutput module, UnitPerformanceModeOutput heating)
        {
            if (module == null)
                return;

            HeatExchangerAirToSteamOutput coil = module.CoilSteam;
            values.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, coil.PressureDropAirSide_inwg);
            values.Add(ReportDictionaryPreHeatSectionSteam.PreheatDescription, "Steam Distributing Preheat");
            values.Add(ReportDictionaryPreHeatSectionSteam.CapacityOutput_MBH, (coil.CapacityTotalIndoorCoil_btuHOUR * 0.001));
            values.Add(ReportDictionaryPreHeatSectionSteam.ReturnAirDryBulb_F, heating.ReturnAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.ReturnAirWetBulb_F, heating.ReturnAir.AirStreamPoint.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.EnteringAirDryBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.EnteringAirWetBulb_F, coil.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.LeavingAirDryBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.LeavingAirWetBulb_F, coil.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionSteam.SteamPressureGauge_psi, coil.WaterEntering.Pressure_psia - 14.7);
            values.Add(ReportDictionaryPreHeatSectionSteam.SteamCondensate_lbHR, coil.CondensateRate);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFaceArea_FT2, coil.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilRows, (int)coil.RowsCoil);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFinsPerInch, coil.FinsPerInchCoil);
            values.Add(ReportDictionaryPreHeatSectionSteam.CoilFaceVelocity_ftMIN, coil.VelocityAirSide_fpm);
        }

        /// <summary>
        /// Fills the electric preheat section. It takes the whole UnitOutput rather than a heating
        /// mode because the full load amperage comes from the unit nameplate data. There is no null
        /// check, so the module must be present.
        /// </summary>
        private static void AddElectricPreHeatValues(PerformanceValues values, ModuleHeaterOutput modulePreHeatElectric, UnitOutput performance)
        {
            HeaterOutput heater = modulePreHeatElectric.Heater;
            values.Add(ReportDictionaryStaticPressure.PreheatPressureDrop, heater.PressureDropAirSide);
            values.Add(ReportDictionaryPreHeatSectionElectric.PreheatDescription, "Electric Preheat");
            // Output, operating and input capacities are all requested from the heater in kW,
            // matching the kW keys.
            values.Add(ReportDictionaryPreHeatSectionElectric.CapacityOutput_kW, heater.GetOutputCapacity(Units.Power_kW));
            values.Add(ReportDictionaryPreHeatSectionElectric.CapacityUsed_kW, heater.GetOperatingCapacity(Units.Power_kW));
            values.Add(ReportDictionaryPreHeatSectionElectric.CapacityInput, heater.GetInputCapacity(Units.Power_kW));
            values.Add(ReportDictionaryPreHeatSectionElectric.OutsideAirDryBulb_F, heater.AirEntering.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionElectric.OutsideAirWetBulb_F, heater.AirEntering.WetBulb);
            values.Add(ReportDictionaryPreHeatSectionElectric.HeaterLeavingAirDryBulb_F, heater.AirLeaving.DryBulb);
            values.Add(ReportDictionaryPreHeatSectionElectric.HeaterLeavingAirWetBulb_F, heater.AirLeaving.WetBulb);
            // Both maximum temperatures are read with .Value, so the heater must have them set, or
            // an InvalidOperationException is thrown after the earlier keys have already been
            // added.
            values.Add(ReportDictionaryPreHeatSectionElectric.MaxDischargeDryBulb_F, heater.TemperatureLeavingMaximum_F.Value);
            values.Add(ReportDictionaryPreHeatSectionElectric.MaxOperatingAmbient_F, heater.TemperatureEnteringMaximum_F.Value);
            // Takes the first electric preheat line item from nameplate point 1, and only if none
            // is found there tries point 2. The null-conditional chain turns a missing nameplate
            // point or line item list into null instead of an exception.
            NameplateLineItem nameplateLineItemPreheat1 = performance.NameplatePrimaryPoint1?.LineItems?.FirstOrDefault(i => i.Type == NameplateLineItemType.ElectricPreheat);
            nameplateLineItemPreheat1 ??= performance.NameplatePrimaryPoint2?.LineItems?.FirstOrDefault(i => i.Type == NameplateLineItemType.ElectricPreheat);
            // When neither nameplate point has an electric preheat line item, the amperage entry
            // is still added, with a null value.
            values.Add(ReportDictionaryPreHeatSectionElectric.FullLoadAmperage, nameplateLineItemPreheat1?.FullLoadAmperage);
        }

        /// <summary>
        /// Instance method rather than static because it reads the PrintScfm and PrintAcfm
        /// settings. It fills the direct-fired gas preheat section from the heater and the heating
        /// mode.
        /// </summary>
        private void AddDirectFirePreHeatValues(PerformanceValues values, ModuleHeaterOutputDirectFire modulePreHeatDirectFire, UnitPerformanceModeOutput heating)
        {
            HeaterDirectFireOutput heater = modulePreHeatDirectFire.Heater;
            // Maps the heater application to its description. Any application other than the two
            // listed throws NotImplementedException before anything is added to values.
            string heatDescription = heater.Application switch
            {
                DirectFireHeaterApplication.Preheat100PercentOutsideAir => "Direct-Fired Gas Preheat (100% OA)",
                DirectFireHeaterApplication.PreheatRecirculating => "Direct-Fired Gas Preheat (Recirculating)",
                _ => throw new NotImplementedException($"Received unknown direct-fired heater preheat application: {heater.Application}")
            };
            values.Add(ReportDictionaryDirectFirePreHeat.PreheatDescription, heatDescription);
            // The two airflow flags are independent, so standard flow, actual flow, both or
            // neither may be written.
            if (PrintScfm)
                values.Add(ReportDictionaryDirectFirePreHeat.HeatingAirFlow_CFM, heater.AirEntering.StandardVolumetricFlowRate);
            if (PrintAcfm)
                values.Add(ReportDictionaryDirectFirePreHeat.HeatingAirFlow_acfm, heater.AirEntering.ActualVolumetricFlowRate);
            // These capacities are requested in MBH from the heater, as the keys are named.
            values.Add(ReportDictionaryDirectFirePreHeat.CapacityInput_MBH, heater.GetInputCapacity(Units.Power_MBH));
            values.Add(ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH, heater.GetOutputCapacity(Units.Power_MBH));
            // The operating capacity key has no unit suffix, but it is also requested in MBH like
            // the two keys above.
            values.Add(ReportDictionaryDirectFirePreHeat.CapacityOperating, heater.GetOperatingCapacity(Units.Power_MBH));
            values.Add(ReportDictionaryDirectFirePreHeat.EnteringAirHxDryBulb_F, heater.AirEntering.DryBulb);
            values.Add(ReportDictionaryDirectFirePreHeat.EnteringAirHxWetBulb_F, heater.AirEntering.WetBulb);
            values.Add(ReportDictionaryDirectFirePreHeat.LeavingAirHxDryBulb_F, heater.AirLeaving.DryBulb);
            values.Add(ReportDictionaryDirectFirePreHeat.LeavingAirHxWetBulb_F, heater.AirLeaving.WetBulb);
            // Unit leaving air comes from the heating mode's supply air, which can differ from the
            // heater leaving air written just above.
            values.Add(ReportDictionaryDirectFirePreHeat.LeavingAirUnitDryBulb_F, heating.SupplyAir.AirStreamPoint.DryBulb);
            values.Add(ReportDictionaryDirectFirePreHeat.LeavingAirUnitWetBulb_F, heating.SupplyAir.AirStreamPoint.WetBulb);
            values.Add(ReportDictionaryDirectFirePreHeat.BurnerLength_ft, heater.BurnerLength_ft);
            values.Add(ReportDictionaryDirectFirePreHeat.BurnerProfileWidth_in, heater.BurnerProfileWidth_in);
            values.Add(ReportDictionaryDirectFirePreHeat.BurnerProfileHeight_in, heater.BurnerProfileHeight_in);
            // The modulation entry is filled with the heater's MaxTurndown value.
            values.Add(ReportDictionaryDirectFirePreHeat.Modulation, heater.MaxTurndown);
            // Fixed note text, written the same way for every heater and application.
            values.Add(ReportDictionaryDirectFirePreHeat.OperatingNote, "Single Burner CAV");
            // The gas inlet pressure range is fixed at 2.0 to 5.0 psi here, not read from the
            // heater, so changing it means editing these constants.
            values.Add(ReportDictionaryDirectFirePreHeat.PressureGasInletMinimum_psi, 2.0);
            values.Add(ReportDictionaryDirectFirePreHeat.PressureGasInletMaximum_psi, 5.0);
        }

        /// <summary>
        /// Fills the hot water heating section. The description goes under the general heating
        /// dictionary, and AddHeatingOaRaTemperatureValues adds the heating mode's outside and
        /// return air temperatures before the coil values are written.
        /// </summary>
        private static void AddHotWaterHeatingCoilValues(PerformanceValues values, ModuleWaterCoilOutput moduleHotWaterCoil, UnitPerformanceModeOutput modeHeating)
        {
            // A null coil module adds nothing, not even the heat description or the outside and
            // return air temperatures.
            if (moduleHotWaterCoil == null)
                return;

            values.Add(ReportDictionaryHeatingGeneral.HeatDescription, "Hot Water Heat");
            AddHeatingOaRaTemperatureValues(values, modeHeating);
            // The key has no unit suffix, but the value is converted to MBH, for example 180,000
            // btu/hr gives 180.
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CapacityTotal, moduleHotWaterCoil.CoilWater.CapacityTotalIndoorCoil_btuHOUR * 0.001);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb, moduleHotWaterCoil.CoilWater.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb, moduleHotWaterCoil.CoilWater.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringFluidTemp, moduleHotWaterCoil.CoilWater.WaterEntering.Temperature_F);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb, moduleHotWaterCoil.CoilWater.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb, moduleHotWaterCoil.CoilWater.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingFluidTemp, moduleHotWaterCoil.CoilWater.WaterLeaving.Temperature_F);
            // As in the preheat sections, the per-coil entering flow is multiplied by the coil
            // count to give the total flow.
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.FluidFlowRate, moduleHotWaterCoil.CoilWater.WaterEntering.VolumetricFlow_gpm * moduleHotWaterCoil.CoilWater.CoilQuantity);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent, moduleHotWaterCoil.CoilWater.WaterEntering.VolumetricConcentration);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_ft, moduleHotWaterCoil.CoilWater.PressureDropWaterSide_ft);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity, moduleHotWaterCoil.CoilWater.VelocityWaterSide_ftSEC);
            // Unlike the preheat sections, the heating section also reports the fluid type, as the
            // enum name text.
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.FluidType, moduleHotWaterCoil.CoilWater.WaterEntering.FluidType.ToString());
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceArea, moduleHotWaterCoil.CoilWater.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilRows, (int)moduleHotWaterCoil.CoilWater.RowsCoil);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFinsPerInch, moduleHotWaterCoil.CoilWater.FinsPerInchCoil);
            values.Add(ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceVelocity, moduleHotWaterCoil.CoilWater.VelocityAirSide_fpm);
        }

        /// <summary>
        /// Fills the steam heating section in the same order as the hot water helper: the general
        /// description, then the outside and return air temperatures, then the coil values.
        /// </summary>
        private static void AddSteamHeatingCoilValues(PerformanceValues values, ModuleSteamOutput moduleSteamCoil, UnitPerformanceModeOutput modeHeating)
        {
            if (moduleSteamCoil == null)
                return;

            values.Add(ReportDictionaryHeatingGeneral.HeatDescription, "Steam Distributing Heat");
            AddHeatingOaRaTemperatureValues(values, modeHeating);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.CapacityOutput_MBH, moduleSteamCoil.CoilSteam.CapacityTotalIndoorCoil_btuHOUR * 0.001);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb, moduleSteamCoil.CoilSteam.AirStreamEnteringIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb, moduleSteamCoil.CoilSteam.AirStreamEnteringIndoorHeatExhanger.WetBulb);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb, moduleSteamCoil.CoilSteam.AirStreamLeavingIndoorHeatExhanger.DryBulb);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb, moduleSteamCoil.CoilSteam.AirStreamLeavingIndoorHeatExhanger.WetBulb);
            // Converts the entering steam pressure from psia to gauge by subtracting 14.7.
            values.Add(ReportDictionaryHeatingSectionSteamHeat.Pressure, moduleSteamCoil.CoilSteam.WaterEntering.Pressure_psia - 14.7);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.Condensate, moduleSteamCoil.CoilSteam.CondensateRate);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceArea, moduleSteamCoil.CoilSteam.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeatingCoilRows, (int)moduleSteamCoil.CoilSteam.RowsCoil);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFinsPerInch, moduleSteamCoil.CoilSteam.FinsPerInchCoil);
            values.Add(ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceVelocity, moduleSteamCoil.CoilSteam.VelocityAirSide_fpm);
        }

        /// <summary>
        /// Writes the cooling unit capacities, total, sensible and latent, gross and net as read
        /// from the ratings, each converted from btu/hr to MBH. No difference between gross and net
        /// is computed here. Unlike the coil helpers, it has no null check.
        /// </summary>
        private static void AddCapacityValues(PerformanceValues values, UnitOperatingModeEnergyOutput ratings)
        {
            // For example, a gross total of 360,000 btu/hr is reported as 360 MBH.
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross, ratings.CapacityCoilTotalGross_btuHR * 0.001);
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet, ratings.CapacityCoilTotalNet_btuHR * 0.001);
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross, ratings.CapacityCoilSensibleGross_btuHR * 0.001);
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet, ratings.CapacityCoilSensibleNet_btuHR * 0.001);
            values.Add(ReportDictionaryCoolingSectionAirHandler.UnitLatentCapacity, ratings.CapacityCoilLatent_btuHR * 0.001);
        }
    }
}
