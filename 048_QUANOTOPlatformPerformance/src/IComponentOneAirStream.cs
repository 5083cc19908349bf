using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Shared members for components operating with a single air stream in OPERA.
    /// </summary>
    internal interface IComponentOneAirStream : IComponent
    {
        #region Attributes
        /// <summary>
        /// Only the entering air can be set; the leaving air and the pressure drop are read-only
        /// results of the component.
        /// </summary>
        AirStreamPoint AirStreamEntering { get; set; }

        AirStreamPoint AirStreamLeaving { get; }

        double PressureDropAirSide_inwg { get; }
        #endregion
    }
}
