/*
 * Holds the older curve-fit inputs, which Load fills only when the record's UA design value is
 * nonzero.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class BrazedPlateE4CurveFitGeometry
    {
        public List<double> Coeff_PD { get; set; }
        /// <summary>
        /// Quadratic in total flow over GPM_Design; the result scales UA_Design.
        /// </summary>
        public List<double> Coeff_UA { get; set; }
        public double UA_Design { get; set; }
        public double GPM_Design { get; set; }

        public int NumberOfCircuits { get; set; }
    }
}
