/*
 * Process-wide static settings; EcatVersion is copied into each report header as each model is
 * constructed.
 */
namespace QUANOTO.Engine.Report.DataService
{
    public class SettingHelper
    {
        private static bool _isMetric;

        public static bool IsMetric
        {
            get { return _isMetric; }
            set { _isMetric = value; }
        }

        public static string EcatVersion { get; set; }
    }
}
