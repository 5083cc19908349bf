/*
 * Builds a two-phase engine from new water bubble-point and dew-point engines and adds nothing
 * else.
 */
namespace QUANOTO.Platform.Fluid {
    internal sealed class PropertyEngineTwoPhase_Water : PropertyEngineTwoPhase {
        internal PropertyEngineTwoPhase_Water()
            : base(new PropertyEngineBubble_Water(), new PropertyEngineDew_Water()) { }
    }
}
