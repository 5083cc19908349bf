namespace Galmenix {
    using System.ComponentModel;
    using System.Data.Common;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    /// <summary>
    /// Declares the two flow arrangements; each member's Description attribute holds its display
    /// text.
    /// </summary>
    public enum FlowConfig {

        /// <summary>
        /// Fluids flow in parallel.
        /// </summary>
        [Description("Parallel Flow")]
        ParallelFlow,

        /// <summary>
        /// Fluids flow counter to one another.
        /// </summary>
        [Description("Counter Flow")]
        CounterFlow

    }
    
}
