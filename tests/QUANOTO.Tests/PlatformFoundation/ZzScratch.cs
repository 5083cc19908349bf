using QUANOTO.Platform.Fluid;
using Xunit;
using Xunit.Abstractions;
using C = QUANOTO.Platform.Calculation.Fluid;
using D = QUANOTO.Platform.Domain;
namespace QUANOTO.Tests.PlatformFoundation;
public class ZzScratch(ITestOutputHelper o)
{
    void Try(string n, Func<FluidPoint> f, Func<C.FluidPoint> g)
    {
        string a, b;
        try { var p = f(); a = $"T={p.Temperature_F:f3} P={p.Pressure_psia:f3} h={p.Enthalpy_btuLBM:f3} s={S(() => p.Entropy_btuLBMR):f5} rho={S(() => p.Density_lbmFT3):f4} cp={S(() => p.SpecificHeat_btuLBMR):f4} k={S(() => p.ConductivityThermal_btuHOURFTR):f4} st={p.State} x={S(() => p.Quality_fraction):f3}"; } catch (Exception e) { a = e.GetType().Name + " " + e.Message; }
        try { var p = g(); b = $"T={p.Temperature_F:f3} P={p.Pressure_psia:f3} h={p.Enthalpy_btuLBM:f3} s={S(() => p.Entropy_btuLBMR):f5} rho={S(() => p.Density):f4} cp={S(() => p.SpecificHeat):f4} k={S(() => p.Conductivity):f4} st={p.State} x={S(() => p.Quality):f3}"; } catch (Exception e) { b = e.GetType().Name + " " + e.Message; }
        o.WriteLine($"{n}\n  008 {a}\n  020 {b}");
    }
    static double S(Func<double> f) { try { return f(); } catch { return double.NaN; } }
    [Fact]
    public void Explore()
    {
        foreach (var (t, ct) in new[] { (FluidType.R410A, D.Enum.FluidType.R410A), (FluidType.R454B, D.Enum.FluidType.R454B), (FluidType.Water, D.Enum.FluidType.Water) })
        {
            bool w = t == FluidType.Water;
            Try($"{t} liquid", () => new FluidPoint(t, FluidStateInputs.PressureAndActualTemperature, w ? 50 : 300, 60), () => new C.FluidPoint(ct, D.FluidPointInputOption.PressureAndTemperature, w ? 50 : 300, 60));
            Try($"{t} vapour", () => new FluidPoint(t, FluidStateInputs.PressureAndActualTemperature, w ? 5 : 100, w ? 300 : 60), () => new C.FluidPoint(ct, D.FluidPointInputOption.PressureAndTemperature, w ? 5 : 100, w ? 300 : 60));
            Try($"{t} 2ph", () => new FluidPoint(t, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, w ? 212 : 40, 0.5), () => new C.FluidPoint(ct, D.FluidPointInputOption.TemperatureAndQuality, w ? 212 : 40, 0.5));
            Try($"{t} bubble", () => new FluidPoint(t, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, w ? 212 : 40, 0), () => new C.FluidPoint(ct, D.FluidPointInputOption.TemperatureAndQuality, w ? 212 : 40, 0));
            Try($"{t} dew", () => new FluidPoint(t, FluidStateInputs.TwoPhaseSaturationTemperatureAndQuality, w ? 212 : 40, 1), () => new C.FluidPoint(ct, D.FluidPointInputOption.TemperatureAndQuality, w ? 212 : 40, 1));
            Try($"{t} P-x", () => new FluidPoint(t, FluidStateInputs.TwoPhasePressureAndQuality, w ? 14.7 : 150, 0.5), () => new C.FluidPoint(ct, D.FluidPointInputOption.PressureAndQuality, w ? 14.7 : 150, 0.5));
            Try($"{t} P-h", () => new FluidPoint(t, FluidStateInputs.PressureAndEnthalpy, w ? 50 : 150, w ? 100 : 130), () => new C.FluidPoint(ct, D.FluidPointInputOption.PressureAndEnthalpy, w ? 50 : 150, w ? 100 : 130));
            Try($"{t} P-s", () => new FluidPoint(t, FluidStateInputs.PressureAndEntropy, w ? 50 : 150, w ? 0.1 : 0.27), () => new C.FluidPoint(ct, D.FluidPointInputOption.PressureAndEntropy, w ? 50 : 150, w ? 0.1 : 0.27));
        }
    }
}
