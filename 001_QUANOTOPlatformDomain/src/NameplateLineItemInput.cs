/*
 * Describes one electrical load on a nameplate and converts to and from JSON with Newtonsoft. A
 * copy constructor fills it field by field from a NameplateLineItem, and Serialize and Deserialize
 * convert it to and from JSON. Two computed flags classify the item by Type. They are marked
 * JsonIgnore, so they are left out of the JSON and recomputed from Type after reading.
 */
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain;

public class NameplateLineItemInput
{
    public string? Name { get; set; }
    public NameplateLineItemType Type { get; set; }
    /// <summary>
    /// Defaults to PowerPoint1, so an item built without a power point, or read from JSON that
    /// lacks the field, is placed on the first power point.
    /// </summary>
    public NameplatePowerPoint PowerPoint { get; set; } = NameplatePowerPoint.PowerPoint1;
    public int Quantity { get; set; }
    public double? FullLoadAmperage { get; set; }
    public double? RunLoadAmperage { get; set; }
    public double? LockedRotorAmperage { get; set; }
    public double? Power_hp { get; set; }
    public double? Power_kW { get; set; }
    public int? Voltage { get; set; }
    public int? Phase { get; set; }
    public int? RPM { get; set; }
    /// <summary>
    /// Non-nullable, so it reads 0 when never set.
    /// </summary>
    public double TransformerEfficiency { get; set; }
    public bool HasVariableFrequencyDrive { get; set; }
    /// <summary>
    /// True for the eight motor types listed. Every other Type yields false, including the electric
    /// heat types.
    /// </summary>
    [JsonIgnore] internal bool IsMotor => this.Type switch
    {
        NameplateLineItemType.CondenserFanMotor or
        NameplateLineItemType.CondenserPumpMotor or
        NameplateLineItemType.SupplyFanMotor or
        NameplateLineItemType.ReturnFanMotor or
        NameplateLineItemType.ExhaustFanMotor or
        NameplateLineItemType.CombustionFanMotor or
        NameplateLineItemType.HeatWheelMotor or
        NameplateLineItemType.AdditionalMotor => true,
        _ => false,
    };
    [JsonIgnore] internal bool IsElectricHeat => this.Type switch
    {
        NameplateLineItemType.ElectricHeat or
        NameplateLineItemType.ElectricHeatWithCompressors or
        NameplateLineItemType.ElectricPreheat => true,
        _ => false,
    };
    /// <summary>
    /// Unlike the computed flags, these mode flags are plain settable values and are written to the
    /// JSON.
    /// </summary>
    public bool IsCooling { get; set; }
    public bool IsHeating { get; set; }
    public bool IsSimultaneous { get; set; }

    #region Constructors: Public
    public NameplateLineItemInput() { }

    /// <summary>
    /// Copies every settable property from item; the computed flags need no copying because they
    /// follow from Type. A null item throws NullReferenceException on the first read.
    /// </summary>
    public NameplateLineItemInput(NameplateLineItem item)
    {
        this.Name = item.Name;
        this.Type = item.Type;
        this.PowerPoint = item.PowerPoint;
        this.Quantity = item.Quantity;
        this.FullLoadAmperage = item.FullLoadAmperage;
        this.RunLoadAmperage = item.RunLoadAmperage;
        this.LockedRotorAmperage = item.LockedRotorAmperage;
        this.Power_hp = item.Power_hp;
        this.Power_kW = item.Power_kW;
        this.Voltage = item.Voltage;
        this.Phase = item.Phase;
        this.RPM = item.RPM;
        this.TransformerEfficiency = item.TransformerEfficiency;
        this.HasVariableFrequencyDrive = item.HasVariableFrequencyDrive;
        this.IsCooling = item.IsCooling;
        this.IsHeating = item.IsHeating;
        this.IsSimultaneous = item.IsSimultaneous;
    }
    #endregion

    #region Methods: Public
    public string Serialize()
        => JsonConvert.SerializeObject(this);

    /// <summary>
    /// Returns null when the JSON text is the literal null, and Newtonsoft throws on malformed
    /// JSON.
    /// </summary>
    public static NameplateLineItemInput? Deserialize(string json)
        => JsonConvert.DeserializeObject<NameplateLineItemInput>(json);

    public override string ToString()
        => $"{this.Name}, Type: {this.Type}, Quantity: {this.Quantity}";
    #endregion
}
