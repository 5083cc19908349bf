using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This class holds brazed plate heat exchanger geometrical parameters in SI units
    /// </summary>
    internal class BrazedPlateDetailedModelGeometrySIUnits
    {
        /// <summary>
        /// Horizontal plate length in m
        /// </summary>
        public double L_P_m { get; set; }

        /// <summary>
        /// Vertical plate width in m
        /// </summary>
        public double w_p_m { get; set; }

        /// <summary>
        /// Channel pitch in m
        /// </summary>
        public double p_m { get; set; }

        /// <summary>
        /// Plate Thickness in m
        /// </summary>
        public double delta_x_m { get; set; }

        /// <summary>
        /// Number of plates
        /// </summary>
        public int NumberOfPlates { get; set; }

        /// <summary>
        /// Effective Heat transfer area per plate in square m
        /// </summary>
        public double A_shf { get; set; }

        /// <summary>
        /// Surface enhancement factor
        /// </summary>
        public double SurfaceEnhancementFactor { get; set; }

        /// <summary>
        /// Chevron angle in degrees
        /// </summary>
        public double ChevronAngle { get; set; }

        /// <summary>
        /// number of refrigeration circuits
        /// </summary>
        public int NumberOfCircuits { get; set; }

        /// <summary>
        /// Plate gap/channel separation in m
        /// </summary>
        public double b_m { get; set; }

        /// <summary>
        /// number of channels
        /// </summary>
        public int n_channels { get; set; }

        /// <summary>
        /// number of water channels / cold fluids channel
        /// </summary>
        public int n_waterchannels { get; set; }

        /// <summary>
        /// number of refrigerant /hot fluids channel
        /// </summary>
        public int n_refchannels { get; set; }

        /// <summary>
        /// Area of the refrigerant channel
        /// </summary>
        public double A_c_ref_m2 { get; set; }

        /// <summary>
        /// Area of the water channel
        /// </summary>
        public  double A_c_w_m2 { get; set; }

        /// <summary>
        /// flow area of one channel in m2
        /// </summary>
        public  double A_c_channel_m2 { get; set; }

        /// <summary>
        /// in m Hydraulic diameter for one channel
        /// </summary>
        public  double bp_De_m { get; set; }

        /// <summary>
        /// Area of wall for both refrigerant sides surface in m2
        /// </summary>
        public  double A_refside_segment_m2 { get; set; }

        /// <summary>
        /// Area of wall for both waterside surface in m2
        /// </summary>
        public  double A_waterside_segment_m2 { get; set; }

        /// <summary>
        /// total area = refside_segment*(1+refside perimeter fraction/100)+ waterside_segment*(1+water side  perimeter fraction/100) in m2
        /// </summary>
        public  double TotalArea_persegments_m2 { get; set; }

        /// <summary>
        /// Conductivity of plate in W/m K
        /// </summary>
        public  double k_plates_WpermK { get; set; }

        /// <summary>
        /// fouling resistance on		 the water		 side in (hr—ft2-⁰F/Btu, based on plate area 1 hr.ft2.˚F/Btu = 0.176 m2.˚C/W)
        /// </summary>
        public double R_fo_IP { get; set; }

        /// <summary>
        /// fouling resistance on		 the refrigerant side in (hr—ft2-⁰F/Btu, based on plate area)
        /// </summary>
        public double R_fi_IP { get; set; }
    }
}
