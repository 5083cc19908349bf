/*
 * Turns a domain Fan into a plain data model for display, copying its identity, model, quantity,
 * speed and price, and rounding width, brake horsepower and efficiency to two decimals.
 */
using QUANOTO.Ecat.Domain.Objects;
using System;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
    public class FanInformationModel
    {
        public string Model { get; set; }
        public int Qty { get; set; }
        public double Width { get; set; }
        public double WidthPercent { get; set; }
        public int Rpm { get; set; }
        public double Bhp { get; set; }
        public double EfficiencyPercent { get; set; }
        public decimal Price { get; set; }

        public Guid FanAssemblyID { get; set; }
        public string FanFeatureValue1 { get; set; }

        /// <summary>
        /// FanAssemblyID comes from fan.Id here, while FanModel takes its own from
        /// fan.FanAssemblyId. FanFeatureValue1 is left null. Math.Round rounds halves to even by
        /// default, so 2.125 becomes 2.12.
        /// </summary>
        public FanInformationModel(Fan fan)
        {
            FanAssemblyID = fan.Id;
            Model = fan.Model;
            Qty = fan.Qty;
            Width = Math.Round(fan.Width, 2);
            WidthPercent = fan.WidthPercent;
            Rpm = fan.Rpm;
            Bhp = Math.Round(fan.Bhp, 2);
            EfficiencyPercent = Math.Round(fan.Efficiency, 2);
            Price = fan.Price;
        }
        public FanInformationModel() { }
    }
}
