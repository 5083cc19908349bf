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
        KeepCurrentFanIgnoreWhenInvalid
    }

    enum AutoFanMotorSelectionBehavior
    {
        PreferMostEfficient,
        MatchUiBehavior,
        DefaultMotorRange
    }
}
