/*
 * Turns order data into report models. GetOrderHeader maps one order header row into an
 * OrderHeaderORGRBB, taking its four net items from GetNetItems, and then derives the tax,
 * construction and multiplier fields. MakeFeatureStringModel splits a feature string into
 * per-character level entries, and GetVCCXSpaModel finds the requested control SPA for one order
 * line. The repository properties create their repositories on first use and keep them in
 * _orderRepo and _ecatRepo; GetVCCXSpaModel and GetWarrantyPrice reach the Ecat repository through
 * EcatRepo. GetVCCXSpaModel also reads the shared _orderHeaderDomain, so that field must hold the
 * order's domain object before the call.
 */
using QUANOTO.DataAccess.Models.Controls;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.UnitControls;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime;
using System.Security.Principal;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Maps one OrderHeader row to the report header; orderDetails holds the order's lines and
        /// only feeds the multiplier step at the end.
        /// </summary>
        private OrderHeaderORGRBB GetOrderHeader(DataRow ohRow, List<OrderDetailORGRBB> orderDetails = null)
        {
            var oh = new OrderHeaderORGRBB()
            {
                OrdId = ohRow["Id"].To("0"),
                QuanotoContact = ohRow["QUANOTOContact"].ToString(),
                OrderedDate = ohRow["ActivityDate"].To(DateTime.Now),
                Commission = ohRow["RepCommission"].To<decimal>(),
                CustomerInfo = new Customer()
                {
                    CustomerNo = ohRow["CustomerID"].ToString(),
                    CustomerPoNo = ohRow["CustomerPO"].ToString(),
                    Tel = ohRow["CustomerTel"].ToString(),
                    CustomerName = ohRow["CustomerName"].ToString(),
                    Name = ohRow["CustomerContact"].ToString(),
                    Address1 = ohRow["CustomerAddress1"].ToString(),
                    Address2 = ohRow["CustomerAddress2"].ToString(),
                    City = ohRow["CustomerCity"].ToString(),
                    Country = ohRow["CustomerCountry"].ToString(),
                    State = ohRow["CustomerState"].ToString(),
                    Zip = ohRow["CustomerZip"].ToString()
                },
                ShippingInfo = new ShippingInfo()
                {
                    Freight = ohRow["TulsaFreightCharges"].To(0m),
                    ReqShipDate = DateTimeOffset.FromUnixTimeSeconds((long)ohRow["ReqShipDate"]).DateTime,
                    Via = ohRow["ShipVia"].ToString(),
                    ShipZone = ohRow["ShipZone"].ToString(),
                    Name = ohRow["ShipName"].ToString(),
                    Address1 = ohRow["ShipAddress1"].ToString(),
                    Address2 = ohRow["ShipAddress2"].ToString(),
                    City = ohRow["ShipCity"].ToString(),
                    Country = ohRow["ShipCountry"].ToString(),
                    State = ohRow["ShipState"].ToString(),
                    Zip = ohRow["ShipZip"].ToString(),
                    ShippingCharge = ohRow["ShippingCharge"].To(0m),
                    ShipMethodAllowed = ohRow["Allowed"].To<int>(),
                    ShipMethodThirdParty = ohRow["ThirdParty"].To<int>(),
                    ShipMethodPPDAdd = ohRow["PPDAdd"].To<int>()
                },
                JobName = ohRow["JobName"].ToString(),
                JobDescription = ohRow["JobDescription"].ToString(),
                SpecialNotes = ohRow["SpecialNotes"].ToString(),
                JobNo = ohRow["JobNumber"].ToString(),
                MarketingCode = ohRow["MarketingCode"].ToString(),
                NotifyName = ohRow["NotifyName"].ToString(),
                NotifyPhone = ohRow["NotifyPhone"].ToString(),
                NotifyHour = ohRow["NotifyHours"].To(0),
                OrderedBy = ohRow["OrderedBy"].ToString(),
                SpecifyingEngineer = new Address()
                {
                    Name = ohRow["EngName"].ToString(),
                    Address1 = ohRow["EngAddress1"].ToString(),
                    Address2 = ohRow["EngAddress2"].ToString(),
                    City = ohRow["EngCity"].ToString(),
                    Country = ohRow["EngCountry"].ToString(),
                    State = ohRow["EngState"].ToString(),
                    Zip = ohRow["EngZip"].ToString()
                },
                RepContact = ohRow["RepContact"].ToString(),
                TotalNetPrice = ohRow["RepTotalOrderPrice"].To<decimal>(),
                TotalListPrice = ohRow["TotalListPrice"].To<decimal>(),
                SaleTaxValue = ohRow["SalesTax"].To<int>(),
                TaxId = ohRow["TaxID"].ToString(),
                ShopOrderNo = ohRow["ShopOrderNo"].ToString(),
                SiteAltitude = ohRow["SiteAltitude"].ToString() + "'",
                NetItems = GetNetItems(ohRow),
                IsReleaseToProduction = ohRow["RTP"].To(false),
                OrigSerial = !String.IsNullOrEmpty(ohRow["OrigSerial"].ToString()) ? ohRow["OrigSerial"].ToString() : "",
                Markup = ohRow["Markup"].To<double>(),
                RepTotalOrderPrice = ohRow["RepTotalOrderPrice"].To<double>(),
                RepCommission = ohRow["RepCommission"].To<double>(),
                DirectSell = ohRow["DirectSell"].To<int>(),
                PriceVersion = ohRow["PriceVer"].To<decimal>(),
                LastDateModified = ohRow["LastModifiedDate"].To<long>().UnixTimeStampToDateTime(),
                SurchargePct = ohRow["SurchargePct"].To<decimal>()
            };

            // An empty or null TaxID marks the order "Taxable", and any tax ID marks it
            // "Non-Taxable".
            if (string.IsNullOrEmpty(oh.TaxId))
            {
                oh.SaleTax = "Taxable";
            }
            else
            {
                oh.SaleTax = "Non-Taxable";
            }
            // Both flags are checked in turn, so when both read true, Renovation's "Replacement"
            // overwrites "New"; when neither is true, ConstructionType keeps its default.
            if (ohRow["NewConstruction"].To(true))
            {
                oh.ConstructionType = "New";
            }
            if (ohRow["Renovation"].To(true))
            {
                oh.ConstructionType = "Replacement";
            }
            // With no order details, the multiplier fields keep their defaults. DistinctBy counts
            // null as one value, so details that all have a null Multiplier take this branch and
            // use RepMult.
            if (orderDetails.Count() != 0)
            {
                if (orderDetails.DistinctBy(n => n.Multiplier).Count() == 1)
                {
                    oh.Multiplier = ohRow["RepMult"].To<decimal>();
                    oh.IsJobMultiplier = false;
                }
            }
            if (orderDetails.Count() != 0)
            {
                // Several distinct multipliers are averaged with null read as 0, e.g. 0.4, 0.5 and
                // null give (0.4 + 0.5 + 0) / 3 = 0.3.
                if (orderDetails.DistinctBy(n => n.Multiplier).Count() > 1)
                {
                    oh.Multiplier = orderDetails.Average(n => n.Multiplier ?? 0);
                    oh.IsJobMultiplier = false;
                }
            }
            return oh;
        }

        private IEnumerable<NetItem> GetNetItems(DataRow ohRow)
        {
            // Always returns exactly four items, one per NetItem1 to NetItem4 column pair, even
            // when a description is empty.
            return new NetItem[]
                        {
                            new NetItem ()
                            {
                                Description =  ohRow["NetItem1_Desc"].ToString(),
                                Price = ohRow["NetItem1_Price"].To<decimal>()
                            },
                            new NetItem ()
                            {
                                Description =  ohRow["NetItem2_Desc"].ToString(),
                                Price = ohRow["NetItem2_Price"].To<decimal>()
                            },
                            new NetItem ()
                            {
                                Description =  ohRow["NetItem3_Desc"].ToString(),
                                Price = ohRow["NetItem3_Price"].To<decimal>()
                            },
                            new NetItem ()
                            {
                                Description =  ohRow["NetItem4_Desc"].ToString(),
                                Price = ohRow["NetItem4_Price"].To<decimal>()
                            }
                        };

        }

        /// <summary>
        /// A given result is reused, so LevelUps and LevelDowns get new entries after any already
        /// there; KeyIndex and StartingIndex are overwritten with the arguments.
        /// </summary>
        private FeatureStringModel MakeFeatureStringModel(FeatureStringModel result, FeatureString fs, int keyIndex, int startingIndex)
        {
            if (result == null)
            {
                result = new FeatureStringModel();
            }

            // FeatureStringCategories holds one single-character string per character of the full
            // feature string, and the level lists built below line up with it by index.
            result.FeatureStringCategories = fs.FullFeatureString.ToCharArray().Select(c => c.ToString()).ToList();
            var fsKeyStructures = fs.GetFeatureNameList();
            result.KeyIndex = keyIndex;
            result.StartingIndex = startingIndex;
            result.FeatureStringCategories.Select((c, i) => new { c, i })
                .ToList()
                .ForEach(ci =>
                {
                    // Only characters from StartingIndex onward that are not a - or : separator
                    // use up a feature name. Every other character gets an empty entry in both
                    // lists, which keeps the indexes aligned.
                    if (ci.i >= result.StartingIndex && !ci.c.IsEquals("-", ":"))
                    {
                        // KeyIndex moves on once per feature character, so each one reads the name
                        // at keyIndex plus the number of feature characters before it.
                        var key = fsKeyStructures[result.KeyIndex];
                        // Every capital F is removed, and the letters left form alpha, which
                        // splits the key in two. For example, "F12B" becomes "12B", splits into
                        // "12" and "", and the blank part is filled with "B", giving LevelUp "12"
                        // and LevelDown "B"; "FA3" gives LevelUp "A" and LevelDown "3".
                        key = key.Replace("F", string.Empty);
                        var alpha = string.Join("", key.Where(char.IsLetter));
                        var values = key.Split(alpha);
                        if (values.Count() > 1)
                        {
                            if (string.IsNullOrWhiteSpace(values[0]))
                            {
                                values[0] = alpha;
                            }
                            else
                            {
                                values[1] = alpha;
                            }
                        }

                        // When there is a single piece, the whole key goes to LevelDowns and
                        // LevelUps gets an empty string.
                        result.LevelUps.Add(values.Count() > 1 ? values[0] : string.Empty);
                        result.LevelDowns.Add(values.Count() > 1 ? values[1] : values[0]);
                        result.KeyIndex++;
                    }
                    else
                    {
                        result.LevelUps.Add("");
                        result.LevelDowns.Add("");
                    }
                });


            return result;
        }

        /// <summary>
        /// Fills the model for the one control SPA whose number equals
        /// request.VccxSpaControlNumber. The match is stored in SpaItem, and SpaItems stays empty.
        /// </summary>
        public VCCXSpaModel GetVCCXSpaModel(ReportRequest request)
        {
            var result = new VCCXSpaModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                SpaItems = new List<ElectronicSpaItem>(),
            };

            // Any exception in this block is caught and dropped, so the caller gets the model with
            // whatever was set before the failure. For example, when no collected SPA has the
            // requested number, SpaItem stays unset.
            try
            {
                var od = GetOrderData(request);

                var odr = new List<OrderDetailORGRBB>();

                // The GUID is put into the SQL text; the row read here supplies the last modified date.
                var oh = GetRow($"Select * From [OrderHeader] Where [OrderGuid] = \'{request.OrderGuid}\' ");

                result.UnitTag = od.Field<string>("Tag");
                var fsString = od.Field<string>("ProductDesc");
                result.FeatureString = fsString;

                // The parsed feature string supplies the Gen and FsType used for the SPA lookup.
                var fs = FeatureString.CreateInstance(fsString);

                // The domain header comes from the shared _orderHeaderDomain field, not from the
                // row just read.
                var orderHeader = _orderHeaderDomain;

                result.LastModifiedDate = oh["LastModifiedDate"].To<long>().UnixTimeStampToDateTime();

                var vccxs = EcatRepo.GetVccxSpas(fs.Gen, fs.FsType.ToString());
                var matchedVccxs = new List<VccxSpas>();
                // Takes the first job scenario whose Id equals the header's Id, then its first
                // order detail; indexing with [0] throws when either list is empty.
                var jsRecs = orderHeader.JobScenarios.Where(js => js.Id == orderHeader.Id).ToList()[0];
                var orderDetail = jsRecs.OrderDetails[0];
                var performanceValueDomain =
                    PerformanceValues.CreateInstance(od.Field<string>("PerformanceValues"));
                result.PerformanceVersion =
                    performanceValueDomain.GetValue(
                        ReportDictionaryGeneralInformation.EcatPriceBookDate);

                // For each special info record of type "Control", adds the first SPA whose number
                // equals the record's SBA. Records with no match are skipped, and a repeated SBA
                // adds the same SPA again.
                foreach (var si in orderDetail.SpecialInfoRecs
                    .Where(s => s.SpaType == "Control").ToList())
                {
                    var sp = vccxs.FirstOrDefault(sp => sp.SPA == si.SBA);

                    if (sp != null)
                    {
                        matchedVccxs.Add(sp);
                    }
                }

                var resultList = new List<VCCXSpaModel>();

                var vccx = matchedVccxs.FirstOrDefault(sp => sp.SPA == request.VccxSpaControlNumber);
                var electronicSpa = new ElectronicSpaItem()
                {
                    Description = vccx.Desc_Detailed,
                    SpaNumber = vccx.SPA,
                    TypeOfSpecial = vccx.Desc_Brief,
                    IncludedParts = vccx.Desc_Parts,
                };

                result.SpaItem = electronicSpa;
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        #region Startup
        /// <summary>
        /// Creates the order repository on first use, but calls Open on every read of the property.
        /// </summary>
        protected IOrderRepository OrderRepo
        {
            get
            {
                if (_orderRepo == null)
                {
                    _orderRepo = DataRepositoryFactory.GetOrderRepository(dataContextOrders);
                }

                _orderRepo.Open();
                return _orderRepo;
            }
        }

        /// <summary>
        /// Creates and opens the repository once. The EcatRepo.Open() call re-enters this getter
        /// after _ecatRepo is set, so it opens the new instance; a repository given through the
        /// setter is returned without Open being called here.
        /// </summary>
        public IAAONEcatRepository EcatRepo
        {
            get
            {
                if (_ecatRepo == null)
                {
                    _ecatRepo = GetEcatRepository();
                    EcatRepo.Open();
                }

                return _ecatRepo;
            }
            set => _ecatRepo = value;
        }

        /// <summary>
        /// Returns a new, unopened repository on every call; only EcatRepo caches one.
        /// </summary>
        public IAAONEcatRepository GetEcatRepository()
        {
            return DataRepositoryFactory.GetQUANOTOEcatRepository(dataContextEcat, _serviceProvider);
        }

        /// <summary>
        /// Takes the warranty markup out of a subtotal that already includes it, as p × S / (1 +
        /// p). With p = 0.05 and S = 1050, that gives 52.5 / 1.05 = 50.
        /// </summary>
        public decimal GetWarrantyPrice(FeatureString fs, decimal subTotalListPrice)
        {
            FsCatOptInput warrantyFsOptInput = EcatRepo.GetWarrantyFsOptionInput(fs.FsType.ToString(), fs.Gen);
            decimal warrantyMarkupAmount = 0;
            // A category code of "0" returns 0 without a markup lookup, and an empty or null code
            // also ends with 0.
            if(warrantyFsOptInput.CategoryCode == "0")
            {
                return 0;
            }
            
            if (!string.IsNullOrEmpty(warrantyFsOptInput.CategoryCode))
            {
                // The feature string's value for that category is written into the input before
                // the lookup, so the repository gets the unit's chosen option.
                warrantyFsOptInput.OptionValue = fs.FeatureByName(warrantyFsOptInput.CategoryCode);
                var warrantyMarkupPercent = (decimal)EcatRepo.GetWarrantyMarkupPercent(warrantyFsOptInput);
                warrantyMarkupAmount = warrantyMarkupPercent * subTotalListPrice / (1 + warrantyMarkupPercent);
            }

            return warrantyMarkupAmount;
        }
        #endregion Startup

    }
}
