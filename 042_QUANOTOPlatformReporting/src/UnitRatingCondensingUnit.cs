namespace QUANOTO.Platform.Reporting
{
	/// <summary>
	/// One row of the condensing unit's capacity table: a suction temperature, the unit's total and
	/// each circuit's capacity, all held as text. The header row holds the column titles.
	/// </summary>
	public class UnitRatingCondensingUnit
	{
		public string SuctionTemp { get; set; }
		public string TotalUnit { get; set; }
		public string Circuit1 { get; set; }
		public string Circuit2 { get; set; }
		public string Circuit3 { get; set; }
		public string Circuit4 { get; set; }
	}
}
