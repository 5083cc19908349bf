/*
 * Prices a list of order lines in three passes and returns the summed total together with one
 * pricing entry per distinct line Id. The first pass takes lines whose generation is in the
 * discount list, apart from RN, and picks one tier multiplier from their combined quantity. The
 * second pass groups RN lines by the key from GetBoxSizeKey and picks a tier for each group. The
 * third pass prices whatever is left at the base multiplier. A line's own Multiplier can override
 * the tier, and priced lines are removed from a working copy so later passes skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.FeatureStrings;

namespace QUANOTO.DataAccess.Repository.Helpers
{
    /// <summary>
    /// Helper class for calculating forecast pricing
    /// </summary>
    public static class ForecastPricingHelper
    {
        /// <summary>
        /// Multipliers applied to ListPrice: the base rate for a group of 0 or 1 units, level 1
        /// when a group totals 2 to 5 units, and level 2 above 5.
        /// </summary>
        private const decimal _multBase = 0.35M;
        private const decimal _multDiscountLevel1 = 0.33M;
        private const decimal _multDiscountLevel2 = 0.31M;

        /// <summary>
        /// Generation codes eligible for quantity tiers; they are tested with string Contains, so
        /// the check is a substring match against this joined text.
        /// </summary>
        private const string _discountGens = "RQ;RN;CF;H3;V3;M2;SB;SA";
        /// <summary>
        /// Box sizes that put RoomAir RN lines in the A45 group; these are also tested as a
        /// substring of this text.
        /// </summary>
        private const string _boxSizes = "006;007;008;010";

        public static (decimal, List<LineItemPricing>) CalculateForecastTotal(List<OrderDetail> lineItems) 
        {
            decimal forecastingTotal = 0;
            Dictionary<String, int> boxSizeQuantityMap = new Dictionary<String, int>();
            List<OrderDetail> discountableList = new List<OrderDetail>();
            decimal multiplier1 = 0.35M;
            decimal multiplier = 0.0M;
            List<LineItemPricing> lineItemPricingList = new List<LineItemPricing>();

            // Working copy, so removing priced lines leaves the caller's list untouched.
            List<OrderDetail> unpricedItems = new List<OrderDetail>(lineItems);

            foreach (OrderDetail lineItem in unpricedItems)
            {

                FeatureString fs = FeatureString.CreateInstance(lineItem.ProductDesc);

                //Gather all line items of discount generations, except RN
                if (_discountGens.Contains(fs.Gen) && !fs.Gen.Equals("RN"))
                    discountableList.Add(lineItem);
                
            }

            //Calc total of all quantities
            int totalCount = discountableList.Sum(x => x.OrdQty);

            //Assign premium
            if (totalCount > 5)
                multiplier1 = _multDiscountLevel2;
            else if (totalCount > 1)
                multiplier1 = _multDiscountLevel1;

            // Every non-RN discount line shares the one tier from totalCount. For example, 2 + 3
            // units gives 5, so level 1 (0.33) applies, and a line with ListPrice 100 and OrdQty 2
            // costs 100 × 2 × 0.33 = 66.
            foreach (OrderDetail item in discountableList)
            {
                decimal tmpTotal = 0.00M;
                // A Multiplier of exactly 1 selects the tier; any other value, including 0 or
                // values above 1, is used as is.
                multiplier = (decimal)item.Multiplier == 1 ? multiplier1 : (decimal)item.Multiplier;
                tmpTotal = tmpTotal + (item.ListPrice * item.OrdQty * multiplier);

                // Only the first line seen with a given Id gets a pricing entry, but every line's
                // amount is still added to the total below.
                if (!lineItemPricingList.Any(l => l.Id == item.Id))
                {
                    lineItemPricingList.Add(new LineItemPricing() { Id = item.Id, Tag = item.Tag, Price = tmpTotal, Multiplier = multiplier });
                }

                forecastingTotal = forecastingTotal + tmpTotal;

                // Removing from the working copy works here because the loop walks
                // discountableList, not unpricedItems.
                unpricedItems.Remove(item);
            }

            // Reused to collect the RN lines for the second pass.
            discountableList.Clear();

            multiplier1 = _multBase;

            // Quantities are summed per group key before any pricing, so every RN line in a group
            // gets the tier of the whole group. For example, RN-A45 lines of 4 and 3 units total
            // 7, and both take 0.31.
            foreach (OrderDetail lineItem in unpricedItems)
            {
                FeatureString fs = FeatureString.CreateInstance(lineItem.ProductDesc);
                if (fs.Gen.Equals("RN"))
                {
                    string boxSizeKey = GetBoxSizeKey(fs);

                    if (boxSizeQuantityMap.ContainsKey(boxSizeKey))
                        boxSizeQuantityMap[boxSizeKey] += lineItem.OrdQty;
                    else
                        boxSizeQuantityMap.Add(boxSizeKey, lineItem.OrdQty);

                    discountableList.Add(lineItem);
                }

                
            }

            // The key is rebuilt from a fresh FeatureString to look up the group total gathered
            // above.
            foreach (OrderDetail lineItem in discountableList)
            {
                FeatureString fs = FeatureString.CreateInstance(lineItem.ProductDesc);
                string boxSizeKey = GetBoxSizeKey(fs);
                decimal tmpTotal = 0.00M;
                if (boxSizeQuantityMap.ContainsKey(boxSizeKey))
                {

                    int totalQty = boxSizeQuantityMap[boxSizeKey];

                    multiplier1 = _multBase;

                    //Assign premium
                    if (totalQty > 5)
                        multiplier1 = _multDiscountLevel2;
                    else if (totalQty > 1)
                        multiplier1 = _multDiscountLevel1;

                    //See if the li has a multiplier, if so it'll always be a discount
                    multiplier = (decimal)lineItem.Multiplier == 1 ? multiplier1 : (decimal)lineItem.Multiplier;

                    tmpTotal = tmpTotal + (lineItem.ListPrice * lineItem.OrdQty * multiplier);

                    if (!lineItemPricingList.Any(l => l.Id == lineItem.Id))
                    {
                        lineItemPricingList.Add(new LineItemPricing() { Id = lineItem.Id, Tag = lineItem.Tag, Price = tmpTotal, Multiplier = multiplier });
                    }

                    forecastingTotal = forecastingTotal + tmpTotal;

                    unpricedItems.Remove(lineItem);
                }
            }


            discountableList.Clear();

            // Anything still unpriced here is outside the discount generations and gets the base
            // rate.
            multiplier1 = _multBase;

            foreach (OrderDetail lineItem in unpricedItems)
            {
                // Unlike the first two passes, a line's own Multiplier counts here only when it is
                // strictly between 0 and 1; 0, 1 or larger values fall back to 0.35.
                decimal tmpTotal = 0.00M;

                //See if the li has a multiplier, if so it'll always be a discount
                multiplier = (decimal)lineItem.Multiplier > 0.0M && (decimal)lineItem.Multiplier < 1.0M ? (decimal)lineItem.Multiplier : multiplier1;

                tmpTotal = tmpTotal + (lineItem.ListPrice * lineItem.OrdQty * multiplier);

                if (!lineItemPricingList.Any(l => l.Id == lineItem.Id))
                {
                    lineItemPricingList.Add(new LineItemPricing() { Id = lineItem.Id, Tag = lineItem.Tag, Price = tmpTotal, Multiplier = multiplier });
                }

                forecastingTotal = forecastingTotal + tmpTotal;
            }          
            // The list holds one entry per distinct Id, while the total can include several lines
            // that share an Id.
            return (forecastingTotal, lineItemPricingList);
        }

        /// <summary>
        /// Builds the grouping key. Non-RN lines use the generation alone. RoomAir RN lines map to
        /// RN-A45 or RN-B45 by box size, and other RN types append the SERIES feature value with no
        /// separator.
        /// </summary>
        private static String GetBoxSizeKey(FeatureString fs)
        {
            String key = fs.Gen;
            //RN is grouped by box size or series
            if (fs.Gen == "RN")
            {
                if (fs.FsType == FeatureStringType.RoomAir)
                {
                    if (_boxSizes.Contains(fs.UnitDetails.BoxSize))
                        key = key + "-A45";
                    else
                        key = key + "-B45";
                }
                else
                {
                    key = key + fs.FeatureByName("SERIES", false);
                }
            }

            return key;
        }
    }
}
