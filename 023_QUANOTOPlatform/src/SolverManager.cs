using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Math;

namespace QUANOTO.Platform
{
    internal sealed partial class SolverManager
    {
        internal readonly List<DataPoint> DataPoints;
        internal int Count => DataPoints.Count;
        private const double IterationTolerance = 1E-10;
        private const int MaxIterations = 1000;
        internal double ConvergenceTolerance = 1E-5;
        internal bool? IsFinalAnswer;
        private BrentsMethodOutput BrentsMethodOutput;

        internal SolverManager(int capacity = 4) => DataPoints = new List<DataPoint>(capacity);
        internal SolverManager(List<DataPoint> points) => DataPoints = points;
        internal SolverManager(IEnumerable<DataPoint> points) => DataPoints = points.ToList();
        internal SolverManager(List<Point2D> points) => DataPoints = points.Select(p => new DataPoint(p.X, p.Y)).ToList();

        internal void AddDataPoint(double x, double y) => AddDataPoint(new DataPoint(x, y));

        internal void AddDataPoint(DataPoint point) => DataPoints.Add(point);

        internal double GetNextGuess(SolverMethod method, double y)
        {
            return method switch
            {
                SolverMethod.LinearInterpolation => GetNextGuessLinearInterpolation(y),
                SolverMethod.BrentsMethod => GetNextGuessBrentsMethod(y),
                SolverMethod.CurveFit => GetNextGuessCurveFit(y),
                SolverMethod.DividedDifferenceInterpolation => GetNextGuessDividedDifferenceInterpolation(y),
                SolverMethod.AnalyticalSqrt => GetNextGuessAnalyticalSqrt(y),
                SolverMethod.Secant => GetNextGuessSecant(DataPoints[^2], y),
                SolverMethod.SecantDefaultFirst => GetNextGuessSecant(DataPoints[0], y),
                SolverMethod.robbinsMonroStochastet => GetNextGuessRobbinsMonro(y),
                _ => throw new NotImplementedException($"Encountered unknown/invalid solver method ({nameof(SolverMethod)}.{method})"),
            };
        }

        internal double SolveFunction(Func<double, double> function, SolverMethod method, double y, double firstGuess, double secondGuess)
        {
            bool isFinalAnswer = false;
            double answer = double.NaN;
            int iterations = 0;

            // Prepopulate guesses into results
            AddDataPoint(firstGuess, function(firstGuess));
            AddDataPoint(secondGuess, function(secondGuess));

            do
            {
                double previousGuess = DataPoints.Last().X;
                double newGuess = GetNextGuess(method, y);
                double newGuessY = function(newGuess);
                AddDataPoint(newGuess, newGuessY);

                // Convergence is judged on the output distance to the target, on the step size
                // between guesses, and on the solver's own final flag; after MaxIterations guesses
                // without it the answer stays NaN.
                if (Math.Abs(newGuessY - y) < ConvergenceTolerance
                    || Math.Abs(newGuess - previousGuess) < IterationTolerance
                    || IsFinalAnswer == true)
                {
                    isFinalAnswer = true;
                    answer = newGuess;
                }
            } while (!isFinalAnswer && ++iterations < MaxIterations);

            return answer;
        }

        /// <summary>
        /// Robbins-Monro stochastic approximation of the x where the curve through the data points
        /// (in x order, straight between them) reaches y: x(n+1) = x(n) - a(n) (f(x(n)) - y), with
        /// the gain a(n) = 1 / (s n^0.6), s the slope from the first to the last point, starting
        /// from the middle of the data; stops within ConvergenceTolerance or after 10,000 steps.
        /// </summary>
        private double GetNextGuessRobbinsMonro(double y)
        {
            var points = DataPoints.OrderBy(p => p.X).ToList();
            if (points.Count < 2)
                throw new InvalidInputException($"Not enough points for a stochastic approximation.");
            List<double> xs = points.Select(p => p.X).ToList(), ys = points.Select(p => p.Y).ToList();
            double slope = (ys[^1] - ys[0]) / (xs[^1] - xs[0]);
            if (slope == 0 || double.IsNaN(slope))
                throw new InvalidInputException($"The data points have no slope to approximate along.");
            double x = (xs[0] + xs[^1]) / 2;
            for (int n = 1; n <= 10000; n++)
            {
                double error = Solvers.LinearInterpolation(xs, ys, x, false) - y;
                if (Math.Abs(error) < ConvergenceTolerance)
                    break;
                x -= error / (slope * Math.Pow(n, 0.6));
            }
            return x;
        }

        private double GetNextGuessLinearInterpolation(double y)
        {
            if (double.IsNaN(y))
            {
                throw new InvalidInputException($"Target value is NaN.");
            }

            if (DataPoints.Count < 2)
            {
                throw new InvalidInputException($"Not enough points to linear interpolate.");
            }

            DataPoint p1 = null;
            DataPoint p2 = null;
            // p1 is the point with the smallest Y above the target and p2 the one with the largest
            // Y below it, so the two bracket the target when both sides have points.
            var p1List = DataPoints.Distinct().ToList().FindAll(f => f.Y > y).OrderBy(f => f.Y).ToList();
            if (p1List.Count > 0)
            {
                p1 = p1List.First();
            }
            var p2List = DataPoints.Distinct().ToList().FindAll(f => f.Y < y).OrderBy(f => f.Y).ToList();
            if (p2List.Count > 0)
            {
                p2 = p2List.Last();
            }

            // With no point above the target this extrapolates from the two highest points below
            // it, which needs at least two distinct points below; fewer makes the index throw.
            if (p1 == null)
            {
                p1 = p2List[p2List.Count - 1];
                p2 = p2List[p2List.Count - 2];
            }
            // With no point below the target this extrapolates from the two lowest points above
            // it. If p1 was just filled from p2List, p1List is empty here and indexing it throws.
            if (p2 == null)
            {
                p1 = p1List[0];
                p2 = p1List[1];
            }
            return Solvers.LinearInterpolation(p1.Y, p1.X, p2.Y, p2.X, y);
        }

        private double GetNextGuessBrentsMethod(double y)
        {
            // The first call seeds the state from the first two points, with c starting at a.
            // Later calls only replace b with the newest point, so they assume that point was the
            // previous returned guess.
            if (BrentsMethodOutput == null)
            {
                BrentsMethodOutput = new()
                {
                    a = DataPoints[0].X,
                    fa = DataPoints[0].Y - y,
                    b = DataPoints[1].X,
                    fb = DataPoints[1].Y - y,
                    c = DataPoints[0].X,
                    fc = DataPoints[0].Y - y,
                    d = DataPoints[1].X - DataPoints[0].X,
                    e = DataPoints[1].X - DataPoints[0].X
                };
            }
            else
            {
                DataPoint last = DataPoints.Last();
                BrentsMethodOutput.b = last.X;
                BrentsMethodOutput.fb = last.Y - y;
            }

            BrentsMethodOutput = Solvers.BrentsMethod_InnerLoop(IterationTolerance, ConvergenceTolerance, BrentsMethodOutput.a, BrentsMethodOutput.fa, BrentsMethodOutput.b, BrentsMethodOutput.fb, BrentsMethodOutput.c, BrentsMethodOutput.fc, BrentsMethodOutput.d, BrentsMethodOutput.e);

            // This flag comes from the Brent state and is read by SolveFunction's loop as an
            // exit condition.
            IsFinalAnswer = BrentsMethodOutput.IsFinalAnswer;

            return BrentsMethodOutput.NextGuess;
        }

        internal double GetBiggestChangeInY(int numberOfDataPoints)
        {
            // Looks back numberOfDataPoints steps from the last point, clamped to the start of the
            // list. With fewer than two points the loop never runs and double.MinValue is
            // returned.
            var start = Math.Max(0, DataPoints.Count - 1 - numberOfDataPoints);
            double change = double.MinValue;
            for (int i = start; i < DataPoints.Count - 1; i++)
            {
                change = Math.Max(change, Math.Abs(DataPoints[i].Y - DataPoints[i + 1].Y));
            }
            return change;
        }

        /// <summary>
        /// Secant step on X squared: takes Y as linear in X² through the two newest points and
        /// solves analytically for X, which suits a Y that grows faster than linearly in X.
        /// </summary>
        private double GetNextGuessAnalyticalSqrt(double y)
        {
            DataPoint p1 = DataPoints[^2], p2 = DataPoints[^1];
            return Math.Sqrt(Solvers.LinearInterpolation(p1.Y, p1.X * p1.X, p2.Y, p2.X * p2.X, y));
        }

        /// <summary>
        /// The x where the line through the given point and the newest point reaches y: the two
        /// newest points for Secant, the first and the newest for SecantDefaultFirst.
        /// </summary>
        private double GetNextGuessSecant(DataPoint p1, double y)
        {
            DataPoint p2 = DataPoints[^1];
            return Solvers.LinearInterpolation(p1.Y, p1.X, p2.Y, p2.X, y);
        }

        private double GetNextGuessCurveFit(double y)
        {
            // Passes Y as the independent variable and X as the dependent one, so the fit
            // evaluated at y gives the next input directly.
            return Solvers.CurveFit(DataPoints.Select(p => p.Y).ToList(), DataPoints.Select(p => p.X).ToList(), y, 4);
        }
    }
}
