/*
 * Describes a selected fan as read-only data: performance curves and operating points at operating
 * and standard air, fan quantity, wheel and blade geometry, band sizes, inlet and outlet sound,
 * feature codes, pressure drops, velocities and a blocked-air static limit. Every member is a
 * getter, so code holding an IFan can read a selection but not change it.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IFan
    {
        /// <summary>
        /// SingleFan members hold data for one fan; the interface itself does not tie them to
        /// Quantity or to the unsuffixed operating points.
        /// </summary>
        IFanDataSet PerformanceDataAtOperatingAirSingleFan { get; }
        IFanDataSet PerformanceDataAtStandardAirSingleFan { get; }
        IFanDataSet SourceDataFanSingleFan { get; }
        IFanPoint OperatingPointActual { get; }
        IFanPoint OperatingPointStandardAir { get; }
        IFanPoint OperatingPointActualSingleFan { get; }
        IFanPoint OperatingPointStandardAirSingleFan { get; }
        int Quantity { get; }
        FanStyle FanStyle { get; }
        string Name { get; }
        string Description { get; }
        double WheelDiameter { get; }
        double WheelWidth { get; }
        double BandSizeSelected { get; }
        List<double> BandSizesAvailable { get; }
        double RPMMax { get; }
        int BladeQuantity { get; }
        double WR2 { get; }
        double Weight { get; }
        double InletArea_ft2 { get; }
        double OutletArea_ft2 { get; }
        ISoundPoint SoundInlet { get; }
        ISoundPoint SoundOutlet { get; }
        FanErrorCode FanErrorCode { get; }
        string FanFeatureCode1 { get; }
        string FanFeatureValue1 { get; }
        bool IsFullWidthFan { get; }
        double MinimumOperatingEfficiency { get; }
        double MinimumVavBoxStaticPressure { get; }
        double PressureDropInternalFan { get; }
        double PressureDropUnitLessFan { get; }
        bool HasInletGrill { get; }
        bool HasBackDraftDampers { get; }
        double InletVelocity_fpm { get; }
        double OutletVelocity_fpm { get; }
        double TipSpeed_fpm { get; }
        double BlockedAirMaxStatic { get; }
    }
}
