/*
 * Builds one SPA row from either a special-info record or a controls SPA, and renders it as
 * order-form, summary and quote text.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.UnitControls;
using System.Diagnostics;

namespace QUANOTO.Ecat.Reporting
{
    [DebuggerDisplay($"{{{nameof(Number)}}}, Type: {{{nameof(Type)}}}, Price: {{{nameof(Price)}}}")]
    public class SpaDetail
    {
        public string Number { get; set; } = null!;
        public string Description { get; set; } = null!;
        public string? Type { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// The comparison is case-insensitive; a null Type gives false.
        /// </summary>
        public bool IsControls => Type?.Equals("Control", StringComparison.InvariantCultureIgnoreCase) ?? false;

        public SpaDetail() { }
        public SpaDetail(SpecialInfo spa)
        {
            Number = spa.SBA;
            Description = spa.Desc;
            Type = spa.SpaType;
            // A missing add/deduct amount becomes zero.
            Price = (decimal?)spa.AddDeduct ?? decimal.Zero;
        }
        public SpaDetail(ControlsSpa spa)
        {
            Number = spa.Number;
            Description = spa.Title;
            // Controls SPAs are tagged "Control", so IsControls is true for them.
            Type = "Control";
            Price = spa.TotalPrice;
        }

        public string OrderFormDescription => "SPA# : " + Number + " - " + Description;
        /// <summary>
        /// Number "12", Description "Door" and Price 50 give "SPA# : 12 - Door &lt;&gt; $50.00" in
        /// a US culture.
        /// </summary>
        public string OrderSummaryDescription => $"SPA# : {Number} - {Description} <> {Price:C2}";
        public string CustomerQuoteDescription => OrderFormDescription;
    }
}
