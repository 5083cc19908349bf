/*
 * Holds one unit-defaults row as plain text properties with no parsing, validation or defaults. A
 * new instance has null in every property until it is filled, which is distinct from the empty
 * text of an empty cell. Every consumer converts the numbers it needs itself.
 */
namespace QUANOTO.Ecat.Domain.Model;

/// <summary>
/// One row of the unit defaults table (UR_UnitDefaults): a model's default design and rating
/// values, each kept as the text the table holds ("" for an empty cell).
/// </summary>
public class RZUnitDefaultData
{
    /// <summary>
    /// Index is text, so ordering rows by it without converting puts "10" before "9".
    /// </summary>
    public string Index { get; set; }
    public string Model { get; set; }
    /// <summary>
    /// The seven conditions are separate properties, not an array, so code that reads them in turn
    /// must name each one.
    /// </summary>
    public string Condition0 { get; set; }
    public string Condition1 { get; set; }
    public string Condition2 { get; set; }
    public string Condition3 { get; set; }
    public string Condition4 { get; set; }
    public string Condition5 { get; set; }
    public string Condition6 { get; set; }
    public string Description { get; set; }
    public string CabinetSize { get; set; }
    public string CabinetFlow { get; set; }
    public string CabWidth { get; set; }
    public string CabHeight { get; set; }
    public string MiscWatts { get; set; }
    public string CondDefaultCFM { get; set; }
    public string CondWatts { get; set; }
    public string NumCondMotors { get; set; }
    public string CondHP { get; set; }
    /// <summary>
    /// The _ECMHigh, _ECMLow, _VFD and _LowSound variants sit beside the plain condenser values as
    /// separate columns. Nothing here picks one, so the caller chooses which set applies.
    /// </summary>
    public string CondDefaultCFM_ECMHigh { get; set; }
    public string CondWatts_ECMHigh { get; set; }
    public string CondWatts_ECMLow { get; set; }
    public string NumCondMotors_ECM { get; set; }
    public string CondHP_ECM { get; set; }
    public string NumCond2Motors_ECM { get; set; }
    public string Cond2HP_ECM { get; set; }
    public string CondDefaultCFM_VFD { get; set; }
    public string CondWatts_VFD { get; set; }
    public string NumCondMotors_VFD { get; set; }
    public string CondHP_VFD { get; set; }
    public string NumCond2Motors_VFD { get; set; }
    public string Cond2HP_VFD { get; set; }
    public string CondDefaultCFM_LowSound { get; set; }
    public string CondWatts_LowSound { get; set; }
    public string NumCondMotors_LowSound { get; set; }
    public string CondHP_LowSound { get; set; }
    public string NumCond2Motors_LowSound { get; set; }
    public string Cond2HP_LowSound { get; set; }
    public string NumCombMtrLo { get; set; }
    public string LowCombHP { get; set; }
    public string NumCombMtrMed { get; set; }
    public string MedCombHP { get; set; }
    public string NumCombMtrHi { get; set; }
    public string HighCombHP { get; set; }
    public string EvapCondInArea { get; set; }
    public string CondGPM { get; set; }
    public string EvapCondPmpHp { get; set; }
    public string ReturnSP { get; set; }
    public string StdESP { get; set; }
    public string MaxESP { get; set; }
    public string MaxTSP { get; set; }
    public string EvapDefaultCFM { get; set; }
    public string EvapMaxCFM { get; set; }
    public string EvapMinCFM { get; set; }
    public string EvapFaceArea { get; set; }
    public string EvapRows { get; set; }
    /// <summary>
    /// Limits come as Min/Max text pairs, and compared as strings they misorder: "100" is less than
    /// "45". They must be parsed before any range check.
    /// </summary>
    public string MinCoolWaterTemp { get; set; }
    public string MaxCoolWaterTemp { get; set; }
    public string MinHeatWaterTemp { get; set; }
    public string MaxHeatWaterTemp { get; set; }
    public string MinSuctionTemp { get; set; }
    public string MaxSuctionTemp { get; set; }
    public string MinGlyCoolTemp { get; set; }
    public string MaxGlyCoolTemp { get; set; }
    public string MinGlyHeatTemp { get; set; }
    public string MaxGlyHeatTemp { get; set; }
    public string HGBPSuction { get; set; }
    public string MaxHeatTemp { get; set; }
    public string MinflFPS { get; set; }
    public string MaxflFPS { get; set; }
    public string GlyMinflFPS { get; set; }
    public string GlyMaxflFPS { get; set; }
    public string GlyMinPercent { get; set; }
    public string GlyMaxPercent { get; set; }
    public string ARIEER { get; set; }
    public string CompARIEER { get; set; }
    public string MaxAmps { get; set; }
    /// <summary>
    /// The EER_ suffixes run 1 to 4, then 8 and 9, with no 5 to 7, so a loop over suffix numbers
    /// must skip the absent ones.
    /// </summary>
    public string EER_1 { get; set; }
    public string EER_2 { get; set; }
    public string EER_3 { get; set; }
    public string EER_4 { get; set; }
    public string EER_8 { get; set; }
    public string EER_9 { get; set; }
    public string CoolingEWT { get; set; }
    public string HeatingEWT { get; set; }
}
