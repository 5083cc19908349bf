namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Motor selection. Power is given in both hp and kW, for nominal and available output. RPM and
    /// frequency come in nominal and operating forms, which should not be mixed up.
    /// </summary>
    public class MotorOutput {
        #region Properties
        /// <summary>
        /// Motor current draw, in amps as the name suggests.
        /// </summary>
        public double Amperage { get; set; }
        /// <summary>
        /// Nominal motor efficiency. Efficiency_operating excludes motor efficiency and includes
        /// the transformer.
        /// </summary>
        public double Efficiency_nominal { get; set; }
        public double TransformerEfficiency { get; set; }
        /// <summary>
        /// The size of the motor's frame
        /// </summary>
        public string FrameSize { get; set; }
        /// <summary>
        /// The maximum horsepower the motor can supply.... hp
        /// </summary>
        public double HP_available { get; set; }
        /// <summary>
        /// The motor horsepower... hp
        /// </summary>
        public double HP_nominal { get; set; }
        /// <summary>
        /// The motor Indicated Current Amperage
        /// </summary>
        public double ICAP { get; set; }
        /// <summary>
        /// Whether the calculated motor's RPM is over the annotated RPM range.
        /// </summary>
        public bool IsOverSped { get; set; }
        /// <summary>
        /// If the motor is an actual motor
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// The maximum kilowatts the motor can supply.... kW
        /// </summary>
        public double kW_available { get; set; }
        /// <summary>
        /// Kw of the modtor.... kW
        /// </summary>
        public double kW_nominal { get; set; }
        /// <summary>
        /// Minimum Motor RPM User Can Choose From With Speed Controller
        /// </summary>
        public double MinRPMDesign { get; set; }

        /// <summary>
        /// Maximum Motor RPM User Can Choose From With Speed Controller
        /// </summary>
        public double MaxRPMDesign { get; set; }

        
        /// <summary>
        /// If the motor is an actual motor, whats it named?
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Keeps the RPM of the motor in a specificed range so to not overdraw the electrical/gas power sources.
        /// </summary>
        public double RPM_nominal { get; set; }
        /// <summary>
        /// Measured in (1/rev/min)
        /// Operating RPM for the fan when the motor is spinning it.........(rpm)
        /// normal operation rpm
        /// </summary>
        public double RPM_operating { get; set; }
        /// <summary>
        /// Measured in (1/rev/min)
        /// </summary>
        public double RPM_nameplate { get; set; }
        /// <summary>
        /// (v)
        /// Voltage which the motor takes input in.
        /// </summary> 
        public double Voltage { get; set; }
        /// <summary>
        /// (ph)
        /// </summary>
        public double Phase { get; set; }
        /// <summary>
        /// (Hz) Frequency that the motor is set to run at...........
        /// </summary>
        public double Frequency_nominal { get; set; }
        /// <summary>
        /// This is set to equal the same as the nominal Frequency representing to the main electrical feeder of the unit.
        /// WARNING: NOT SAME AS FREQUENCY IN AHRI REP... WHICH IS OPERATING AND REFERRED TO AS RPM...
        /// </summary>
        public double Frequency_operating { get; set; }

        /// <summary>
        /// Motor Weight
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// Overall Efficiency With Transformer... does not include motor efficacy.
        /// </summary>
        public double Efficiency_operating { get; set; }
        #endregion
    }
}
