namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Holds plate geometry in inch-pound units. Each property's trailing comment names the
    /// matching input field it is loaded from.
    /// </summary>
    internal class BrazedPlateDetailedModelGeometry
    {
        public double PlateLength_in { get; set; }            //L_p_IP            (length of plate)
        public double PlateWidth_in { get; set; }             //W_p_IP            (width of plate)
        /// <summary>
        /// This is the spacing between adjacent plates, not the corrugation pitch. The SI class
        /// uses it to derive channel spacing.
        /// </summary>
        public double PlatePitch_in { get; set; }             //P_IP              (vertical distance between plates)
        public double PlateThickness_in { get; set; }         //THK_IP            (thickness of plates)
        /// <summary>
        /// Plate count sets how many flow channels exist. The channels are then split between water
        /// and refrigerant.
        /// </summary>
        public int NumberOfPlates { get; set; }               //NPlates_IP        (number of plates)
        public double HXAreaPerPlate { get; set; }            //AHx_IP            (total projected heat transfer area of 1 plate)
        /// <summary>
        /// This is a ratio of actual to projected area, so it has no units. It scales
        /// HXAreaPerPlate.
        /// </summary>
        public double SurfaceEnhancementFactor { get; set; }  //Pratio_IP         (surface enhancement factor)
        public double ChevronAngle { get; set; }              //Beta_IP           (angle of plate corrugations with respect to horizontal)
        public int NumberOfCircuits { get; set; }             //NumberCircuits_IP (number of refrigerant circuits)
        /// <summary>
        /// The two fouling resistances are kept in IP units here. The SI class carries them
        /// unchanged under the same names.
        /// </summary>
        public double R_fo_IP { get; set; }                   //R_fo_IP           (plate fouling resistance)
        public double R_fi_IP { get; set; }                   //R_fi_IP           (plate fouling resistance)
    }

    /// <summary>
    /// SI-unit companion of the IP geometry. It also holds derived channel counts and areas that
    /// depend on which fluid is on each side.
    /// </summary>
    internal class BrazedPlateDetailedModelGeometrySIUnits
    {
        public double L_P_m {  get; set; }              //Length plate (in m)
        public double w_p_m {  get; set; }              //Width plate (in m)
        public double p_m { get; set; }                //Pitch distance (in m)
        public double delta_x_m { get; set; }           //Plate thickness (in m)
        public int NumberOfPlates { get; set; }        //number of plates
        public double A_shf { get; set; }              //Total area - Single Plate
        public double SurfaceEnhancementFactor { get; set; } //Surface Enhancement Factor
        public double ChevronAngle { get; set; }       //Plate Chevron Angle
        public int NumberOfCircuits { get; set; }      //Number of Parallel circuits

        public double b_m { get; set; }                //channel spacing (in m)
        /// <summary>
        /// The total channel count is split into water and refrigerant channels. These two counts
        /// should add up to n_channels.
        /// </summary>
        public int n_channels { get; set; }           //number of channels - total (fluid dependent)
        public int n_waterchannels { get; set; }       //number of channels - total (fluid dependent)
        public int n_refchannels { get; set; }         //number of channels - total (fluid dependent)
        public double A_c_ref_m2 { get; set; }          //channel Area - Total - Refrigerant Side (in m2)
        public double A_c_w_m2 { get; set; }            //channel Area - Total - Water Side (in m2)
        public double A_c_channel_m2 { get; set; }      //Area of a single channel cross-section (in m2)
        /// <summary>
        /// The hydraulic diameter depends on the fluid side. A single value here is shared by
        /// whichever side uses it.
        /// </summary>
        public double bp_De_m { get; set; }            //Hydraulic Dia - N/A for Water Side? - FLUID DEP VALUE
        public double A_refside_segment_m2 { get; set; }//Refrigerant Side - Total Area in m2
        public double A_waterside_segment_m2 { get; set; }//Water Side - Total Area in m2
        public double TotalArea_persegments_m2 { get; set; }//Total Area in m2
        public double k_plates_WpermK { get; set; }//plate conduction W/(m-K)
        public double R_fo_IP { get; set; }              //R_fo_IP - plate fouling resistance (water side)
        public double R_fi_IP { get; set; }              //R_fi_IP - plate fouling resistance (ref side)
    }
}
