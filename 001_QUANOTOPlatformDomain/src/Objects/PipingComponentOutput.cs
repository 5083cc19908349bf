/*
 * Result for one named piping component: flow rate in gpm and pressure drop in both psi and feet.
 */
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain.Objects
{
    public class PipingComponentOutput
    {

        public string Name { get; set; }
        public double FlowRate_gpm { get; set; }
        public double PressureDrop_psi { get; set; }
        public double PressureDrop_ft { get; set; }

    }
}
