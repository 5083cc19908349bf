// The platform library's example: runs UnitManager on a shipped unit of the performance database and
// prints the summary values. Usage: UnitPerformance [FEATURESTRING] [name=value ...], where the names
// set the cooling condition: oadb (outside air dry bulb, F), radb, rawb (return air dry bulb and wet
// bulb, F), cfm (supply airflow, scfm), esp (external static pressure, in. w.g.); the defaults come
// from the database (AHRI 340/360 rating points).
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;

string code = args.FirstOrDefault(a => !a.Contains('=')) ?? "RNA-016-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
var settings = new Dictionary<string, double>();
foreach (var p in args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)))
{
    if (!double.TryParse(p[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
        return Fail($"{p[0]}={p[1]}: not a number.");
    settings[p[0].ToLowerInvariant()] = value;
}

var fs = FeatureString.CreateInstance(code);
if (fs == null) return Fail($"{code}: not a feature string of a known unit type.");
var config = new PerformanceConfiguration();
List<OperatingCondition> conditions;
try { conditions = UnitManager.GetDefaultOperatingConditions(fs, config); }
catch (PlatformException e) { return Fail(e.Message); }
foreach (var oc in conditions)
{
    if (settings.TryGetValue("cfm", out double cfm))
    {
        oc.MixedAirStreamPoint.StandardVolumetricFlowRate = cfm;
        if (fs.UnitOptions.Has_ReturnAir) oc.ReturnAirStreamPoint.StandardVolumetricFlowRate = cfm;
    }
    if (settings.TryGetValue("esp", out double esp)) oc.ESPSupply = esp;
    if (!oc.IsCooling) continue;
    if (settings.TryGetValue("oadb", out double oadb)) oc.OutsideAirStreamPoint.DryBulb = oadb;
    if (settings.TryGetValue("radb", out double radb)) oc.ReturnAirStreamPoint.DryBulb = oc.MixedAirStreamPoint.DryBulb = radb;
    if (settings.TryGetValue("rawb", out double rawb)) oc.ReturnAirStreamPoint.WetBulb = oc.MixedAirStreamPoint.WetBulb = rawb;
}

var um = new UnitManager(fs, conditions, config);
List<ValidationResult> validation;
UnitOutput output;
try
{
    // As the eCat flow runs a unit: inputs that break the engine's rules stop it before the run. The
    // wet bulbs go first, alone: the pre-build rules build each air state, and a wet bulb above its
    // dry bulb is none.
    var cooling = conditions.First(c => c.IsCooling);
    var inputs = new ValidationGroup();
    foreach (var (name, wb) in new[] { (OperatingConditionName.CoolingOAWB, cooling.OutsideAirStreamPoint.WetBulb), (OperatingConditionName.CoolingRAWB, cooling.ReturnAirStreamPoint.WetBulb) })
        inputs.AddValidationResults(um.ValidateSpecificInput(new ValidateInput { fs = fs, OperatingConditions = conditions, InputToValidate = name, value = wb }).ValidationResults);
    if (inputs.HighestValidationResult != ValidationEnum.Fail) inputs = um.RunPreBuildValidation();
    if (inputs.HighestValidationResult == ValidationEnum.Fail) return Fail(inputs.ValidationMessages);
    validation = um.RunPerformance();
    // While a fan is wanted, save the first one offered and run again.
    if (!um.HasPerformanceFailed && um.HasFanToSelect())
    {
        var fan = um.SupplyFanAssembliesForSelection.FirstOrDefault();
        if (fan == null) return Fail($"no supply fan offered serves {cooling.MixedAirStreamPoint.StandardVolumetricFlowRate} scfm at {cooling.ESPSupply} in. w.g. external static pressure.");
        um.SaveFan(fs, fan, 0, fan.ModuleID);
        validation = um.RunPerformance();
    }
    output = um.GetUnitOutputWithSummaryValues("Example");
}
catch (PlatformException e) { return Fail(e.Message); }
Console.WriteLine($"Unit {fs.FullFeatureString}");
foreach (var r in validation.Where(r => r.Status == ValidationEnum.Fail)) Console.WriteLine($"  validation: {r.Message}");
if (output == null) { Console.WriteLine("Performance failed."); return 1; }
var values = new QUANOTO.Platform.Domain.Method.PerformanceValuesManager().GetPerformanceValues(output, fs, conditions, "Example");
values.IncludeUnitLabels = true;

static string Air(AirStreamOutput a) => a == null ? "-" : $"{a.DryBulb:f1} F DB / {a.WetBulb:f1} F WB, {a.StandardVolumetricFlowRate:f0} scfm";
foreach (var mode in output.UnitPerformanceModeOutputList)
{
    Console.WriteLine(mode.IsCooling ? "Cooling" : mode.IsHeating ? "Heating" : mode.OperatingMode.ToString());
    Console.WriteLine($"  mixed air   {Air(mode.MixedAir?.AirStreamPoint)}");
    Console.WriteLine($"  supply air  {Air(mode.SupplyAir?.AirStreamPoint)}");
}
// The summary values the reports print: cooling and heating sections and the energy efficiency ratings.
foreach (var keys in new[] { typeof(ReportDictionaryCoolingSectionAirHandler), typeof(ReportDictionaryHeatingSectionElectricHeat), typeof(ReportDictionaryEnergyEfficiency) })
{
    Console.WriteLine(keys.Name.Replace("ReportDictionary", ""));
    // Each value once, under its first name (later members may be aliases of it).
    foreach (var field in keys.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).DistinctBy(f => f.GetValue(null)))
        if (values.TryGetValueWithLabel(field.GetValue(null), out string text) && !string.IsNullOrWhiteSpace(text))
            Console.WriteLine($"  {field.Name,-40} {text}");
}
return 0;

static int Fail(string message)
{
    Console.Error.WriteLine($"UnitPerformance: {message.ReplaceLineEndings(" ")}");
    return 1;
}
