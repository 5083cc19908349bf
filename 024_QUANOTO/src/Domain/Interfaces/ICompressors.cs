namespace QUANOTO.Domain.Interfaces
{
	/// <summary>
	/// Interface that declares members that all compressor collection objects should implement.
	/// </summary>
	public interface ICompressors
	{
		/// <summary>
		/// Gets the compressor by the given name.
		/// </summary>
		/// <param name="name">Name of the compressor to get.</param>
		/// <returns>The compressor matching the given name.</returns>
		ICompressor GetByName(string name);
		
		float Power { get; }

		float Capacity { get; } 

		float TotalHeatOfRejection { get; } 

		float EnergyEfficiencyRatio { get; }

		/// <summary>
		/// This is the inverse of EER: kW per ton equals 12 divided by EER, so an EER of 12 gives
		/// 1.0.
		/// </summary>
		float KwPerTon { get; }

		int MaxIndex { get; }	    
	}
}
