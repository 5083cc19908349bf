using Microsoft.Extensions.Logging;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// This class will encapsulate all the E4/E5/E6 configuration options into one parameter type
    /// that gets passed to the Performance class.
    /// </summary>
    public class PerformanceConfiguration
    {
        /// <summary>
        /// Internal fields are not settable by outside callers; CreateDefault leaves them at their
        /// type defaults (null or false).
        /// </summary>
        internal FanSelectionOptions FanSelectionOptions;
        internal MotorEfficiencyPartLoad MotorEfficiency;

        /// <summary>
        /// Per the inline notes, these flags apply to a limited set of unit types.
        /// </summary>
        internal bool AdjustCapacityForColdCabinet; // only supports modules
        internal bool AdjustHxcResistance; // UV, DOAS, and other HC units that need HXC on OSA side
        internal bool IsAnalytics; // preserve the flag to hold BaseDesign objects
        internal bool UseMassFlowRefrigerationPackageBalance;

        /// <summary>
        /// SkipHeatPumpTable is the only internal flag CreateDefault sets, from skipHpTable.
        /// </summary>
        internal bool SkipHeatPumpTable;
        internal bool SkipHeatPumpTableDebugReports;

        /// <summary>
        /// Gets or sets a value representing whether or not we're using the new ACFM or SCFM air flow method or the old E4 
        /// altitude-based air flow method.
        /// </summary>
        public bool UseAcfmScfmInputs { get; set; }

        /// <summary>
        /// Gets a value representing whether or not we're using the old E4 altitude-based air flow method or the new ACFM or SCFM air flow method.
        /// </summary>
        public bool UseE4AirFlowMethodology { get { return !UseAcfmScfmInputs; } }

        /// <summary>
        /// By default, invalid fans do not show on the SelectFan() method results.  Setting this to "true" will show invalid
        /// fans.  Invalid fans may include for example fans that deliver too high or low static pressure or airflow or don't meet
        /// air bypass requirements.
        /// </summary>
        public bool ShowInvalidFans { get; set; }

        /// <summary>
        /// By default, invalid pumps do not show on the SelectPump() method results.  Setting this to "true" will show invalid
        /// pumps.
        /// </summary>
        public bool ShowInvalidPumps { get; set; }


        /// <summary>
        /// Using this is expressly forbidden by code review.  It should never be used in the Skookum codebase.  We are forced
        /// to put up with this option though because of Chiron.
        /// </summary>
        public bool BypassSelectErrors { get; set; }

        /// <summary>
        /// By default, debug reports are not printed.  Setting this to "true" will print debug reports, generally defined as Excel
        /// reports but called Debug in various API methods.
        /// </summary>
        public bool PrintPerformanceDebugReport { get; set; }
        
        /// <summary>
        /// By default, sound debug reports are not printed.  Setting this to "true" will print the
        /// sound power files.
        /// </summary>
        public bool PrintSoundDebugReport { get; set; }

        /// <summary>
        /// Gets or sets a value representing whether or not we are using the high detailed 0.001% coil model or a
        /// faster 1% coil model.
        /// </summary>
        public bool UseHighDetailedCoilModel { get; set; }

        /// <summary>
        /// By default, logging is not into a logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger Logger { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use the HCAirflow_AtAltitude for initial CFM, or the HC_Airflow_acfm or HC_Airflow_scfm property.
        /// </summary>
        public bool UseScfmInputAtAltitude { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether or not to do our "old" heat sizing methodology, whre you could choose on the SP to size off
        /// of MBH or CFM * TD.  The new way is that the user makes the choice currently, and we do whichever size is biggest so we're always
        /// correct with capacity in all conditions.
        /// </summary>
        public bool UseUserSelectedHeatMethodology { get; set; } = true;
                

        /// <summary>
        /// Creates a default PerformanceConfiguration
        /// </summary>
        /// <param name="printDebugReports"></param>
        /// <param name="useAcfmScfmInputs"></param>
        /// <param name="skipHpTable"></param>
        internal static PerformanceConfiguration CreateDefault(
            bool printDebugReports = false, 
            bool useAcfmScfmInputs = false,
            bool skipHpTable = false)
        {
            // A single printDebugReports argument turns on both the performance and sound debug
            // reports. UseScfmInputAtAltitude and UseUserSelectedHeatMethodology keep their
            // initializer value of true.
            return new PerformanceConfiguration
            {
                UseAcfmScfmInputs = useAcfmScfmInputs,
                PrintPerformanceDebugReport = printDebugReports,
                PrintSoundDebugReport = printDebugReports,
                SkipHeatPumpTable = skipHpTable
            };
        }
    }
}
