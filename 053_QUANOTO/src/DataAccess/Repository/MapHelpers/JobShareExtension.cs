/*
 * Maps an order header into a job share record, storing the whole order as indented JSON,
 * encrypted with Crypto, in JobBlob beside summary fields. An optional mapping ties the share to
 * an existing job GUID and version; without it the GUID is empty and the version is 1.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using PelneVan;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.MapHelpers
{
    public static class JobShareExtension
    {
        public static JobShare MapToJobShare(this JobShare jobShare, OrderHeader order, string uploaderClientID, string repFirmId, JobShareOrderMapping mapping = null)
        {
            // The first status, if any, supplies JobStatusId, which is 1 when the order has none.
            var status = order.OrderStatus.FirstOrDefault();
            // Reference loops are skipped rather than serialized or rejected, so cyclic navigation
            // properties on the order are left out instead of failing.
            var orderEncoded = JsonConvert.SerializeObject(order, Formatting.Indented, new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            // JobBlob holds the encrypted text, not the JSON, so readers must decrypt with Crypto
            // before deserializing.
            var orderEncrypted = Crypto.Encrypt(orderEncoded);
            // Each Guid field falls back to Guid.Empty when its string does not parse, so a bad
            // repFirmId or uploaderClientID yields empty ids rather than an exception.
            // ReqShipDate, read as Unix seconds, sets both EndDate and DueDate or leaves them
            // null.
            jobShare = new JobShare()
            {
                JobGuid = mapping != null && Guid.TryParse(mapping.JobShareGuid, out Guid jobGuid) ? jobGuid : Guid.Empty,
                JobTitle = order.JobName ?? "",
                JobDescription = order.JobDescription ?? "",
                JobBlob = orderEncrypted,
                JobStatusId = (int?)status?.StatusID ?? 1,
                JobStatusName = order.Status,
                RepFirmId = Guid.TryParse(repFirmId, out Guid firmId) ? firmId : Guid.Empty,
                ProjectNumber = order.JobNumber ?? "",
                ClientName = order.CustomerName ?? "",
                EstimatedValue = (double)order.TotalListPrice,
                ActualValue = (double)order.RepTotalOrderPrice,
                StartDate = DateTime.UtcNow,
                EndDate = order.ReqShipDate is null ? null : DateTimeOffset.FromUnixTimeSeconds((long)order.ReqShipDate).DateTime,
                DueDate = order.ReqShipDate is null ? null : DateTimeOffset.FromUnixTimeSeconds((long)order.ReqShipDate).DateTime,
                IsActive = true,
                CreatedDate = DateTime.UtcNow,
                ModifiedDate = DateTime.UtcNow,
                Priority = "",
                CreatedBy = Guid.TryParse(uploaderClientID, out Guid createdBy) ? createdBy : Guid.Empty,
                ModifiedBy = Guid.TryParse(uploaderClientID, out Guid modifiedBy) ? modifiedBy : Guid.Empty,
                PricingVersion = order.PriceVer,
                CurrentVersionNumber = mapping != null ? mapping.CurrentVersionNumber : 1,
                AssignmentRole = null,
                AssignedDate = null
            };
    
            return jobShare;
        }
    }
}
