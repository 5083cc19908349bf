using System.Collections.Generic;

using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
	/// <summary>This class is only intended to represent a collection of water segments that do not split. Once
	/// one or more water segments split into multiple segments, this class is no longer valid.</summary>
	internal class HeatExchangerWaterCircuits : List<HeatExchangerWaterSegments>
	{
		/// <summary>
		/// Returns the first water circuit with a matching CircuitID, or null.
		/// </summary>
		internal HeatExchangerWaterSegments Circuit( int id )
		{
			return Find( delegate( HeatExchangerWaterSegments c )
			{
				return c.CircuitID == id;
			} );
		}
	}

	/// <summary>This class is only intended to represent a collection of water segments that do not split. Once
	/// one or more water segments split into multiple segments, this class is no longer valid.</summary>
	internal class HeatExchangerWaterSegments : List<HeatExchangerWaterSegment>
	{
		internal int CircuitID;
		/// <summary>
		/// Lookup by segment ID, not by list index; returns null when no segment matches.
		/// </summary>
		internal HeatExchangerWaterSegment Segment( int id )
		{
			return Find( delegate( HeatExchangerWaterSegment s )
			{
				return s.ID == id;
			} );
		}
	}
}
