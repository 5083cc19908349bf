/*
 * Snapshot copy of a forecasting job and its line items, built from a ForecastingWorkingJob
 * through an implicit conversion. The conversion copies the rep, forecaster, uploader, job and
 * ship fields across and resets all four approvals to 0 with empty approver ids. It stamps the
 * forecast month and year from the current UTC clock and rebuilds each working line item as a new
 * snapshot line item with zero ids. Dates stay as strings; ParseDateTime turns such a string into
 * a DateTime within SQL Server's datetime range, or into null.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.EcatCloud.Application.Models
{
  public class ForecastingSnapshotJob
  {
    public int Id { get; set; }
    public string Rep1ContactName { get; set; } = string.Empty;
    public string Rep1ContactEmail { get; set; } = string.Empty;
    public string Rep1AccountID { get; set; } = string.Empty;
    public decimal? Rep1Split { get; set; }
    public string Rep1ClientID { get; set; } = string.Empty;
    public string Rep2ContactName { get; set; } = string.Empty;
    public string Rep2ContactEmail { get; set; } = string.Empty;
    public string Rep2AccountID { get; set; } = string.Empty;
    public decimal? Rep2Split { get; set; }
    public string Rep2ClientID { get; set; } = string.Empty;
    public string Rep3ContactName { get; set; } = string.Empty;
    public string Rep3ContactEmail { get; set; } = string.Empty;
    public string Rep3AccountID { get; set; } = string.Empty;
    public decimal? Rep3Split { get; set; }
    public string Rep3ClientID { get; set; } = string.Empty;
    public string ForecasterName { get; set; } = string.Empty;
    public string ForecasterEmail { get; set; } = string.Empty;
    public string ForecasterClientID { get; set; } = string.Empty;
    public string ForecastedOrderDate { get; set; } = string.Empty;
    public decimal? ForecastTotal { get; set; }
    public string JobName { get; set; } = string.Empty;
    public string JobOrderDate { get; set; } = string.Empty;
    public decimal? JobTotal { get; set; }
    public string JobUniqueId { get; set; } = string.Empty;
    public string LastUpdateDateTime { get; set; } = string.Empty;
    public string UploaderEmail { get; set; } = string.Empty;
    public string UploaderName { get; set; } = string.Empty;
    public string UploaderClientID { get; set; } = string.Empty;
    public int? IsForecasted { get; set; }
    public string JobStatus { get; set; } = string.Empty;
    public string SpecType { get; set; } = string.Empty;
    /// <summary>
    /// Approval flags; the conversion from a working job always sets all four to 0.
    /// </summary>
    public int? Approval1 { get; set; }
    public int? Approval2 { get; set; }
    public int? Approval3 { get; set; }
    public int? Approval4 { get; set; }
    public string Approval1ClientID { get; set; } = string.Empty;
    public string Approval2ClientID { get; set; } = string.Empty;
    public int? ForecastYear { get; set; }
    public int? ForecastMonth { get; set; }
    public int? NationalAccountId { get; set; }
    public string RequestedShipDate { get; set; } = string.Empty;
    public string ForecastedRequestedShipDate { get; set; } = string.Empty;
    public int? Probability { get; set; }
    /// <summary>
    /// Starts empty, and the conversion gives it a fresh list, so a snapshot never shares the
    /// working job's list.
    /// </summary>
    public List<ForecastingSnapshotLineItem> ForecastingLineItems { get; set; } = new List<ForecastingSnapshotLineItem>();
    public string ShipToZipCode { get; set; } = string.Empty;

    /// <summary>
    /// Runs on any assignment or cast of a ForecastingWorkingJob to this type. Each copied string
    /// is taken as is, so a null in the working job, whose strings have no default, replaces the
    /// empty-string default here. A null workingJob throws NullReferenceException on the first
    /// property read.
    /// </summary>
    public static implicit operator ForecastingSnapshotJob(ForecastingWorkingJob workingJob)
    {
      ForecastingSnapshotJob snapshot = new ForecastingSnapshotJob()
      {
        Approval1 = 0,
        Approval1ClientID = string.Empty,
        Approval2 = 0,
        Approval2ClientID = string.Empty,
        Approval3 = 0,
        Approval4 = 0,
        ForecastMonth = DateTime.UtcNow.Month,
        ForecastYear = DateTime.UtcNow.Year,
        ForecastedOrderDate = workingJob.ForecastedOrderDate,
        ForecastTotal = workingJob.ForecastTotal,
        ForecasterEmail = workingJob.ForecasterEmail,
        ForecasterName = workingJob.ForecasterName,
        ForecasterClientID = workingJob.ForecasterClientID,
        IsForecasted = workingJob.IsForecasted,
        JobName = workingJob.JobName,
        JobOrderDate = workingJob.JobOrderDate,
        JobStatus = workingJob.JobStatus,
        JobTotal = workingJob.JobTotal,
        JobUniqueId = workingJob.JobUniqueId,
        LastUpdateDateTime = workingJob.LastUpdateDateTime,
        NationalAccountId = workingJob.NationalAccountId,
        Rep1ContactEmail = workingJob.Rep1ContactEmail,
        Rep1ContactName = workingJob.Rep1ContactName,
        Rep1AccountID = workingJob.Rep1AccountID,
        Rep1Split = workingJob.Rep1Split,
        Rep1ClientID = workingJob.Rep1ClientID,
        Rep2ContactEmail = workingJob.Rep2ContactEmail,
        Rep2ContactName = workingJob.Rep2ContactName,
        Rep2AccountID = workingJob.Rep2AccountID,
        Rep2Split = workingJob.Rep2Split,
        Rep2ClientID = workingJob.Rep2ClientID,
        Rep3ContactEmail = workingJob.Rep3ContactEmail,
        Rep3ContactName = workingJob.Rep3ContactName,
        Rep3AccountID = workingJob.Rep3AccountID,
        Rep3Split = workingJob.Rep3Split,
        Rep3ClientID = workingJob.Rep3ClientID,
        UploaderEmail = workingJob.UploaderEmail,
        UploaderName = workingJob.UploaderName,
        UploaderClientID = workingJob.UploaderClientID,
        SpecType = workingJob.SpecType,
        RequestedShipDate = workingJob.RequestedShipDate,
        ForecastedRequestedShipDate = workingJob.ForecastedRequestedShipDate,
        Probability = workingJob.Probability,
        ShipToZipCode = workingJob.ShipToZipCode,
        ForecastingLineItems = new List<ForecastingSnapshotLineItem>()
      };
      // If the working job's ForecastingLineItems is null, this loop throws; if it is empty, the
      // snapshot gets no items.
      foreach (ForecastingWorkingLineItem workingLineItem in workingJob.ForecastingLineItems)
      {
        // Id and SnapshotJobId are set to 0, so the item points to no stored row.
        // ModelLumpDefinitionId and ForecastTotal are not copied and keep their defaults, empty
        // and null.
        snapshot.ForecastingLineItems.Add(new ForecastingSnapshotLineItem()
        {
          Description = workingLineItem.Description,
          FsType = workingLineItem.FsType,
          Gen = workingLineItem.Gen,
          Id = 0,
          Quantity = workingLineItem.Quantity,
          SnapshotJobId = 0,
          Tag = workingLineItem.Tag,
          Total = workingLineItem.Total,
          Multiplier = workingLineItem.Multiplier
        });
      }
      return snapshot;
    }

    /// <summary>
    /// Parses with DateTime.TryParse under the current culture and returns null when the text does
    /// not parse, including null or empty input.
    /// </summary>
    private static DateTime? ParseDateTime(string dateTimeString)
    {
      if (DateTime.TryParse(dateTimeString, out DateTime result))
      {
        // Check if the year is within SQL Server's valid range
        if (result < new DateTime(1753, 1, 1) || result > new DateTime(9999, 12, 31))
        {
          return null;
        }
        return result;
      }
      return null;
    }
  }
}
