namespace QUANOTO.Platform.Domain.Enum
{
    public enum FanDriveType
    {
        /// <summary>
        /// NotSet is zero, which makes it the default value.
        /// </summary>
        NotSet,
        /// <summary>
        /// DirectDrive
        /// </summary>
        DirectDrive,
        /// <summary>
        /// Belt
        /// </summary>
        Belt,
    }
}
