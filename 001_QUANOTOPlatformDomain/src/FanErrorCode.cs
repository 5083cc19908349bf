using System;

namespace QUANOTO.Platform.Domain
{
	/// <summary>
	/// Codes combine bitwise; test with HasFlag or a mask, because several can be set at once.
	/// </summary>
	[Flags]
	public enum FanErrorCode
	{
		//NOTE: Do not change the values of this enum as it will break deserialization.
		NoError = 0x0, //zero always has to be no error
		AirflowExceedsFreeDeliveryAirflow = 0x1,
		RPMExceedsMaxRPM = 0x2,
		UnstableRegion = 0x4,
		FailsMinimumEfficiency = 0x8,
		CalculationError = 0x10,
		FailsMaximumEfficiency = 0x20,
		RPMExceedsMaxForFan = RPMExceedsMaxRPM,
		SPExceedsMaxForAirflowOnFan = UnstableRegion, // operating airflow left of the curve's peak-pressure point
		FanEfficiencyLowerThanMin = FailsMinimumEfficiency,
		FanEfficiencyGreaterThan100Pct = FailsMaximumEfficiency,
		AirFlowPerFanExceedsMax = 0x40,
		InvalidStaticPressure = 0x80,
		None = NoError,
		AirFlowPerFanExceedsFreeDelivery = AirflowExceedsFreeDeliveryAirflow,
	}
}
