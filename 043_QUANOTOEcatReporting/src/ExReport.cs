/*
 * Collects a report's object data sources into a dictionary keyed by source name.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Ecat.Reporting
{
    internal static class ExReport
    {
        internal static Dictionary<string, ObjectDataSource> GetObjectDataSources(this Report report)
        {
            // Duplicate source names make ToDictionary throw.
            return report.GetDataSources().OfType<ObjectDataSource>().ToDictionary(s => s.Name, s => s);
        }
    }
}
