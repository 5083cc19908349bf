/*
 * Groups refrigerant segments into circuits, and circuits into a collection, each a List with a
 * lookup by ID that uses Find, so it returns the first match or null when no entry has that ID.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
	internal class HeatExchangerRefrigerantCircuits : List<HeatExchangerRefrigerantCircuit>
	{
		internal HeatExchangerRefrigerantCircuit Circuit( int id )
		{
			return Find( delegate( HeatExchangerRefrigerantCircuit c )
			{
				return c.CircuitID == id;
			} );
		}
	}

	internal class HeatExchangerRefrigerantCircuit : List<HeatExchangerRefrigerantSegment>
	{
		internal int CircuitID;

		internal HeatExchangerRefrigerantSegment Segment( int id )
		{
			return Find( delegate( HeatExchangerRefrigerantSegment x )
			{
				return x.ID == id;
			} );
		}

		/// <summary>
		/// Stays NaN until a per-circuit heat rate is assigned.
		/// </summary>
		internal double QPerCircuit = double.NaN;
	}
}
