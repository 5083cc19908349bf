namespace EnergyPlusLibrary
{
    /// <summary>
    /// Container and methods for windows and associated shading devices.
    /// </summary>
    public class EPshadingcontrol
    {
        #region ENUMERATIONS
        /// <summary>
        /// Types of shadingcontrols available.
        /// </summary>
        public enum controls {	AlwaysOn,
			                    /// <summary>
			                    /// Enum order gives AlwaysOn the value 0 with BLANK last, which
			                    /// differs from the int codes in epwindowpropertyshadingcontrol,
			                    /// where 0 is blank. This enum ends at
			                    /// OnIfHighOutdoorAirTempAndHighHorizontalSolar and has no members
			                    /// for that class's codes 20 and 21.
			                    /// </summary>
			                    AlwaysOff,
                                OnIfScheduleAllows,
                                OnIfHighSolarOnWindow,
                                OnIfHighHorizontalSolar,
                                OnIfHighOutdoorAirTemperature,
                                OnIfHighZoneAirTemperature,
                                OnIfHighZoneCooling,
                                OnIfHighGlare,
                                MeetDaylightIlluminanceSetpoint,
                                OnNightIfLowOutdoorTempAndOffDay,
                                OnNightIfLowInsideTempAndOffDay,
                                OnNightIfHeatingAndOffDay,
                                OnNightIfLowOutdoorTempAndOnDayIfCooling,
                                OnNightIfHeatingAndOnDayIfCooling,
                                OffNightAndOnDayIfCoolingAndHighSolarOnWindow,
                                OnNightAndOnDayIfCoolingAndHighSolarOnWindow,
                                OnIfHighOutdoorAirTempAndHighSolarOnWindow,
                                OnIfHighOutdoorAirTempAndHighHorizontalSolar,
                                BLANK }

        /// <summary>
        /// Types of shading devices
        /// </summary>
        public enum shadings { InteriorShade,
                               /// <summary>
                               /// The order here differs from epwindowpropertyshadingcontrol's
                               /// codes: ExteriorScreen is 2 here but 4 there. Enum values cannot
                               /// be used directly as those int codes.
                               /// </summary>
                               ExteriorShade,
                               ExteriorScreen,
                               InteriorBlind,
                               ExteriorBlind,
                               BetweenGlassShade,
                               BetweenGlassBlind,
                               SwitchableGlazing,
                               BLANK }

        /// <summary>
        /// Types of slat controls
        /// </summary>
        public enum slatcontrols { FixedSlatAngle,
                                    /// <summary>
                                    /// FixedSlatAngle is 0 here, while the shading control class
                                    /// uses 0 for blank and 1 for FixedSlatAngle.
                                    /// </summary>
                                    ScheduledSlatAngle,
                                    BlockBeamSolar,
                                    BLANK }

        #endregion

        #region STRUCTURE MEMBERS
        /// <summary>
        /// Window or Subsurface name     
        /// </summary>
        public string name;    

        /// <summary>
        /// ShadingType	
        /// </summary>
        public int shadingtype;

        /// <summary>
        /// Construction with shading name
        /// </summary>
        public string Constructionwithshading;

        /// <summary>
        /// ShadingControlType
        /// </summary>
        public string ShadingControlType;

        /// <summary>
        /// Schedule or variable name
        /// </summary>
        public string ScheduleName;

        /// <summary>
        /// SetPoint	
        /// </summary>
        public double setpoint;

        /// <summary>
        /// ShadeControlIsScheduled		
        /// </summary>
        public int shadeisscheduled;

        /// <summary>
        /// GlareControlIsActive			
        /// </summary>
        public int glarecontrolactive;

        /// <summary>
        /// Shading device material name: 
        /// </summary>
        public string shadematerial;

        /// <summary>
        /// Slat angle control for blinds: 
        /// </summary>
        public int slatanglecontrol;

        /// <summary>
        /// Slat angle schedule: 
        /// </summary>
        public string slatangleschedule;

        /// <summary>
        /// SetPoint2: 
        /// </summary>
        public double setpoint2;
        #endregion
    }
}
