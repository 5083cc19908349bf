/*
 * Internal enum choosing a fin heat transfer correlation: five base members valued 0 to 4, and
 * aliases that all point to the four wavy-fin ones.
 */
namespace QUANOTO.Platform.Domain
{
	enum HeatTransferCoefficientCorrelationFin
	{
		WavyFin_MirthRamadhyani,
		WavyFin_WangHwangLin,
		WavyFin_LinHwangWang,
		WavyFin_Webb,
		McQuistonEvaporatorDry,
		MirthRamadhyaniWavyFin = WavyFin_MirthRamadhyani,
		RamadhyaniShah = WavyFin_MirthRamadhyani,
		WangHwangLin = WavyFin_WangHwangLin,
		WangHwangLinWavyFinCoolingCoil = WavyFin_WangHwangLin,
		LinHwangWangWavyFinCoolingCoil = WavyFin_LinHwangWang,
		Webb = WavyFin_Webb,
		WebbWavyFin = WavyFin_Webb,
	}
}
