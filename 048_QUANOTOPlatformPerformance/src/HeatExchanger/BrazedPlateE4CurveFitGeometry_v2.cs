using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Data for the v2 model; Evap and Cond must each hold seven coefficients and PressureDrop at
    /// least one, since they are read by fixed index.
    /// </summary>
    internal class BrazedPlateE4CurveFitGeometry_v2
    {
        /// <summary>
        /// The number of circuits
        /// </summary>
        public int NumberOfCircuits { get; set; }
        /// <summary>
        /// The design pressure drop for the heat exchanger
        /// </summary>
        public double PressureDropGPMDesign { get; set; }
        /// <summary>
        /// The pressure drop coefficient 
        /// </summary>
        public List<double> PressureDrop { get; set; }
        /// <summary>
        /// The evaporator design gpm
        /// </summary>
        public double EvapGPMDesign { get; set; }
        /// <summary>
        /// The evaporator design delta temperature difference between the entering water temperature and the saturation temperature of the evaporator
        /// </summary>
        public double EvapITDDesign { get; set; }
        /// <summary>
        /// The evaporator design saturation temperature
        /// </summary>
        public double EvapTsatDesign { get; set; }
        /// <summary>
        /// The evaporator design effectiveness
        /// </summary>
        public double EvapEffDesign { get; set; }
        /// <summary>
        /// The evaporator effectiveness coefficients
        /// </summary>
        public List<double> Evap { get; set; }
        /// <summary>
        /// The condenser design gpm
        /// </summary>
        public double CondGPMDesign { get; set; }
        /// <summary>
        /// The condenser design delta temperature difference between the saturation temperature of the condenser and the leaving water temperature
        /// </summary>
        public double CondITDDesign { get; set; }
        /// <summary>
        /// The condenser design saturation temperature
        /// </summary>
        public double CondTsatDesign { get; set; }
        /// <summary>
        /// The condenser design effectiveness
        /// </summary>
        public double CondEffDesign { get; set; }
        /// <summary>
        /// The condenser effectiveness coefficients
        /// </summary>
        public List<double> Cond { get; set; }
    }       
}
