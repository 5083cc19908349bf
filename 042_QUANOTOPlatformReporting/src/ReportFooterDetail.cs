/*
 * Holds the footer text and who last changed the order and when.
 */
using System;

namespace QUANOTO.Platform.Reporting
{
	public class ReportFooterDetail
	{
		public string Footer { get; set; }
		public string OrderLastModifiedBy { get; set; }
		public string OrderLastModifiedDateTime { get; set; }
		public ReportFooterDetail() { }
		public ReportFooterDetail(string orderLastModifiedBy, DateTime orderLastModifiedDateTime)
		{
			OrderLastModifiedBy = orderLastModifiedBy;
			// The time is kept as text already formatted by ReportingStatic.FormatDateTime; the
			// parameterless constructor leaves both fields null.
			OrderLastModifiedDateTime = ReportingStatic.FormatDateTime(orderLastModifiedDateTime);
		}
	}
}
