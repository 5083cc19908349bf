/*
 * Turns a controls part into a terminal row with number, description, price, note and terminal
 * type, and groups rows into UnitControlDetails and VfdControlDetails lists with a total list
 * price.
 */
using System.Collections.Generic;
using QUANOTO.UnitControls;

namespace QUANOTO.Ecat.Reporting
{
    public class ControlTerminalDetail
    {
        public string Terminals { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public decimal Price { get; set; } = 0.0M;
        public ControlTerminalType Type { get; set; } = ControlTerminalType.Unit;

        public ControlTerminalDetail() { }
        public ControlTerminalDetail(ControlsPart part, ControlTerminalType type)
        {
            Terminals = part.PartNumber;
            Description = part.PartDescription;
            Price = part.Price;
            // Note holds the part's Channels text.
            Note = part.Channels;
            Type = type;
        }

        /// <summary>
        /// Trim drops edge spaces left by an empty number or description, but inner double spaces
        /// remain; Price prints as currency in the current culture.
        /// </summary>
        public override string ToString() => @$"{Terminals} {Description} {Price:C2}".Trim();
    }

    public class ControlTerminalDetails
    {
        public List<ControlTerminalDetail> UnitControlDetails { get; set; }
        public List<ControlTerminalDetail> VfdControlDetails { get; set; }
        public decimal TotalListPrice { get; set; }
    }
}
