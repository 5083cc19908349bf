using System.Collections.Generic;

//NOTE circuit IDs start at 0 (i.e., 0, 1, 2, not 1,2,3).

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Used for debugging outlet conditions for each segment.  Holds the 
    /// segment objects for a given circuit.  A collection of these
    /// objets would make the complete heat exchanger object.
    /// </summary>
    internal class HeatExchangerWaterSegments : List<HeatExchangerWaterSegment>
    {
        /// <summary>
        /// Circuit ID.  Starts at 0 can be -1.
        /// </summary>
        internal int CircuitID;

        /// <summary>
        /// Find a Segment based on ID number.
        /// </summary>
        /// <param name="id">ID if interest.</param>
        /// <returns>Segment Object of the requested ID.</returns>
        internal HeatExchangerWaterSegment Segment(int id)
        {
            // Find returns null when no segment has this id. Segment ids start at 1, so Segment(0)
            // does not return the first segment.
            return Find(s => s.ID == id);
        }
    }//end class HeatExchangerWaterSegments

}//end namespace
