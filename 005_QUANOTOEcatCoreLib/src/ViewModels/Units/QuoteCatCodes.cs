/*
 * Declares two internal enums: a two-value up/down direction and a numbered set of category codes.
 */
namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    internal enum LineFlowDir
    {
        /// <summary>
        /// Down has the value 0, so it is what an unset LineFlowDir field holds.
        /// </summary>
        Down,
        Up
    }

    /// <summary>
    /// Values count up from AuxHeat = 1, so CoilSize is 2 and GasHeat is 26; the default value 0
    /// matches no member.
    /// </summary>
    internal enum CatCodes
    {
        AuxHeat = 1,
        CoilSize,
        EnergyRecov,
        HeatPump,
        HeatPump_HGP,
        HeatPump_HGP_MHGR,
        HotGasBypass,
        ModGasReheat,
        UnitSize,
        Voltage,
        HeatPump_MHGR,
        Compressor,
        Staging,
        Defaults,
        AddCtrls,
        SpecialCtrl,
        RefrigCtrl,
        CtrlSequence,
        CtrlSupplier,
        CtrlVendor,
        ElectricHeat,
        SteamHeat,
        HotWaterHeat,
        HGB_MHGR,
        DOAS_MHGR,
        GasHeat,
    }
}
