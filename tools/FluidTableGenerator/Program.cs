// Builds the fluid tables that 008 (QUANOTO.Platform.Fluid) interpolates, in the layout its
// loaders read (PropertyEngine_Water/_R410A/_R454B.LoadData): per table a .bson header
// (FluidTableProperties) and a .bin of raw float32 values, column after column. Every value comes
// from 020's curve fits (QUANOTO.Platform.Calculation.Fluid.FluidPoint); where 020 has no fit (water
// vapour beyond saturation, saturated water vapour's entropy and transport properties) the cell is
// NaN. The output is the same on every run (fixed entry times).
using System.IO.Compression;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;

const double R = 459.67;
var output = args.Length > 0 ? args[0] : "QUANOTO.Platform.Fluid.dat";
var stamp = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
using (var zip = new ZipArchive(File.Create(output), ZipArchiveMode.Create))
{
    // Saturation T (°F), saturation P (psia), P-H/P-s/P-T grids (P step, level range and step).
    Write(zip, "Water", FluidType.Water, tMin: 33, tMax: 600, pMin: 1, pMax: 1400, pStep: 25, pRows: 56, h: (0, 600, 5), s: (0, 0.8, 0.005), t: (493, 1060, 2));
    Write(zip, "R410A", FluidType.R410A, tMin: -40, tMax: 140, pMin: 30, pMax: 520, pStep: 10, pRows: 52, h: (10, 200, 2), s: (0.02, 0.36, 0.004), t: (420, 760, 2));
    Write(zip, "R454B", FluidType.R454B, tMin: -40, tMax: 140, pMin: 30, pMax: 520, pStep: 10, pRows: 52, h: (60, 260, 2), s: (0.14, 0.6, 0.004), t: (420, 760, 2));
}

void Write(ZipArchive zip, string name, FluidType fluid, double tMin, double tMax, double pMin, double pMax, double pStep, int pRows,
    (double Min, double Max, double Step) h, (double Min, double Max, double Step) s, (double Min, double Max, double Step) t)
{
    bool water = fluid == FluidType.Water;

    // VariedSaturationTemperature: 1 °R rows. Refrigerants: T, then bubble/dew pairs of P, density,
    // h, s, cp, k, mu (lbm/ft·s), Pr, surface tension (19 columns). Water: T, P, then the pairs from
    // density to Pr and one surface tension (17 columns).
    var temps = Range(tMin, tMax, 1);
    var satT = new List<double[]> { temps.Select(x => x + R).ToArray() };
    var bub = temps.Select(x => Sat(fluid, x, 0)).ToArray();
    var dew = temps.Select(x => Sat(fluid, x, 1)).ToArray();
    Func<FluidPoint?, double>[] satProps = [p => p!.Density, p => p!.Enthalpy, p => p!.Entropy, p => p!.SpecificHeat, p => p!.Conductivity, p => p!.Viscosity / 3600, p => p!.Prandtl, p => p!.SurfaceTension];
    if (water)
        satT.Add(bub.Select(p => Get(p, q => q.Pressure)).ToArray());
    else
        satT.AddRange([bub.Select(p => Get(p, q => q.Pressure)).ToArray(), dew.Select(p => Get(p, q => q.Pressure)).ToArray()]);
    foreach (var prop in satProps.Take(water ? 7 : 8))
        satT.AddRange([bub.Select(p => SatValue(p, prop)).ToArray(), dew.Select(p => SatValue(p, prop)).ToArray()]);
    if (water)
        satT.Add(bub.Select(p => SatValue(p, satProps[7])).ToArray());
    Table(zip, name, 0, satT, 1);

    // VariedSaturationPressure: 1 psi rows. Refrigerants: bubble T, dew T, P, then bubble/dew
    // density, h, s. Water: T, P, then the same pairs.
    var pressures = Range(pMin, pMax, 1);
    var pb = pressures.Select(p => SatAtPressure(fluid, p, 0)).ToArray();
    var pd = pressures.Select(p => SatAtPressure(fluid, p, 1)).ToArray();
    var satP = new List<double[]> { pb.Select(q => Get(q, x => x.Temperature + R)).ToArray() };
    if (!water)
        satP.Add(pd.Select(q => Get(q, x => x.Temperature + R)).ToArray());
    satP.Add(pressures);
    foreach (var prop in satProps.Take(3))
        satP.AddRange([pb.Select(q => SatValue(q, prop)).ToArray(), pd.Select(q => SatValue(q, prop)).ToArray()]);
    Table(zip, name, 1, satP, 1);

    // Grids: pressure axis pStep, 2pStep, ...; one section per level, column 1 holding the level.
    var gridP = Enumerable.Range(1, pRows).Select(i => i * pStep).ToArray();
    Grid(zip, name, 2, gridP, Range(h.Min, h.Max, h.Step), (p, x) => AtPressureAndEnthalpy(fluid, p, x),
        [q => q.Density, q => q.Temperature + R, q => q.Entropy, q => q.Viscosity / 3600, q => q.Prandtl, q => q.SpecificHeat, q => q.SurfaceTension, q => q.Conductivity]);
    Grid(zip, name, 3, gridP, Range(s.Min, s.Max, s.Step), (p, x) => AtPressureAndEntropy(fluid, p, x),
        [q => q.Temperature + R, q => q.Enthalpy]);
    Grid(zip, name, 4, gridP, Range(t.Min, t.Max, t.Step), (p, x) => AtPressureAndTemperature(fluid, p, x - R),
        [q => q.Enthalpy]);
}

void Grid(ZipArchive zip, string name, int type, double[] pressures, double[] levels, Func<double, double, FluidPoint?> point, Func<FluidPoint, double>[] props)
{
    var values = new List<float>();
    foreach (var level in levels)
    {
        var points = pressures.Select(p => point(p, level)).ToArray();
        values.AddRange(pressures.Select(p => (float)p));
        values.AddRange(pressures.Select(_ => (float)level));
        foreach (var prop in props)
            values.AddRange(points.Select(q => (float)Get(q, prop)));
    }
    Entry(zip, name, type, pressures.Length, props.Length + 2, levels.Length, levels[0], levels[^1], levels[1] - levels[0], values);
}

void Table(ZipArchive zip, string name, int type, List<double[]> columns, double increment)
{
    var values = columns.SelectMany(c => c.Select(v => (float)v)).ToList();
    Entry(zip, name, type, columns[0].Length, columns.Count, 1, columns[0][0], columns[0][^1], increment, values);
}

void Entry(ZipArchive zip, string name, int type, int rows, int columns, int width, double min, double max, double increment, List<float> values)
{
    string[] types = ["VariedSaturationTemperature", "VariedSaturationPressure", "VariedPressureAndEnthalpy", "VariedPressureAndEntropy", "VariedPressureAndTemperature"];
    var header = new MemoryStream();
    using (var writer = new BsonDataWriter(header))
        new JsonSerializer().Serialize(writer, new { Type = type, Rows = rows, Columns = columns, StackedWidth = width, MinimumValue = min, MaximumValue = max, Increment = increment });
    var entry = zip.CreateEntry($"{name}_{types[type]}.bson");
    entry.LastWriteTime = stamp;
    using (var stream = entry.Open())
        stream.Write(header.ToArray());
    entry = zip.CreateEntry($"{name}_{types[type]}.bin");
    entry.LastWriteTime = stamp;
    using (var stream = entry.Open())
        foreach (var v in values)
            stream.Write(BitConverter.GetBytes(v));
}

static double[] Range(double min, double max, double step) =>
    Enumerable.Range(0, (int)Math.Round((max - min) / step) + 1).Select(i => min + i * step).ToArray();

static double Get(FluidPoint? p, Func<FluidPoint, double> f)
{
    if (p is null) return double.NaN;
    try { return f(p); } catch { return double.NaN; }
}

static FluidPoint? Try(Func<FluidPoint> f)
{
    try { return f(); } catch { return null; }
}

// Saturated liquid (quality 0) or vapour (1) at a saturation temperature in °F.
static FluidPoint? Sat(FluidType fluid, double t, double quality) =>
    Try(() => new FluidPoint(fluid, FluidPointInputOption.TemperatureAndQuality, t, quality));

// A saturated value; for water's liquid side the properties the steam fit lacks come from the
// liquid fit just above the saturation pressure.
static double SatValue(FluidPoint? sat, Func<FluidPoint, double> property)
{
    var value = Get(sat, property);
    if (!double.IsNaN(value) || sat is null || sat.FluidName != FluidType.Water || sat.Quality > 0)
        return value;
    return Get(Try(() => new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndTemperature, sat.Pressure + 0.5, sat.Temperature)), property);
}

// Saturation at a pressure: the temperature whose saturation pressure matches, found by bisection on
// 020's own fit (its water engine has no pressure-to-temperature solver).
static FluidPoint? SatAtPressure(FluidType fluid, double p, double quality)
{
    double lo = -100, hi = fluid == FluidType.Water ? 700 : 160;
    var f = (double t) => Get(Try(() => new FluidPoint(fluid, FluidPointInputOption.TemperatureAndQuality, t, quality)), q => q.Pressure) - p;
    if (!(f(lo) < 0 && f(hi) > 0)) { lo = fluid == FluidType.Water ? 32 : -60; }
    for (int i = 0; i < 60 && hi - lo > 1e-7; i++)
    {
        var mid = (lo + hi) / 2;
        if (f(mid) > 0) hi = mid; else lo = mid;
    }
    return Sat(fluid, (lo + hi) / 2, quality);
}

static FluidPoint? AtPressureAndTemperature(FluidType fluid, double p, double t)
{
    if (fluid == FluidType.Water && !(t < Get(SatAtPressure(fluid, p, 0), q => q.Temperature)))
        return null; // no water vapour fit in 020
    return Try(() => new FluidPoint(fluid, FluidPointInputOption.PressureAndTemperature, p, t));
}

static FluidPoint? AtPressureAndEnthalpy(FluidType fluid, double p, double h) => fluid == FluidType.Water
    ? Water(p, h, q => q.Enthalpy)
    : Try(() => new FluidPoint(fluid, FluidPointInputOption.PressureAndEnthalpy, p, h));

static FluidPoint? AtPressureAndEntropy(FluidType fluid, double p, double s) => fluid == FluidType.Water
    ? Water(p, s, q => q.Entropy, twoPhase: false)
    : Try(() => new FluidPoint(fluid, FluidPointInputOption.PressureAndEntropy, p, s));

// Water by pressure and enthalpy or entropy: liquid by bisection on temperature through the liquid
// fit; two-phase (enthalpy only) from the saturated fit at the quality the enthalpy gives.
static FluidPoint? Water(double p, double value, Func<FluidPoint, double> property, bool twoPhase = true)
{
    var bubble = SatAtPressure(FluidType.Water, p, 0);
    double tSat = Get(bubble, q => q.Temperature), lo = 32, hi = tSat;
    double atSat = Get(Try(() => new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndTemperature, p, tSat - 1e-6)), property);
    if (value > atSat)
    {
        if (!twoPhase) return null;
        var hf = Get(Sat(FluidType.Water, tSat, 0), q => q.Enthalpy);
        var hg = Get(Sat(FluidType.Water, tSat, 1), q => q.Enthalpy);
        var x = (value - hf) / (hg - hf);
        return x <= 1 ? Sat(FluidType.Water, tSat, Math.Max(x, 0)) : null;
    }
    for (int i = 0; i < 50; i++)
    {
        var mid = (lo + hi) / 2;
        if (Get(Try(() => new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndTemperature, p, mid)), property) > value) hi = mid; else lo = mid;
    }
    return Try(() => new FluidPoint(FluidType.Water, FluidPointInputOption.PressureAndTemperature, p, (lo + hi) / 2));
}
