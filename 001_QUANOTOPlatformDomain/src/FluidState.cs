using System.Dynamic;

namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Describes the state of a fluid 
    /// </summary>
    public enum FluidState
    {
        /// <summary>
        /// Not given a state
        /// </summary>
        Unassigned,
        /// <summary>
        /// Liquid state fluid
        /// </summary>
        Liquid,
        /// <summary>
        /// State fluid is considered saturated
        /// </summary>
        Saturated,
        /// <summary>
        /// State fluid is considered Vapor
        /// </summary>
        Vapor,
        /// <summary>
        /// State fluid is considered liquid mixture
        /// </summary>
        LiquidMixture
    }
}
