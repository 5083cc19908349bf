/*
 * One electrical data row for a named component: Qty, HP, VAC, Phase, RPM, FLA and RLA, all held
 * as display strings rather than numbers.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ElectricDataDetail
    {
        public string Name { get; set; }
        public string Qty { get; set; }
        public string HP { get; set; }
        public string VAC { get; set; }
        public string Phase { get; set; }
        public string RPM { get; set; }
        public string FLA { get; set; }
        public string RLA { get; set; }
    }
} 
