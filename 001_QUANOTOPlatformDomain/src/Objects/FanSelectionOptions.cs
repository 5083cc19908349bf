namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// How do we choose a fan in cases where the fan is invalid?
    /// </summary>
    public enum FanSelectionOptions
    {
        /// <summary>
        /// Always select a new fan, such that the fan is not invalid.
        /// </summary>
        AlwaysSelectNewFan,
        /// <summary>
        /// The only criteria that marks a fan as invalid is if the current fan is too small, so keep the current fan
        /// and throw an exception when it's invalid.
        /// </summary>
        KeepCurrentFanThrowExceptionWhenInvalid,
        /// <summary>
        /// The only criteria that marks a fan as invalid is if the current fan is too small, so keep the current fan
        /// and select a new fan when it's invalid.
        /// </summary>
        KeepCurrentFanSelectNewFanWhenInvalid,
        /// <summary>
        /// Keep the current fan and ignore any invalid criteria.
        /// </summary>
        KeepCurrentFanIgnoreWhenInvalid
    }
}
