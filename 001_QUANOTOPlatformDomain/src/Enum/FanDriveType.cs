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
        /// <summary>
        /// Other names for the two drives. The fan selection runs a fixed-speed fan at the motor's
        /// own speed (direct drive) and takes the belt loss and the motor's nameplate speed for
        /// the non-adjustable drive (belt).
        /// </summary>
        NONE = NotSet,
        None = NotSet,
        DIRECT_DRIVE = DirectDrive,
        FixedSpeed = DirectDrive,
        BELT_DRIVE = Belt,
        V_BELT_DRIVE = Belt,
        NonAdjustableVFD = Belt,
        Beltdrive = Belt,
        NoSupplyFan = NotSet,
    }
}
