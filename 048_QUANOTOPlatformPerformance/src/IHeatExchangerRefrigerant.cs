using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Associated with a component or section that is involved in refrigerant (refrigeration) processes including refrigeration lines, valves and controls, heat exchangers, etc.
    /// </summary>
    internal interface IHeatExchangerRefrigerant : IHeatExchanger
    {
        #region Attributes
        List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Both the condenser flag and the name sit with the attributes even though they fall under
        /// the methods heading.
        /// </summary>
        bool IsCondenser { get; }
        string Name { get; set; }
        #endregion
    }
}
