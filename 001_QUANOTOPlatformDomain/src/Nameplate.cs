/*
 * Carries one unit's nameplate for display and serialization: identifying text, supply voltage,
 * frequency and phase, three electrical ratings, and many physical limits held as preformatted
 * strings, mostly in paired US and metric units. Line items sit in a list that starts empty. A
 * block of internal members, including computed ratings and the calculation method, is excluded
 * from both JSON serializers, so only the public values and flags are written out. ToString prints
 * the three public electrical ratings with no decimals.
 */
using System;
using QUANOTO.Platform.Domain.Enum;
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain
{
  /// <summary>
  /// Stores, in various units of measure, and formatted for human consumption, the results of a nameplate calculation.
  /// </summary>
  public class Nameplate
  {
    #region Members

    /// <summary>
    /// Marked ignored for Newtonsoft.Json and System.Text.Json alike, so whichever serializer runs
    /// leaves it out; defaults to PowerPoint1, the same default a line item gets.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    internal NameplatePowerPoint PowerPoint = NameplatePowerPoint.PowerPoint1;

    /// <summary>
    /// Computed ratings kept apart from the public FullLoadAmperage, MinimumCircuitAmpacity and
    /// MaximumOvercurrentProtection properties; nothing in this class copies one into the other.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    internal double MCA_computed;

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    internal double MOP_computed;

    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    internal double FLA_computed;

    /// <summary>
    /// A plain field with no initializer, so it holds the enum's zero value until assigned.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    internal MopCalculationMethod MopCalculationMethod;

    #endregion Members

    #region UI fields

    /// <summary>
    /// Identification text; each string starts as null and stays null unless set.
    /// </summary>
    public string FeatureString { get; set; }

    public string UnitTag { get; set; }

    public string ListingModel { get; set; }

    public string ServiceVersion { get; set; }

    public string DatabaseVersion { get; set; }

    public string TypeCode { get; set; }

    /// <summary>
    /// Supply characteristics are numbers rather than formatted text, unlike most properties below.
    /// </summary>
    public double Voltage { get; set; }

    public double Frequency { get; set; }

    public double Phase { get; set; }

    /// <summary>
    /// Each measured value comes as a pair of strings, one per unit named in its suffix; both
    /// halves are set independently, so nothing here keeps them consistent.
    /// </summary>
    public string Altitude_ft { get; set; }

    public string Altitude_m { get; set; }

    public string Airflow_CFM { get; set; }

    public string Airflow_m3HR { get; set; }

    #endregion UI fields

    #region Electrical

    /// <summary>
    /// Stored as doubles at full precision; only ToString rounds them, so 23.6 prints as 24.
    /// </summary>
    public double FullLoadAmperage { get; set; }

    public double MaximumOvercurrentProtection { get; set; }

    public double MinimumCircuitAmpacity { get; set; }

    #endregion Electrical

    #region Charge

    /// <summary>
    /// Room-area and ceiling-height limits in both unit systems.
    /// </summary>
    public string MinimumRoomArea_ft2 { get; set; }

    /// <summary>
    /// Internal, so neither serializer writes it by default even without a JsonIgnore attribute;
    /// the adjusted value stays in-process.
    /// </summary>
    internal string MinimumRoomAreaAdjustedCharge_ft2 { get; set; }

    public string MinimumRoomArea_m2 { get; set; }

    public string MinimumCeilingHeight_ft { get; set; }

    public string MinimumCeilingHeight_m { get; set; }

    public string MinimumCirculationAirFlow_CFM { get; set; }

    /// <summary>
    /// Same handling as the adjusted room area: internal and not serialized by default.
    /// </summary>
    internal string MinimumCirculationAirflowAdjustedCharge_CFM { get; set; }

    public string MinimumCirculationAirFlow_m3HOUR { get; set; }

    #endregion Charge

    #region Refrigerant

    /// <summary>
    /// Eight numbered slots, C1 to C8, for charge in ounces; unused slots are left null.
    /// </summary>
    public string Refrigerant_ChargeC1_oz { get; set; }

    public string Refrigerant_ChargeC2_oz { get; set; }

    public string Refrigerant_ChargeC3_oz { get; set; }

    public string Refrigerant_ChargeC4_oz { get; set; }

    public string Refrigerant_ChargeC5_oz { get; set; }

    public string Refrigerant_ChargeC6_oz { get; set; }

    public string Refrigerant_ChargeC7_oz { get; set; }

    public string Refrigerant_ChargeC8_oz { get; set; }

    /// <summary>
    /// Internal ounce counterparts of the eight public charge slots; not serialized by default.
    /// </summary>
    internal string RefrigerantAdjusted_ChargeC1_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC2_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC3_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC4_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC5_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC6_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC7_oz { get; set; }

    internal string RefrigerantAdjusted_ChargeC8_oz { get; set; }

    /// <summary>
    /// Kilogram strings for the same eight slots; the ounce and kilogram sets are separate
    /// properties and can differ if only one is filled.
    /// </summary>
    public string Refrigerant_ChargeC1_kg { get; set; }

    public string Refrigerant_ChargeC2_kg { get; set; }

    public string Refrigerant_ChargeC3_kg { get; set; }

    public string Refrigerant_ChargeC4_kg { get; set; }

    public string Refrigerant_ChargeC5_kg { get; set; }

    public string Refrigerant_ChargeC6_kg { get; set; }

    public string Refrigerant_ChargeC7_kg { get; set; }

    public string Refrigerant_ChargeC8_kg { get; set; }

    /// <summary>
    /// Oil charge follows the same eight-slot, two-unit layout as the refrigerant charge.
    /// </summary>
    public string Refrigerant_OilChargeC1_oz { get; set; }

    public string Refrigerant_OilChargeC2_oz { get; set; }

    public string Refrigerant_OilChargeC3_oz { get; set; }

    public string Refrigerant_OilChargeC4_oz { get; set; }

    public string Refrigerant_OilChargeC5_oz { get; set; }

    public string Refrigerant_OilChargeC6_oz { get; set; }

    public string Refrigerant_OilChargeC7_oz { get; set; }

    public string Refrigerant_OilChargeC8_oz { get; set; }

    public string Refrigerant_OilChargeC1_kg { get; set; }

    public string Refrigerant_OilChargeC2_kg { get; set; }

    public string Refrigerant_OilChargeC3_kg { get; set; }

    public string Refrigerant_OilChargeC4_kg { get; set; }

    public string Refrigerant_OilChargeC5_kg { get; set; }

    public string Refrigerant_OilChargeC6_kg { get; set; }

    public string Refrigerant_OilChargeC7_kg { get; set; }

    public string Refrigerant_OilChargeC8_kg { get; set; }

    /// <summary>
    /// One refrigerant name and one oil type for the whole unit, not per slot.
    /// </summary>
    public string Refrigerant_Name { get; set; }

    public string Refrigerant_OilType { get; set; }

    /// <summary>
    /// Low-side and high-side pressure limits, each in psig and kPa.
    /// </summary>
    public string Refrigerant_MaximumPressureLowSide_psig { get; set; }

    public string Refrigerant_MaximumPressureLowSide_kPa { get; set; }

    public string Refrigerant_MaximumPressureHighSide_psig { get; set; }

    public string Refrigerant_MaximumPressureHighSide_kPa { get; set; }

    #endregion Refrigerant

    #region Unit

    /// <summary>
    /// Outlet-air temperature and tested external static pressure limits, two units each.
    /// </summary>
    public string Unit_MaximumTemperatureOutletAir_F { get; set; }

    public string Unit_MaximumTemperatureOutletAir_C { get; set; }

    public string Unit_MaximumExternalStaticPressureTested_inwg { get; set; }

    public string Unit_MaximumExternalStaticPressureTested_mmHg { get; set; }

    /// <summary>
    /// Six clearance directions, first in inches, then repeated in centimetres.
    /// </summary>
    public string Unit_ClearanceFront_in { get; set; }

    public string Unit_ClearanceBack_in { get; set; }

    public string Unit_ClearanceLeft_in { get; set; }

    public string Unit_ClearanceRight_in { get; set; }

    public string Unit_ClearanceTop_in { get; set; }

    public string Unit_ClearanceBottom_in { get; set; }

    public string Unit_ClearanceFront_cm { get; set; }

    public string Unit_ClearanceBack_cm { get; set; }

    public string Unit_ClearanceLeft_cm { get; set; }

    public string Unit_ClearanceRight_cm { get; set; }

    public string Unit_ClearanceTop_cm { get; set; }

    public string Unit_ClearanceBottom_cm { get; set; }

    #endregion Unit

    #region Water

    /// <summary>
    /// Water limits: pressure here, inlet temperature below.
    /// </summary>
    public string Water_MaximumPressure_psig { get; set; }

    public string Water_MaximumPressure_kPa { get; set; }

    /// <summary>
    /// Maximum anticipated water temperature into the unit.
    /// </summary>
    public string Water_MaximumTemperature_F { get; set; }

    /// <summary>
    /// Maximum anticipated water temperature into the unit.
    /// </summary>
    public string Water_MaximumTemperature_C { get; set; }

    #endregion Water

    #region Steam

    /// <summary>
    /// Steam inlet pressure limit in two units.
    /// </summary>
    public string Steam_MaximumPressureInlet_psig { get; set; }

    public string Steam_MaximumPressureInlet_kPa { get; set; }

    #endregion Steam

    #region Heat

    /// <summary>
    /// Output and line current strings for the main electric heat and for the preheat.
    /// </summary>
    public string ElectricHeat_MaximumHeatOutput_kW { get; set; }

    public string ElectricHeat_MaximumLineAmperage_A { get; set; }

    public string ElectricPreheat_MaximumHeatOutput_kW { get; set; }

    public string ElectricPreheat_MaximumLineAmperage_A { get; set; }

    #endregion Heat

    #region Gas heat

    /// <summary>
    /// Type is free text; the other gas-heat strings hold pressures, the ambient limit, heat in and
    /// out, and temperature rise, each in two units.
    /// </summary>
    public string GasHeat_Type { get; set; }

    /// <summary>
    /// Minimum pressure required at gas heat inlet, as displayed on the unit nameplate.
    /// </summary>
    public string GasHeat_MinimumPressureInlet_inwg { get; set; }

    /// <summary>
    /// Minimum pressure required at gas heat inlet, as displayed on the unit nameplate.
    /// </summary>
    public string GasHeat_MinimumPressureInlet_mmHg { get; set; }

    /// <summary>
    /// Maximum allowable gas pressure at gas heat inlet.
    /// </summary>
    public string GasHeat_MaximumPressureInlet_inwg { get; set; }

    /// <summary>
    /// Maximum allowable gas pressure at gas heat inlet.
    /// </summary>
    public string GasHeat_MaximumPressureInlet_mmHg { get; set; }

    /// <summary>
    /// Manifold pressure, like the inlet pressure limits above, uses inwg and mmHg.
    /// </summary>
    public string GasHeat_PressureManifold_inwg { get; set; }

    public string GasHeat_PressureManifold_mmHg { get; set; }

    public string GasHeat_MinimumTemperatureAmbient_F { get; set; }

    public string GasHeat_MinimumTemperatureAmbient_C { get; set; }

    public string GasHeat_HeatIn_MBH { get; set; }

    public string GasHeat_HeatIn_kW { get; set; }

    public string GasHeat_HeatOut_MBH { get; set; }

    public string GasHeat_HeatOut_kW { get; set; }

    public string GasHeat_TemperatureRise_F { get; set; }

    public string GasHeat_TemperatureRise_C { get; set; }

    /// <summary>
    /// Allowed temperature-rise range stated as deltas, separate from the single rise value above.
    /// </summary>
    public string GasHeat_MinimumTemperatureRise_deltaF { get; set; }

    public string GasHeat_MinimumTemperatureRise_deltaC { get; set; }

    public string GasHeat_MaximumTemperatureRise_deltaF { get; set; }

    public string GasHeat_MaximumTemperatureRise_deltaC { get; set; }

    #endregion Gas heat

    #region Overall heat

    /// <summary>
    /// Maximum heat setting is not tied to one heat type; given in F and C.
    /// </summary>
    public string Heat_MaximumTemperatureSetting_F { get; set; }

    public string Heat_MaximumTemperatureSetting_C { get; set; }

    #endregion Overall heat

    #region UVLamp

    /// <summary>
    /// Nullable integers, unlike the string fields around them; null means no lamp value was given.
    /// </summary>
    public int? UVLamp_Wattage_W { get; set; }

    public int? UVLamp_Voltage { get; set; }

    #endregion UVLamp

    #region IBN conditional fields

    #region Cooling

    /// <summary>
    /// Plain flags that default to false and are set independently of the matching string fields.
    /// </summary>
    public bool HasChilledWater { get; set; }

    public bool HasCompressorizedCooling { get; set; }

    public bool HasAirCooledCondenser { get; set; }

    public bool HasWaterCooledCondenser { get; set; }

    public bool HasEvaporativeCooledCondenser { get; set; }

    #endregion Cooling

    #region Heating

    /// <summary>
    /// Heating flags, also false until set; none is derived from the heating strings above.
    /// </summary>
    public bool HasHotWater { get; set; }

    public bool HasSteam { get; set; }

    public bool HasElectricPreheat { get; set; }

    public bool HasElectricHeat { get; set; }

    public bool HasGasHeat { get; set; }

    public bool HasSimultaneousHeatCool { get; set; }

    #endregion Heating

    /// <summary>
    /// Safety message text is stored as given; nothing here ties it to the flags.
    /// </summary>
    public string SafetyMessageA2L { get; set; }

    public string SafetyMessageSimultaneousHeatCool { get; set; }

    #endregion IBN conditional fields

    /// <summary>
    /// Two separately set strings; neither is derived from the other.
    /// </summary>
    public string SCCR_kA { get; set; }

    public string SCCR_KAIC { get; set; }

    /// <summary>
    /// Starts as an empty list so items can be added right after construction without a null check.
    /// </summary>
    public System.Collections.Generic.List<NameplateLineItem> LineItems { get; set; } = new System.Collections.Generic.List<NameplateLineItem>();

    /// <summary>
    /// With no other constructor declared, this matches the implicit default and lets object
    /// initializers and deserializers create instances.
    /// </summary>
    public Nameplate() { }

    /// <summary>
    /// Format f0 rounds each rating to a whole number, so FLA 12.4, MCA 15.6 and MOP 20 print as
    /// FLA: 12, MCA: 16, MOP: 20.
    /// </summary>
    public override string ToString()
    {
      return
        $"FLA: {FullLoadAmperage:f0}, MCA: {MinimumCircuitAmpacity:f0}, MOP: {MaximumOvercurrentProtection:f0}";
    }
  }
}
