/*
 * Caches fan and pump image paths that ReportEngine fills from a fan-and-pump model and reuses for
 * later reports.
 */
namespace QUANOTO.Engine.Report
{
    public class FanImgPath
    {
        public string SupplyPath { get; set; }

        public string ReturnPath { get; set; }

        public string ExhaustPath { get; set; }

        public string BuildingPumpPath { get; set; }

        public string RecirculatingPumpPath { get; set; }

        public string HotWaterPumpPath { get; set; }
    }
}
