namespace QUANOTO.Platform.Domain
{
	//NOTE: Do not change the values of this enum as it will break deserialization.
	enum HeatExchangerCircuitId
	{
		NotSet = 0,
		Circuit1 = 1,
		Circuit2 = 2,
		Circuit3 = 3,
		Circuit4 = 4,
        /// <summary>
        /// Letter names alias the numbered circuits and share their stored values.
        /// </summary>
        CircuitA = Circuit1,
        CircuitB = Circuit2,
        CircuitC = Circuit3,
        CircuitD = Circuit4,
		Active = CircuitA,
		Left = CircuitB,
		Middle = CircuitC,
		Right = CircuitD,
		A = CircuitA,
		B = CircuitB,
		C = CircuitC,
		D = CircuitD,
		One = Circuit1,
		CircuitId1 = Circuit1,
		OnlyOrPrimary = Circuit1,
		primary = Circuit1,
	}
}
