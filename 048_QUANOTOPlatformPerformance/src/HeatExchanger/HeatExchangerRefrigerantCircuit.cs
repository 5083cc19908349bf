using System.Collections.Generic;

/// <summary>
/// Holds Refrigerant Segments for a specific Circuit
/// of a Heat Exchanger.  Derived from generic List.
/// </summary>
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class HeatExchangerRefrigerantCircuit : List<HeatExchangerRefrigerantSegment>
    {
        /// <summary>
        /// Circuit ID Number.  Starts at 0 and can be -1 for no circuit.
        /// </summary>
        internal int CircuitID;
        /// <summary>
        /// Find a segment in this circuit by ID number.
        /// </summary>
        /// <param name="id">ID of Interest</param>
        /// <returns>Segment object of interest.</returns>
        internal HeatExchangerRefrigerantSegment Segment(int id)
        {
            // Find returns null when no segment has this id, and the first match when ids repeat.
            return Find(x => x.ID == id);
        }
        /// <summary>
        /// Stays NaN until the circuit capacity is assigned, so an unset value shows up as NaN
        /// instead of zero in any sum.
        /// </summary>
        internal double QPerCircuit = double.NaN;

    }//end class HeatExchangerRefrigerantCircuit

}//end namespace
