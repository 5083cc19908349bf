namespace QUANOTO.Platform.Domain
{
	public enum FluidStreamFlowInputOption
	{
		/// <summary>
		/// Whether flow is given as mass flow or gallons per minute.
		/// </summary>
		MassFlow,
		GallonsPerMinute,
		VolumetricFlow = GallonsPerMinute
	}
}
