/*
 * Works out list, rep and customer prices for order details. AddTotalPricing builds the subtotal,
 * surcharge, total and warranty figures from the detail's list price, surcharge and quantity,
 * using a markup read from the repository. UpdateFeaturePricing then writes fan, controls and
 * warranty amounts into the matching feature options. After that it recomputes rep and customer
 * prices for every option. Each price goes through CalculatePrices, which applies the detail's or
 * the parent's multiplier and then the parent's markup.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.DataAccess.Repository.Models.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.DataAccess.Models.Domain;
using System.Collections.Specialized;
using System.Runtime;

namespace QUANOTO.Ecat.Reporting
{
    internal class PricingService(ReportingServiceRepos repos)
    {
        private readonly ReportingServiceRepos Repos = repos;

        /// <summary>
        /// When Gen occurs within the fixed list string, the code is Gen's first character, a dash
        /// and the unit box size. Otherwise it is the feature string's SIZE value.
        /// </summary>
        internal static string GetCodeForPrice(FeatureString fs) { return "H3;V3".Contains(fs.Gen) ? $"{fs.Gen[0]}-{fs.UnitDetails.BoxSize}" : fs.FeatureByName("SIZE", false); }

        /// <summary>
        /// Calculates all pricing related to the <see cref="OrderDetailModel"/>, and adds this information to <see cref="OrderDetailModel.TotalPricing"/>.
        /// </summary>
        /// <param name="od"></param>
        internal void AddTotalPricing(OrderDetailModel od)
        {
            decimal multipliedSurCharge = od.SurchargePrice;
            PricingDetails surcharge = ExOrderDetailModel.CalculatePrices(od, multipliedSurCharge);

            // The subtotal leaves out the surcharge and is not scaled by quantity. Only the total
            // multiplies by Quantity.
            decimal multipliedListPrice = od.ListPrice - od.SurchargePrice;
            PricingDetails subtotal = ExOrderDetailModel.CalculatePrices(od, multipliedListPrice);

            decimal multipliedTotalPrice = od.ListPrice * od.Quantity;
            PricingDetails total = ExOrderDetailModel.CalculatePrices(od, multipliedTotalPrice);

            decimal warrantyMarkupPercent = GetWarrantyMarkupPercent(od.FeatureString);
            // Takes the markup share out of a price that already includes it. For example, list
            // 1150 with surcharge 50 gives 1100, and a markup of 0.1 gives 0.1*1100/1.1 = 100.
            decimal warranty2Yr = warrantyMarkupPercent * multipliedListPrice / (1 + warrantyMarkupPercent);
            PricingDetails extraCharge = ExOrderDetailModel.CalculatePrices(od, warranty2Yr);

            od.TotalPricing = new()
            {
                Quantity = od.Quantity,
                SubtotalList = subtotal.ListPrice,
                SubtotalRep = subtotal.RepPrice,
                SubtotalCustomer = subtotal.CustomerPrice,
                SurchargeList = surcharge.ListPrice,
                SurchargeRep = surcharge.RepPrice,
                SurchargeCustomer = surcharge.CustomerPrice,
                TotalList = total.ListPrice,
                TotalRep = total.RepPrice,
                TotalCustomer = total.CustomerPrice,
                WarrantyList = extraCharge.ListPrice,
                WarrantyRep = extraCharge.RepPrice,
                WarrantyCustomer = extraCharge.CustomerPrice
            };
        }

        /// <summary>
        /// This method reads od.TotalPricing.WarrantyList, which AddTotalPricing fills, so
        /// AddTotalPricing must run first. Every code returned by the ReportingService lookups must
        /// be a key in FeatureOptions, because the indexer is used directly.
        /// </summary>
        internal static void UpdateFeaturePricing(OrderDetailModel od)
        {
            FeatureString fs = od.FeatureString;
            OrderedDictionary<string, UnitFeatureOptionDetail> features = od.UnitDetails.FeatureOptions;

            //Fan
            if (od.HasSupplyAirFan) UpdateOneFanPrices(od.SupplyFan);
            if (od.HasReturnAirFan) UpdateOneFanPrices(od.ReturnFan);
            if (od.HasExhaustAirFan) UpdateOneFanPrices(od.ExhaustFan);

            // Updates the list prices of the blower and motor feature options of one fan.
            void UpdateOneFanPrices(UnitFanDetail fan)
            {
                if (ReportingService.GetFanFeatureCodes(fs, fan.Type, out (string BlowerCode, string MotorCode) fanCodes))
                {
                    (string BlowerCode, string MotorCode) = fanCodes;

                    // When blower and motor share one code, that single option carries both prices
                    // added together.
                    if (BlowerCode == MotorCode) features[BlowerCode].ListPrice = fan.Price + fan.MotorPrice;
                    else
                    {
                        features[BlowerCode].ListPrice = fan.Price;
                        features[MotorCode].ListPrice = fan.MotorPrice;
                    }
                }
            }

            //Controller

            if (ReportingService.GetControlsCode(fs, out string controlsCode)) features[controlsCode].ListPrice = od.UnitDetails.Controls.BasePrice;

            //Warranty

            if (od.TotalPricing.WarrantyList != 0 && ReportingService.GetWarrantyCode(fs, out string warrantyCode)) features[warrantyCode].ListPrice = od.TotalPricing.WarrantyList;

            //Everything else
            foreach (UnitFeatureOptionDetail feature in od.UnitDetails.BaseOptions.Values)
                feature.SetPrices(od, feature.ListPrice);

            // Runs last, so the list prices written above feed into the rep and customer prices.
            // Options not touched above keep their current list price.
            foreach (UnitFeatureOptionDetail feature in od.UnitDetails.FeatureOptions.Values)
                feature.SetPrices(od, feature.ListPrice);
        }

        /// <summary>
        /// Returns 0 when the repository gives no usable category. A zero warranty then makes
        /// UpdateFeaturePricing leave the warranty option alone.
        /// </summary>
        internal decimal GetWarrantyMarkupPercent(FeatureString fs)
        {
            FsCatOptInput input = Repos.QuanotoEcat.GetWarrantyFsOptionInput(fs.FsType.ToString(), fs.Gen);

            decimal charge = default;

            if (!string.IsNullOrWhiteSpace(input.CategoryCode) && input.CategoryCode != "0")
            {
                // Fills in the feature string's value for the category before asking for the
                // markup.
                input.OptionValue = fs.FeatureByName(input.CategoryCode, false);

                charge = new(Repos.QuanotoEcat.GetWarrantyMarkupPercent(input));
            }
            return charge;
        }
    }

    internal static class ExFeatureOptionDetail
    {
        internal static void SetPrices(this UnitFeatureOptionDetail detail, OrderDetailModel od, decimal list)
        {
            PricingDetails p = ExOrderDetailModel.CalculatePrices(od, list);
            detail.ListPrice = p.ListPrice;
            detail.RepPrice = p.RepPrice;
            detail.CustomerPrice = p.CustomerPrice;
        }
    }

    internal static class ExOrderDetailModel
    {
        internal static PricingDetails CalculatePrices(this OrderDetailModel od, decimal list)
        {
            decimal mult;
            // A detail multiplier of exactly 1 counts as unset, so the parent's multiplier is
            // used.
            if (od.Multiplier_fraction == 1) mult = od.Parent.Multiplier_fraction;
            else mult = od.Multiplier_fraction;

            decimal rep = list * mult;
            // For example, list 1000, a detail multiplier of 1, a parent multiplier of 0.5 and a
            // markup of 0.2 give rep 500 and customer 600.
            decimal cust = rep + (rep * od.Parent.Markup_fraction);

            return new()
            {
                ListPrice = list,
                RepPrice = rep,
                CustomerPrice = cust
            };
        }
    }
}
