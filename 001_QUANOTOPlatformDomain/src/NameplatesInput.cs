/*
 * Top-level input for generating nameplates. It holds the unit identity and electrical supply, Has
 * flags for each cooling and heating option, the line items, and one nested input object per
 * nameplate section. The list and every nested object start out non-null, as an empty list and
 * default instances, so consumers can read any section without a null check unless a caller
 * assigns null.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain;

public class NameplatesInput
{
    public string? FeatureString { get; set; }
    public string? UnitTag { get; set; }
    public string? ListingModel { get; set; }
    public NameplateTypeCode TypeCode { get; set; }
    /// <summary>
    /// Voltage and Phase are doubles here, while line items store them as nullable ints.
    /// </summary>
    public double Voltage { get; set; }
    public double Frequency { get; set; }
    public double Phase { get; set; }
    public double Altitude_ft { get; set; }
    public double? SupplyAirAirflow_CFM { get; set; }
    public bool HasChilledWater { get; set; }
    public bool HasHotWater { get; set; }
    public bool HasSteam { get; set; }
    public bool HasCompressorizedCooling { get; set; }
    public bool HasAirCooledCondenser { get; set; }
    public bool HasWaterCooledCondenser { get; set; }
    public bool HasEvaporativeCooledCondenser { get; set; }
    public bool HasElectricPreheat { get; set; }
    public bool HasElectricHeat { get; set; }
    public bool HasGasHeat { get; set; }
    public bool HasSimultaneousHeatCool { get; set; }
    public List<NameplateLineItemInput> LineItems { get; set; } = [];
    public NameplateElectricHeatInput ElectricHeat { get; set; } = new();
    /// <summary>
    /// Same type as ElectricHeat but a separate instance, so preheat ratings are kept apart from
    /// the main heater's ratings.
    /// </summary>
    public NameplateElectricHeatInput ElectricPreheat { get; set; } = new();
    public NameplateGasHeatInput GasHeat { get; set; } = new();
    public NameplateHeatInput Heat { get; set; } = new();
    public NameplateRefrigerantInput Refrigerant { get; set; } = new();
    public NameplateSccrInput Sccr { get; set; } = new();
    public NameplateSteamInput Steam { get; set; } = new();
    public NameplateUnitInput Unit { get; set; } = new();
    public NameplateUvLampInput UvLamp { get; set; } = new();
    public NameplateWaterInput Water { get; set; } = new();
}
