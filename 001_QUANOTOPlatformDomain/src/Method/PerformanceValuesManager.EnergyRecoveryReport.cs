/*
 * Flattens one energy recovery selection, rated at a summer (cooling) and a winter (heating)
 * condition, into the keyed report record `values`. Equipment header data is taken once from the
 * cooling module. Each season then gets the same block of air states (outside, supply, mixed,
 * return, space return, exhaust, wheel leaving), capacities split by sign into cooling and heating
 * columns, and percentage effectiveness figures. Airflows are written once per enabled unit: SCFM
 * keys when PrintScfm is set and ACFM keys when PrintAcfm is set. Optional defrost states, the
 * heating module's message, the combined certification flag with its message, and the design texts
 * close the record.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Writes keys in a fixed order and returns nothing, so `values` is the only output. Every
        /// module and connection argument is dereferenced without a null check, so a null argument
        /// throws a NullReferenceException partway through and leaves `values` partly filled. The
        /// three cooling arguments feed the summer keys and the three heating arguments feed the
        /// winter keys. hasDefrost comes from the caller and is not checked against the defrost
        /// streams.
        /// </summary>
        private void AddEnergyRecoveryReportValues(PerformanceValues values, ModuleEnergyRecoveryOutput moduleErcCooling, ModuleMixingAirOutput moduleMixingCooling, ModuleConnectionOutput connReturnAirOpeningCooling,
        ModuleEnergyRecoveryOutput moduleErcHeating, ModuleMixingAirOutput moduleMixingHeating, ModuleConnectionOutput connReturnAirOpeningHeating, bool hasDefrost)
        {
            // Header keys read only the cooling module's EnergyRecovery. The heating module's
            // model, quantity and ratings are assumed to match and are never read.
            // HeatTransferType is stored as its string form, not as the value itself.
            values.Add(ReportDictionaryEnergyRecovery.Type, moduleErcCooling.EnergyRecovery.HeatTransferType.ToString());
            values.Add(ReportDictionaryEnergyRecovery.Model, moduleErcCooling.EnergyRecovery.Model);
            values.Add(ReportDictionaryEnergyRecovery.SoftwareVersion, moduleErcCooling.EnergyRecovery.SoftwareVersion);
            values.Add(ReportDictionaryEnergyRecovery.Quantity, moduleErcCooling.EnergyRecovery.Quantity);
            values.Add(ReportDictionaryEnergyRecovery.PurgeAngle, moduleErcCooling.EnergyRecovery.PurgeAngle_degree);
            values.Add(ReportDictionaryEnergyRecovery.RatedAirflowSCFM, moduleErcCooling.EnergyRecovery.RatedAirflow_cfm);
            // Side 1 is reported as the supply pressure drop and side 2 as the exhaust pressure
            // drop. The same side numbering holds for every stream read below.
            values.Add(ReportDictionaryEnergyRecovery.PressureDropSupply_inH20, moduleErcCooling.EnergyRecovery.PressureDropAirSide1);
            values.Add(ReportDictionaryEnergyRecovery.PressureDropExhaust_inH20, moduleErcCooling.EnergyRecovery.PressureDropAirSide2);
            // PrintScfm and PrintAcfm are tested separately. Both set emits both key sets, and
            // neither set emits no airflow keys at all, while the dry bulb, wet bulb and grains
            // keys are written either way.
            if (PrintScfm)
            {
                // The bypass flow comes from the module's side 1 bypass stream. The outside air
                // flow comes from the stream entering the wheel itself, so the two are read from
                // different objects.
                values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow, moduleErcCooling.BypassAirStreamSide1.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirFlow, moduleErcCooling.EnergyRecovery.AirStream1Entering.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                // Each ACFM key mirrors the SCFM key above it for the same stream, reading
                // ActualVolumetricFlowRate instead of StandardVolumetricFlowRate.
                values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow_acfm, moduleErcCooling.BypassAirStreamSide1.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirFlow_acfm, moduleErcCooling.EnergyRecovery.AirStream1Entering.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirDB, moduleErcCooling.EnergyRecovery.AirStream1Entering.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirWB, moduleErcCooling.EnergyRecovery.AirStream1Entering.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerOutsideAirHumidityRatio_Grains, moduleErcCooling.EnergyRecovery.AirStream1Entering.Grains);
            if (PrintScfm)
            {
                // Summer supply state uses the module-level AirStream1Leaving. The heat wheel
                // input further down uses EnergyRecovery.AirStream1Leaving, so the two can differ
                // when the module alters the stream after the wheel.
                values.Add(ReportDictionaryEnergyRecovery.SummerSupplyAirFlow, moduleErcCooling.AirStream1Leaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerSupplyAirFlow_acfm, moduleErcCooling.AirStream1Leaving.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.SummerSupplyAirDB, moduleErcCooling.AirStream1Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerSupplyAirWB, moduleErcCooling.AirStream1Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerSupplyAirHumidityRatio_Grains, moduleErcCooling.AirStream1Leaving.Grains);
            if (PrintScfm)
            {
                // Mixed air is the leaving stream of the cooling mixing module, not of the energy
                // recovery module.
                values.Add(ReportDictionaryEnergyRecovery.SummerMixedAirFlow, moduleMixingCooling.AirStreamLeaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerMixedAirFlow_acfm, moduleMixingCooling.AirStreamLeaving.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.SummerMixedAirDB, moduleMixingCooling.AirStreamLeaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerMixedAirWB, moduleMixingCooling.AirStreamLeaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerMixedAirHumidityRatio_Grains, moduleMixingCooling.AirStreamLeaving.Grains);
            if (PrintScfm)
            {
                // Return air is the mixing module's second entering stream. Space return air below
                // is read separately from the return air opening connection point.
                values.Add(ReportDictionaryEnergyRecovery.SummerReturnAirFlow, moduleMixingCooling.AirStream2Entering.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerReturnAirFlow_acfm, moduleMixingCooling.AirStream2Entering.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.SummerReturnAirDB, moduleMixingCooling.AirStream2Entering.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerReturnAirWB, moduleMixingCooling.AirStream2Entering.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerReturnAirHumidityRatio_Grains, moduleMixingCooling.AirStream2Entering.Grains);
            if (PrintScfm)
            {
                // Space return flow comes from the connection. Both exhaust flows come from the
                // energy recovery module: the bypass from the module's side 2 bypass stream and
                // the main flow from the wheel's AirStream2Leaving.
                values.Add(ReportDictionaryEnergyRecovery.SummerSpaceReturnAirFlow, connReturnAirOpeningCooling.AirStreamPoint.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow, moduleErcCooling.BypassAirStreamSide2.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirFlow, moduleErcCooling.EnergyRecovery.AirStream2Leaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerSpaceReturnAirFlow_acfm, connReturnAirOpeningCooling.AirStreamPoint.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow_acfm, moduleErcCooling.BypassAirStreamSide2.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirFlow_acfm, moduleErcCooling.EnergyRecovery.AirStream2Leaving.ActualVolumetricFlowRate);
            }
            // Exhaust temperatures and grains use the module-level AirStream2Leaving, while the
            // exhaust flows above used the wheel-level stream.
            values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirDB, moduleErcCooling.AirStream2Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirWB, moduleErcCooling.AirStream2Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerExhaustAirHumidityRatio_Grains, moduleErcCooling.AirStream2Leaving.Grains);
            // Heat wheel input reads the wheel's side 1 leaving stream and heat wheel output reads
            // the wheel's side 2 leaving stream. Only dry bulb and wet bulb are reported for these
            // points, with no grains.
            values.Add(ReportDictionaryEnergyRecovery.SummerHeatwheelInputDB, moduleErcCooling.EnergyRecovery.AirStream1Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerHeatwheelInputWB, moduleErcCooling.EnergyRecovery.AirStream1Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerHeatwheelOutputDB, moduleErcCooling.EnergyRecovery.AirStream2Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.SummerHeatwheelOutputWB, moduleErcCooling.EnergyRecovery.AirStream2Leaving.WetBulb);

            //Summer Cooling Capacity
            if (moduleErcCooling.EnergyRecovery.CapacityTotal_btuHOUR > 0)
            {
                // Reached only when total capacity is strictly positive. In summer that counts as
                // cooling, so the value is converted from Btu/h to MBH by multiplying by 0.001,
                // and the heating column gets 0. For example, 24500 Btu/h becomes 24.5 MBH
                // cooling.
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacityTotal_MBH, moduleErcCooling.EnergyRecovery.CapacityTotal_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacityTotal_MBH, 0d);
            }
            else
            {
                // Zero or negative total capacity lands here and is reported as heating magnitude.
                // For example, -12000 Btu/h gives 0 cooling and 12 MBH heating. Exactly 0 gives 0
                // in both columns.
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacityTotal_MBH, 0d);
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacityTotal_MBH, Math.Abs(moduleErcCooling.EnergyRecovery.CapacityTotal_btuHOUR * 0.001));
            }

            // Sensible capacity is split by its own sign, independent of the total. A summer total
            // can therefore appear under cooling while its sensible part appears under heating.
            if (moduleErcCooling.EnergyRecovery.CapacitySensible_btuHOUR > 0)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacitySensible_MBH, moduleErcCooling.EnergyRecovery.CapacitySensible_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacitySensible_MBH, 0d);
            }
            else
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacitySensible_MBH, 0d);
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacitySensible_MBH, Math.Abs(moduleErcCooling.EnergyRecovery.CapacitySensible_btuHOUR * 0.001));
            }

            // Latent capacity gets the same sign split as total and sensible capacity.
            if (moduleErcCooling.EnergyRecovery.CapacityLatent_btuHOUR > 0)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacityLatent_MBH, moduleErcCooling.EnergyRecovery.CapacityLatent_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacityLatent_MBH, 0d);
            }
            else
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerCoolingCapacityLatent_MBH, 0d);
                // Here Math.Abs runs before the 0.001 scaling, unlike the two lines above. Both
                // orders give the same magnitude.
                values.Add(ReportDictionaryEnergyRecovery.SummerHeatingCapacityLatent_MBH, Math.Abs(moduleErcCooling.EnergyRecovery.CapacityLatent_btuHOUR) * 0.001);
            }
            // Effectiveness and recovery ratios are multiplied by 100 for the report, so 0.72 is
            // written as 72.
            values.Add(ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessTotal, moduleErcCooling.EnergyRecovery.EffectivenessTotal * 100);
            values.Add(ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessSensible, moduleErcCooling.EnergyRecovery.EffectivenessSensible * 100);
            values.Add(ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessLatent, moduleErcCooling.EnergyRecovery.EffectivenessLatent * 100);
            values.Add(ReportDictionaryEnergyRecovery.SummerEnthalpyRecoveryRatio, moduleErcCooling.EnergyRecovery.EnthalpyRecoveryRatio * 100);
            values.Add(ReportDictionaryEnergyRecovery.SummerSensibleEnergyRecoveryRatio, moduleErcCooling.EnergyRecovery.SensibleEnergyRecoveryRatio * 100);
            // EATR and OACF are written without any scaling, unlike the ratios above.
            values.Add(ReportDictionaryEnergyRecovery.SummerEATR, moduleErcCooling.EnergyRecovery.EATR);
            values.Add(ReportDictionaryEnergyRecovery.SummerOACF, moduleErcCooling.EnergyRecovery.OACF);
            if (PrintScfm)
            {
                // Net supply and net exhaust airflows come straight from the wheel's SCFM
                // properties.
                values.Add(ReportDictionaryEnergyRecovery.SummerNetSupplyAirflowSCFM, moduleErcCooling.EnergyRecovery.NetSupplyAirflow_SCFM);//Summer net supply airflow (SCFM)
                values.Add(ReportDictionaryEnergyRecovery.SummerNetExhaustAirflow_scfm, moduleErcCooling.EnergyRecovery.NetExhaustAirflow_SCFM);//Summer net exhaust airflow (SCFM)
                // Winter outside air flows share these conditional blocks with the summer net
                // airflows. This keeps the same per-unit gating and places the winter section
                // right after the summer one.
                values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow, moduleErcHeating.BypassAirStreamSide1.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirFlow, moduleErcHeating.EnergyRecovery.AirStream1Entering.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.SummerNetSupplyAirflow_acfm, 0d);//Summer net supply airflow (aCFM)
                values.Add(ReportDictionaryEnergyRecovery.SummerNetExhaustAirflow_acfm, 0d);//Summer net exhaust airflow (aCFM)
                values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow_acfm, moduleErcHeating.BypassAirStreamSide1.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirFlow_acfm, moduleErcHeating.EnergyRecovery.AirStream1Entering.ActualVolumetricFlowRate);
            }
            // The winter section repeats the summer stream mapping, reading the heating modules
            // and the heating return air connection instead.
            values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirDB, moduleErcHeating.EnergyRecovery.AirStream1Entering.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirWB, moduleErcHeating.EnergyRecovery.AirStream1Entering.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterOutsideAirHumidityRatio_Grains, moduleErcHeating.EnergyRecovery.AirStream1Entering.Grains);
            if (PrintScfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirFlow, moduleErcHeating.AirStream1Leaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirFlow_acfm, moduleErcHeating.AirStream1Leaving.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirDB, moduleErcHeating.AirStream1Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirWB, moduleErcHeating.AirStream1Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirHumidityRatio_Grains, moduleErcHeating.AirStream1Leaving.Grains);
            if (PrintScfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirFlow, moduleMixingHeating.AirStreamLeaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirFlow_acfm, moduleMixingHeating.AirStreamLeaving.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirDB, moduleMixingHeating.AirStreamLeaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirWB, moduleMixingHeating.AirStreamLeaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirHumidityRatio_Grains, moduleMixingHeating.AirStreamLeaving.Grains);
            if (PrintScfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterReturnAirFlow, moduleMixingHeating.AirStream2Entering.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterReturnAirFlow_acfm, moduleMixingHeating.AirStream2Entering.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.WinterReturnAirDB, moduleMixingHeating.AirStream2Entering.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterReturnAirWB, moduleMixingHeating.AirStream2Entering.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterReturnAirHumidityRatio_Grains, moduleMixingHeating.AirStream2Entering.Grains);
            if (PrintScfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterSpaceReturnAirFlow, connReturnAirOpeningHeating.AirStreamPoint.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow, moduleErcHeating.BypassAirStreamSide2.StandardVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirFlow, moduleErcHeating.EnergyRecovery.AirStream2Leaving.StandardVolumetricFlowRate);
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterSpaceReturnAirFlow_acfm, connReturnAirOpeningHeating.AirStreamPoint.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow_acfm, moduleErcHeating.BypassAirStreamSide2.ActualVolumetricFlowRate);
                values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirFlow_acfm, moduleErcHeating.EnergyRecovery.AirStream2Leaving.ActualVolumetricFlowRate);
            }
            values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirDB, moduleErcHeating.AirStream2Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirWB, moduleErcHeating.AirStream2Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterExhaustAirHumidityRatio_Grains, moduleErcHeating.AirStream2Leaving.Grains);
            values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelInputDB, moduleErcHeating.EnergyRecovery.AirStream1Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelInputWB, moduleErcHeating.EnergyRecovery.AirStream1Leaving.WetBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelOutputDB, moduleErcHeating.EnergyRecovery.AirStream2Leaving.DryBulb);
            values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelOutputWB, moduleErcHeating.EnergyRecovery.AirStream2Leaving.WetBulb);

            //Winter Heating Capacity
            if (moduleErcHeating.EnergyRecovery.CapacityTotal_btuHOUR > 0)
            {
                // Winter reverses the summer sign rule. A strictly positive capacity is heating
                // and goes to the heating column, with cooling set to 0.
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityTotal_MBH, moduleErcHeating.EnergyRecovery.CapacityTotal_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacityTotal_MBH, 0d);

            }
            else
            {
                // Zero or negative winter capacity is written as a cooling magnitude. For example,
                // -3000 Btu/h gives 3 MBH cooling and 0 heating.
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityTotal_MBH, 0d);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacityTotal_MBH, Math.Abs(moduleErcHeating.EnergyRecovery.CapacityTotal_btuHOUR * 0.001));
            }

            // Winter sensible capacity is split by its own sign, the same way as summer.
            if (moduleErcHeating.EnergyRecovery.CapacitySensible_btuHOUR > 0)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacitySensible_MBH, moduleErcHeating.EnergyRecovery.CapacitySensible_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacitySensible_MBH, 0d);
            }
            else
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacitySensible_MBH, 0d);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacitySensible_MBH, Math.Abs(moduleErcHeating.EnergyRecovery.CapacitySensible_btuHOUR * 0.001));
            }

            // Winter latent capacity is split the same way, with Math.Abs applied after the 0.001
            // scaling.
            if (moduleErcHeating.EnergyRecovery.CapacityLatent_btuHOUR > 0)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityLatent_MBH, moduleErcHeating.EnergyRecovery.CapacityLatent_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacityLatent_MBH, 0d);
            }
            else
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityLatent_MBH, 0d);
                values.Add(ReportDictionaryEnergyRecovery.WinterCoolingCapacityLatent_MBH, Math.Abs(moduleErcHeating.EnergyRecovery.CapacityLatent_btuHOUR * 0.001));
            }
            // These are the winter equivalents of the summer percentage keys, each scaled by 100.
            values.Add(ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessTotal, moduleErcHeating.EnergyRecovery.EffectivenessTotal * 100);
            values.Add(ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessSensible, moduleErcHeating.EnergyRecovery.EffectivenessSensible * 100);
            values.Add(ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessLatent, moduleErcHeating.EnergyRecovery.EffectivenessLatent * 100);
            values.Add(ReportDictionaryEnergyRecovery.WinterEnthalpyRecoveryRatio, moduleErcHeating.EnergyRecovery.EnthalpyRecoveryRatio * 100);
            values.Add(ReportDictionaryEnergyRecovery.WinterSensibleEnergyRecoveryRatio, moduleErcHeating.EnergyRecovery.SensibleEnergyRecoveryRatio * 100);
            // Winter EATR and OACF are written unscaled, as in summer.
            values.Add(ReportDictionaryEnergyRecovery.WinterEATR, moduleErcHeating.EnergyRecovery.EATR);
            values.Add(ReportDictionaryEnergyRecovery.WinterOACF, moduleErcHeating.EnergyRecovery.OACF);
            if (PrintScfm)
            {
                // Winter net airflows come from the heating wheel's SCFM properties.
                values.Add(ReportDictionaryEnergyRecovery.WinterNetSupplyAirflowSCFM, moduleErcHeating.EnergyRecovery.NetSupplyAirflow_SCFM);//Winter net supply airflow (SCFM)
                values.Add(ReportDictionaryEnergyRecovery.WinterNetExhaustAirflow_scfm, moduleErcHeating.EnergyRecovery.NetExhaustAirflow_SCFM);//Winter net exhaust airflow (SCFM)
            }
            if (PrintAcfm)
            {
                values.Add(ReportDictionaryEnergyRecovery.WinterNetSupplyAirflow_acfm, 0d);//Winter net supply airflow (aCFM)
                values.Add(ReportDictionaryEnergyRecovery.WinterNetExhaustAirflow_acfm, 0d);//Winter net exhaust airflow (aCFM)
            }

            // Defrost keys are added only when the caller passes hasDefrost, so reports without
            // defrost lack these keys entirely.
            if (hasDefrost)//Only use these if there is defrost
            {
                // The null-conditional reads store null under the key when a defrost stream object
                // is absent, instead of throwing.
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostDB, moduleErcHeating.EnergyRecovery.AirStream1LeavingDefrost?.DryBulb);
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostWB, moduleErcHeating.EnergyRecovery.AirStream1LeavingDefrost?.WetBulb);
                //Values that correspond to defrost.
                values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostDB, moduleErcHeating.AirStream1LeavingDefrost?.DryBulb);
                // Supply defrost values come from the heating module's defrost leaving stream,
                // separate from the wheel-level defrost stream above.
                values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostWB, moduleErcHeating.AirStream1LeavingDefrost?.WetBulb);
                values.Add(ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostHumidityRatio_Grains, moduleErcHeating.AirStream1LeavingDefrost?.Grains);
                // The mixed air defrost state is taken from the heating energy recovery module,
                // not from the heating mixing module.
                values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirDefrostDB, moduleErcHeating.AirStreamMixedAirDefrost?.DryBulb);
                values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirDefrostWB, moduleErcHeating.AirStreamMixedAirDefrost?.WetBulb);
                values.Add(ReportDictionaryEnergyRecovery.WinterMixedAirDefrostHumidityRatio_Grains, moduleErcHeating.AirStreamMixedAirDefrost?.Grains);
                // Defrost capacities are scaled from Btu/h to MBH without the sign split or
                // Math.Abs used for the normal capacities, so a negative value is written as
                // negative.
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostTotal_MBH, moduleErcHeating.EnergyRecovery.CapacityTotalDefrost_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostSensible_MBH, moduleErcHeating.EnergyRecovery.CapacitySensibleDefrost_btuHOUR * 0.001);
                values.Add(ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostLatent_MBH, moduleErcHeating.EnergyRecovery.CapacityLatentDefrost_btuHOUR * 0.001);
            }

            // Only the heating module's message is reported, and only when it has visible
            // characters. A null, empty or whitespace-only message adds no Message key.
            if (!string.IsNullOrWhiteSpace(moduleErcHeating.EnergyRecoveryMessage))
            {
                values.Add(ReportDictionaryEnergyRecovery.Message, moduleErcHeating.EnergyRecoveryMessage);
            }
            // The certified flag is true only when both the cooling and the heating modules are
            // certified. If either one is not, the flag is false and the out-of-scope message is
            // written instead.
            if (moduleErcCooling.AHRI1060Certified && moduleErcHeating.AHRI1060Certified)
            {
                values.Add(ReportDictionaryEnergyRecovery.AHRI1060Certified, true);
                values.Add(ReportDictionaryEnergyRecovery.AHRI1060Message, "Certified in accordance with the AHRI ERV Certification Program, which is based on AHRI Standard 1060. Certified units may be found in the AHRI Directory at www.ahridirectory.org.");
            }
            else
            {
                values.Add(ReportDictionaryEnergyRecovery.AHRI1060Certified, false);
                values.Add(ReportDictionaryEnergyRecovery.AHRI1060Message, "Application Rating is outside the scope of the AHRI ERV Certification Program but is rated in accordance with AHRI Standard 1060.");
            }
            // Design consideration text is written for each season from its own module's wheel,
            // with no null or whitespace check.
            values.Add(ReportDictionaryEnergyRecovery.SummerDesignConsiderationText, moduleErcCooling.EnergyRecovery.DesignConsiderationText);
            values.Add(ReportDictionaryEnergyRecovery.WinterDesignConsiderationText, moduleErcHeating.EnergyRecovery.DesignConsiderationText);
        }

    }
}
