using System.Linq;

namespace QUANOTO.Platform
{
    internal sealed partial class SolverManager
    {
        /// <summary>
        /// Newton interpolation of X as a function of Y through the last (up to three) points with
        /// distinct Y, evaluated at the target y.
        /// </summary>
        private double GetNextGuessDividedDifferenceInterpolation(double y)
        {
            var points = Enumerable.Reverse(DataPoints).DistinctBy(p => p.Y).Take(3).ToList();
            if (points.Count < 2)
                throw new InvalidInputException($"Not enough points to interpolate.");
            return Solvers.DividedDifferenceInterpolation(points.Select(p => p.Y).ToList(), points.Select(p => p.X).ToList(), y);
        }
    }
}
