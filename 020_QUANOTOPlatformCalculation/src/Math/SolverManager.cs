/*
 * Searches for the x at which a function reaches a target y. SolveFunction seeds DataPoints with
 * two evaluated guesses. It then repeatedly asks GetNextGuess for a new x, evaluates it and
 * appends the point, and each strategy reads the whole accumulated list. The Brent strategy keeps
 * its state in BrentsMethodOutput and IsFinalAnswer between calls, so one instance serves one
 * solve; calling SolveFunction again appends to the existing points and resumes that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Calculation.Math
{
    public partial class SolverManager
    {
        /// <summary>
        /// Grows by one point per evaluation; the List constructor stores the caller's list itself,
        /// so the caller sees every point added.
        /// </summary>
        public List<DataPoint> DataPoints;
        /// <summary>
        /// Only the Brent strategy sets this; it stays null for the others and is one of
        /// SolveFunction's stop conditions.
        /// </summary>
        public bool? IsFinalAnswer;
        /// <summary>
        /// Null until the first Brent guess, which is how GetNextGuessBrentsMethod tells its first
        /// call from later ones.
        /// </summary>
        BrentsMethodOutput BrentsMethodOutput;
        public int Count { get { return DataPoints.Count; } }

        /// <summary>
        /// Minimum movement between successive guesses before the loop treats the guess as settled;
        /// also passed to the Brent inner loop.
        /// </summary>
        readonly double mIterationTolerance = 0.0000000001;
        readonly int mMaxIterations = 1000;
        public double ConvergenceTolerance = 0.00001;

        public SolverManager()
        {
            DataPoints = new List<DataPoint>();
        }

        public SolverManager(int capacity)
        {
            DataPoints = new List<DataPoint>(capacity);
        }

        public SolverManager(List<DataPoint> points)
        {
            DataPoints = points;
        }

        /// <summary>
        /// ToList makes a copy here, unlike the List overload, which keeps the given list.
        /// </summary>
        public SolverManager(IEnumerable<DataPoint> points)
            : this(points.ToList())
        {
        }

        internal SolverManager(IEnumerable<Point2D> points)
            : this(points.Select(p => new DataPoint(p.X, p.Y)))
        {
        }

        public void AddDataPoint(double x, double y)
        {
            AddDataPoint(new DataPoint(x, y));
        }

        public void AddDataPoint(DataPoint point)
        {
            DataPoints.Add(point);
        }

        /// <summary>
        /// Dispatches on the strategy; any method without a case throws NotImplementedException.
        /// </summary>
        public double GetNextGuess(SolverMethod method, double y)
        {
            double nextGuess;
            switch (method)
            {
                case SolverMethod.LinearInterpolation:
                    nextGuess = GetNextGuessLinearInterpolation(y);
                    break;
                case SolverMethod.BrentsMethod:
                    nextGuess = GetNextGuessBrentsMethod(y);
                    break;
                case SolverMethod.CurveFit:
                    nextGuess = GetNextGuessCurveFit(y);
                    break;
                case SolverMethod.DividedDifferenceInterpolation:
                    nextGuess = GetNextGuessDividedDifferenceInterpolation(y);
                    break;
                default:
                    throw new NotImplementedException();
            }
            return nextGuess;
        }

        public double SolveFunction(Func<double, double> function, SolverMethod method, double y, double firstGuess, double secondGuess)
        {
            bool finalAnswer = false;
            double answer = double.NaN;
            int iterations = 0;

            // Both seed guesses are evaluated first, so the function runs at most mMaxIterations +
            // 2 times.
            AddDataPoint(firstGuess, function(firstGuess));
            AddDataPoint(secondGuess, function(secondGuess));

            do
            {
                // Read before the new point is appended, so it holds the x from the previous step
                // for the movement test.
                double previousGuess = DataPoints.Last().X;
                double nextGuess = GetNextGuess(method, y);
                double calculatedYValue = function(nextGuess);
                AddDataPoint(nextGuess, calculatedYValue);

                // Closeness in y ends the loop, as do the Brent finish flag and a guess that no
                // longer moves; after mMaxIterations guesses without them the answer stays NaN.
                if (System.Math.Abs(calculatedYValue - y) < ConvergenceTolerance
                    || System.Math.Abs(nextGuess - previousGuess) < mIterationTolerance
                    || IsFinalAnswer == true)
                {
                    finalAnswer = true;
                    answer = nextGuess;
                }
            } while (!finalAnswer && ++iterations < mMaxIterations);
            return answer;
        }

        /// <summary>
        /// Needs a non-NaN target and at least two points. It brackets y with the lowest-Y point
        /// above it and the highest-Y point below it; points whose Y equals y fall in neither list.
        /// With points (0,0) and (1,10) and y = 4, those two points are used.
        /// </summary>
        private double GetNextGuessLinearInterpolation(double y)
        {
            if (double.IsNaN(y))
            {
                throw new ArgumentOutOfRangeException("y", "Target value is not a number.");
            }
            if (DataPoints.Count < 2)
            {
                throw new Exception("Not enough points to linear interpolate.");
            }

            DataPoint pointLeft = null;
            DataPoint pointRight = null;

            List<DataPoint> pointsToTheRight = this.DataPoints.Distinct().ToList().FindAll(f => f.Y > y).OrderBy(f => f.Y).ToList();
            if (pointsToTheRight.Count > 0)
            {
                pointLeft = pointsToTheRight.First();
            }
            List<DataPoint> pointsToTheLeft = this.DataPoints.Distinct().ToList().FindAll(f => f.Y < y).OrderBy(f => f.Y).ToList();
            if (pointsToTheLeft.Count > 0)
            {
                pointRight = pointsToTheLeft.Last();
            }

            if (pointLeft == null)
            {
                // Every point is below y, so the two highest-Y points are used to extrapolate;
                // fewer than two distinct points there throws from the indexer.
                pointLeft = pointsToTheLeft[pointsToTheLeft.Count - 1];
                pointRight = pointsToTheLeft[pointsToTheLeft.Count - 2];
            }
            if (pointRight == null)
            {
                // Every point is above y, so the two lowest-Y points are used, with the same
                // two-point requirement.
                pointLeft = pointsToTheRight[0];
                pointRight = pointsToTheRight[1];
            }

            // Each point is passed as Y before X, together with the target y.
            return QUANOTO.Platform.Calculation.Math.Solvers.LinearInterpolation(pointLeft.Y, pointLeft.X, pointRight.Y, pointRight.X, y);
        }

        private double GetNextGuessBrentsMethod(double y)
        {
            // The first call builds the bracket from the first two points, shifting their function
            // values by y so the search targets f(x) - y = 0; c starts equal to a, and d and e
            // start as the first step width.
            if (BrentsMethodOutput == null) // first call
            {
                BrentsMethodOutput = new BrentsMethodOutput()
                {
                    a = DataPoints[0].X,
                    fa = DataPoints[0].Y - y,
                    b = DataPoints[1].X,
                    fb = DataPoints[1].Y - y,
                    c = DataPoints[0].X,
                    fc = DataPoints[0].Y - y,
                    d = DataPoints[1].X - DataPoints[0].X,
                    e = DataPoints[1].X - DataPoints[0].X,
                };
            }
            else
            {
                // On later calls only b and fb are refreshed from the newest evaluation; a, c, d,
                // e and their values carry over from the previous inner-loop output.
                DataPoint lastDataPoint = DataPoints.Last();
                BrentsMethodOutput.b = lastDataPoint.X;
                BrentsMethodOutput.fb = lastDataPoint.Y - y;
            }
            BrentsMethodOutput = Solvers.BrentsMethod_InnerLoop(mIterationTolerance, ConvergenceTolerance, BrentsMethodOutput.a, BrentsMethodOutput.fa, BrentsMethodOutput.b,
                BrentsMethodOutput.fb, BrentsMethodOutput.c, BrentsMethodOutput.fc, BrentsMethodOutput.d, BrentsMethodOutput.e);

            this.IsFinalAnswer = BrentsMethodOutput.IsFinalAnswer;
            return BrentsMethodOutput.NextGuess;
        }

        public double GetBiggestChangeInY(int numberOfDataPoints)
        {
            // Looks at up to numberOfDataPoints consecutive pairs ending at the newest point: with
            // 5 points and 2 requested, firstIndex is 2 and pairs (2,3) and (3,4) are compared;
            // with fewer than two points double.MinValue is returned.
            int firstIndex = System.Math.Max(0, DataPoints.Count - 1 - numberOfDataPoints);
            double maxDiff = double.MinValue;
            for (int i = firstIndex; i < DataPoints.Count - 1; ++i)
            {
                maxDiff = System.Math.Max(maxDiff, System.Math.Abs(DataPoints[i].Y - DataPoints[i + 1].Y));
            }
            return maxDiff;
        }

        private double GetNextGuessCurveFit(double y)
        {
            // The Y values go in as the first list and the X values as the second, together with
            // the target y.
            return QUANOTO.Platform.Calculation.Math.Solvers.CurveFit(DataPoints.Select(p => p.Y).ToList(), DataPoints.Select(p => p.X).ToList(), y,
                4);
        }
    }
}
