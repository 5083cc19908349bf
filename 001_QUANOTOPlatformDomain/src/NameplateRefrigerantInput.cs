/*
 * Refrigerant data for a nameplate: eight numbered charge values, eight matching oil charge
 * values, the refrigerant Type and oil type, and low-side and high-side maximum pressures. Charges
 * carry an _oz suffix and pressures a _psig suffix. Every member except Type is nullable, and
 * Type, an enum, starts at its zero value.
 */
using System;

namespace QUANOTO.Platform.Domain;

public class NameplateRefrigerantInput
{
    public double? ChargeC1_oz { get; set; }
    public double? ChargeC2_oz { get; set; }
    public double? ChargeC3_oz { get; set; }
    public double? ChargeC4_oz { get; set; }
    public double? ChargeC5_oz { get; set; }
    public double? ChargeC6_oz { get; set; }
    public double? ChargeC7_oz { get; set; }
    public double? ChargeC8_oz { get; set; }
    public double? OilChargeC1_oz { get; set; }
    public double? OilChargeC2_oz { get; set; }
    public double? OilChargeC3_oz { get; set; }
    public double? OilChargeC4_oz { get; set; }
    public double? OilChargeC5_oz { get; set; }
    public double? OilChargeC6_oz { get; set; }
    public double? OilChargeC7_oz { get; set; }
    public double? OilChargeC8_oz { get; set; }
    public NameplateRefrigerantType Type { get; set; }
    public string? OilType { get; set; }
    public double? MaximumPressureLowSide_psig { get; set; }
    public double? MaximumPressureHighSide_psig { get; set; }
}
