namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// Self-Generating Noise of a Damper or Similar Device
    /// </summary>
    internal class SoundDataDamperSelfGenerated
    {
        /// <summary> Face Velocity </summary>
        internal double Velocity { get; set; }
        /// <summary> Self-Generating Noise Data </summary>
        internal SoundPoint Data { get; set; }

        /// <summary>
        /// Constructor for <c>SoundDataDamperSelfGenerated</c>
        /// </summary>
        /// <param name="velocity"></param>
        /// <param name="data"></param>
        internal SoundDataDamperSelfGenerated(double velocity, SoundPoint data)
        {
            // There is no range check here, so zero or negative velocities are stored as given.
            Velocity = velocity;
            // The SoundPoint is stored by reference, so later changes to the caller's object show
            // through Data.
            Data = data;
        }
    }
}
