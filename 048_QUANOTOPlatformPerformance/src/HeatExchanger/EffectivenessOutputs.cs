/*
 * Groups three internal double fields, effectiveness, Cmin and Cr, with no behavior.
 */
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class EffectivenessOutputs
    {
        internal double effectiveness, Cmin, Cr;
    }
}
