/*
 * Breaks an order detail into report parts. UnitDetails creates an empty option slot for each
 * feature-string token, putting tokens before ":" in BaseOptions and later ones in FeatureOptions.
 * It also gathers the fans that are present by type, wraps the detail's SPA records and looks up a
 * price code. UnitFanDetail copies fan and motor codes and prices from fan output data, and
 * UnitFeatureOptionDetail.UpdateFromFeatureOption fills a slot from a feature option priced for a
 * size code.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using DomainEnums = QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Reporting
{
    internal class UnitDetails
    {
        private readonly FeatureString Fs;
        internal readonly OrderedDictionary<string, UnitFeatureOptionDetail> BaseOptions;
        internal readonly OrderedDictionary<string, UnitFeatureOptionDetail> FeatureOptions;
        internal readonly Dictionary<FanType, UnitFanDetail> Fans;
        internal readonly List<SpaDetail> Spas;
        /// <summary>
        /// Controls and WarrantyCode are not set by this constructor.
        /// </summary>
        internal UnitControlsDetails Controls;
        internal readonly string PriceCode;
        internal string WarrantyCode;

        internal UnitDetails(OrderDetailModel od)
        {
            // Feature Break Down
            Fs = od.FeatureString;
            BaseOptions = new(Fs.RequiredStringLength / 2);
            FeatureOptions = new((int)Fs.RequiredStringLength);
            OrderedDictionary<string, UnitFeatureOptionDetail> options = BaseOptions;
            var indexes = from s in Fs.GetStringListConstructor() select s;
            foreach (string index in indexes)
            {
                // The switch at ":" is one-way, so every later token goes to FeatureOptions; "-"
                // tokens are skipped.
                if (index == ":") { options = FeatureOptions; continue; }
                if (index == "-") continue;
                // The slot stays empty here; a repeated token replaces its value in place and
                // keeps its first position.
                options[index] = new();
            }

            // Fans
            Fans = new(3);
            // Only fans present on the order detail get an entry, so Fans holds from zero to
            // three.
            if (od.SupplyFan is UnitFanDetail)
                Fans[FanType.Supply] = od.SupplyFan;
            if (od.ReturnFan is UnitFanDetail)
                Fans[FanType.Return] = od.ReturnFan;
            if (od.ExhaustFan is UnitFanDetail)
                Fans[FanType.Exhaust] = od.ExhaustFan;

            // SPAs
            Spas = od.OrderDetail.SpecialInfoRecs.Select(s => new SpaDetail(s)).ToList();

            // Pricing + Warranty info
            PriceCode = PricingService.GetCodeForPrice(Fs);
        }
    }

    internal class UnitFanDetail
    {
        internal readonly FanType Type;
        internal readonly SpFanData Data;
        /// <summary>
        /// These initializers are replaced by the constructor.
        /// </summary>
        internal readonly string? Option = null;
        internal readonly string? MotorOption = null;
        internal readonly decimal Price = 0;
        internal readonly decimal MotorPrice = 0;

        internal UnitFanDetail(FanType type, SpFanData data)
        {
            Type = type;
            Data = data;
            Option = data.FanOutputData.FanCode;
            Price = data.FanOutputData.FanPrice;
            MotorOption = data.FanOutputData.MotorCode;
            MotorPrice = data.FanOutputData.MotorPrice;
        }
    }

    public class UnitFeatureOptionDetail
    {
        public string Code { get; set; } = null!;
        public string CategoryId { get; set; } = null!;
        public string Category { get; set; } = null!;
        public string Description { get; set; } = null!;
        public decimal ListPrice { get; set; } = 0;
        public decimal RepPrice { get; set; } = 0;
        public decimal CustomerPrice { get; set; } = 0;
        public bool IsBase { get; set; }

        public void UpdateFromFeatureOption(FeatureOption fo, string descriptionCategory, string priceFeatureCode)
        {
            Code = fo.Option;
            Category = descriptionCategory;
            CategoryId = fo.Category;
            Description = fo.Description;
            decimal price;
            // The chained assignment gives list, rep and customer price the same calculated value
            // for the size code.
            RepPrice = price = CustomerPrice = fo.PricesBySize[priceFeatureCode].CalculatedPrice;
            ListPrice = price;
        }

        /// <summary>
        /// Gives, for example, "A1: B, Standard, $100.00" in a US culture.
        /// </summary>
        public override string ToString() => $"{CategoryId}: {Code}, {Description}, {ListPrice:C2}";
    }
}
