/*
 * One cooling rating row: a category label with two value texts.
 */
namespace QUANOTO.Platform.Reporting
{
	public class UnitRatingCooling
	{
		public string Category { get; set; }
		public string Value1 { get; set; }
		public string Value2 { get; set; }
	}
}
