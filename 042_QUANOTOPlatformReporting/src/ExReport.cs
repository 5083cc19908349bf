using System.Linq;
using System.Collections.Generic;
using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting
{
    /// <summary>
    /// Telerik Reporting library Extensions
    /// </summary>
    internal static class ExReport
    {
        #region GetObjectDataSources

        /// <summary>
        /// Extraction of object data sources from Telerik Report
        /// </summary>
        /// <param name="report">Self-referential Telerik report instance</param>
        internal static Dictionary<string, ObjectDataSource> GetObjectDataSources(this Report report)
        {
            // Throws if two object data sources share a name, because ToDictionary rejects
            // duplicate keys. Lookups by name such as "odsModel" depend on the template naming its
            // source that way.
            return report.GetDataSources()
                         .OfType<ObjectDataSource>()
                         .ToDictionary(s => s.Name, s => s);
        }

        #endregion // GetObjectDataSources
    }
}
