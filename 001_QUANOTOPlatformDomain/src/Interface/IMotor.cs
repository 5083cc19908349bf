/*
 * Read-only motor description: nominal, available and operating ratings in kW, HP, RPM, efficiency
 * and frequency, electrical supply, design RPM range, weight, frame, feature codes, type and
 * identifier. FanEnergyIndex is nullable, so it may be absent, and IsOverSped and IsValid report
 * state that implementers decide.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IMotor
    {
        double kW_nominal { get; }
        double kW_available { get; }
        double RPM_nominal { get; }
        double RPM_operating { get; }
        double RPM_nameplate { get; }
        double HP_nominal {  get; }
        double HP_available {  get; }
        double Efficiency_nominal {  get; }
        double Efficiency_operating {  get; }
        double Frequency_nominal {  get; }
        double Frequency_operating {  get; }
        double? FanEnergyIndex { get; }
        double Voltage { get; }
        double Amperage { get; }
        double Phase { get; }
        string Name { get; }
        /// <summary>
        /// These two bound the design speed range; the interface does not check RPM_operating
        /// against them.
        /// </summary>
        double MinRPMDesign { get; }
        double MaxRPMDesign { get; }
        double Weight { get; }
        double ICAP { get; }
        string FrameSize { get; }
        bool IsOverSped { get; }
        bool IsValid { get; }
        string MotorSizeFeatureCode { get; }
        string MotorSizeFeatureValue { get; }
        string MotorTypeFeatureCode { get; }
        string MotorTypeFeatureValue { get; }
        MotorCharacteristics MotorCharacteristics { get; }
        MotorTypes MotorEffType { get; }
        Guid MotorID { get; }
    }
}
