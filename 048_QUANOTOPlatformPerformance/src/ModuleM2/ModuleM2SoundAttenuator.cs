namespace QUANOTO.Platform.Performance.ModuleM2
{
    using QUANOTO.Platform.Domain.Enum;
    using QUANOTO.Platform.Domain.Objects;
    using QUANOTO.Platform.Performance.Module;

    /// <summary>
    /// Represents the M2 Sound Attenuator module
    /// </summary>
    /// <seealso cref="QUANOTO.Platform.Performance.Module.ModuleSoundAttenuator" />
    internal class ModuleM2SoundAttenuator : ModuleSoundAttenuator
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleM2SoundAttenuator" /> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public ModuleM2SoundAttenuator(PerformanceConfiguration config) : base(config)
        {
        }

        #endregion
    }
}
