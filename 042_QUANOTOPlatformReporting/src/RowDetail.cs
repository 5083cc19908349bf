/*
 * Base for numbered table rows; IsOdd is false when Id is null, and also for negative odd Ids,
 * whose remainder is -1.
 */
namespace QUANOTO.Platform.Reporting
{
	public class RowDetail
	{
		public int? Id { get; set; }
		public bool IsOdd => Id != null && Id % 2 == 1;
	}
}
