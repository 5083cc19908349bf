/*
 * One lineset row as text: a name, PipeOD, EquivLength, TempLoss, velocity and MinTonsOilReturn.
 */
namespace QUANOTO.Platform.Reporting
{
	public class SplitSystemLinesetDetail
	{
		public string Name { get; set; }
		public string PipeOD { get; set; }
		public string EquivLength { get; set; }
		public string TempLoss { get; set; }
		public string Velocity { get; set; }
		public string MinTonsOilReturn { get; set; }
	}
}
