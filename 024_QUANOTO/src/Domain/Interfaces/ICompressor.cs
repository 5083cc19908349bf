namespace QUANOTO.Domain.Interfaces
{
	/// <summary>
	/// One compressor of a compressor collection (ICompressors.GetByName).
	/// </summary>
	public interface ICompressor
	{
		string Name { get; }

		/// <summary>
		/// Whether the compressor runs inside its operating envelope at its current temperatures.
		/// </summary>
		bool IsCompOpEnvValid { get; }
	}
}
