/*
 * One component row: part number, included part text, assigned channel and BACnet point, with a
 * decimal list price that defaults to zero.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControllerComponentDetails
    {
        public string PartNo { get; set; }
        public string IncludedPart { get; set; }
        public string AssignedChannel { get; set; }
        public string BACnetPoint { get; set; }
        public decimal ListPrice { get; set; } = 0.0M;

    }
} 
