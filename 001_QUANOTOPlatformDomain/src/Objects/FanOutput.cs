using System;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Selected fan. Size, area and operating point properties follow the units in their summaries,
    /// and WheelDiameter is in mm.
    /// </summary>
    public class FanOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Minimum static pressure allowed at a VAV box. This is internal and defaults to 0.
        /// </summary>
        internal double MinimumVavBoxStaticPressure;
        #endregion
        #endregion
        #region Fields
        #region Internal Fields

        /// <summary>
        /// Whether the Fan Wheel Width equals the Cabnet Width
        /// </summary>
        internal bool IsFullWidthFan;

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// The air stream leaving this fan
        /// </summary>
        public AirStreamOutput AirStreamEntering { get; set; }
        /// <summary>
        /// Defines the belt thickness
        /// </summary>
        public double BandSize { get; set; }
        /// <summary>
        /// Defines the amount of blades within the fan
        /// </summary>
        public int BladeQuantity { get; set; }
        /// <summary>
        /// Degrees (°)
        /// Explained in terms of spincenter, inlet, and blade otl
        /// </summary>
        public double BladePitch { get; set; }
        /// <summary>
        /// The description of the fan model. For example the AMCA Type "DwDi" or if AMCA Type is null the Model.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Code for the reason a fan selection failed. Read it together with IsValid.
        /// </summary>
        public FanErrorCode FanErrorCode { get; set; }
        /// <summary>
        /// The Fan Style of the Fan. This is the airThru or straight flow fan name.
        /// </summary>
        public FanStyle FanStyle { get; set; }
        /// <summary>
        /// Square Inches (in²)
        /// Area of the inlet size... based on prime drawing calculation in section 210 PDF.
        /// </summary>
        public double InletArea { get; set; }
        /// <summary>
        /// If the given fan is actually valid or not.
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// The Fan Model Name With specifications from user.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The power that the user would want in the scenario they were actually using the fan/motor combination.
        /// </summary>
        public FanPointOutput OperatingPointActualAir { get; set; }
        /// <summary>
        /// The power that the user would want when there is two fans at the operating state.
        /// </summary>
        public FanPointOutput OperatingPointActualAirSingleFan { get; set; }
        /// <summary>
        /// Specific point that the fan must hit at STANDARD conditions.
        /// </summary>
        public FanPointOutput OperatingPointStandardAir { get; set; }
        /// <summary>
        /// Specific point that the fan needs to red at STANDARD conditions where there is two fans.
        /// </summary>
        public FanPointOutput OperatingPointStandardAirSingleFan { get; set; }
        /// <summary>
        /// Units (in²)
        /// Prime Manual Section 210 PDF. Area of the outlet size based on the drawing calculation.
        /// </summary>
        public double OutletArea { get; set; }
        /// <summary>
        /// Dimensionless
        /// </summary>
        public FanDataSetOutput PerformanceDataAtOperatingAirSingleFan { get; set; }
        /// <summary>
        /// Dimensionless
        /// </summary>
        public FanDataSetOutput PerformanceDataAtStandardAirSingleFan { get; set; }
        /// <summary>
        /// Pressure Drop of the fan (inwg)
        /// </summary>
        public double PressureDropAirSide { get; set; }
        /// <summary>
        /// How many fans would be required for this power.
        /// Quantity = 1
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Max RPM of the bottom slider motor...
        /// </summary>
        public double RPMMax { get; set; }
        /// <summary>
        /// Prime Manual Section 210 PDF.
        /// External Ignored: Sound power level of the Fan/Motor combo
        /// Based Off Tip Speed of the wheel (Calculated)
        /// Tip Speed = Wheel Diameter * RPM Max *3.14 / 60
        /// </summary>
        public SoundPointOutput SoundInlet { get; set; }
        /// <summary>
        /// Prime Manual Section 210 PDF.
        /// Sound power level of the Fan/Motor combo
        /// Based Off Tip Speed of the wheel (Calculated)
        /// Tip Speed = Wheel Diameter * RPM Max *3.14 / 60
        /// </summary>
        public SoundPointOutput SoundOutlet { get; set; }
        /// <summary>
        /// Used as comparison to sets Speed Setting value
        /// </summary>
        public FanDataSetOutput SourceDataFanSingleFan { get; set; }
        /// <summary>
        /// Measured in percent (%)
        /// Takes a percentage of the max motor drive size currently selected in the bottom motor slider. Whatever that speed is it converts that speed to belt drive speed Vfd setting and returns that percentage
        /// Based off the max RPM
        /// </summary>
        public int SpeedSetting { get; set; }
        /// <summary>
        /// As the fan gets closer to the blocked discharge curve starts to drop off... as we approach the surge line it starts to rise. the two intercept at the surge line.
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// Inches or mm is originally inches but then when leaving the Fan() method in CoreAirflow assembly (eqip) multiplies that size by 25.4 and outputs millimeters.
        /// Measure in milimeters (mm)
        /// </summary>
        public double WheelDiameter { get; set; }
        /// <summary>
        /// Measured in milimeters (mm)
        /// Prime Manual Section 210 PDF. Fan outlet designation Table 5 (First Column). 
        /// (We can use the model but we need to first find where the row and column location is on that document to determine the size of the fan outlet) 
        /// </summary>
        public double WheelWidth { get; set; }
        /// <summary>
        /// The dimensional constant that represents the diameter squared and the width of the impeller (in²)(cil:ft²(s3:2slug))(in²)
        /// Prime Manual Section 210 PDF. 
        /// Based off the point, shaft rotation and operating states.
        /// </summary>
        public double WR2 { get; set; }
        /// <summary>
        /// Internal Pressure Drop of the fan (inwg) (does not include pressure drop outside the enclosure)
        /// </summary>
        public double PressureDropInternalFan { get; set; }
        #endregion
    }
}
