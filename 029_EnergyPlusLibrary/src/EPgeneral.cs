namespace EnergyPlusLibrary
{
/// <summary>
/// Holds shared enums. The decision enum maps No to 0 and Yes to 1.
/// </summary>
public class EPgeneral
{
	/*
	 * This class includes general pieces of information that are used in various
	 * files in the energyplus library.
	 */
	public enum decision { No, Yes }
	public enum roughchoices { VeryRough, Rough, MediumRough, MediumSmooth, Smooth, VerySmooth }
	public EPgeneral()
	{
	}
}
}
