/*
 * Text values for one air stream in a rating mode, the same set as EnergyRecoveryDetail except
 * that SCFM takes the place of Airflow.
 */
namespace QUANOTO.Platform.Reporting
{
	public class EnergyRecoveryRatingModeDetail
	{
		public string SCFM { get; set; }
		public string DryBulb { get; set; }
		public string WetBulb { get; set; }
		public string HumidityRatio { get; set; }
		public string Bypass { get; set; }
		public string OACF { get; set; }
		public string EATR { get; set; }
		public string PressureDrop { get; set; }
		public string InputDryBulb { get; set; }
		public string OutputDryBulb { get; set; }
		public string InputWetBulb { get; set; }
		public string OutputWetBulb { get; set; }
	}
}
