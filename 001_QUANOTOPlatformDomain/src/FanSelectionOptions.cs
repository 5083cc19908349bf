namespace QUANOTO.Platform.Domain
{
    public enum FanSelectionOptions
    {
        //NOTE: Do not change the values of this enum as it will break deserialization.
        AlwaysSelectNewFan,
        /// <summary>
        /// Member order sets the stored values, so insert new options only at the end.
        /// </summary>
        KeepCurrentFanThrowExceptionWhenInvalid,
        KeepCurrentFanSelectNewFanWhenInvalid,
        KeepCurrentFanIgnoreWhenInvalid,
        /// <summary>
        /// The unit manager's names: auto-select and performance pick a new fan every run; the
        /// operating-point options keep the fan and throw, reselect or carry on when it no longer
        /// works at the new point. The airflow options keep the fan assemblies between runs.
        /// </summary>
        Airflow,
        AirflowWithMotorBand,
        AirflowWithMotorBandAndSelectedPulley,
        AUTO_SELECT = AlwaysSelectNewFan,
        Performance = AlwaysSelectNewFan,
        INPUTS_ARE_OPERATING_POINT = KeepCurrentFanThrowExceptionWhenInvalid,
        OPERATING_POINT_NEEDS_MET = KeepCurrentFanSelectNewFanWhenInvalid,
        KEEP_FAN_CONDITIONS_FIXED = KeepCurrentFanIgnoreWhenInvalid,
    }

    enum AutoFanMotorSelectionBehavior
    {
        PreferMostEfficient,
        MatchUiBehavior,
        DefaultMotorRange,
        NamePlate,
        Efficiency = PreferMostEfficient,
    }
}
