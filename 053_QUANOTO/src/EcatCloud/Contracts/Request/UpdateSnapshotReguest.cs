/*
 * Request to update a forecasting snapshot, found by JobUniqueId, with a forecast total and dates.
 * The approvals and IsForecasted default to 0, and the approver client ids default to empty, when
 * the caller omits them.
 */
namespace QUANOTO.EcatCloud.Contracts.Request
{
  using System;

  public class UpdateSnapshotReguest
  {
    public string JobUniqueId { get; set; }
    public decimal? ForecastTotal { get; set; }
    public DateTime ForecastDate { get; set; }
    public int Approval1 { get; set; } = 0;
    public int Approval2 { get; set; } = 0;
    public int Approval3 { get; set; } = 0;
    public int Approval4 { get; set; } = 0;
    public DateTime ModifiedDate { get; set; }
    public DateTime ForecastedRequestedShipDate { get; set; }
    public int IsForecasted { get; set; } = 0;
    public string Approval1ClientID { get; set; } = string.Empty;
    public string Approval2ClientID { get; set; } = string.Empty;
  }
}
