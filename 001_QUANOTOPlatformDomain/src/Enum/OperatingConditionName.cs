/*
 * Enumerates the operating-condition inputs of a unit selection and tags each member with
 * OperatingModeAttribute as a cooling or a heating input. The primary members take implicit values
 * that count up from 0, because NotSet is pinned at -1. Every later member is an alias whose
 * explicit initializer gives it the value of a primary member, so any code that works on values
 * sees an alias and its target as one input. An attribute belongs to the field name rather than to
 * the value, so each alias carries its own mode tag. That tag is read only when a lookup goes
 * through the alias's name.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Each value has one primary name and may have several aliases. Enum.ToString or Enum.GetName
    /// on a shared value returns one of its names, with no guarantee of which, so code that needs a
    /// particular spelling should not round-trip through ToString. Enum.Parse of an alias name
    /// gives the shared value: parsing "CoolingOADB" yields 2, the same as
    /// OutsideAirDryBulbCooling.
    /// </summary>
    public enum OperatingConditionName
    {
        /// <summary>
        /// Pinned at -1 so that the first real input starts at 0. As a result,
        /// default(OperatingConditionName), which is the value of an unassigned field, is
        /// OutsideAirFlowRateCooling (0), not NotSet.
        /// </summary>
        NotSet = -1,
        /// <summary>
        /// Primary members come in blocks of four per air stream and mode, in the order standard
        /// flow, actual flow (_acfm), dry bulb, wet bulb. Outside air cooling is 0 to 3, return air
        /// cooling 4 to 7 and mixed air cooling 8 to 11.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirWetBulbCooling,
        /// <summary>
        /// The heating air blocks repeat the cooling layout 12 higher. OutsideAirFlowRateHeating is
        /// 12 against 0 for cooling, ReturnAirFlowRateHeating is 16 against 4, and
        /// MixedAirWetBulbHeating is 23 against 11.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirWetBulbHeating,
        /// <summary>
        /// The design air point blocks keep the same four-slot layout, with cooling at 24 to 27 and
        /// heating at 28 to 31.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointWetBulbCooling,

        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointWetBulbHeating,

        /// <summary>
        /// Static pressures come in cooling/heating pairs for supply, return and dirty filter,
        /// taking 32 to 37 in that order.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureSupplyExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureSupplyExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureReturnExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureReturnExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureDirtyFilterCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureDirtyFilterHeating,
        /// <summary>
        /// Chilled water flow, entering temperature and glycol share take 38 to 40, and the
        /// waterside economizer repeats that triple at 41 to 43. All six are tagged Cooling.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerGlycolPercent,
        /// <summary>
        /// SuctionTemperature is 44, and the aliases SuctionTemp and CoolingSST both resolve to it.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        SuctionTemperature,
        /// <summary>
        /// The water heat-exchanger inputs interleave the modes: cooling flow is 45, heating flow
        /// 46, cooling entering temperature 47 and heating entering temperature 48.
        /// WaterHXHeatingEADB, at 49, has no cooling counterpart.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXCoolingGPM,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXCoolingEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingEADB,
        /// <summary>
        /// The steam pressures (50, 51) and the desired leaving-air temperatures (52 to 56) are the
        /// targets of CoolingSpPressGage, HeatingSpPressGage, CoolingPreHeatDesTemp,
        /// CoolingHwrDesTemp, CoolingBhwrDesTemp, CoolingElecReheatDesTemp and CoolingHeatDesTemp,
        /// in that order.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        SteamHeatPSI,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        SteamPreHeatPSI,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ElectricPreHeatDesiredLAT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ElectricHeatDesiredLATHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        GasHeatDesiredLATHeating,
        /// <summary>
        /// The cooling set points (55, 56) are separate values from their heating counterparts (53,
        /// 54), so each mode keeps its own entry.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ElectricHeatDesiredLATCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        GasHeatDesiredLATCooling,
        /// <summary>
        /// Glycol shares and hot water entering temperatures take 57 to 61. WaterHXGlycolPercent is
        /// the only one of these tagged Cooling.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterPreHeatGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterPreHeatEWT,
        /// <summary>
        /// The bypass shares (62, 63), the chiller loop flow and entering temperature (64, 65) and
        /// LineLossTemperature close the primary list; all are tagged Cooling.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChillerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChillerEWT,
        /// <summary>
        /// LineLossTemperature is the last implicitly numbered member, at 66, so a new primary
        /// input placed right after it takes 67. An uninitialized member placed among the aliases
        /// below would continue from the alias before it: right after CoolingHwrDesTemp it would
        /// get 54 and collide with GasHeatDesiredLATHeating. Inserting a member further up would
        /// renumber every primary member after it.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        LineLossTemperature,
        /// <summary>
        /// The names below are the short names the validation uses. A short name that reads the
        /// same input as a member above is an alias of it (the heat and preheat set points, hot
        /// water, steam pressure and condenser glycol ones read the members these name).
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingHwrDesTemp = ElectricHeatDesiredLATHeating,
        /// <summary>
        /// Like CoolingHwrDesTemp above and the four aliases below it, this alias is tagged Cooling
        /// while its target is tagged Heating. A lookup by this name therefore reports Cooling,
        /// while one by GasHeatDesiredLATHeating reports Heating, though both are 54.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingBhwrDesTemp = GasHeatDesiredLATHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingPreHeatDesTemp = ElectricPreHeatDesiredLAT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingHwPctGC = HotWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingHwEWT = HotWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingSpPressGage = SteamHeatPSI,
        /// <summary>
        /// The reverse case: this alias is tagged Heating, yet it shares 57 with
        /// WaterHXGlycolPercent, which is tagged Cooling.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingCWPctGC = WaterHXGlycolPercent,
        /// <summary>
        /// None and Undefined are further names for -1, so a test against NotSet also matches them.
        /// A switch cannot list NotSet and None as separate cases, because they are the same
        /// constant. Enum.GetValues yields an element per name, so a loop over it meets -1 three
        /// times and each aliased value more than once.
        /// </summary>
        None = NotSet,
        Undefined = NotSet,
        /// <summary>
        /// Each air-stream alias mirrors a primary block: CoolingOASCFM is 0, CoolingOAACFM 1,
        /// CoolingOADB 2 and CoolingOAWB 3. The return, mixed and design names follow the same
        /// order.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingOASCFM = OutsideAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingOAACFM = OutsideAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingOADB = OutsideAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingOAWB = OutsideAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRASCFM = ReturnAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRAACFM = ReturnAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRADB = ReturnAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRAWB = ReturnAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingMATSCFM = MixedAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingMATACFM = MixedAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingMixedDb = MixedAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingMixedWb = MixedAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingDesignCfm = DesignAirPointFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingDesignAcfm = DesignAirPointFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingDesignDb = DesignAirPointDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingDesignWb = DesignAirPointWetBulbCooling,
        /// <summary>
        /// CoolingSP, CoolingRP and CoolingDirty take 32, 34 and 36, the cooling half of each
        /// static pressure pair.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingSP = StaticPressureSupplyExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRP = StaticPressureReturnExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingDirty = StaticPressureDirtyFilterCooling,
        /// <summary>
        /// CoolingCWes and CoolingCWEWT resolve to the water heat-exchanger cooling flow and
        /// entering temperature, 45 and 47. HeatingCWes and HeatingCWEWT below take the heating
        /// pair, 46 and 48.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingCWes = WaterHXCoolingGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingCWEWT = WaterHXCoolingEWT,
        /// <summary>
        /// The heating aliases run 12 higher than the cooling ones for outside, return and mixed
        /// air (HeatingOASCFM is 12, HeatingMixedWb 23). They resolve to 28 to 31 for the design
        /// point.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingOASCFM = OutsideAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingOAACFM = OutsideAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingOADB = OutsideAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingOAWB = OutsideAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingRASCFM = ReturnAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingRAACFM = ReturnAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingRADB = ReturnAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingRAWB = ReturnAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingMATSCFM = MixedAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingMATACFM = MixedAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingMixedDb = MixedAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingMixedWb = MixedAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingDesignCfm = DesignAirPointFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingDesignAcfm = DesignAirPointFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingDesignDb = DesignAirPointDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingDesignWb = DesignAirPointWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingSP = StaticPressureSupplyExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingRP = StaticPressureReturnExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingDirty = StaticPressureDirtyFilterHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingCWes = WaterHXHeatingGPM,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingCWEWT = WaterHXHeatingEWT,
        /// <summary>
        /// CoolingChwACFM resolves to ChilledWaterGPM, 38, as SystemGpm does further down. Adding
        /// two of these names to a Dictionary keyed by this enum throws, because they are one key.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingChwACFM = ChilledWaterGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingChwEWT = ChilledWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingChwPctGC = ChilledWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingWses = WatersideEconomizerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingWsEWT = WatersideEconomizerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingWsPctGC = WatersideEconomizerGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingSST = SuctionTemperature,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingSuctionLineLoss = LineLossTemperature,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingRABypassPercent = ReturnAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingMABypassPercent = MixedAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingChillerLoopFlowRate = ChillerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingChillerEWT = ChillerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingElecReheatDesTemp = ElectricHeatDesiredLATCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        CoolingHeatDesTemp = GasHeatDesiredLATCooling,
        /// <summary>
        /// HeatingWSHPOADB resolves to WaterHXHeatingEADB, 49.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingWSHPOADB = WaterHXHeatingEADB,
        /// <summary>
        /// HeatingHwPctGC and HeatingHwEWT resolve to the preheat glycol and entering temperature
        /// (59, 61). CoolingHwPctGC and CoolingHwEWT above resolve to the non-preheat pair (58,
        /// 60).
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingHwPctGC = HotWaterPreHeatGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingHwEWT = HotWaterPreHeatEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HeatingSpPressGage = SteamPreHeatPSI,
        /// <summary>
        /// MixedAirCoolingDryBulb and Evaporator both equal MixedAirDryBulbCooling, 10.
        /// MixedAirHeatingDryBulbMax and Condenser both equal MixedAirDryBulbHeating, 22. Counting
        /// the other aliases, value 10 carries four names and value 22 carries five.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirCoolingDryBulb = MixedAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        Evaporator = MixedAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirHeatingDryBulbMax = MixedAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        Condenser = MixedAirDryBulbHeating,
        /// <summary>
        /// The single-line aliases still each resolve to a primary value; for example,
        /// AirflowOutsideAirCoolingSCFM is 0 and DesignAirHeatingWetBulb is 31.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)] AirflowMixedAirHeatingACFM = MixedAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DryBulbMixedAirHeating = MixedAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] WetBulbMixedAirHeating = MixedAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] AirflowOutsideAirCoolingSCFM = OutsideAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] AirflowOutsideAirCoolingACFM = OutsideAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DryBulbOutsideAirCooling = OutsideAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] WetBulbOutsideAirCooling = OutsideAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)] AirflowOutsideAirHeatingSCFM = OutsideAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] AirflowOutsideAirHeatingACFM = OutsideAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DryBulbOutsideAirHeating = OutsideAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] WetBulbOutsideAirHeating = OutsideAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] AirflowReturnAirCoolingSCFM = ReturnAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] AirflowReturnAirCoolingACFM = ReturnAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DryBulbReturnAirCooling = ReturnAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] WetBulbReturnAirCooling = ReturnAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)] AirflowReturnAirHeatingSCFM = ReturnAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] AirflowReturnAirHeatingACFM = ReturnAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DryBulbReturnAirHeating = ReturnAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] WetBulbReturnAirHeating = ReturnAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] SuctionTemp = SuctionTemperature,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DesignAirCoolingSCFM = DesignAirPointFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DesignAirCoolingACFM = DesignAirPointFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DesignAirCoolingDryBulb = DesignAirPointDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] DesignAirCoolingWetBulb = DesignAirPointWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DesignAirHeatingSCFM = DesignAirPointFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DesignAirHeatingACFM = DesignAirPointFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DesignAirHeatingDryBulb = DesignAirPointDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)] DesignAirHeatingWetBulb = DesignAirPointWetBulbHeating,
        /// <summary>
        /// These two are 63 and 62, the same values as CoolingMABypassPercent and
        /// CoolingRABypassPercent.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)] MA_Bypass_Percent = MixedAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] RA_Bypass_Percent = ReturnAirBypassPercent,
        /// <summary>
        /// Dirty_Filt_SP, RA_SP and Supply_SP resolve to the cooling static pressures 36, 34 and
        /// 32. The heating pressures have no name in this style.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)] Dirty_Filt_SP = StaticPressureDirtyFilterCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] RA_SP = StaticPressureReturnExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] Supply_SP = StaticPressureSupplyExternalCooling,
        /// <summary>
        /// EntFluidTemp, SystemGpm and GlycolPct resolve to the chilled water triple (39, 38, 40).
        /// FluidTemp, Gpm and GlycolPercentage resolve to the water heat-exchanger cooling inputs
        /// (47, 45, 57).
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)] EntFluidTemp = ChilledWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] SystemGpm = ChilledWaterGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] GlycolPct = ChilledWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] FluidTemp = WaterHXCoolingEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] Gpm = WaterHXCoolingGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] GlycolPercentage = WaterHXGlycolPercent,
        /// <summary>
        /// The economizer fluid temperature and flow names resolve to 42 and 41.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)] WatersideEconomizerReturnFluidTemp = WatersideEconomizerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] WatersideEconomizerFluidFlow = WatersideEconomizerGPM,
        /// <summary>
        /// HotWaterFluidTemp is the preheat entering temperature, 61. EnteringFluidTemp and
        /// SupplyGlycol are the non-preheat hot water temperature and glycol, 60 and 58.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)] HotWaterFluidTemp = HotWaterPreHeatEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)] EnteringFluidTemp = HotWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)] SupplyGlycol = HotWaterGlycolPercent,
        /// <summary>
        /// Pressure resolves to SteamHeatPSI, 50, and StaticPressure to SteamPreHeatPSI, 51.
        /// Neither resolves to the air static pressures at 32 to 37.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Heating)] Pressure = SteamHeatPSI,
        [OperatingModeAttribute(UnitOperationMode.Heating)] StaticPressure = SteamPreHeatPSI,
        /// <summary>
        /// The mixed air cooling names are 8, 9 and 11, and MixedAirHeatingSCFM below is 20.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)] MixedAirCoolingSCFM = MixedAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] MixedAirCoolingACFM = MixedAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)] MixedAirCoolingWetBulb = MixedAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)] MixedAirHeatingSCFM = MixedAirFlowRateHeating,
    }
}
