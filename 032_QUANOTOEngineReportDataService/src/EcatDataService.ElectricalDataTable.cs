/*
 * Builds the electrical data table for a unit rating report as a list of rows, one per electrical
 * load: each compressor, the fans, pumps and heaters, and the control circuit. The single method
 * reads every cell as text from the performance values through GetValueWithoutLabel, using either
 * the primary or the secondary nameplate key set, and takes only the unit option flags from the
 * feature string. A row is appended only when its quantity key is present, and most loads other
 * than compressors also need their matching unit option to be on. The order of the checks fixes
 * the row order. Compressor rows, when present, come before every other row, and the control
 * circuit row, when present, is last.
 */
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;

namespace QUANOTO.Engine.Report.DataService;

public partial class EcatDataService : IEcatDataService
{
    /// <summary>
    /// Returns a new list on each call, and with no matching keys it is empty rather than null. At
    /// most 21 rows can be added: eight compressor rows (four numbers, each with a primary and a
    /// secondary row), two condenser fan rows, two condenser pump rows, supply, exhaust and return
    /// fan, two combustion rows, energy recovery, vestibule heater, sump heater and control
    /// circuit. Only the quantity key is tested before a row is built, and the other keys of that
    /// row are looked up regardless.
    /// </summary>
    private List<UnitRatingElectricalDataTable> GetElectricalDataTable(FeatureString fs, PerformanceValues values)
    {
        // The list is filled in display order, so callers get the rows in exactly the sequence in
        // which the checks below run.
        List<UnitRatingElectricalDataTable> list = new List<UnitRatingElectricalDataTable>();
        #region Compressor 1
        // Compressor rows put a value in RLA and leave FLA empty, the reverse of every fan, pump,
        // heater and control row further down. Presence of the quantity key alone decides whether
        // the row appears, with no unit option check. The quantity key here has no number in its
        // name, unlike the Compressor2Qty to Compressor4Qty keys used below.
        if (values.ContainsKey(ReportDictionaryNameplate.CompressorQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 1:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CompressorQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor1RLA),//RLA

            });

        // The secondary key set yields a second row with the same "Compressor 1:" label. When both
        // key sets hold a quantity, the table shows two rows under that label, with the primary
        // one first. Example: values holding both compressor quantity keys and no other quantity
        // keys give a two-row list.
        if (values.ContainsKey(ReportDictionaryNameplateSecondary.CompressorQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 1:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1RLA),//RLA

            });
        #endregion
        #region Compressor 2
        // Compressor 2 follows the same pattern as compressor 1: the primary row comes first and
        // is checked only on Compressor2Qty.
        if (values.ContainsKey(ReportDictionaryNameplate.Compressor2Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 2:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2RLA),//RLA

            });

        // This secondary compressor 2 check is independent of the primary one. The row can appear
        // even when the primary Compressor2Qty key is absent, and it is then the only "Compressor
        // 2:" row.
        if (values.ContainsKey(ReportDictionaryNameplateSecondary.Compressor2Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 2:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2RLA),//RLA

            });
        #endregion
        #region Compressor 3
        // Compressor 3 is checked after both compressor 2 rows, and no placeholder is added for a
        // missing number. Example: with only compressor 1 and compressor 3 quantity keys present,
        // the list reads Compressor 1 then Compressor 3.
        if (values.ContainsKey(ReportDictionaryNameplate.Compressor3Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 3:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3RLA),//RLA

            });

        // The secondary compressor 3 row is placed directly after the primary one, which keeps the
        // rows for each compressor number next to each other.
        if (values.ContainsKey(ReportDictionaryNameplateSecondary.Compressor3Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 3:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3RLA),//RLA

            });
        #endregion
        #region Compressor 4
        // Compressor 4 is the last compressor number handled here; its primary row comes first,
        // and FLA is left empty as for the other compressors.
        if (values.ContainsKey(ReportDictionaryNameplate.Compressor4Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 4:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4RLA),//RLA

            });

        // The secondary compressor 4 row; after it the list holds at most eight compressor rows,
        // all before any fan row.
        if (values.ContainsKey(ReportDictionaryNameplateSecondary.Compressor4Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Compressor 4:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4RPM),//RPM
                FLA = "",
                RLA = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4RLA),//RLA

            });
        #endregion
        #region Condenser Fan
        // Unlike every other row, this test accepts either of two quantity keys. The row is added
        // if CondenserFanQty or CondenserFan2Qty is present, while every cell is read from the
        // CondenserFan keys. From here on, rows fill FLA and leave RLA empty.
        if (values.ContainsKey(ReportDictionaryNameplate.CondenserFanQty) || values.ContainsKey(ReportDictionaryNameplate.CondenserFan2Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Condenser Fan:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanFLA),//FLA
                RLA = "",
            });

        // The secondary condenser fan row uses the same either-key test on the secondary key set
        // and shares the "Condenser Fan:" label with the primary row, so two rows with that label
        // can appear.
        if (values.ContainsKey(ReportDictionaryNameplateSecondary.CondenserFanQty) || values.ContainsKey(ReportDictionaryNameplateSecondary.CondenserFan2Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Condenser Fan:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFanFLA),//FLA
                RLA = "",
            });

        #endregion
        #region Condenser Pump
        // The condenser pump rows, the supply fan and the control circuit come only from the
        // primary key set and need no unit option, so the quantity key alone decides whether each
        // appears.
        if (values.ContainsKey(ReportDictionaryNameplate.CondenserPumpQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Condenser Pump:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Condenser Pump 2
        // The second condenser pump gets its own label, "Condenser Pump 2:", rather than sharing
        // the first pump's label as the secondary compressor and fan rows do. It reads from
        // separate CondenserPump2 keys.
        if (values.ContainsKey(ReportDictionaryNameplate.CondenserPump2Qty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Condenser Pump 2:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2Qty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2HP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2V),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2Ph),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2RPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPump2FLA),//FLA
                RLA = "",
            });
        #endregion
        #region Supply Fan
        // No option flag is checked for the supply fan, in contrast to the exhaust and return fan
        // rows that follow.
        if (values.ContainsKey(ReportDictionaryNameplate.SupplyFanQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Supply Fan:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Exhaust Fan
        // From here on, every row except the control circuit needs both a unit option flag from fs
        // and its quantity key. The flag is tested first, and because && short-circuits, the key
        // lookup is skipped when the flag is off. Example: if ExhaustFanQty is present but
        // Has_EAFan is false, no "Exhaust Fan:" row is added.
        if (fs.UnitOptions.Has_EAFan && values.ContainsKey(ReportDictionaryNameplate.ExhaustFanQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Exhaust Fan:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Return Fan
        // The return fan row follows the same option-and-key rule, gated by Has_RAFan, and reads
        // only from the primary key set.
        if (fs.UnitOptions.Has_RAFan && values.ContainsKey(ReportDictionaryNameplate.ReturnFanQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Return Fan:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanHP),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Combustion
        // Both combustion rows depend on Has_GasHeat, so with that flag off neither row appears,
        // even when its quantity key exists in the values.
        if (fs.UnitOptions.Has_GasHeat && values.ContainsKey(ReportDictionaryNameplate.CombustionQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Combustion:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Combustion Secondary
        // The secondary combustion row reads its own CombustionSecondary keys from the primary key
        // set, not from the secondary nameplate set. It has its own label, so it never shares a
        // label with the first combustion row.
        if (fs.UnitOptions.Has_GasHeat && values.ContainsKey(ReportDictionaryNameplate.CombustionSecondaryQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Combustion Secondary:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryRPM),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.CombustionSecondaryFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Heat Wheel
        // This row is gated by Has_HeatWheel but is labelled "Energy Recovery:" and read from the
        // EnergyRecovery keys, so the region name, the option flag and the row label differ.
        if (fs.UnitOptions.Has_HeatWheel && values.ContainsKey(ReportDictionaryNameplate.EnergyRecoveryQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Energy Recovery:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryRpm),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryFLA),//FLA
                RLA = "",
            });
        #endregion
        #region Vestibule Heater
        // Heater rows are built with the same seven cells as motor rows, HP and RPM included, so
        // every row in the table has one shape whatever load it describes.
        if (fs.UnitOptions.Has_VestibuleHeater && values.ContainsKey(ReportDictionaryNameplate.VestibuleQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Vestibule Heater:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibulePh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleRpm),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleFla),//FLA
                RLA = "",
            });
        #endregion
        #region Sump Heater
        // The sump heater row, gated by Has_SumpHeater, is the last row that depends on a unit
        // option.
        if (fs.UnitOptions.Has_SumpHeater && values.ContainsKey(ReportDictionaryNameplate.SumpHeaterQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Sump Heater:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterRpm),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterFla),//FLA
                RLA = "",
            });
        #endregion
        #region Control Circuit
        // The control circuit is checked last and needs only ControlQty, so when present it is
        // always the final row of the table.
        if (values.ContainsKey(ReportDictionaryNameplate.ControlQty))
            list.Add(new UnitRatingElectricalDataTable()
            {
                Categories = "Control Circuit:",
                Qty = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlQty),//Qty
                HP = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlHp),//HP
                Vac = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlV),//V
                Phase = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlPh),//Ph
                RPM = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlRpm),//RPM
                FLA = values.GetValueWithoutLabel(ReportDictionaryNameplate.ControlFla),//FLA
                RLA = "",
            });
        #endregion
        // The list is returned as built and holds rows only for loads whose checks passed. An
        // empty list means that no check above passed.
        return list;
    }
}
