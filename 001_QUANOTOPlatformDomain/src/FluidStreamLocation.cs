namespace QUANOTO.Platform.Domain
{
	//NOTE: Do not change the values of this enum as it will break deserialization.
	public enum FluidStreamLocation
	{
		/// <summary>
		/// Order fixes the stored values.
		/// </summary>
		NotSet,
		WaterToRefrigerantHeatExchanger
	}
}
