/*
 * Builds report models for controls and fan or pump data on a single order detail from the order
 * header already loaded into this service. Every model builder finds its order detail the same
 * way, then reads the feature string, the performance values and the controls list from the
 * control service factory. The controls reports turn that list into display rows and list price
 * totals. The fan and pump model only sets flags from the three fan static-pressure strings. The
 * helpers at the end convert list prices into rep and customer prices and turn serialized fan data
 * into a fan name for the report.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.UnitControls;
using QUANOTO.UnitControls.Interfaces;
using QUANOTO.FeatureStrings;
using System.Globalization;
using QUANOTO.Domain.Extension;
using QUANOTO.DataAccess.Repository.Models.Domain;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using Newtonsoft.Json;
using System.Data;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Reads price detail tuples from the unit repository for the given order detail, passing
        /// the header's NationalID, or 0 when it is null. The ECAT database is opened only after
        /// that query has finished.
        /// </summary>
        public List<Tuple<string, string, decimal>> GetUnitPriceDetails(OrderDetail ordDtl)
        {
            List<Tuple<string, string, decimal>> priceDetails = RepositoryFactory.GetInstance().GetUnitRepository(_serviceProvider, EcatRepo).GetUnitPriceDetail(ordDtl, _orderHeaderDomain.NationalID ?? 0);
            OpenECATDatabase();
            return priceDetails;
        }
        /// <summary>
        /// Changes the options in place and returns nothing. The markup comes in as a percentage
        /// and the multiplier applies to list price. Example: ListPrice 100, multiplier 0.5, markup
        /// 20 gives RepPrice 50 and CustPrice 50 + 50 × 0.2 = 60.
        /// </summary>
        public void GetRepListPrice(List<UnitWorksheetDetail> Options, double multiplier, decimal markup)
        {
            if (markup != 0)
            {
                // Turns the percentage into a fraction, so 20 becomes 0.2. A zero markup leaves
                // CustPrice equal to RepPrice.
                markup = markup / 100;
            }

            foreach (UnitWorksheetDetail option in Options)
            {
                option.RepPrice = option.ListPrice * multiplier.ToDecimal();

                option.CustPrice = option.RepPrice + (option.RepPrice * markup);
            }
        }

        /// <summary>
        /// Fills in the header and job fields of a control terminal report, then hands the control
        /// service to the overload below to fill the part lists. Any failure in this method is
        /// caught and returned on the model, so callers always get a model back.
        /// </summary>
        public ControlTerminalModel GetControlTerminalModel(ReportRequest request)
        {
            var model = new ControlTerminalModel
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                DisplayException = false
            };
            try
            {
                var orderHeader = _orderHeaderDomain;
                // Takes the first job scenario that holds any detail with this GUID, then keeps
                // only details in it that are not recycled. If no scenario matches, or the only
                // match is recycled, a null is dereferenced later on. That exception ends up in
                // the catch below.
                var orderDetail = orderHeader.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()))
                                                          .OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString())
                                                          .ToList().FirstOrDefault();

                // Only the first UnitPerformanceValues entry is read, and the version shown on the
                // report comes from it.
                var perfValues = PerformanceValues.CreateInstance(orderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                model.PerformanceVersion = perfValues.GetValue(ReportDictionaryGeneralInformation.SELECTVERSION);
                model.LastModifiedBy = _lastModifiedByRest;
                // LastModifiedDate is stored as a Unix timestamp and converted here for display.
                model.LastModifiedDate = orderHeader.LastModifiedDate.To<long>().UnixTimeStampToDateTime();
                
                var fString = orderDetail.ProductDesc;
                var fs = FeatureString.CreateInstance(fString);
                var controlService = ControlServiceFactory.GetInstance().GetControlService(fs, EcatRepo, null);

                // Two label and value rows for the report heading. The date is today's month and
                // day in en-US form, followed by a comma and the year.
                model.JobInfo = new List<GenericReportingFields>(2)
                {
                    new GenericReportingFields
                    {
                        Field0 = "Job Name: ", Field1 = orderHeader.JobName, Field2 = "For: ", Field3 = ""
                    },
                    new GenericReportingFields
                    {
                        Field0 = "Job Number: ", Field1 = orderHeader.JobNumber, Field2 = "Date: ",
                        Field3 = DateTime.Today.ToString("m", CultureInfo.CreateSpecificCulture("en-us")) + ", " +
                                 DateTime.Today.Year.ToString()
                    }
                };

                model.UnitTag = orderDetail.Tag;
                model.Fstring = fString;

                // The overload catches its own exceptions, so a failure while listing parts does
                // not reach the catch below.
                GetControlTerminalModel(controlService, model);
            }
            catch (Exception ex)
            {
                model.DisplayException = true;
                // The message and stack trace are written into the model so the report can show
                // them in place of the data.
                model.Exception = "Control Terminal Exception: \n" + ex.Message.ToString() + "\n\n Stack Trace: " + ex.StackTrace.ToString();
                _logger?.LogError(ex, "[GetControlTerminalModel]");
            }
            return model;
        }

        /// <summary>
        /// Sorts each control part into the terminal list or the VFD list, keeping a running total.
        /// The isTerminal flag carries state from one part to the next, so the order of the parts
        /// decides where each one goes.
        /// </summary>
        public void GetControlTerminalModel(IControlService controlService, ControlTerminalModel model)
        {
            // true = terminal, false = VFD
            bool? isTerminal = null;
            decimal price = 0;

            // Any failure here is recorded on the model, which keeps whatever lists and total were
            // filled before the error.
            try
            {
                // Trace of the flag over parts with channels [blank, blank, "A", blank]: the first
                // part sets the flag to true, so the first two parts go to terminal. The "A" part
                // sets it to false, and from then on every part goes to VFD. When the first part
                // has a channel, the flag stays null and that part goes to VFD.
                controlService.GetControls(null, "").Parts.ForEach(p =>
                {
                    if (isTerminal == null && string.IsNullOrWhiteSpace(p.AssignedChannel))
                        isTerminal = true;

                    // Once the flag is false it can never become true again, because the first
                    // check needs it to be null.
                    if (!string.IsNullOrWhiteSpace(p.AssignedChannel) && isTerminal is { })
                        isTerminal = false;


                    if (isTerminal is { } && (bool)isTerminal)
                        model.ControlTerminal.Add(new ControlTerminalDetail
                        {
                            Name = p.PartNumber,
                            Description = p.PartDescription,
                            Price = p.Price.ToString("C"),
                            Note = p.Channels
                        });
                    else
                        model.VFDTerminal.Add(new ControlTerminalDetail
                        {
                            Name = p.PartNumber,
                            Description = p.PartDescription,
                            Price = p.Price.ToString("C"),
                            Note = p.Channels
                        });

                    // TotalListPrice is rewritten after every part. If a later part throws, the
                    // model keeps the total of the parts handled so far. The "C" format uses the
                    // current culture.
                    price += p.Price;
                    model.TotalListPrice = price.ToString("C");
                });

            }
            catch (Exception ex)
            {
                model.DisplayException = true;
                model.Exception = "Control Terminal Exception: \n" + ex.Message.ToString() + "\n\n Stack Trace: " + ex.StackTrace.ToString();
                _logger?.LogError(ex, "[GetControlTerminalModel]");
            }
        }

        /// <summary>
        /// Builds the controller report, which is shaped in one of two ways. VCCX or Stratus units
        /// list each board and then its I/O points. Other units list the parts flat. Failures are
        /// caught and recorded on the model in the same way as in the terminal report.
        /// </summary>
        public ControlVCXModel GetControlVCXModel(ReportRequest request)
        {
            var model = new ControlVCXModel
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                DisplayException = false
            };
            List<ControlsPart> controllerComp = new List<ControlsPart>();
            try
            {
                var orderHeader = _orderHeaderDomain;
                var orderDetail = orderHeader.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()))
                                                          .OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString())
                                                          .ToList().FirstOrDefault();

                var perfValues = PerformanceValues.CreateInstance(orderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues);
                model.PerformanceVersion = perfValues.GetValue(ReportDictionaryGeneralInformation.SELECTVERSION);
                model.LastModifiedBy = _lastModifiedByRest;
                model.LastModifiedDate = orderHeader.LastModifiedDate.To<long>().UnixTimeStampToDateTime();

                var fString = orderDetail.ProductDesc;
                var fs = FeatureString.CreateInstance(fString);
                // The controls are fetched once, and both the detail rows and the list price total
                // are built from this same result.
                Controls controlInfo = ControlServiceFactory.GetInstance().GetControlService(fs, EcatRepo, null).GetControls(null, "");
                Task.FromResult(controlInfo);

                model.JobInfo = new List<GenericReportingFields>(2)
                {
                    new GenericReportingFields
                    {
                        Field0 = "Job Name: ", Field1 = orderHeader.JobName, Field2 = "For: ", Field3 = ""
                    },
                    new GenericReportingFields
                    {
                        Field0 = "Job Number: ", Field1 = orderHeader.JobNumber, Field2 = "Date: ",
                        Field3 = DateTime.Today.ToString("m", CultureInfo.CreateSpecificCulture("en-us")) + ", " +
                                 DateTime.Today.Year.ToString()
                    }
                };
                // insert Condition to check VCCX Controls
                if (fs.UnitOptions.Has_VCCXControls || fs.UnitOptions.Has_StratusController)
                {
                    // The VCCX path casts every part to ControlsBoard, so a part of any other type
                    // throws and is reported as an exception.
                    model.ControllerDetails = InitiateVCCXControlDetail(controlInfo);                    
                }
                else
                {                   
                     model.ControllerDetails = GetControllerComponent(controlInfo);                     
                }
                model.UnitTag = orderDetail.Tag;
                // The board-level sum, which includes every I/O point, is used only when
                // model.isVCCX is true. Otherwise only the top-level part prices are added up.
                model.ListPriceWithoutSPA = CalculateControllerCompTotalListPrice(controlInfo, model.isVCCX);
                model.Fstring = fString;
            }
            catch (Exception ex)
            {
                model.DisplayException = true;
                model.Exception = "VCCX Control Exception: \n" + ex.Message.ToString() + "\n\n Stack Trace: " + ex.StackTrace.ToString();
                _logger?.LogError(ex, "[GetControlVCCXModel]");
            }
            return model;
        }


       
        /// <summary>
        /// Example with isVCCX true: a board at 100, two analog inputs at 10 each and one binary
        /// output at 5 gives 125. When isVCCX is false or null, only the board's 100 is counted.
        /// </summary>
        private decimal CalculateControllerCompTotalListPrice(Controls controlInfo,bool? isVCCX)
        {
            decimal totalListPrice = 0;
            if (isVCCX == true) { 
                controlInfo.Parts.ForEach(p =>
                {
                    // If any part is not a ControlsBoard, this cast throws and no total is
                    // returned.
                    ControlsBoard part = (ControlsBoard)p;
                    totalListPrice += p.Price;
                    part.AnalogInputs.ForEach(a =>
                    {
                        totalListPrice += a.Price;
                    });

                    part.AnalogOutputs.ForEach(a =>
                    {
                        totalListPrice += a.Price;
                    });

                    part.BinaryInputs.ForEach(b =>
                    {
                        totalListPrice += b.Price;
                    });
                    part.BinaryOutputs.ForEach(b =>
                    {
                        totalListPrice += b.Price;
                    });

                    part.DigitalInputs.ForEach(d =>
                    {
                        totalListPrice += d.Price;
                    });
                });
            } else
            {

                controlInfo.Parts.ForEach(p => {
                 totalListPrice += p.Price;
                  });
            }

            return totalListPrice;
        }

        /// <summary>
        /// Makes one row per part, copying its channel and BACnet point. Nested I/O points are not
        /// read here.
        /// </summary>
        private List<ControllerComponentDetails> GetControllerComponent(Controls controlInfo)
        {
            List<ControllerComponentDetails> controllerComponentDetails = new List<ControllerComponentDetails>();

            controlInfo.Parts.ForEach(p=>{
                    controllerComponentDetails.Add(new ControllerComponentDetails()
                { 
                    AssignedChannel = p.AssignedChannel,
                    BACnetPoint = p.BacnetPoint,
                    PartNo=p.PartNumber,
                    IncludedPart=p.PartDescription,
                    ListPrice=p.Price
                });
            });
            
                return controllerComponentDetails;
        }

        /// <summary>
        /// Flattens each board into rows in a fixed order: the board row first, with no channel or
        /// BACnet point, then analog inputs, analog outputs, binary inputs, binary outputs and
        /// digital inputs. The report shows the rows in exactly this order.
        /// </summary>
        private List<ControllerComponentDetails> InitiateVCCXControlDetail(Controls controlInfo)
        {
            List<ControllerComponentDetails> controllerComponentDetails = new List<ControllerComponentDetails>();
            
            decimal totalPrice = 0;
            controlInfo.Parts.ForEach(p =>
            {
                ControlsBoard part = (ControlsBoard)p;
                controllerComponentDetails.Add(new ControllerComponentDetails()
                {
                    PartNo = p.PartNumber,
                    IncludedPart = p.PartDescription,
                    ListPrice = p.Price
                });
                totalPrice += p.Price;

                // The analog inputs are added as one batch and their prices are summed in a
                // separate pass. The other point types are added and summed in the same loop.
                controllerComponentDetails.AddRange(part.AnalogInputs.Select(i => new ControllerComponentDetails
                {
                    PartNo = i.PartNumber,
                    IncludedPart = i.PartDescription,
                    AssignedChannel = i.AssignedChannel,
                    BACnetPoint = i.BacnetPoint,
                    ListPrice = i.Price
                }).ToList());
                part.AnalogInputs.ForEach(a =>
                {
                    totalPrice += a.Price;
                });
                part.AnalogOutputs.ForEach(a =>
                {
                    totalPrice += a.Price;
                    controllerComponentDetails.Add(new ControllerComponentDetails()
                    {
                        PartNo = a.PartNumber,
                        IncludedPart = a.PartDescription,
                        AssignedChannel = a.AssignedChannel,
                        BACnetPoint = a.BacnetPoint,
                        ListPrice = a.Price
                    });
                });

                part.BinaryInputs.ForEach(b =>
                {
                    totalPrice += b.Price;
                    controllerComponentDetails.Add(new ControllerComponentDetails()
                    {
                        PartNo = b.PartNumber,
                        IncludedPart = b.PartDescription,
                        AssignedChannel = b.AssignedChannel,
                        BACnetPoint = b.BacnetPoint,
                        ListPrice = b.Price
                    });
                });
                part.BinaryOutputs.ForEach(b =>
                {
                    totalPrice += b.Price;
                    controllerComponentDetails.Add(new ControllerComponentDetails()
                    {
                        PartNo = b.PartNumber,
                        IncludedPart = b.PartDescription,
                        AssignedChannel = b.AssignedChannel,
                        BACnetPoint = b.BacnetPoint,
                        ListPrice = b.Price
                    });
                });

                part.DigitalInputs.ForEach(d =>
                {
                    totalPrice += d.Price;
                    controllerComponentDetails.Add(new ControllerComponentDetails()
                    {
                        PartNo = d.PartNumber,
                        IncludedPart = d.PartDescription,
                        AssignedChannel = d.AssignedChannel,
                        BACnetPoint = d.BacnetPoint,
                        ListPrice = d.Price
                    });
                });
            });

            return controllerComponentDetails;
        }

        /// <summary>
        /// The lookup here sits outside any try block, so a missing or recycled order detail throws
        /// to the caller instead of being recorded on the model.
        /// </summary>
        public FanAndPumpModel GetFanAndPumpModel(ReportRequest request)
        {
            var orderDetail = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()))
                                                      .OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString())
                                                      .ToList().FirstOrDefault();

            var supplyFanSP = orderDetail.SupplyFanSPData;
            var returnFanSP = orderDetail.ReturnFanSPData;
            var exhaustFanSP = orderDetail.ExhaustFanSPData;


            var model = new FanAndPumpModel {ContainException = false };
            // Each slot holds either a fan or a pump: a case-sensitive "Pump" in the data sets the
            // pump flag, and anything else sets the fan flag. The supply slot maps to the building
            // pump, the return slot to the recirculating pump and the exhaust slot to the hot
            // water pump. A blank slot leaves both of its flags at their defaults.
            if (!string.IsNullOrWhiteSpace(supplyFanSP))
            {
                model.ContainBuildingPump = supplyFanSP.Contains("Pump");
                model.ContainSupplyFan = !model.ContainBuildingPump;
            }
            if (!string.IsNullOrWhiteSpace(returnFanSP))
            {
                model.ContainRecirculatingPump = returnFanSP.Contains("Pump"); ;
                model.ContainReturnFan = !model.ContainRecirculatingPump;
            }
            if (!string.IsNullOrWhiteSpace(exhaustFanSP))
            {
                model.ContainHotWaterPump = exhaustFanSP.Contains("Pump");
                model.ContainExhaustFan = !model.ContainHotWaterPump;
            }
            model.OrderGuid = request.OrderGuid.ToString();
            model.OrderDetailGuid = request.OrderDetailGuid.ToString();

            // The model is marked as an exception only when all three slots are blank. If even one
            // slot has data, the report is built.
            if ( string.IsNullOrWhiteSpace(supplyFanSP) && string.IsNullOrWhiteSpace(returnFanSP) && string.IsNullOrWhiteSpace(exhaustFanSP))
            {
                model.ContainException = true;
                model.Exception = "Exception: fan or pump data not found!";
            }
            return model;
        }

        /// <summary>
        /// Builds a report name from serialized fan data. The checks run in order and the first
        /// match wins: "MW" in the fan name, then the listed name fragments, then "FC1010" or
        /// "RM12X9X2", then "HB" in the description, and otherwise the diameter as a plenum name.
        /// </summary>
        public string GetFanReportName(string bareFanData)
        {
            var fanReportName = "";
            try
            {
                // Null or malformed JSON, or any missing nested object, throws here or in the next
                // few lines. Every such case falls through to the generic name in the catch.
                SpFanData fanData = JsonConvert.DeserializeObject<SpFanData>(bareFanData);
                var fanName = fanData.FanChartData.FanName;
                if (fanName.Contains("MW"))
                {
                    fanReportName = fanName + " Axial Fan";
                }
                else if (new[] { "310AJ", "310AX", "355AV", "355AY", "450AQ", "450AZ", "250AY" }.Any(fanName.Contains))
                {
                    // FanDia is printed with an inch mark, so a diameter of 18 gives 18" EBM
                    // Plenum.
                    fanReportName = fanData.FanOutputData.FanDia.ToString() + "\" EBM Plenum";
                }
                else if (new[] { "FC1010", "RM12X9X2" }.Any(fanName.Contains))
                {
                    fanReportName = fanName + " FC Fan";
                }
                else if (fanData.FanChartData.FanDescription.Contains("HB"))
                {
                    fanReportName = 34.ToString() + "DEE Plenum"; // hard-coded temporarily
                }
                else
                {
                    fanReportName = fanData.FanOutputData.FanDia.ToString() + "\" STAR Plenum";
                }
            }
            catch (Exception)
            {
                // Any exception gives this generic name, so the caller never receives an empty
                // result caused by a failure.
                fanReportName = "Fan Rating";
            }

            return fanReportName;
        }
    }
}
