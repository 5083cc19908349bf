using System.Collections.Generic;

//NOTE: Circuit ID numbers start at 0 (e.g., 0,1,2 not 1,2,3).

/// <summary>
/// Holds List of all Refrigerant Circuit objects for
/// a heat exchanger.
/// </summary>
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Circuits are looked up by CircuitID, not by list position, so the list order need not follow
    /// the ids.
    /// </summary>
    internal class HeatExchangerRefrigerantCircuits : List<HeatExchangerRefrigerantCircuit>
    {
        /// <summary>
        /// Find a circuit in this collection based on the ID
        /// number supplied.
        /// </summary>
        /// <param name="id">Circuit ID of Interest</param>
        /// <returns>Object requested.</returns>
        internal HeatExchangerRefrigerantCircuit Circuit(int id)
        {
            // Find returns null when no circuit has this id, and the first match when ids repeat,
            // so callers must check for null.
            return Find(c => c.CircuitID == id);
        }

    }//end class HeatExchangerRefrigerantCircuits

}//end namespace
