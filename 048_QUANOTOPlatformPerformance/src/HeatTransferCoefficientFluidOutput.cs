/*
 * Records a fluid-side heat transfer result as read-only fields: the correlation chosen, the
 * coefficient in Btu/(h·ft²·°R), the Reynolds, Prandtl and Nusselt numbers, and the hydraulic
 * diameter in feet.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class HeatTransferCoefficientFluidOutput
	{
		internal readonly HeatTransferCoefficientCorrelationFluid Correlation;
		internal readonly double HeatTransferCoefficient_btuHOURFT2R;
		internal readonly double Reynolds, Prandtl, Nusselt;
		internal readonly double HydraulicDiameter_ft;

		internal HeatTransferCoefficientFluidOutput( HeatTransferCoefficientCorrelationFluid correlation, double heatTransferCoefficient_btuHOURFT2R, double Re, double Pr, double Nu,
						double hydraulicDiameter_ft )
		{
			this.Correlation = correlation;
			this.HeatTransferCoefficient_btuHOURFT2R = heatTransferCoefficient_btuHOURFT2R;
			this.Reynolds = Re;
			this.Prandtl = Pr;
			this.Nusselt = Nu;
			this.HydraulicDiameter_ft = hydraulicDiameter_ft;
		}
	}
}
