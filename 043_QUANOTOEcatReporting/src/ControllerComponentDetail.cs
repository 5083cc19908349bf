/*
 * Turns a controls part into a controller component row with number, description, assigned
 * channel, BacNetPoint, price and component type, and groups rows with a total list price.
 */
using System.Collections.Generic;
using QUANOTO.UnitControls;

namespace QUANOTO.Ecat.Reporting
{
    public class ControllerComponentDetail
    {
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string AssignedChannel { get; set; }
        public string BacNetPoint { get; set; }
        public decimal Price { get; set; }

        public ControllerComponentType Type { get; set; }

        public ControllerComponentDetail() { }
        public ControllerComponentDetail(ControlsPart part, ControllerComponentType type)
        {
            Type = type;
            PartNumber = part.PartNumber;
            Description = part.PartDescription;
            Price = part.Price;

            AssignedChannel = part.AssignedChannel;
            BacNetPoint = part.BacnetPoint;
        }

        /// <summary>
        /// Unlike the terminal row, this string is not trimmed, so empty fields leave extra spaces;
        /// Price prints as currency in the current culture.
        /// </summary>
        public override string ToString() => $"{PartNumber} {Description} {AssignedChannel} {BacNetPoint} {Price:C2}";
    }

    public class ControllerComponentDetails
    {
        public List<ControllerComponentDetail> Details { get; set; }
        public decimal TotalListPrice { get; set; }

        public ControllerComponentDetails() { }
    }
}
