namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Furnace or electric heater selection. Capacities are given in both MBH and kW.
    /// </summary>
    public class HeaterOutput {
        #region Fields
        #region Internal Fields

        /// <summary>
        /// Database.FurnaceOpeningArea_ft2 searched based on part number in the database.
        /// </summary>
        internal double OpeningArea_ft2 = -1;

        /// <summary>
        /// Database.FurnaceMinimumAirflowRequired_cfm searched based on part number in the database.
        /// </summary>
        internal double MinimumAirflow_cfm = -1;
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Turndown based on heatsizingMode
        /// </summary>
        public string MaxTurndown { get; set; }

        /// <summary>
        /// the db model key of the heater
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Selected model's total btu heater input BTUH
        /// </summary>
        public double CapacityInput_MBH { get; set; }

        /// <summary>
        /// Selected model's total btu heater output BTUH
        /// </summary>
        public double CapacityOutput_MBH { get; set; }
        /// <summary>
        /// Pressure Drop of the system
        /// </summary>
        public double PressureDropAirSide { get; set; }

        /// <summary>
        /// Entering Air object Leaving Fan Air Standard
        /// </summary>
        public AirStreamOutput AirEntering { get; set; }
        /// <summary>
        /// Entering Air object converted to air standard conditions.
        /// </summary>
        public AirStreamOutput AirLeaving { get; set; }
        /// <summary>
        /// Brings the System To Surface Temp AWT Leaving Air Temp
        /// </summary>
        public double TemperatureRise { get; set; }
        /// <summary>
        /// Selected model's total kW heater input
        /// </summary>
        public double CapacityInput_kW { get; set; }
        /// <summary>
        /// Selected model's total kW heater output
        /// </summary>
        public double CapacityOutput_kW { get; set; }
        /// <summary>
        /// Heating capacity of the heater within the model's TURNDOWN range at which the unit can operate. 
        /// </summary>
        public double CapacityOperating { get; set; }
        /// <summary>
        /// The maximum temperature that the air is allowed to enter at.
        /// The max temperature that the heat exchanger can allow before the system shuts down.. 
        /// </summary>
        public double? TemperatureEnteringMaximum { get; set; }

        /// <summary>
        /// The maximum temperature that the air is allowed to leave at.
        /// </summary>
        public double? TemperatureLeavingMaximum { get; set; }
        #endregion
    }
}
