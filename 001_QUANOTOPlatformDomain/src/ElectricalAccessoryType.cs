/*
 * Public enum of four electrical accessory kinds, numbered 0 to 3.
 */
namespace QUANOTO.Platform.Domain
{
	public enum ElectricalAccessoryType
	{
		ControlCircuit,
		SumpHeater,
		VestibuleHeater,
		ControlPanel,
	}
}
