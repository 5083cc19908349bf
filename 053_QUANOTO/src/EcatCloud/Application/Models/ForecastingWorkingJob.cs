/*
 * Editable forecasting job with its line items; the implicit conversion to ForecastingSnapshotJob
 * copies from it. It has no approval fields and no forecast month or year, so the conversion
 * supplies those.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
	using System.Collections.Generic;

	public class ForecastingWorkingJob
	{
		public int Id { get; set; }
		/// <summary>
		/// Unlike on the snapshot, strings here have no initializer and start as null, and the
		/// conversion passes those nulls through.
		/// </summary>
		public string Rep1ContactName { get; set; }
		public string Rep1ContactEmail { get; set; }
		public string Rep1AccountID { get; set; }
		public decimal? Rep1Split { get; set; }
		public string Rep1ClientID { get; set; }
		public string Rep2ContactName { get; set; }
		public string Rep2ContactEmail { get; set; }
		public string Rep2AccountID { get; set; }
		public decimal? Rep2Split { get; set; }
		public string Rep2ClientID { get; set; }
		public string Rep3ContactName { get; set; }
		public string Rep3ContactEmail { get; set; }
		public string Rep3AccountID { get; set; }
		public decimal? Rep3Split { get; set; }
		public string Rep3ClientID { get; set; }
		public string ForecasterName { get; set; }
		public string ForecasterEmail { get; set; }
		public string ForecasterClientID { get; set; }
		public string ForecastedOrderDate { get; set; }
		public decimal? ForecastTotal { get; set; }
		public string JobName { get; set; }
		public string JobOrderDate { get; set; }
		public decimal? JobTotal { get; set; }
		public string JobUniqueId { get; set; }
		public string LastUpdateDateTime { get; set; }
		public string UploaderEmail { get; set; }
		public string UploaderName { get; set; }
		public string UploaderClientID { get; set; }
		public int? IsForecasted { get; set; }
		public string JobStatus { get; set; }
		public string SpecType { get; set; }
		public int? NationalAccountId { get; set; }
		public string RequestedShipDate { get; set; }
		public string ForecastedRequestedShipDate { get; set; }
		public int? Probability { get; set; }
		/// <summary>
		/// The collection expression starts the list empty, so the conversion loop runs zero times
		/// on a new job; setting the list to null makes that loop throw.
		/// </summary>
		public List<ForecastingWorkingLineItem> ForecastingLineItems { get; set; } = [];
		/// <summary>
		/// ShipToZipCode is the only string here that starts empty rather than null.
		/// </summary>
		public string ShipToZipCode { get; set; } = string.Empty;
	}
}
