/*
 * Carries one fan selection: style, geometry, blade and wheel data, inlet and outlet areas, error
 * code, validity, quantity, speed limit, weight, and inlet and outlet sound. The operating point
 * is kept in actual and in standard air, each for all fans and for a single fan. Full single-fan
 * curves are kept for both air conditions, along with the single-fan source data.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class FanOutput
{
    internal string Name;
    internal AirStreamOutput AirStreamEntering;
    internal double BandWidth_in;
    internal int BladeQuantity;
    internal double BladePitch_degree;
    internal string Description;
    internal FanErrorCode FanErrorCode;
    internal FanStyle FanStyle;
    internal double InletArea_ft2;
    internal double OutletArea_ft2;
    internal bool IsValid;
    internal FanPointOutput OperatingPointActualAir;
    internal FanPointOutput OperatingPointActualAirSingleFan;
    internal FanPointOutput OperatingPointStandardAir;
    internal FanPointOutput OperatingPointStandardAirSingleFan;
    internal FanDataSetOutput PerformanceDataAtOperatingAirSingleFan;
    internal FanDataSetOutput PerformanceDataAtStandardAirSingleFan;
    internal double PressureDropAirSide_inwg;
    internal int Quantity;
    internal double RPMMax;
    internal SoundPointOutput SoundInlet;
    internal SoundPointOutput SoundOutlet;
    internal FanDataSetOutput SourceDataFanSingleFan;
    internal int SpeedSetting;
    internal double Weight;
    internal double WheelDiameter_in;
    internal double WheelWidth_in;
    internal double WR2;
    internal double PressureDropInternalFan_inwg;
    internal double MinimumVavBoxStaticPressure_inwg;
    internal bool IsFullWidthFan;

    public override string ToString()
    {
        // Returns Name as it is, so a fan whose Name was never set yields null.
        return Name;
    }
}
