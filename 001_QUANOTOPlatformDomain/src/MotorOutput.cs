/*
 * Holds a motor selection result: electrical data, power, speed, efficiency, weight and enclosure.
 * Several of these are split into nominal, available, operating, nameplate or design values.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain
{
  internal class MotorOutput
  {
    internal string Name;
    internal string FrameSize;
    internal MotorTypes Type;
    internal double Amperage;
    internal double TransformerEfficiency;
    internal double HP_available;
    internal double HP_nominal;
    internal double ICAP;
    internal bool IsOverSped;
    internal bool IsValid;
    internal double kW_available;
    internal double kW_nominal;
    internal double MinRPMDesign;
    internal double MaxRPMDesign;
    internal double RPM_nominal;
    internal double RPM_operating;
    internal double RPM_nameplate;
    internal double Voltage;
    internal double Phase;
    internal double Frequency_nominal;
    internal double Frequency_operating;
    internal double Efficiency_nominal;
    internal double Efficiency_operating;
    internal double Weight;
    /// <summary>
    /// Enclosure starts at NotSet. The other fields keep their type defaults, so Name is null until
    /// it is assigned.
    /// </summary>
    internal MotorEnclosureType Enclosure = MotorEnclosureType.NotSet;

    /// <summary>
    /// This returns Name, so an unnamed motor gives null.
    /// </summary>
    public override string ToString() => this.Name;
  }
}
