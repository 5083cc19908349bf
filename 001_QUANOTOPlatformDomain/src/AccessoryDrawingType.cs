/*
 * Distinguishes drawings of a curb from drawings of a curb accessory.
 */
namespace QUANOTO.Platform.Domain
{
	public enum AccessoryDrawingType
	{
		Curb,
		CurbAccessory
	}
}
