/*
 * Assembles report content from a PerformanceValues collection, mostly by adding entries to it.
 * One method packs the energy recovery figures into a single colon-delimited string, with summer
 * and winter blocks. Two methods add report entries and disclaimer text to the collection they are
 * given: one for refrigerant charge, one for condensate drain. A public entry point chooses
 * between split-unit and rooftop output depending on whether a key is present. The refrigerant
 * method briefly adds a value to the collection and then removes it, so its steps must stay in
 * that order.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
#nullable enable
namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Flattens the energy recovery values into one string that starts with a fixed tag. Each
        /// field is passed through the "{0}:" pattern, so a formatted value is followed by a colon.
        /// A field's position in the result comes only from the order of these appends. Adding,
        /// removing or reordering a line shifts every later field.
        /// </summary>
        private static string GetEnergyRecoveryReportData(PerformanceValues input)
        {
            // The tag is seeded into the builder with its own colon, so the first field follows it
            // directly, e.g. "EnergyRecovery:" then the formatted Type and its colon.
            StringBuilder sb = new StringBuilder("EnergyRecovery:");

            // Identity fields come first (type, model, quantity), then the summer block, which
            // runs to the summer effectiveness values.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.Type));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.Model));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.Quantity));
            // Summer fields are grouped by air stream: outside air, heat wheel in and out, supply,
            // mixed, return, space return and exhaust. Capacities in MBH and effectiveness ratios
            // follow.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOutsideAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOutsideAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOutsideAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOutsideAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatwheelInputDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatwheelInputWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatwheelOutputDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatwheelOutputWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerSupplyAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerSupplyAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerSupplyAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerSupplyAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerMixedAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerMixedAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerMixedAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerMixedAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerReturnAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerReturnAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerReturnAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerReturnAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerSpaceReturnAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerExhaustAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerExhaustAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerExhaustAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerExhaustAirHumidityRatio_Grains));
            // Summer capacities come in order total, sensible, latent, first for cooling and then
            // for heating. The effectiveness triple after them keeps the same order.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCoolingCapacityTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCoolingCapacitySensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCoolingCapacityLatent_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatingCapacityTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatingCapacitySensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerHeatingCapacityLatent_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessTotal));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessSensible));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessLatent));
            // The winter block mirrors the summer block. It also interleaves defrost variants for
            // heat wheel input, supply air, mixed air and each capacity, so winter has more fields
            // than summer. Field offsets after this point do not match the summer offsets.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOutsideAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOutsideAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOutsideAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOutsideAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelInputDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelInputWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelOutputDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatwheelOutputWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirDefrostDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirDefrostWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterMixedAirDefrostHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterReturnAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterReturnAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterReturnAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterReturnAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterSpaceReturnAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterExhaustAirFlow));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterExhaustAirDB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterExhaustAirWB));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterExhaustAirHumidityRatio_Grains));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacityTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacitySensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacityLatent_MBH));
            // Defrost capacities sit between the normal cooling triple and the heating triple,
            // again ordered total, sensible, latent.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostSensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostLatent_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacityTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacitySensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacityLatent_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostTotal_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostSensible_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostLatent_MBH));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessTotal));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessSensible));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessLatent));
            // Fields after the winter block are not split by season except where the key name says
            // so. Message, EATR and OACF pairs, rating, purge angle, software version, pressure
            // drops, net supply airflow and certification fields are appended here.
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.Message));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerEATR));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterEATR));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerOACF));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterOACF));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.RatedAirflowSCFM));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.PurgeAngle));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SoftwareVersion));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.PressureDropSupply_inH20));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.PressureDropExhaust_inH20));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.SummerNetSupplyAirflowSCFM));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.WinterNetSupplyAirflowSCFM));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.AHRI1060Certified));
            sb.Append(input.GetValueWithoutLabel("{0}:", ReportDictionaryEnergyRecovery.AHRI1060Message));
            // The result holds the tag followed by one colon-ended segment per append, in the
            // order above.
            return sb.ToString();
        }

        /// <summary>
        /// Adds refrigerant-related disclaimers to the values passed in, in place. One depends on
        /// the unit output reporting an over-limit per-circuit charge; the other depends on the
        /// R454B option. Nothing is returned.
        /// </summary>
        private static void AddRefrigerantChargeDisclaimers(FeatureString fs, UnitOutput uo, PerformanceValues values)
        {
            if (uo.HasOverMaximumPerCircuitRefrigerantCharge)
            {
                // The maximum charge is stored under a temporary key only so that the collection
                // can produce its formatted value in both unit systems.
                var key = ReportDictionaryJobInformation.MaximumPerCircuitRefrigerantCharge;
                // The charge is added in ounces, the unit its property name carries. Both
                // unit-system lookups read it back from this key.
                values.Add(key, uo.MaximumPerCircuitRefrigerantCharge_oz);
                var valEng = values.GetPerformanceValue(key, PerformanceValuesOutputUnitSystem.English);
                var valMet = values.GetPerformanceValue(key, PerformanceValuesOutputUnitSystem.Metric);
                // This overload takes separate English and metric strings. Each fills the same
                // disclaimer pattern with the value formatted in parentheses for its unit system.
                values.Add(
                    ReportDictionaryJobInformation.OverPerCircuitMaximumRefrigerantChargeDisclaimer,
                    string.Format(DisclaimerOverMaxChargeFmt, valEng.GetFormattedValue(inParentheses: true)),
                    string.Format(DisclaimerOverMaxChargeFmt, valMet.GetFormattedValue(inParentheses: true))
                );
                // The temporary key is removed after both formatted strings are built, leaving
                // only the disclaimer from this branch. Removing it any earlier would make the
                // lookups above run without the value.
                values.Remove(key);
            }
            // The A2L disclaimer is added only when the R454B option is set and the key is not
            // already present. Calling this method twice on the same values therefore adds it
            // once.
            if (fs.UnitOptions.Has_R454B && !values.ContainsKey(ReportDictionaryJobInformation.A2LRefrigerantChargeDisclaimer))
            {
                values.Add(ReportDictionaryJobInformation.A2LRefrigerantChargeDisclaimer, DisclaimerChargeTableA2L);
            }
        }

        /// <summary>
        /// Adds condensate drain details and the trap disclaimer to the values, but only when the
        /// unit output has a drain connection. A null connection adds nothing, not even the
        /// disclaimer.
        /// </summary>
        private static void AddCondensateDrainValues(FeatureString fs, UnitOutput uo, PerformanceValues values)
        {
            if (uo.CondensateDrainConnection != null)
            {
                // The "0.##" format keeps at most two decimals and drops trailing zeros. For
                // example, 0.75 becomes 0.75" MPT, 1.0 becomes 1" MPT and 1.256 becomes 1.26" MPT.
                values.Add(ReportDictionaryCondensateDrain.Size, $"{uo.CondensateDrainConnection.NominalPipeSize_in:0.##}\" MPT");
                values.Add(ReportDictionaryCondensateDrain.Quantity, uo.CondensateDrainConnection.Quantity);
                values.Add(ReportDictionaryCondensateDrain.StaticPressure, uo.CondensateDrainConnection.StaticPressure_inwg);
                // The trap key set depends on the draw-through supply fan option. With it, two
                // minimum trap heights are stored under the X keys; without it, one is stored
                // under the Y key.
                if (fs.UnitOptions.Has_DrawThruSupplyFan)
                {
                    values.Add(ReportDictionaryCondensateDrain.TrapHeightMinimumX, uo.CondensateDrainConnection.TrapHeightMinimum_in);
                    // The second X entry takes the separate second minimum height from the
                    // connection, not the first height again.
                    values.Add(ReportDictionaryCondensateDrain.TrapHeightMinimumX2, uo.CondensateDrainConnection.TrapHeightMinimum2_in);
                }
                else
                {
                    // Only the first minimum height is reported in this case; the second height on
                    // the connection is not added.
                    values.Add(ReportDictionaryCondensateDrain.TrapHeightMinimumY, uo.CondensateDrainConnection.TrapHeightMinimum_in);
                }
                // The disclaimer is added whenever a connection exists, whichever trap branch ran.
                values.Add(ReportDictionaryCondensateDrain.Disclaimer, DisclaimerCondensateDrainTrap);
            }
        }

        /// <summary>
        /// Converts report text to a number, treating null, empty or whitespace-only input as 0.
        /// Any other text goes to double.Parse with the current culture. Text that is not a number
        /// there throws, e.g. "3.5" parses to 3.5 where the decimal separator is a point.
        /// </summary>
        private static double ToDouble(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                return double.Parse(value);
            else
                return 0;
        }

        /// <summary>
        /// Public entry point for the output array. The choice rests only on whether the split
        /// condensing-unit feature string key exists; its value is not read here.
        /// </summary>
        public static string[] GetRlOutput(PerformanceValues values)
        {
            // When the key is present, the split-unit builder produces the result; otherwise the
            // call falls through to the rooftop builder below.
            if (values.ContainsKey(ReportDictionaryGeneralInformation.SplitCUFeatureString))
                return GetRlOutputSplitUnit(values);
            return GetRlOutputRooftop(values);
        }


    }
}
