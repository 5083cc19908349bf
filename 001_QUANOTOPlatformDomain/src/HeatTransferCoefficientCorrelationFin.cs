namespace QUANOTO.Platform.Domain
{
	enum HeatTransferCoefficientCorrelationFin
	{
		/// <summary>
		/// Fin correlation choices.
		/// </summary>
		WavyFin_MirthRamadhyani,
		WavyFin_WangHwangLin,
		WavyFin_LinHwangWang,
		WavyFin_Webb
	}
}
