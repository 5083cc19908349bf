/*
 * Describes one electrical load on a nameplate with its amperages, power, supply and mode flags.
 * Internal construction copies an input object and, for motor types only, fills kilowatts from
 * horsepower.
 */
using System;
using QUANOTO.Platform.Domain.Enum;
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain
{
  public class NameplateLineItem
  {
    public string Name { get; set; }

    public string Name_French { get; set; } // no mapping for French at the moment.

    /// <summary>
    /// Newtonsoft ignores it; being internal, System.Text.Json skips it by default too.
    /// </summary>
    [JsonIgnore]
    internal string InternalName { get; set; }

    public NameplateLineItemType Type { get; set; }

    public NameplatePowerPoint PowerPoint { get; set; } = NameplatePowerPoint.PowerPoint1;

    public int Quantity { get; set; }

    public double? FullLoadAmperage { get; set; }

    public double? RunLoadAmperage { get; set; }

    public double? LockedRotorAmperage { get; set; }

    /// <summary>
    /// Never set by the input constructor, so it stays 0 until other code assigns it.
    /// </summary>
    internal double LineSideAmps { get; set; }

    public double? Power_hp { get; set; }

    public double? Power_kW { get; set; }

    public int? Voltage { get; set; }

    public int? Phase { get; set; }

    public int? RPM { get; set; }

    public double TransformerEfficiency { get; set; }

    public bool HasVariableFrequencyDrive { get; set; }

    /// <summary>
    /// True for exactly eight motor types; decides whether the input constructor converts
    /// horsepower to kilowatts.
    /// </summary>
    [JsonIgnore]
    internal bool IsMotor => Type == NameplateLineItemType.CondenserFanMotor ||
      Type == NameplateLineItemType.CondenserPumpMotor ||
      Type == NameplateLineItemType.SupplyFanMotor ||
      Type == NameplateLineItemType.ReturnFanMotor ||
      Type == NameplateLineItemType.ExhaustFanMotor ||
      Type == NameplateLineItemType.CombustionFanMotor ||
      Type == NameplateLineItemType.HeatWheelMotor ||
      Type == NameplateLineItemType.AdditionalMotor;

    [JsonIgnore]
    internal bool IsElectricHeat => Type == NameplateLineItemType.ElectricHeat ||
      Type == NameplateLineItemType.ElectricHeatWithCompressors ||
      Type == NameplateLineItemType.ElectricPreheat;

    public bool IsCooling { get; set; }

    public bool IsHeating { get; set; }

    public bool IsSimultaneous { get; set; }

    public NameplateLineItem() { }

    /// <summary>
    /// Name_French, InternalName and LineSideAmps are not copied from the input and keep their
    /// defaults.
    /// </summary>
    internal NameplateLineItem(NameplateLineItemInput input)
    {
      // This constructor exists solely for the following conversion operation. Obviously
      // if new fields are required by the input type they must be included here, too.

      Name = input.Name;
      Type = input.Type;
      PowerPoint = input.PowerPoint;
      Quantity = input.Quantity;
      FullLoadAmperage = input.FullLoadAmperage;
      RunLoadAmperage = input.RunLoadAmperage;
      LockedRotorAmperage = input.LockedRotorAmperage;
      Power_hp = input.Power_hp;
      Power_kW = input.Power_kW;
      Voltage = input.Voltage;
      Phase = input.Phase;
      RPM = input.RPM;
      TransformerEfficiency = input.TransformerEfficiency;
      HasVariableFrequencyDrive = input.HasVariableFrequencyDrive;
      IsCooling = input.IsCooling;
      IsHeating = input.IsHeating;
      IsSimultaneous = input.IsSimultaneous;

      // Because && binds before ||, kilowatts are derived only when horsepower has a value and
      // kilowatts are null, or are 0 while horsepower is positive: hp 5 with kW null converts, hp
      // 0 with kW 0 keeps 0, hp 3 with kW 2.2 keeps 2.2. Results round to two decimals.
      if (IsMotor)
      {
        // Convert all motor power to kilowatts instead of horsepower; easier to deal with in calcs.

        if (Power_hp is double power_hp && (Power_kW is null || power_hp > 0 && Power_kW == 0))
          Power_kW = Math.Round(UnitConversions.ConvertUnits(power_hp, Units.Power_hp, Units.Power_kW, UnitType.Power), 2);
      }
    }

    public override string ToString()
    {
      var name = string.IsNullOrWhiteSpace(Name) ? string.Empty : $"Name: {Name}, ";
      // Shows RLA when it has a value and FLA otherwise; a blank name drops the Name prefix.
      return RunLoadAmperage is double rla
        ? $"{name}Type: {Type}, Power: {Voltage}V/{Phase}φ, RLA: {rla}"
        : $"{name}Type: {Type}, Power: {Voltage}V/{Phase}φ, FLA: {FullLoadAmperage}";
    }
  }
}
