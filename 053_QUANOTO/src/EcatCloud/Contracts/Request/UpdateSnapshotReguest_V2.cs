/*
 * Carries the same fields as UpdateSnapshotReguest plus snapshot line items and a probability. The
 * line item list starts empty rather than null. Probability stays null when not sent, unlike the
 * approvals and IsForecasted, which default to 0.
 */
namespace QUANOTO.EcatCloud.Contracts.Request
{
  using QUANOTO.EcatCloud.Application.Models;
  using System;
  using System.Collections.Generic;

  public class UpdateSnapshotReguest_V2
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
    public List<ForecastingSnapshotLineItem> ForecastingLineItems { get; set; } = new List<ForecastingSnapshotLineItem>();
    public int? Probability { get; set; }
  }
}
