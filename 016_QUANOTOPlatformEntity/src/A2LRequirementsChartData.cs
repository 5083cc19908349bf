/*
 * Bundles A2L safety requirements with refrigeration charge circuits and an optional minimum
 * airflow in both cfm and cubic meters per hour, plus a fixed table of metric ceiling height
 * lists.
 */
using QUANOTO.Platform.Domain;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUANOTO.Platform.Entity
{
    internal sealed class A2LRequirementsChartData
    {
        internal A2LSafetyRequirements Requirements;
        internal RefrigerationChargeCircuits Charges;
        internal double? MinimumAirflow_cfm;
        internal double? MinimumAirflow_m3HOUR;

        internal bool HasCharges => Charges != null;
        /// <summary>
        /// Only the cfm value is checked; the m3/hour field is not consulted.
        /// </summary>
        internal bool HasMinimumAirflow => MinimumAirflow_cfm is double;

        /// <summary>
        /// Each key is a semicolon-separated height list, and its value gives the metric figure at
        /// the same position, e.g. 6 pairs with 1.8 and 12 with 3.7.
        /// </summary>
        internal static readonly ReadOnlyDictionary<string, string> MetricHeightMappings = new(new Dictionary<string, string>(2){
            { "Floor;6;10;12", "Floor;1.8;3;3.7" },
            { "6;7.2;10;12", "1.8;2.2;3;3.7" },
        });
    }
}
