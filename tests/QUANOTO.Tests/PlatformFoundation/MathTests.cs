/*
 * Checks numeric helpers against values worked out by hand. It covers a cubic spline built from
 * per-segment coefficients, the root solver with each of its methods and its failure cases,
 * heat-exchanger effectiveness and log-mean temperature difference, and Darcy friction-factor
 * correlations. Most comparisons hold to nine decimals.
 */
using QUANOTO.Platform;
using Xunit;

namespace QUANOTO.Tests.PlatformFoundation;

public class MathTests
{
    [Fact]
    public void Cubic_spline_evaluates_differentiates_and_integrates()
    {
        // x³ on [0, 2] as two segments, the second expanded about x = 1.
        var spline = new CubicSpline([0, 1, 2], [0, 1], [0, 3], [0, 3], [1, 1]);
        // Each expected value is x³ traced through the second segment: 1.5³ = 3.375, its slope
        // 3·1.5² = 6.75, and the integral over both segments is 2⁴/4 = 4.
        Assert.Equal(3.375, spline.Interpolate(1.5), 9);
        Assert.Equal(6.75, spline.Differentiate(1.5), 9);
        Assert.Equal(4.0, spline.Integrate(0, 2), 9);
        // Two knots make one segment, but the first coefficient array has two entries while the
        // others have one, so the constructor must refuse the mismatched lengths.
        Assert.Throws<ArgumentException>(() => new CubicSpline([0, 1], [0, 1], [0], [0], [0]));
    }

    [Theory]
    [InlineData((int)SolverMethod.LinearInterpolation)]
    [InlineData((int)SolverMethod.BrentsMethod)]
    [InlineData((int)SolverMethod.CurveFit)]
    [InlineData((int)SolverMethod.DividedDifferenceInterpolation)]
    [InlineData((int)SolverMethod.Secant)]
    [InlineData((int)SolverMethod.SecantDefaultFirst)]
    public void Solver_manager_finds_the_root_with_each_method(int solverMethod)
    {
        var method = (SolverMethod)solverMethod;
        var solver = new SolverManager();
        // Solves v³ − v = 5 starting from 1 and 3, where the function gives 0 and 24, so the
        // target lies between them; 1.9042³ − 1.9042 ≈ 5.000.
        double x = solver.SolveFunction(v => v * v * v - v, method, 5, 1, 3);
        // The residual is checked as well as the root, so each method is held to the function
        // value and not only to x.
        Assert.Equal(5, x * x * x - x, 4);
        Assert.Equal(1.9042, x, 3);
    }

    [Fact]
    public void Solver_manager_gives_up_on_a_target_the_function_never_reaches()
    {
        // x² never reaches -1: the secant guesses wander without coming within tolerance.
        var solve = Task.Run(() => new SolverManager().SolveFunction(v => v * v, SolverMethod.Secant, -1, 1, 3));
        // The ten-second wait bounds the run, so a solver that never stops fails the test instead
        // of hanging it; NaN is the give-up result.
        Assert.True(solve.Wait(TimeSpan.FromSeconds(10)));
        Assert.True(double.IsNaN(solve.Result));
    }

    [Fact]
    public void Solver_manager_refuses_methods_it_does_not_offer_and_bad_targets()
    {
        var solver = new SolverManager();
        // Two points on y = x give the interpolating method data to work from.
        solver.AddDataPoint(0, 0);
        solver.AddDataPoint(1, 1);
        // Zero is cast to the enum to reach a method the manager has no case for.
        Assert.Throws<NotImplementedException>(() => solver.GetNextGuess((SolverMethod)0, 0.5));
        Assert.Throws<InvalidInputException>(() => solver.GetNextGuess(SolverMethod.LinearInterpolation, double.NaN));
        // With a valid target, the line through (0, 0) and (1, 1) gives x = 0.5.
        Assert.Equal(0.5, solver.GetNextGuess(SolverMethod.LinearInterpolation, 0.5), 9);
    }

    [Fact]
    public void Heat_transfer_effectiveness_and_log_mean_temperature_difference()
    {
        // The expected value is the counterflow formula with NTU 1 and capacity ratio 0.5; with
        // the flag true it is the parallel-flow formula, (1 − e^−1.5)/1.5.
        Assert.Equal((1 - Math.Exp(-0.5)) / (1 - 0.5 * Math.Exp(-0.5)), HeatTransfer.EffectivenessNTU(1000, 1000, 2000, false), 9);
        Assert.Equal((1 - Math.Exp(-1.5)) / 1.5, HeatTransfer.EffectivenessNTU(1000, 1000, 2000, true), 9);
        // With equal capacities (ratio 1), counterflow effectiveness reduces to NTU/(1 + NTU) =
        // 1/2.
        Assert.Equal(0.5, HeatTransfer.EffectivenessNTU(1000, 1000, 1000, false), 9);
        // A second capacity larger than the third is refused.
        Assert.Throws<ArgumentException>(() => HeatTransfer.EffectivenessNTU(1000, 2000, 1000, false));
        // (30 − 10)/ln(30/10) = 20/ln 3 ≈ 18.2. With equal differences the formula would be 0/0,
        // so the difference itself, 20, is expected.
        Assert.Equal(20 / Math.Log(3), HeatTransfer.LMD(30, 10), 9);
        Assert.Equal(20, HeatTransfer.LMD(20, 20), 9);
        // Counterflow: hot 120 -> 90, cold 60 -> 80: end differences 40 and 30.
        Assert.Equal(10 / Math.Log(40.0 / 30.0), HeatTransfer.LMD(60, 80, 120, 90, false), 9);
    }

    [Fact]
    public void Friction_factors_agree_between_correlations()
    {
        // Laminar Darcy factor 64/Re = 64/1000.
        Assert.Equal(0.064, FluidDynamics.CalculateDarcyFrictionFactorLaminar_Poiseuille(1000), 9);
        double colebrook = FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(0.00015, 1.0, 1e5);
        // The iterated factor satisfies the Colebrook-White equation itself.
        Assert.Equal(1 / Math.Sqrt(colebrook), -2 * Math.Log10(0.00015 / 3.7 + 2.51 / (1e5 * Math.Sqrt(colebrook))), 6);
        // The explicit correlations only have to match the iterated value to three decimals.
        Assert.Equal(colebrook, FluidDynamics.CalculateDarcyFrictionFactor_Haaland(0.00015, 1.0, 1e5), 3);
        Assert.Equal(colebrook, FluidDynamics.CalculateDarcyFrictionFactor_SwameeJain(0.00015, 1.0, 1e5), 3);
        // At Re 1000 the Colebrook-White routine returns the laminar 64/Re value.
        Assert.Equal(0.064, FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(0.00015, 1.0, 1000), 9);
    }
}
