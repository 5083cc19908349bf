namespace QUANOTO.Domain.Interfaces
{
	/// <summary>
	/// One compressor of a compressor collection (ICompressors.GetByName).
	/// </summary>
	public interface ICompressor
	{
	}
}
