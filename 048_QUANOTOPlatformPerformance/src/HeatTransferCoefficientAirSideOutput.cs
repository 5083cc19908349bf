/*
 * Records an air-side heat transfer result: the fin correlation used, the coefficient in
 * Btu/(h·ft²·°R), the Reynolds, Nusselt, Graetz and Colburn j values, and the characteristic
 * length in feet.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class HeatTransferCoefficientAirSideOutput
	{
		/// <summary>
		/// Unlike the other fields, Correlation is not readonly and can be reassigned after
		/// construction.
		/// </summary>
		internal HeatTransferCoefficientCorrelationFin Correlation;
		internal readonly double HeatTransferCoefficient_btuHOURFT2R;
		internal readonly double Reynolds, Nusselt, Graetz, ColburnFactor;
		internal readonly double CharacteristicLength_ft;

		internal HeatTransferCoefficientAirSideOutput( HeatTransferCoefficientCorrelationFin correlation, double heatTransferCoefficient_btuHOURFT2R,
						double Re, double Nu, double Gz, double j,
						double lengthCharacteristic_ft )
		{
			this.Correlation = correlation;
			this.HeatTransferCoefficient_btuHOURFT2R = heatTransferCoefficient_btuHOURFT2R;
			this.Reynolds = Re;
			this.Nusselt = Nu;
			this.Graetz = Gz;
			this.ColburnFactor = j;
			this.CharacteristicLength_ft = lengthCharacteristic_ft;
		}
	}
}
