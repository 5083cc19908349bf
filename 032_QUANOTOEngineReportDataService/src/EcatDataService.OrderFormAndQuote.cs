/*
 * Builds two report models, an order form and a customer quote, from the order header held in
 * _orderHeaderDomain, so that field must already be set before either method is called. Each
 * method finds the job scenario holding the requested order detail GUID and keeps its non-recycled
 * details. From those details it totals list and net prices, then adds the four outside net items
 * and shipping. For direct-sell orders the commission comes from the first non-zero of mark-up,
 * fixed commission and rep total order price. Failures inside the main try are logged, and the
 * partly filled model is still returned.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;

namespace QUANOTO.Engine.Report.DataService;

public partial class EcatDataService : IEcatDataService
{
    /// <summary>
    /// Fills the given model, or a new one when none is passed. A caller can therefore pre-populate
    /// fields that later steps may leave untouched, such as ConstructionType when neither
    /// construction flag is set.
    /// </summary>
    public OrderFormModel GetOrderFormModel(ReportRequest request, OrderFormModel result = null)
    {
        if (result == null) result = new OrderFormModel();
        try
        {
            result.OrderHeaderDomain = _orderHeaderDomain;
            result.LastModifiedBy = _lastModifiedByOrder;
            result.LastModifiedDate =
                result.OrderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();
            // If no scenario contains the GUID, jobScenario is null and the next line throws. The
            // catch logs it, and the rest of the model stays unset.
            var jobScenario = result.OrderHeaderDomain.JobScenarios.FirstOrDefault(js =>
                js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));
            // Only details with IsRecycled equal to 0 feed the unit infos, totals and multiplier
            // below.
            result.OrderDetailsDomain = jobScenario.OrderDetails.Where(od => od.IsRecycled == 0).ToList();
            result.AdditionalUnitInfos = GetAdditionalUnitInfos(result.OrderDetailsDomain);
            

            // Rep1, Rep2 and Rep3 take their name, commission and number from the first
            // RepOrderInfo whose type id is 2, 3 or 4 respectively. With no match, each field gets
            // its default value.
            result.Rep1 = new Rep
            {
                Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2)
                    .Select(r => r.ContactName).FirstOrDefault(),
                Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2)
                    .Select(r => r.RepComPer).FirstOrDefault(),
                Number = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2)
                    .Select(r => r.RepNumber).FirstOrDefault()
            };
            result.Rep2 = new Rep
            {
                Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3)
                    .Select(r => r.ContactName).FirstOrDefault(),
                Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3)
                    .Select(r => r.RepComPer).FirstOrDefault(),
                Number = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3)
                    .Select(r => r.RepNumber).FirstOrDefault()
            };
            result.Rep3 = new Rep
            {
                Name = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4)
                    .Select(r => r.ContactName).FirstOrDefault(),
                Commission = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4)
                    .Select(r => r.RepComPer).FirstOrDefault(),
                Number = result.OrderHeaderDomain.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4)
                    .Select(r => r.RepNumber).FirstOrDefault()
            };

            result.Action = result.OrderHeaderDomain.RTP == 1 ? "Release To Production" : string.Empty;
            result.Notify = result.OrderHeaderDomain.NotifyName + " " +
                            result.OrderHeaderDomain.NotifyHours +
                            " Hours Before Delivery @ Phone No:" + result.OrderHeaderDomain.NotifyPhone;
            // Both flags are checked in turn, so when both are 1, Renovation wins with
            // "Replacement". With neither set, ConstructionType keeps whatever value the model
            // already had.
            if (result.OrderHeaderDomain.NewConstruction == 1)
                result.ConstructionType = "New";
            if (result.OrderHeaderDomain.Renovation == 1)
                result.ConstructionType = "Replacement";
            // A null or empty TaxID marks the order taxable; any tax id makes it non-taxable.
            if (string.IsNullOrEmpty(result.OrderHeaderDomain.TaxID))
                result.SalesTax = "Taxable";
            else
                result.SalesTax = "Non-Taxable";

            result.TotalListPrice = 0;
            var totalNetRepPrice = 0.0M;
            // Per-line totals: for ListPrice 100, OrdQty 2 and Multiplier 0.5, the list total
            // grows by 200 and the net rep total by 100.
            result.OrderDetailsDomain.ForEach(o =>
            {
                result.TotalListPrice += o.ListPrice * o.OrdQty;
                totalNetRepPrice += o.ListPrice * o.OrdQty * (decimal)o.Multiplier;
            });

            // When every detail shares one multiplier, the header's RepMult is shown instead of
            // that shared value. With several values, the plain mean over lines is used,
            // unweighted by quantity or price, so 0.5, 0.5 and 0.8 give 0.6. With no details,
            // neither branch runs and Multiplier is left unchanged.
            if (result.OrderDetailsDomain.Count() != 0 &&
                result.OrderDetailsDomain.DistinctBy(n => n.Multiplier).Count() == 1)
            {
                result.Multiplier = result.OrderHeaderDomain.RepMult;
                result.IsJobMultiplier = true;
            }
            else if (result.OrderDetailsDomain.Count() != 0 &&
                     result.OrderDetailsDomain.DistinctBy(n => n.Multiplier).Count() > 1)
            {
                result.Multiplier = result.OrderDetailsDomain.Average(n => n.Multiplier);
                result.IsJobMultiplier = false;
            }

            var netItems = new[]
            {
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem1_Desc,
                    Price = result.OrderHeaderDomain.NetItem1_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem2_Desc,
                    Price = result.OrderHeaderDomain.NetItem2_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem3_Desc,
                    Price = result.OrderHeaderDomain.NetItem3_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem4_Desc,
                    Price = result.OrderHeaderDomain.NetItem4_Price
                }
            };

            // OutsideNetItems sums the four header net item prices. Together with the net rep
            // total and shipping, it forms the starting TotalBilling.
            result.OutsideNetItems = netItems.Sum(i => i.Price);
            result.TotalBilling = totalNetRepPrice + result.OutsideNetItems +
                                  result.OrderHeaderDomain.ShippingCharge.ToDecimal();

            result.TotalNetPrice = totalNetRepPrice;
            // For direct-sell orders, the first non-zero of MarkUp, RepCommission and
            // RepTotalOrderPrice decides the commission. Other orders keep the header commission
            // and leave CommissionPercentage unset.
            if (result.OrderHeaderDomain.DirectSell == 1)
            {
                if (result.OrderHeaderDomain.MarkUp != 0.0M)
                {
                    // Mark-up is a percentage of the net total and is written back onto the
                    // header. Net 1000 with MarkUp 15 gives RepCommission 150,
                    // CommissionPercentage "15%", and 150 added to billing.
                    result.OrderHeaderDomain.RepCommission =
                        result.TotalNetPrice * (result.OrderHeaderDomain.MarkUp / 100).ToDecimal();
                    result.CommissionPercentage = $"{result.OrderHeaderDomain.MarkUp}%";
                    result.TotalBilling += result.OrderHeaderDomain.RepCommission;
                }
                else if (result.OrderHeaderDomain.RepCommission != 0.0M)
                {
                    result.OrderHeaderDomain.RepCommission = result.OrderHeaderDomain.RepCommission.ToDecimal();
                    result.CommissionPercentage = "";
                    result.TotalBilling += result.OrderHeaderDomain.RepCommission;
                }
                else if (result.OrderHeaderDomain.RepTotalOrderPrice != 0.0M)
                {
                    result.CommissionPercentage = "";
                    // Here the rep total replaces billing outright, and the commission is whatever
                    // remains after net price, freight charges and outside items: 1500 - 1000 - 50
                    // - 100 = 350. Shipping is not subtracted in this branch.
                    result.TotalBilling = result.OrderHeaderDomain.RepTotalOrderPrice.ToDecimal();
                    result.OrderHeaderDomain.RepCommission = result.TotalBilling - result.TotalNetPrice -
                                                             result.OrderHeaderDomain.TulsaFreightCharges.ToDecimal() -
                                                             result.OutsideNetItems;
                }
            }

            result.ShippingCharge = result.OrderHeaderDomain.ShippingCharge.ToDecimal();
        }
        catch (Exception e)
        {
            // The logger may be null, in which case the failure is not recorded and the partly
            // built model is returned.
            _logger?.LogError(e, "[GetOrderFormModel]");
        }

        // Shipping method is chosen after the try, in priority PPDAdd, ThirdParty, Allowed. It
        // reads OrderHeaderDomain, so it relies on the header assignment at the top of the try
        // having run. With no flag set, the existing value stays.
        if (result.OrderHeaderDomain.PPDAdd == 1)
            result.ShippingMethod = "PPD - Add Actual";
        else if (result.OrderHeaderDomain.ThirdParty == 1)
            result.ShippingMethod = "Third Party";
        else if (result.OrderHeaderDomain.Allowed == 1)
            result.ShippingMethod = "Allowed";

        return result;
    }

    /// <summary>
    /// Fills the given or a new customer quote model, using the same header and scenario lookup as
    /// the order form. Unlike the order form, it computes commission in local variables and never
    /// writes it back to the header.
    /// </summary>
    public CustomerQuoteModel GetCustomerQuoteModel(ReportRequest request, CustomerQuoteModel result = null)
    {
        if (result == null) result = new CustomerQuoteModel();
        try
        {
            result.OrderHeaderDomain = _orderHeaderDomain;
            var jobScenario = result.OrderHeaderDomain.JobScenarios.FirstOrDefault(js =>
                js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString()));
            result.OrderDetailsDomain = jobScenario.OrderDetails.Where(od => od.IsRecycled == 0).ToList();
            
            // Uses _lastModifiedByRest rather than the _lastModifiedByOrder value taken by the
            // order form.
            result.LastModifiedBy = _lastModifiedByRest;
            result.LastModifiedDate =
                result.OrderHeaderDomain.LastModifiedDate.To<long>().UnixTimeStampToDateTime();
            result.AdditionalUnitInfos = GetAdditionalUnitInfos(result.OrderDetailsDomain);
            // Performance version is read from the first unit performance entry of the first kept
            // detail. With no details or no entries this throws, and the catch leaves Note,
            // NetItems and Total unset.
            var vals = PerformanceValues.CreateInstance(result.OrderDetailsDomain.FirstOrDefault().UnitPerformanceValues.FirstOrDefault().PerformanceValues);
            result.PerformanceVersion = vals.GetValue(ReportDictionaryGeneralInformation.PerformanceCalculatorVersion);
            result.Note = result.OrderHeaderDomain.SpecialNotes;
        
            // The four outside net items are kept on the model as entries, and their prices are
            // summed again below as altItems.
            result.NetItems = new[]
            {
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem1_Desc,
                    Price = result.OrderHeaderDomain.NetItem1_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem2_Desc,
                    Price = result.OrderHeaderDomain.NetItem2_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem3_Desc,
                    Price = result.OrderHeaderDomain.NetItem3_Price
                },
                new NetItem
                {
                    Description = result.OrderHeaderDomain.NetItem4_Desc,
                    Price = result.OrderHeaderDomain.NetItem4_Price
                }
            };
        
            decimal freight=0.0m, comissionCalc=0.0m,  altItems=0.0m;
            decimal totalListPrice = 0.0m, totalNetRepPrice = 0.0m;
        
            // Same per-line totals as the order form; the net rep total feeds the commission and
            // the quote total.
            result.OrderDetailsDomain.ForEach(o =>
            {
                totalListPrice += o.ListPrice * o.OrdQty;
                totalNetRepPrice += o.ListPrice * o.OrdQty * (decimal)o.Multiplier;
            });
        
           
        
            altItems = result.OrderHeaderDomain.NetItem1_Price.ToDecimal() +
                             result.OrderHeaderDomain.NetItem2_Price.ToDecimal() +
                             result.OrderHeaderDomain.NetItem3_Price.ToDecimal() +
                             result.OrderHeaderDomain.NetItem4_Price.ToDecimal();
        
            // Same precedence as the order form: MarkUp first, then fixed RepCommission, then
            // RepTotalOrderPrice. For orders that are not direct-sell, the commission stays 0.
            if (result.OrderHeaderDomain.DirectSell == 1)
            {
                if (result.OrderHeaderDomain.MarkUp != 0.0M)
                {
                    // Net 1000 with MarkUp 15 gives a commission of 150.
                    comissionCalc = totalNetRepPrice * ( result.OrderHeaderDomain.MarkUp / 100);
                }
                else if (result.OrderHeaderDomain.RepCommission != 0.0M)
                {
                    comissionCalc = result.OrderHeaderDomain.RepCommission.ToDecimal();
                }
                else if (result.OrderHeaderDomain.RepTotalOrderPrice != 0.0M)
                {
                    // freight is still 0 here, so the commission is the rep total less net equipment,
                    // shipping and outside items; this differs from the order form, which subtracts freight
                    // charges instead of shipping.
                    comissionCalc = result.OrderHeaderDomain.RepTotalOrderPrice.ToDecimal() - totalNetRepPrice -
                                                             freight -
                                                             result.OrderHeaderDomain.ShippingCharge.ToDecimal() - altItems;
                }
            }
        
            // In the rep-total branch the subtractions cancel, so Total equals RepTotalOrderPrice.
            // With rep total 1500, net 1000, shipping 40 and items 100, the commission is 360 and
            // Total is 1500.
            result.Total = totalNetRepPrice + comissionCalc + result.OrderHeaderDomain.ShippingCharge.ToDecimal() + altItems;
                
        }
        catch (Exception e)
        {
            // After a logged failure, the model is still returned with whatever fields were set
            // before the exception.
            _logger?.LogError(e, "[GetCustomerQuoteModel]");
        }

        return result;
    }
}
