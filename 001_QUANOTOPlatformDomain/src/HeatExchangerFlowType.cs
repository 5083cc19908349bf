namespace QUANOTO.Platform.Domain
{
	//NOTE: Do not change the values of this enum as it will break deserialization.
	enum HeatExchangerFlowType
	{
		/// <summary>
		/// Order fixes the stored values.
		/// </summary>
		ParallelFlow,
		CounterFlow,
		PARALLEL = ParallelFlow
	}
}
