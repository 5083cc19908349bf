/*
 * Turns one PerformanceValues lookup into the electrical and sound tables of a unit rating report.
 * GetElectricalDataTable2 builds one row per motor or load found in the values. It mixes
 * ReportDictionaryNameplate keys with ReportDictionaryNameplateSecondary keys, and uses the
 * FeatureString only for its UnitOptions flags, which gate the optional components. The four
 * UnitRatingElectricalData builders each read one set of rating, FLA, MCA, MOP and SCCR values;
 * they differ in which dictionary they use and whether they read the _c2 keys. GetCabinetSound
 * collects discharge and return sound power by octave band and returns null instead of an empty
 * list, and none of these methods touch instance state, so they can be called in any order on the
 * same values.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using System.Xml.Serialization;
using QUANOTO.Unit.Services;
using System.Xml.XPath;
using QUANOTO.FeatureStrings;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System.Security.Cryptography;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Builds the component rows in a fixed order: compressors 1 to 4, the primary condenser
        /// fan, the condenser pumps, the secondary condenser fan, the supply fan, the option-gated
        /// fans, combustion, energy recovery, the heaters, and finally the control circuit. A row
        /// is added only when its QTY key exists. The HP, Vac, Phase, RPM and FLA or RLA keys of
        /// that row are then read without a check of their own. When no QTY key matches, the result
        /// is an empty list, not null.
        /// </summary>
        private List<UnitRatingElectricalDataTable2> GetElectricalDataTable2(FeatureString fs, PerformanceValues values)
        {
            var data = new List<UnitRatingElectricalDataTable2>();
            // Each compressor number is checked twice, primary nameplate first and secondary
            // second. A unit with both sets of keys therefore gets two rows with the same
            // "Compressor 1:" label, with the primary row first. Compressor rows leave FLA as an
            // empty string and fill RLA.
            if(values.ContainsKey(ReportDictionaryNameplate.CPR1_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Compressor 1:", Qty = values.GetValue(ReportDictionaryNameplate.CPR1_QTY), HP = values.GetValue(ReportDictionaryNameplate.CPR1_HP), Vac = values.GetValue(ReportDictionaryNameplate.CPR1_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CPR1_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CPR1_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplate.CPR1_RLA) });
            if (values.ContainsKey(ReportDictionaryNameplateSecondary.CPR1_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Compressor 1:", Qty = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_QTY), HP = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_HP), Vac = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_VAC), Phase = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_PHASE), RPM = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplateSecondary.CPR1_RLA) });
            // Compressors 2 to 4 are keyed by CD2, CD3 and CD4 entries rather than a CPR prefix,
            // but they follow the same primary-then-secondary pairing as compressor 1.
            if(values.ContainsKey(ReportDictionaryNameplate.CD2_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Compressor 2:", Qty = values.GetValue(ReportDictionaryNameplate.CD2_QTY), HP = values.GetValue(ReportDictionaryNameplate.CD2_HP), Vac = values.GetValue(ReportDictionaryNameplate.CD2_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CD2_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CD2_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplate.CD2_RLA) });
            if (values.ContainsKey(ReportDictionaryNameplateSecondary.CD2_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Compressor 2:", Qty = values.GetValue(ReportDictionaryNameplateSecondary.CD2_QTY), HP = values.GetValue(ReportDictionaryNameplateSecondary.CD2_HP), Vac = values.GetValue(ReportDictionaryNameplateSecondary.CD2_VAC), Phase = values.GetValue(ReportDictionaryNameplateSecondary.CD2_PHASE), RPM = values.GetValue(ReportDictionaryNameplateSecondary.CD2_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplateSecondary.CD2_RLA) });
            if(values.ContainsKey(ReportDictionaryNameplate.CD3_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Compressor 3:", Qty = values.GetValue(ReportDictionaryNameplate.CD3_QTY), HP = values.GetValue(ReportDictionaryNameplate.CD3_HP), Vac = values.GetValue(ReportDictionaryNameplate.CD3_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CD3_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CD3_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplate.CD3_RLA) });
            if (values.ContainsKey(ReportDictionaryNameplateSecondary.CD3_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Compressor 3:", Qty = values.GetValue(ReportDictionaryNameplateSecondary.CD3_QTY), HP = values.GetValue(ReportDictionaryNameplateSecondary.CD3_HP), Vac = values.GetValue(ReportDictionaryNameplateSecondary.CD3_VAC), Phase = values.GetValue(ReportDictionaryNameplateSecondary.CD3_PHASE), RPM = values.GetValue(ReportDictionaryNameplateSecondary.CD3_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplateSecondary.CD3_RLA) });
            if(values.ContainsKey(ReportDictionaryNameplate.CD4_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Compressor 4:", Qty = values.GetValue(ReportDictionaryNameplate.CD4_QTY), HP = values.GetValue(ReportDictionaryNameplate.CD4_HP), Vac = values.GetValue(ReportDictionaryNameplate.CD4_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CD4_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CD4_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplate.CD4_RLA) });
            if (values.ContainsKey(ReportDictionaryNameplateSecondary.CD4_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Compressor 4:", Qty = values.GetValue(ReportDictionaryNameplateSecondary.CD4_QTY), HP = values.GetValue(ReportDictionaryNameplateSecondary.CD4_HP), Vac = values.GetValue(ReportDictionaryNameplateSecondary.CD4_VAC), Phase = values.GetValue(ReportDictionaryNameplateSecondary.CD4_PHASE), RPM = values.GetValue(ReportDictionaryNameplateSecondary.CD4_RPM), FLA = "", RLA = values.GetValue(ReportDictionaryNameplateSecondary.CD4_RLA) });
            // From this row on, every entry fills FLA and leaves RLA as an empty string, the
            // reverse of the compressor rows. The primary condenser fan is gated only on its QTY
            // key.
            if(values.ContainsKey(ReportDictionaryNameplate.CF1_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Condenser Fan:", Qty = values.GetValue(ReportDictionaryNameplate.CF1_QTY), HP = values.GetValue(ReportDictionaryNameplate.CF1_HP), Vac = values.GetValue(ReportDictionaryNameplate.CF1_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CF1_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CF1_RPM), FLA = values.GetValue(ReportDictionaryNameplate.CF1_FLA), RLA = "" });
            // The condenser pump rows read through GetValueWithoutLabel, while the fan rows around
            // them use GetValue. The same split applies later to the vestibule and sump heater
            // rows, so switching a row between the two calls changes how its cells are rendered.
            if(values.ContainsKey(ReportDictionaryNameplate.CND_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Condenser Pump:", Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_QTY), HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_HP), Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_VAC), Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_PHASE), RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_RPM), FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND_FLA), RLA = "" });
            // The second condenser pump has its own CND2 key set and its own presence check, so it
            // can appear without the first pump's row.
            if(values.ContainsKey(ReportDictionaryNameplate.CND2_QTY))
                data.Add(new UnitRatingElectricalDataTable2{ Categories = "Condenser Pump 2:", Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_QTY), HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_HP), Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_VAC), Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_PHASE), RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_RPM), FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CND2_FLA), RLA = "" });
            // The secondary condenser fan row comes after both pump rows rather than right after
            // the primary fan. Moving this block changes the printed order of the table.
            if (values.ContainsKey(ReportDictionaryNameplateSecondary.CF1_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Condenser Fan:", Qty = values.GetValue(ReportDictionaryNameplateSecondary.CF1_QTY), HP = values.GetValue(ReportDictionaryNameplateSecondary.CF1_HP), Vac = values.GetValue(ReportDictionaryNameplateSecondary.CF1_VAC), Phase = values.GetValue(ReportDictionaryNameplateSecondary.CF1_PHASE), RPM = values.GetValue(ReportDictionaryNameplateSecondary.CF1_RPM), FLA = values.GetValue(ReportDictionaryNameplateSecondary.CF1_FLA), RLA = "" });
            // The supply fan has no UnitOptions gate; the presence of its QTY key alone decides
            // whether it appears.
            if (values.ContainsKey(ReportDictionaryNameplate.SF_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Supply Fan:", Qty = values.GetValue(ReportDictionaryNameplate.SF_QTY), HP = values.GetValue(ReportDictionaryNameplate.SF_HP), Vac = values.GetValue(ReportDictionaryNameplate.SF_VAC), Phase = values.GetValue(ReportDictionaryNameplate.SF_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.SF_RPM), FLA = values.GetValue(ReportDictionaryNameplate.SF_FLA), RLA = "" });
            // The exhaust and return fan rows need both the unit option flag and the QTY key. If
            // the flag is off, a present key is ignored and no row is added.
            if (fs.UnitOptions.Has_EAFan && values.ContainsKey(ReportDictionaryNameplate.EF_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Exhaust Fan:", Qty = values.GetValue(ReportDictionaryNameplate.EF_QTY), HP = values.GetValue(ReportDictionaryNameplate.EF_HP), Vac = values.GetValue(ReportDictionaryNameplate.EF_VAC), Phase = values.GetValue(ReportDictionaryNameplate.EF_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.EF_RPM), FLA = values.GetValue(ReportDictionaryNameplate.EF_FLA), RLA = "" });
            if (fs.UnitOptions.Has_RAFan && values.ContainsKey(ReportDictionaryNameplate.RF_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Return Fan:", Qty = values.GetValue(ReportDictionaryNameplate.RF_QTY), HP = values.GetValue(ReportDictionaryNameplate.RF_HP), Vac = values.GetValue(ReportDictionaryNameplate.RF_VAC), Phase = values.GetValue(ReportDictionaryNameplate.RF_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.RF_RPM), FLA = values.GetValue(ReportDictionaryNameplate.RF_FLA), RLA = "" });
            // Both combustion rows depend on Has_GasHeat. The "Combustion Secondary:" row is added
            // before the plain "Combustion:" row, and each still needs its own QTY key.
            if (fs.UnitOptions.Has_GasHeat && values.ContainsKey(ReportDictionaryNameplate.CSEC_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Combustion Secondary:", Qty = values.GetValue(ReportDictionaryNameplate.CSEC_QTY), HP = values.GetValue(ReportDictionaryNameplate.CSEC_HP), Vac = values.GetValue(ReportDictionaryNameplate.CSEC_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CSEC_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CSEC_RPM), FLA = values.GetValue(ReportDictionaryNameplate.CSEC_FLA), RLA = "" });
            if (fs.UnitOptions.Has_GasHeat && values.ContainsKey(ReportDictionaryNameplate.GC_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Combustion:", Qty = values.GetValue(ReportDictionaryNameplate.GC_QTY), HP = values.GetValue(ReportDictionaryNameplate.GC_HP), Vac = values.GetValue(ReportDictionaryNameplate.GC_VAC), Phase = values.GetValue(ReportDictionaryNameplate.GC_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.GC_RPM), FLA = values.GetValue(ReportDictionaryNameplate.GC_FLA), RLA = "" });
            // The Has_HeatWheel option and the HW keys produce the row labelled "Energy
            // Recovery:".
            if (fs.UnitOptions.Has_HeatWheel && values.ContainsKey(ReportDictionaryNameplate.HW_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Energy Recovery:", Qty = values.GetValue(ReportDictionaryNameplate.HW_QTY), HP = values.GetValue(ReportDictionaryNameplate.HW_HP), Vac = values.GetValue(ReportDictionaryNameplate.HW_VAC), Phase = values.GetValue(ReportDictionaryNameplate.HW_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.HW_RPM), FLA = values.GetValue(ReportDictionaryNameplate.HW_FLA), RLA = "" });
            // The vestibule heater row reads its values without labels, like the condenser pumps,
            // and is added only when Has_VestibuleHeater is set.
            if (fs.UnitOptions.Has_VestibuleHeater && values.ContainsKey(ReportDictionaryNameplate.VMH_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Vestibule Heater:", Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_QTY), HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_HP), Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_VAC), Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_PHASE), RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_RPM), FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.VMH_FLA), RLA = "" });
            // The sump heater row is keyed by the U7 entries and gated on Has_SumpHeater, with all
            // cells read without labels.
            if (fs.UnitOptions.Has_SumpHeater && values.ContainsKey(ReportDictionaryNameplate.U7_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Sump Heater:", Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_QTY), HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_HP), Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_VAC), Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_PHASE), RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_RPM), FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.U7_FLA), RLA = "" });
            // The control circuit row has no option gate and, when present, is always the last row
            // of the table.
            if (values.ContainsKey(ReportDictionaryNameplate.CCTL_QTY))
                data.Add(new UnitRatingElectricalDataTable2 { Categories = "Control Circuit:", Qty = values.GetValue(ReportDictionaryNameplate.CCTL_QTY), HP = values.GetValue(ReportDictionaryNameplate.CCTL_HP), Vac = values.GetValue(ReportDictionaryNameplate.CCTL_VAC), Phase = values.GetValue(ReportDictionaryNameplate.CCTL_PHASE), RPM = values.GetValue(ReportDictionaryNameplate.CCTL_RPM), FLA = values.GetValue(ReportDictionaryNameplate.CCTL_FLA), RLA = "" });
            return data;
        }

        /// <summary>
        /// Reads the unit-level electrical summary entirely from the primary nameplate keys,
        /// including SCCR, into one UnitRatingElectricalData.
        /// </summary>
        private UnitRatingElectricalData GetElectrical(PerformanceValues values)
        {
            var electrical = new UnitRatingElectricalData();
            // Rating joins three values into one string. Voltage, phase count and frequency fill
            // {0}, {1} and {2} in that order, so 460, 3 and 60 would read 460V/3Ø/60Hz. Reordering
            // the key arguments swaps which value lands before each unit suffix.
            electrical.Rating = values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplate.Voltage, ReportDictionaryNameplate.PhaseCount, ReportDictionaryNameplate.Frequency);
            electrical.UnitFLA = values.GetValue(ReportDictionaryNameplate.UnitFLA);
            // MCA and MOP keys feed MinimumCircuitAmp and MaximumOvercurrent respectively. The
            // property names and the key names differ, so a change to one side must keep this
            // mapping.
            electrical.MinimumCircuitAmp = values.GetValue(ReportDictionaryNameplate.MCA);
            electrical.MaximumOvercurrent = values.GetValue(ReportDictionaryNameplate.MOP);
            electrical.SCCR = values.GetValue(ReportDictionaryNameplate.SCCR);
            return electrical;
        }

        /// <summary>
        /// Builds the same summary shape as GetElectrical. Voltage, phase count, frequency, FLA,
        /// MCA and MOP come from the secondary nameplate dictionary instead of the primary one.
        /// </summary>
        private UnitRatingElectricalData GetCUElectricalData(PerformanceValues values)
        {
            var electrical = new UnitRatingElectricalData();
            // Same three-part rating pattern as in GetElectrical, filled from the secondary
            // dictionary's voltage, phase count and frequency keys.
            electrical.Rating = values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplateSecondary.Voltage, ReportDictionaryNameplateSecondary.PhaseCount, ReportDictionaryNameplateSecondary.Frequency);
            electrical.UnitFLA = values.GetValue(ReportDictionaryNameplateSecondary.UnitFLA);
            electrical.MinimumCircuitAmp = values.GetValue(ReportDictionaryNameplateSecondary.MCA);
            electrical.MaximumOvercurrent = values.GetValue(ReportDictionaryNameplateSecondary.MOP);
            electrical.SCCR = values.GetValue(ReportDictionaryNameplate.SCCR);
            return electrical;
        }

        /// <summary>
        /// Second-circuit counterpart of GetElectrical. Every field, SCCR included, is read from
        /// the _c2 keys of the primary nameplate dictionary, so a unit without _c2 entries gets
        /// this object from whatever GetValue yields for absent keys.
        /// </summary>
        private UnitRatingElectricalData GetElectrical2(PerformanceValues values)
        {
            var electrical = new UnitRatingElectricalData();
            // The rating string follows the same voltage, phase, frequency order, with each key
            // taken in its _c2 form.
            electrical.Rating = values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplate.Voltage_c2, ReportDictionaryNameplate.PhaseCount_c2, ReportDictionaryNameplate.Frequency_c2);
            electrical.UnitFLA = values.GetValue(ReportDictionaryNameplate.UnitFLA_c2);
            electrical.MinimumCircuitAmp = values.GetValue(ReportDictionaryNameplate.MCA_c2);
            electrical.MaximumOvercurrent = values.GetValue(ReportDictionaryNameplate.MOP_c2);
            electrical.SCCR = values.GetValue(ReportDictionaryNameplate.SCCR_c2);
            return electrical;
        }

        /// <summary>
        /// Second-circuit counterpart of GetCUElectricalData. It reads the _c2 keys of the
        /// secondary dictionary for rating, FLA, MCA and MOP.
        /// </summary>
        private UnitRatingElectricalData GetCUElectricalData2(PerformanceValues values)
        {
            var electrical = new UnitRatingElectricalData();
            // Uses the secondary dictionary's _c2 voltage, phase count and frequency in the shared
            // three-part rating pattern.
            electrical.Rating = values.GetValue("{0}V/{1}Ø/{2}Hz", ReportDictionaryNameplateSecondary.Voltage_c2, ReportDictionaryNameplateSecondary.PhaseCount_c2, ReportDictionaryNameplateSecondary.Frequency_c2);
            electrical.UnitFLA = values.GetValue(ReportDictionaryNameplateSecondary.UnitFLA_c2);
            electrical.MinimumCircuitAmp = values.GetValue(ReportDictionaryNameplateSecondary.MCA_c2);
            electrical.MaximumOvercurrent = values.GetValue(ReportDictionaryNameplateSecondary.MOP_c2);
            electrical.SCCR = values.GetValue(ReportDictionaryNameplate.SCCR);
            return electrical;
        }

        /// <summary>
        /// Builds at most two sound rows, discharge first and then return. Each row has eight
        /// octave-band values from 63 Hz through 8000 Hz, all read without labels.
        /// </summary>
        private List<UnitRatingCabinetSoundPowerLevels> GetCabinetSound(PerformanceValues values)
        {
            var data = new List<UnitRatingCabinetSoundPowerLevels>();

            // Only the 63 Hz key decides whether the discharge row appears. The other seven band
            // keys are read without their own presence check.
            if(values.ContainsKey(ReportDictionarySoundInformation.DISCHARGE_LW_63))
                data.Add(new UnitRatingCabinetSoundPowerLevels { Categories = "Discharge LW (dB):", Value63 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_63), Value125 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_125), Value250 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_250), Value500 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_500), Value1000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_1000), Value2000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_2000), Value4000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_4000), Value8000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.DISCHARGE_LW_8000)});
            // The return row uses the same rule as the discharge row, gated on its own 63 Hz key,
            // so either row can appear alone.
            if(values.ContainsKey(ReportDictionarySoundInformation.RETURN_LW_63))
                data.Add(new UnitRatingCabinetSoundPowerLevels { Categories = "Return LW (dB):", Value63 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_63), Value125 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_125), Value250 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_250), Value500 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_500), Value1000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_1000), Value2000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_2000), Value4000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_4000), Value8000 = values.GetValueWithoutLabel(ReportDictionarySoundInformation.RETURN_LW_8000)});

            // An empty list is replaced by null, unlike GetElectricalDataTable2, which returns an
            // empty list. A caller therefore sees a missing sound table as null rather than as a
            // list with zero rows.
            if (!data.Any())
                data = null;

            return data;
        }
    }
}
