/*
 * Declares an enumeration whose 71 members get consecutive integer values starting at zero, in
 * declaration order.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public enum FanOutputDataOffset
    {
        /// <summary>
        /// FanCFM is 0 and each later member is one more than the one before it, so OutArea ends at
        /// 70.
        /// </summary>
        FanCFM,
        FanSP,
        Altitude,
        PleniumLossCheckbox,
        SPPlenumDP,
        InletScreenLossCheckbox,
        SPInLetGrillDP,
        ReliefDampersCheckbox,
        SPReliefDampersDP,
        FanType,
        FanModel,
        FanQty,
        VFDQty,
        Gen,
        Box,
        Diameter,
        Width,
        RPMTest,
        RPMMax,
        MaxSP,
        MaxCFM,
        BHPMax,
        FanTypeDraw,
        /// <summary>
        /// The members named Unused still take up values, so removing or reordering any member
        /// shifts every later value.
        /// </summary>
        FanCodeUnused,
        Unused1,
        FanModelUnused,
        FanQtyUnused,
        WidthDraw,
        WidthPct,
        RPM,
        BHP,
        EFF,
        /// <summary>
        /// LWCI1 through LWCI8 run from 32 to 39, and SoundPowerAWeighted1 is 40.
        /// </summary>
        LWCI1,
        LWCI2,
        LWCI3,
        LWCI4,
        LWCI5,
        LWCI6,
        LWCI7,
        LWCI8,
        SoundPowerAWeighted1,
        /// <summary>
        /// LWCO1 through LWCO8 run from 41 to 48.
        /// </summary>
        LWCO1,
        LWCO2,
        LWCO3,
        LWCO4,
        LWCO5,
        LWCO6,
        LWCO7,
        LWCO8,
        SoundPowerAWeighted2,
        BlowerPriceUnused,
        MotorRPM,
        Voltage,
        Casing,
        MotorEff,
        Bypass,
        MotorHP,
        MotorEff2,
        MotorFrame,
        Wr2,
        FLA,
        MotorCode,
        WPercent,
        FanLimitsMessage,
        AVHP,
        FIVFDCheckbox,
        VFD2,
        Damper,
        WR2C1,
        InletArea,
        OutArea,
    }
}
