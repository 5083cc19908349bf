/*
 * One line of a terminal list: name, description, price and note, with the price kept as a display
 * string rather than a number.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlTerminalDetail
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Price { get; set; }
        public string Note { get; set; }
    }
}
