/*
 * Builds report view models from stored order data for air-handler fans, three kinds of pump, BL
 * boiler units and coils. Fan reports find an order detail in the loaded order header and pick the
 * JSON string for the requested fan type. That string is deserialized once into SpFanData and
 * handed to small builders, each of which turns one report section into category/value rows. Pump
 * reports read a '~'-separated string from an order data row, and four builders each split that
 * same string and take fields by fixed position. Failures are caught at two levels: section
 * builders return an empty list, while the public methods set an error flag and message on the
 * model and log through the optional logger.
 */
#nullable enable
using QUANOTO.Domain.Extension;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Krypto.LibNetStandard;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.UnitControls;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using QUANOTO.DataAccess.Repository.Models;
using Newtonsoft.Json;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Turns stored fan JSON into SpFanData and returns null instead of throwing for a blank
        /// string or any parse error, so callers test for null rather than catching. A JSON literal
        /// null also comes back as null.
        /// </summary>
        internal static SpFanData? DeserializeSpFanData(string jsonSpFanData)
        {
            if (string.IsNullOrWhiteSpace(jsonSpFanData))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<SpFanData>(jsonSpFanData);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Rows read FanChartData and FanOutputData directly. If either is null, the
        /// NullReferenceException is caught and the performance section comes out empty instead of
        /// failing the whole report.
        /// </summary>
        internal static List<FanPumpDetail> GetFanPerformance(SpFanData data)
        {
            try
            {
                return new List<FanPumpDetail>(4)
                {
                    new()
                    {
                        // The format specifiers round for display. A NewBHP of 3.456 shows as
                        // "3.46" and a NewFanEff of 72.36 as "72.4%". The blocked-duct row
                        // combines pressure and RPM, as in "1.50 in. w.g. @ 1800 RPM". Decimal
                        // separators follow the current culture.
                        Categories = "RPM",
                        Value = $"{data.FanChartData.FanRPM}"
                    },
                    new()
                    {
                        Categories = "BHP",
                        Value = $"{data.FanOutputData.NewBHP:f2}"
                    },
                    new()
                    {
                        Categories = "Efficiency",
                        Value = $"{data.FanOutputData.NewFanEff:f1}%"
                    },
                    new()
                    {
                        Categories = "Max Duct SP with Blocked Airway",
                        Value = $"{data.FanOutputData.BlockedDuctStaticPressure:f2} in. w.g. @ {data.FanOutputData.NewRPM} RPM"
                    },
                };
            }
            catch (Exception exception)
            {
                // Writes only to the debugger output. The caller gets an empty list and cannot
                // tell a failed section from one that has no rows.
                System.Diagnostics.Debug.Write(exception);
                return new List<FanPumpDetail>();
            }
        }
        /// <summary>
        /// Yields exactly two sound-power rows, inlet first and outlet second, or none at all. Code
        /// that reads rows by position gets either both rows or an empty list.
        /// </summary>
        internal static List<FanSoundPower> GetFanSoundPower(SpFanData data)
        {
            try
            {
                return new List<FanSoundPower>(2)
                {
                    new()
                    {
                        // The first row is the inlet side (LWCI) for bands 1–8 and its
                        // A-weighted value in LWCI[8]. Each of LWCI and LWCO needs 9 entries. A
                        // shorter array throws, and the catch leaves both rows out.
                        Band1 = data.FanOutputData.LWCI[0].ToString(),
                        Band2 = data.FanOutputData.LWCI[1].ToString(),
                        Band3 = data.FanOutputData.LWCI[2].ToString(),
                        Band4 = data.FanOutputData.LWCI[3].ToString(),
                        Band5 = data.FanOutputData.LWCI[4].ToString(),
                        Band6 = data.FanOutputData.LWCI[5].ToString(),
                        Band7 = data.FanOutputData.LWCI[6].ToString(),
                        Band8 = data.FanOutputData.LWCI[7].ToString(),
                        SoundPowerAWeighted = data.FanOutputData.LWCI[8].ToString(),
                    },
                    new()
                    {
                        Band1 = data.FanOutputData.LWCO[0].ToString(),
                        Band2 = data.FanOutputData.LWCO[1].ToString(),
                        Band3 = data.FanOutputData.LWCO[2].ToString(),
                        Band4 = data.FanOutputData.LWCO[3].ToString(),
                        Band5 = data.FanOutputData.LWCO[4].ToString(),
                        Band6 = data.FanOutputData.LWCO[5].ToString(),
                        Band7 = data.FanOutputData.LWCO[6].ToString(),
                        Band8 = data.FanOutputData.LWCO[7].ToString(),
                        SoundPowerAWeighted = data.FanOutputData.LWCO[8].ToString(),
                    },
                };
            }
            catch (Exception exception)
            {
                // Any exception lands here and drops both rows together, including one from a null
                // LWCI or LWCO array.
                System.Diagnostics.Debug.Write(exception);
                return new List<FanSoundPower>();
            }
        }
        /// <summary>
        /// The first row packs three values into one cell: an MtrHP of 5, a FanQty of 2 and an
        /// MtrBypass of X give "5 x 2 / X". A null MtrFrame becomes an empty string.
        /// </summary>
        internal static List<FanPumpDetail> GetFanMotorSelection(SpFanData data)
        {
            try
            {
                return new List<FanPumpDetail>(8)
                {
                    new()
                    {
                        Categories = "Rated HP / Bypass",
                        Value = $"{data.FanOutputData.MtrHP} x {data.FanOutputData.FanQty} / {data.FanOutputData.MtrBypass}"
                    },
                    new()
                    {
                        Categories = "Frame Size",
                        Value = data.FanOutputData.MtrFrame ?? string.Empty
                    },
                    new()
                    {
                        Categories = "Nominal RPM",
                        Value = data.FanOutputData.MtrRPM.ToString()
                    },
                    new()
                    {
                        Categories = "VAC/PH/Hz",
                        Value = data.FanOutputData.MtrVolt.ToString()
                    },
                    new()
                    {
                        Categories = "Enclosure Type",
                        Value = data.FanOutputData.MtrCasing.ToString()
                    },
                    new()
                    {
                        Categories = "Max Inertial Load",
                        Value = $"{data.FanOutputData.MtrWR2} WR²"
                    },
                };
            }
            catch (Exception exception)
            {
                // A failure in any single row discards the whole motor section.
                System.Diagnostics.Debug.WriteLine(exception);
                return new List<FanPumpDetail>();
            }
        }
        /// <summary>
        /// Combines the deserialized fan data with two texts the caller reads from performance
        /// values, the FEI for this fan type and the site altitude, and places both into rows
        /// unchanged. Airflow is rounded to whole CFM, so 12345.6 shows as "12346". The three
        /// pressures keep two decimals.
        /// </summary>
        private List<FanPumpDetail> GetFanOperationCondition(SpFanData data, String siteAltitude, string fei)
        {
            try
            {
                return new List<FanPumpDetail>(8)
                {
                    new()
                    {
                        Categories = "Airflow",
                        Value = $"{data.FanChartData.OperatingPoint.CFM:f0}"
                    },
                    new()
                    {
                        Categories = "Fan Energy Index (FEI)",
                        Value = fei
                    },
                    new()
                    {
                        Categories = "Static Pressure",
                        Value = $"{data.FanOutputData.TotalSP:f2} in. w.g."
                    },
                    new()
                    {
                        Categories = "Relief Dampers DP",
                        Value = $"{data.FanOutputData.ReliefDSP:f2} in. w.g."
                    },
                    new()
                    {
                        Categories = "TSP",
                        Value = $"{data.FanOutputData.TSP:f2} in. w.g."
                    },
                    new()
                    {
                        Categories = "Site Altitude",
                        Value = siteAltitude
                    }
                };
            }
            catch (Exception exception)
            {
                // An empty list here leaves the operating-condition section blank while the other
                // sections can still be filled.
                System.Diagnostics.Debug.Write(exception);
                return new List<FanPumpDetail>();
            }

        }
        /// <summary>
        /// Repeats the operating-point CFM shown under operating conditions, with the same f0
        /// rounding. Diameter is joined with fan count, as in "36 in. x 2".
        /// </summary>
        private List<FanPumpDetail> GetFanWheelSpecifications(SpFanData data)
        {
            try
            {
                return new List<FanPumpDetail>(4)
                {
                    new()
                    {
                        Categories = "Max RPM",
                        Value = $"{data.FanOutputData.RPMMAX}"
                    },
                    new()
                    {
                        Categories = "Diameter x Qty",
                        Value = $"{data.FanOutputData.FanDia} in. x {data.FanOutputData.FanQty}"
                    },
                    new()
                    {
                        Categories = "CFM",
                        Value = $"{data.FanChartData.OperatingPoint.CFM:f0}"
                    },
                    new()
                    {
                        Categories = "Inertia",
                        Value = $"{data.FanOutputData.WR2C1} WR²"
                    }
                };
            }
            catch(Exception exception)
            {
                System.Diagnostics.Debug.Write(exception);
                return new List<FanPumpDetail>();
            }
        }


        /// <summary>
        /// fanType must be exactly "Supply", "Exhaust" or "Return", case included. Any other value
        /// passes the data check against the supply string and then matches no branch, so the model
        /// has a header and job info but no fan sections. Errors after the order-detail lookup
        /// replace the model with one flagged HasFanDataError.
        /// </summary>
        public FanReportModel GetFanReportModel(ReportRequest request, string fanType)
        {
            // This default title stays when the fan string is empty, when GetFanReportName throws,
            // or when the lookup fails before a name is read.
            var reportName = "Fan Report";
            FanReportModel result;
            List<FanPumpDetail> jobInfo = new List<FanPumpDetail>();
            try
            {
                // Takes the first job scenario that contains the requested GUID, then the first
                // non-recycled detail in it with that GUID. If no scenario matches, or the only
                // match is recycled, this yields null. The next line then throws, and the outer
                // catch turns that into an error model.
                var selectedSupplyFanOrderDetail = _orderHeaderDomain.JobScenarios!.FirstOrDefault(js => js.OrderDetails!.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()))?.OrderDetails!
                    .Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList().FirstOrDefault();
                var supplyFanData = selectedSupplyFanOrderDetail.SupplyFanSPData;
                var exhaustFanData = selectedSupplyFanOrderDetail.ExhaustFanSPData;
                var returnFanData = selectedSupplyFanOrderDetail.ReturnFanSPData;
                // Naming sits in its own try so that a failure in GetFanReportName keeps the
                // default title instead of aborting the report.
                try
                {
                    if (fanType == "Supply" && !string.IsNullOrEmpty(supplyFanData))
                    {
                        reportName = GetFanReportName(supplyFanData);
                    }
                    else if (fanType == "Exhaust" && !string.IsNullOrEmpty(exhaustFanData))
                    {
                        reportName = GetFanReportName(exhaustFanData);
                    }
                    else if (fanType == "Return" && !string.IsNullOrEmpty(returnFanData))
                    {
                        reportName = GetFanReportName(returnFanData);
                    }
                    result = new FanReportModel(reportName) { HasFanDataError = false };
                }
                catch (Exception)
                {
                    result = new FanReportModel(reportName) { HasFanDataError = false };
                }                
                var productDesc= selectedSupplyFanOrderDetail.ProductDesc;
                // Only the first UnitPerformanceValues entry is read. The same pv supplies the
                // controls version, the site altitude and the fan's FEI further down.
                var pv = PerformanceValues.CreateInstance(selectedSupplyFanOrderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                result.PerformanceVersion = pv.GetValue(ReportDictionaryGeneralInformation.ControlsVersion);
                result.LastModifiedBy = this._lastModifiedByRest;
                var agmiFsU = FeatureString.CreateInstance(pv.GetValue(productDesc));
                // This must be set before the job info rows below, because the Date row is its
                // string form.
                result.LastDateModified = _orderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();
                var siteAltitude = "";
                siteAltitude = pv.GetValue(ReportDictionaryJobInformation.StandardAltitude);
                // Job info is attached before the fan data check. If that check throws, the outer
                // catch builds a fresh model, so these rows are not kept.
                jobInfo.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail{ Categories = "Job Name", Value = _orderHeaderDomain.JobName },
                    new FanPumpDetail{ Categories = "Job Tag", Value = selectedSupplyFanOrderDetail.Tag },
                    new FanPumpDetail{ Categories = "Date", Value = result.LastDateModified.ToString() }
                });
                result.JobInfo = jobInfo;

                // This checks the fan data that matches fanType, so a missing string for the
                // requested fan is flagged as an error.
                if (string.IsNullOrWhiteSpace(fanType == "Exhaust" ? exhaustFanData : fanType == "Return" ? returnFanData : supplyFanData))
                {
                    // Thrown on purpose so the outer catch sets HasFanDataError and records this
                    // text, for example "Exhaust Fan Data (ExhaustFanData) not present".
                    throw new Exception(fanType + " Fan Data (" + fanType + "FanData) not present");
                }

                result.Header.Title = reportName;

                // Each branch deserializes only its own string, and the branches differ only in
                // the FEI key: SF_FEI for supply, MSF_FEI for exhaust, RF_FEI for return. When
                // deserialization yields null, the sections stay as the constructor left them and
                // no error is flagged.
                if (fanType == "Supply")
                {
                    var data = DeserializeSpFanData(supplyFanData);
                    if (data != null)
                    {
                        // Each builder catches its own failures, so one bad section leaves the
                        // others filled.
                        result.FanPerformance = GetFanPerformance(data);
                        result.FanSoundPowers = GetFanSoundPower(data);
                        result.MotorSelection = GetFanMotorSelection(data);
                        var fei = pv.GetValue(ReportDictionaryCoolingSectionAirHandler.SF_FEI);
                        result.OperatingCondition = GetFanOperationCondition(data, siteAltitude, fei);
                        result.WheelSpecification = GetFanWheelSpecifications(data);
                    }
                }
                else if (fanType == "Exhaust")
                {
                    var data = DeserializeSpFanData(exhaustFanData);
                    if (data != null)
                    {
                        result.FanPerformance = GetFanPerformance(data);
                        result.FanSoundPowers = GetFanSoundPower(data);
                        result.MotorSelection = GetFanMotorSelection(data);
                        var fei = pv.GetValue(ReportDictionaryCoolingSectionAirHandler.MSF_FEI);
                        result.OperatingCondition = GetFanOperationCondition(data, siteAltitude, fei);
                        result.WheelSpecification = GetFanWheelSpecifications(data);
                    }

                }
                else if (fanType == "Return")
                {
                    var data = DeserializeSpFanData(returnFanData);
                    if (data != null)
                    {
                        result.FanPerformance = GetFanPerformance(data);
                        result.FanSoundPowers = GetFanSoundPower(data);
                        result.MotorSelection = GetFanMotorSelection(data);
                        var fei = pv.GetValue(ReportDictionaryCoolingSectionAirHandler.RF_FEI);
                        result.OperatingCondition = GetFanOperationCondition(data, siteAltitude, fei);
                        result.WheelSpecification = GetFanWheelSpecifications(data);
                    }
                }
            }
            catch(Exception e)
            {
                // Replaces any partly filled model, so sections built before the failure are
                // dropped. The message and stack trace go into Exception. The log tag embeds
                // fanType, as in "[GetSupplyFanModel]".
                result = new FanReportModel(reportName) { HasFanDataError = true, Exception = "Exception: " + e.Message + e.StackTrace };
                _logger?.LogError(e, "[Get" + fanType + "FanModel]");
            }

            return result;
        }

        /// <summary>
        /// Reads building pump data from the SupplyFanData column, a '~'-separated string whose
        /// fields are taken by index. At least 20 fields are needed because the motor builder reads
        /// index 19. With fewer fields an IndexOutOfRangeException is thrown partway through, after
        /// earlier sections are already assigned, and the catch flags the model.
        /// </summary>
        public BuildingPumpModel GetBuildingPumpModel(ReportRequest request)
        {
            DataRow result;
            var toReturn = new BuildingPumpModel() { HasPumpDataError = false };
            List<FanPumpDetail> jobInfo = new List<FanPumpDetail>();
            string? header = null;
            try
            {
                result = GetOrderData(request);
                // Field<string?> returns null for a DBNull value. A missing column, or a failure
                // inside GetOrderData, throws while header is still null, so the catch reports it
                // as data not present.
                header = result.Field<string?>("SupplyFanData");
                jobInfo.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "Job Name: ", Value = result.Field<string>("JobName") },
                    new FanPumpDetail { Categories = "Job Tag: ", Value = result.Field<string>("Tag") },
                    new FanPumpDetail { Categories = "Date: ", Value = DateTime.Today.ToString() }
                });
                // Job info is attached before the header check, so it stays on the returned model
                // when the pump data is missing.
                toReturn.JobInfo = jobInfo;

                if (string.IsNullOrWhiteSpace(header))
                {
                    // The exception type only routes control to the catch. The text written there
                    // depends on whether header is empty.
                    throw new IndexOutOfRangeException();
                }

                toReturn.PumpSpecification = InitiatePumpSpec(header);
                toReturn.OperatingCondition = InitiatePumpOperatingCondition(header);
                toReturn.MotorSelection = InitiatePumpMotorSelection(header);
                toReturn.PumpPerformance = InitiatePumpPerformance(header);
                // Field 4 names the report: a string whose fifth field is P-100 gives "P-100
                // Building Pump".
                var name = header.Split('~');
                toReturn.name = name[4] + " Building Pump";
                // ReportName is set through the type, so it is shared by all instances and holds
                // the name from the latest successful call.
                BuildingPumpModel.ReportName = toReturn.name;
            }
            catch (Exception exception)
            {
                // A null or empty header gets the fixed "not present" text. A whitespace-only
                // header passes this test, so it is reported with the thrown exception's message
                // and stack trace instead.
                if (String.IsNullOrEmpty(header))
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: Building Pump Data (SupplyFanData) not present";
                }
                else
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: " + exception.Message.ToString() + exception.StackTrace.ToString();
                }
                _logger?.LogError(exception, "[GetBuildingPumpModel]");
            }

            return toReturn;
        }

        /// <summary>
        /// Follows the building pump flow but reads ReturnFanData. JobInfo is assigned only after
        /// the header check, so a model returned for missing data has no job info rows.
        /// </summary>
        public RecirculatingPumpModel GetRecirculatingPumpModel(ReportRequest request)
        {
            DataRow result;
            var toReturn = new RecirculatingPumpModel() { HasPumpDataError = false };
            List<FanPumpDetail> jobInfo = new List<FanPumpDetail>();
            string? header = null;

            try
            {
                result = GetOrderData(request);
                header = result.Field<string?>("ReturnFanData");
                jobInfo.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "Job Name: ", Value = result.Field<string>("JobName") },
                    new FanPumpDetail { Categories = "Job Tag: ", Value = result.Field<string>("Tag") },
                    new FanPumpDetail { Categories = "Date: ", Value = DateTime.Today.ToString() }
                });

                if (string.IsNullOrWhiteSpace(header))
                {
                    throw new IndexOutOfRangeException();
                }
                toReturn.JobInfo = jobInfo;
                toReturn.PumpSpecification = InitiatePumpSpec(header);
                toReturn.OperatingCondition = InitiatePumpOperatingCondition(header);
                toReturn.MotorSelection = InitiatePumpMotorSelection(header);
                toReturn.PumpPerformance = InitiatePumpPerformance(header);
                var name = header.Split('~');
                toReturn.name = name[4] + " Recirculating Pump";
                // Like the building pump name, this static value holds the name from the most
                // recent successful call.
                RecirculatingPumpModel.ReportName = toReturn.name;
            }
            catch (Exception exception)
            {
                if (String.IsNullOrEmpty(header))
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: Recirculating Pump Data (ReturnFanData) not present";
                }
                else
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: " + exception.Message.ToString() + exception.StackTrace.ToString();
                }
                _logger?.LogError(exception, "[GetRecirculatingPumpModel]");
            }


            return toReturn;
        }

        /// <summary>
        /// Follows the same flow over the ReturnFanData_2 column. It sets Name rather than name,
        /// and JobInfo is again assigned only after the header check.
        /// </summary>
        public BuildingHotWaterPumpModel GetBuildingHotWaterPumpModel(ReportRequest request)
        {
            DataRow result;
            var toReturn = new BuildingHotWaterPumpModel() { HasPumpDataError = false };
            string? header = null;
            List<FanPumpDetail> jobInfo = new List<FanPumpDetail>();

            try
            {
                result = GetOrderData(request);
                header = result.Field<string?>("ReturnFanData_2");
                jobInfo.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "Job Name: ", Value = result.Field<string>("JobName") },
                    new FanPumpDetail { Categories = "Job Tag: ", Value = result.Field<string>("Tag") },
                    new FanPumpDetail { Categories = "Date: ", Value = DateTime.Today.ToString() }
                });

                if (string.IsNullOrWhiteSpace(header))
                {
                    // Only routes control to the catch, where the empty header selects the "not
                    // present" text.
                    throw new ArgumentNullException();
                }
                toReturn.JobInfo = jobInfo;
                toReturn.PumpSpecification = InitiatePumpSpec(header);
                toReturn.OperatingCondition = InitiatePumpOperatingCondition(header);
                toReturn.MotorSelection = InitiatePumpMotorSelection(header);
                toReturn.PumpPerformance = InitiatePumpPerformance(header);
                var name = header.Split('~');
                toReturn.Name = name[4] + " Building Hot Water Pump";
                BuildingHotWaterPumpModel.ReportName = toReturn.Name;
            }
            catch (Exception exception)
            {
                if (String.IsNullOrEmpty(header))
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: Building Hot Water Pump Data (ReturnFanData_2) not present";
                }
                else
                {
                    toReturn.HasPumpDataError = true;
                    toReturn.Exception = "Exception: "+ exception.Message.ToString() + exception.StackTrace.ToString();
                }
                // The log tag differs from the method name, so searches for this failure should
                // use "[GetHotWaterPumpModel]".
                _logger?.LogError(exception, "[GetHotWaterPumpModel]");
            }


            return toReturn;
        }

        /// <summary>
        /// Returns null for blank input and four rows otherwise. Field 12 is RPM, fields 8 and 5
        /// are diameter and quantity joined as "8 x 2", field 9 is diameter percent and field 6 is
        /// configuration.
        /// </summary>
        private List<FanPumpDetail>? InitiatePumpSpec(string barePumpData)
        {
            List<FanPumpDetail>? result = new List<FanPumpDetail>();

            if (String.IsNullOrWhiteSpace(barePumpData))
            {
                result = null;
            }
            else
            {
                var pumpData = barePumpData.Split('~');
                result.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "RPM: ", Value = pumpData[12] },
                    new FanPumpDetail { Categories = "Diameter x Qty.: ", Value = pumpData[8] + " x " + pumpData[5] },
                    new FanPumpDetail { Categories = "Diameter%: ", Value = $"{Math.Round(Convert.ToDecimal(pumpData[9]), 0)}" },
                    new FanPumpDetail { Categories = "Configuration: ", Value = pumpData[6] },
                });
            }

            return result;
        }

        /// <summary>
        /// Fields 0, 1 and 2 hold flow, pressure drop and altitude. Units are appended as text, so
        /// "120" becomes "120 GPM". The empty FanPumpDetail keeps site altitude in the fourth row.
        /// </summary>
        private List<FanPumpDetail>? InitiatePumpOperatingCondition(string barePumpData)
        {
            List<FanPumpDetail>? result = new List<FanPumpDetail>();

            if (string.IsNullOrEmpty(barePumpData))
            {
                result = null;
            }
            else
            {
                var pumpData = barePumpData.Split('~');
                result.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "Fluid Flow: ", Value = pumpData[0] + " GPM" },
                    new FanPumpDetail { Categories = "Pressure Drop: ", Value = pumpData[1] + " ft" },
                    new FanPumpDetail(),
                    new FanPumpDetail { Categories = "Site Altitude: ", Value = pumpData[2] + " ft" }
                });
            }
            return result;
        }

        /// <summary>
        /// Reads fields 12, 10 and 11, so RPM is shared with the pump specification section.
        /// Efficiency gets "%" appended as text, with no rounding.
        /// </summary>
        private List<FanPumpDetail>? InitiatePumpPerformance(string barePumpData)
        {
            List<FanPumpDetail>? result = new List<FanPumpDetail>();

            if (string.IsNullOrEmpty(barePumpData))
            {
                result = null;
            }
            else
            {
                var pumpData = barePumpData.Split('~');
                result.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "RPM: ", Value = pumpData[12] },
                    new FanPumpDetail { Categories = "BHP: ", Value = pumpData[10] },
                    new FanPumpDetail { Categories = "Efficiency: ", Value = pumpData[11] + "%" },
                });
            }
            return result;
        }

        /// <summary>
        /// Reads the highest indexes of any pump builder, up to 19, so this section sets the
        /// minimum of 20 fields. All values pass through unchanged.
        /// </summary>
        private List<FanPumpDetail>? InitiatePumpMotorSelection(string barePumpData)
        {
            List<FanPumpDetail>? result = new List<FanPumpDetail>();

            if (string.IsNullOrEmpty(barePumpData))
            {
                result = null;
            }
            else
            {
                var pumpData = barePumpData.Split('~');
                result.AddRange(new List<FanPumpDetail>
                {
                    new FanPumpDetail { Categories = "Rated HP: ", Value = pumpData[17] },
                    new FanPumpDetail { Categories = "Nominal RPM: ", Value = pumpData[13] },
                    new FanPumpDetail { Categories = "VAC/PH/HZ: ", Value = pumpData[14] },
                    new FanPumpDetail { Categories = "Full Load Amps: ", Value = pumpData[19] }
                });
            }
            return result;
        }

        /// <summary>
        /// GetOrderData runs outside the try, so a failure fetching the row propagates to the
        /// caller instead of being logged. Returns null for any unit whose feature string is not
        /// FS45 with generation "BL".
        /// </summary>
        public BLUnitRatingModel? GetBLUnitRatingModel(ReportRequest request)
        {
            var result = GetOrderData(request);
            BLUnitRatingModel? blRatingData = new BLUnitRatingModel();

            try
            {
                var rlOutput = result.Field<string?>("RLOutputData");
                // The split result is discarded, so a present RLOutputData only passes through
                // this block.
                if (!string.IsNullOrEmpty(rlOutput))
                {
                    rlOutput.Split('~');
                }
                // The BL rating sections are built here. The model becomes null unless the
                // feature string is an FS45 string of generation "BL". If building it throws, the
                // partly filled model is returned and the exception is logged.
                {
                    // ProductDesc supplies the feature string. PerformanceValues may be null in
                    // the row, and the four section builders below all share the resulting
                    // instance.
                    var featureString = FeatureString.CreateInstance(result.Field<string>("ProductDesc"));
                    var performanceValues = PerformanceValues.CreateInstance(result.Field<string?>("PerformanceValues"));

                    if (featureString.FsType == FeatureStringType.FS45)
                    {
                        if (featureString.Gen == "BL")
                        {
                            // One job info row holds two pairs, job name on the left and job
                            // number on the right.
                            blRatingData.JobInfo.AddRange(new List<BLUnitRatingDetail>
                            {
                                new BLUnitRatingDetail
                                {
                                    LeftCategories = "Job Name: ",
                                    LeftValue = result.Field<string>("JobName"),
                                    RightCategories = "Job Number: ",
                                    RightValue = result.Field<string>("JobNumber")
                                }
                            });
                            blRatingData.PhysicalSpec = InitiateBLUnitRatingPhysicalSpec(performanceValues);
                            blRatingData.BoilerInfo = InitiateBLUnitRatingBoilerInfo(performanceValues);
                            blRatingData.ElectricalInfo = InitiateBLUnitRatingElectricalInfo(performanceValues);
                            blRatingData.ElectricalTable = InitiateBLUnitRatingElectricalTable(performanceValues);
                        }
                        else
                        {
                            blRatingData = null;
                        }
                    }
                    else
                    {
                        blRatingData = null;
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs without resetting the model, so the return value may be null, an untouched
                // new model or a partly filled one.
                _logger?.LogError(exception, "[GetBLRatingModel]");
            }

            return blRatingData;
        }

        /// <summary>
        /// The request is not read, and callers get a CoilRatingModel with only its constructor
        /// defaults.
        /// </summary>
        public CoilRatingModel GetCoilRatingModel(ReportRequest request)
        {
            var result = new CoilRatingModel();

            return result;
        }        
    }
}
