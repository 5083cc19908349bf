/*
 * Holds the three curve-fit coefficient lists for the coaxial exchanger. CalculateCoaxial reads
 * indices 0 to 2 as the constant, linear and squared gallons-per-minute terms. The constructor
 * leaves every list empty, so indexing throws until Load fills them.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class CoaxialHeatExchangerCurveFitCoefficients
    {
        public List<double> Coeff_EvapMode { get; set; }

        public List<double> Coeff_CondMode { get; set; }

        public List<double> Coeff_PresDrop { get; set; }

        public CoaxialHeatExchangerCurveFitCoefficients()
        {
            Coeff_EvapMode = new List<double>();
            Coeff_CondMode = new List<double>();
            Coeff_PresDrop = new List<double>();
        }
    }
}
