using System.Collections.Generic;

//NOTE: Circuit ID numbers start at 0 (i.e., 0,1,2 not 1,2,3).

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Collectoin of HeatExchangerWaterSegments objects.  Derived
    /// from generic List.
    /// </summary>
    internal class HeatExchangerWaterCircuits : List<HeatExchangerWaterSegments>
    {
        /// <summary>
        /// Get a circuit based on the id number supplied.
        /// </summary>
        /// <param name="id">ID of the circuit of interest.</param>
        /// <returns>Circuit of interest.</returns>
        internal HeatExchangerWaterSegments Circuit(int id)
        {
            // Find returns null when no circuit has this id, and the first match when ids repeat,
            // so callers must check for null.
            return Find(c => c.CircuitID == id);
        }
    }//end class HeatExchangerWaterCircuits

}//end namespace
