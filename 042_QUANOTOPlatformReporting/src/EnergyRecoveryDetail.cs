/*
 * One air state for an energy recovery report, kept as preformatted text: airflow, dry and wet
 * bulb, humidity ratio, bypass, OACF, EATR, pressure drop, and input and output temperatures.
 */
namespace QUANOTO.Platform.Reporting
{
	public class EnergyRecoveryDetail
	{
		public string Airflow { get; set; }
		public string DryBulb { get; set; }
		public string WetBulb { get; set; }
		public string HumidityRatio { get; set; }
		public string Bypass { get; set; }
		public string OACF { get; set; }
		public string EATR { get; set; }
		public string PressureDrop { get; set; }
		public string InputDryBulb { get; set; }
		public string InputWetBulb { get; set; }
		public string OutputDryBulb { get; set; }
		public string OutputWetBulb { get; set; }
	}
}
