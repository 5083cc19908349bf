/*
 * Builds the unit submittal report model for one order detail, and separately sums a fan price
 * from serialized fan data. GetUnitSubmittalModel seeds the model from the request. It then reads
 * the class's cached order header, finds the matching non-recycled order detail, and parses that
 * detail's performance values and feature string. The parsed feature info and values feed the base
 * and feature option builders. Failures inside the try are caught and returned as a flagged model
 * with a generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using QUANOTO.Domain.Extension;
using QUANOTO.Extensions;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        public UnitSubmittalModel GetUnitSubmittalModel(ReportRequest request)
        {
            // These defaults survive a failure: usingTerminal stays true until the feature string
            // is parsed.
            var model = new UnitSubmittalModel
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                usingTerminal = true,
                DisplayException = false,
                ControlError = false
            };

            try
            {
                var orderHeaderDomain = _orderHeaderDomain;

                model.LastModifiedBy = this._lastModifiedByRest;
                // LastModifiedDate holds a Unix timestamp, converted to long and then to a
                // DateTime.
                model.LastModifiedDate = orderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();

                // If no scenario has this GUID, orderDetails is null; if the only match is
                // recycled, the list is empty. Either way the following FirstOrDefault use throws
                // and lands in the catch.
                var orderDetails = orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()))?.OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList();

                // Only the first performance values entry of the first matching detail is read.
                var perfVals = QUANOTO.Platform.Domain.Objects.PerformanceValues.CreateInstance(orderDetails.FirstOrDefault().UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                model.PerformanceVersion = perfVals.GetValue(QUANOTO.Platform.Domain.Enum.ReportDictionaryGeneralInformation.PerformanceVersion);

                QUANOTO.FeatureStrings.FeatureString fs;
                string fsdata = orderDetails.FirstOrDefault().ProductDesc;
                fs = QUANOTO.FeatureStrings.FeatureString.CreateInstance(fsdata);

                // Each row pairs two label/value cells; the date uses the current culture's short
                // date pattern.
                var reportItemsLeft = new List<GenericReportingFields>(2)
                {
                   new GenericReportingFields
                   {
                       Field0 = "Job Name: ",
                       Field1 = orderHeaderDomain.JobName,
                       Field2 = "Unit Worksheet For:",
                       Field3 = ""
                   },
                   new GenericReportingFields
                   {
                       Field0 = "Job Number: ",
                       Field1 = orderHeaderDomain.JobNumber,
                       Field2 = "Unit Worksheet Date: ",
                       Field3 = DateTime.Today.ToString("d")
                   }
                };

                var fsInfo = GetFSI(fs);
                var fsValue = GetFSV(fs, fsInfo, orderDetails.FirstOrDefault().Altitude);

                model.FeatureString = fsdata;
                model.JobInformation = reportItemsLeft;
                model.BaseOption = InitiateUnitSubmittalBaseOption(fsValue, fsInfo);
                model.FeatureOption = InitiateUnitSubmittalFeatureOption(fsValue, fsInfo);
                model.UnitTag = orderDetails.FirstOrDefault().Tag;
                model.usingTerminal = fs.UnitOptions.Has_TerminalBlockControls;
            }
            catch (Exception x)
            {
                // Fields set before the failure stay on the returned model.
                model.DisplayException = true;
                model.Exception = "Unable retrieve data!";
                _logger?.LogError(x, "[GetUnitSubmittalModel]");
            }

            return model;
        }

        public decimal GetFanPriceFromRawData(string? rawData)
        {
            decimal result = 0;

            // Null, empty or whitespace input returns 0 without parsing.
            if (string.IsNullOrWhiteSpace(rawData))
            {
                return result;
            }

            SpFanData fanData = Newtonsoft.Json.JsonConvert.DeserializeObject<SpFanData>(rawData);

            // Fan and motor prices are added, e.g. 1200.50 + 300.25 gives 1500.75.
            result = fanData.FanOutputData.FanPrice + fanData.FanOutputData.MotorPrice;

            return result;
        }
    }
}
