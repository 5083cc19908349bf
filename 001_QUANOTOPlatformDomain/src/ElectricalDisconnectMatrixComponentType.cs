/*
 * Disconnect component kinds; DisconnectSwitch is an alias holding PowerSwitch's value, 2.
 */
namespace QUANOTO.Platform.Domain
{
	public enum ElectricalDisconnectMatrixComponentType
	{
		CircuitBreaker,
		PowerBlock,
		PowerSwitch,
		ConventionalDisconnect,
		DisconnectSwitch = PowerSwitch,
	}
}
