namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This class holds brazed plate heat exchanger geometrical parameters
    /// </summary>
    internal class BrazedPlateDetailedModelGeometry
    {
        /// <summary>
        /// Horizontal plate length in inches
        /// </summary>
        public double PlateLength_in { get; set; }
        
        /// <summary>
        /// Vertical plate width in inches
        /// </summary>
        public double PlateWidth_in { get; set; }

        /// <summary>
        /// Channel pitch in inches
        /// </summary>
        public double PlatePitch_in { get; set; }

        /// <summary>
        /// Plate Thickness in inches
        /// </summary>
        public double PlateThickness_in { get; set; }
        
        /// <summary>
        /// Number of plates
        /// </summary>
        public int NumberOfPlates { get; set; }

        /// <summary>
        /// Effective Heat transfer area per plate in square inches
        /// </summary>
        public double HXAreaPerPlate { get; set; }
        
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
        /// fouling resistance on		 the water		 side in (hr—ft2-⁰F/Btu, based on plate area 1 hr.ft2.˚F/Btu = 0.176 m2.˚C/W)
        /// </summary>
        public double R_fo_IP { get; set; }

        /// <summary>
        /// fouling resistance on		 the refrigerant side in (hr—ft2-⁰F/Btu, based on plate area)
        /// </summary>
        public double R_fi_IP { get; set; }
    }
}
