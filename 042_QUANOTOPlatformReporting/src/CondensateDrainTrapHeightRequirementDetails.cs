/*
 * Groups a list of category and value rows with one disclaimer text.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	public class CondensateDrainTrapHeightRequirementDetails
	{
		public List<ReportGenericDetail1> Details { get; set; }
		public string Disclaimer { get; set; }
		/// <summary>
		/// The capacity of 4 only presizes the list, which starts empty.
		/// </summary>
		public CondensateDrainTrapHeightRequirementDetails() { Details = new List<ReportGenericDetail1>(4); }
	}
}
