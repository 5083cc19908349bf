/*
 * Holds the two coefficient sets used by the brazed-plate curve fit. The first set is filled when
 * a design UA is given; otherwise the _v2 set holds separate evaporator and condenser curves.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class BrazedPlateE4CurveFitGeometry
    {
        public List<double> Coeff_PD { get; set; }
        public List<double> Coeff_UA { get; set; } 
        public double UA_Design { get; set; } 
        public double GPM_Design { get; set; } 
        public int NumberOfCircuits { get; set; }
    }

    /// <summary>
    /// Evap and Cond each hold seven coefficients: constant, then linear and squared terms of three
    /// design-point deviations.
    /// </summary>
    internal class BrazedPlateE4CurveFitGeometry_v2
    {
        public int NumberOfCircuits { get; set; }
        public double PressureDropGPMDesign { get; set; }
        public List<double> PressureDrop { get; set; }
        public double EvapGPMDesign { get; set; }
        public double EvapITDDesign { get; set; }
        public double EvapTsatDesign { get; set; }
        public double EvapEffDesign { get; set; }
        public List<double> Evap { get; set; }
        public double CondGPMDesign { get; set; }
        public double CondITDDesign { get; set; }
        public double CondTsatDesign { get; set; }
        public double CondEffDesign { get; set; }
        public List<double> Cond { get; set; }
    }
}
