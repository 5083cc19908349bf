/*
 * Holds performance and staging strings for one order line, keyed by both its numeric ID and its
 * GUID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class UnitPerformanceValues : DomainObject 
    {
        public long OrderDetailID { get; set; }
        public string PerformanceValues { get; set; }
        public string UnitPerformanceValuesGUID { get; set; }
        public string OrderDetailGUID { get; set; }
        public string HeatStaging { get; set; }
        public string PreheatStaging { get; set; }

        [NotMapped]
        public virtual OrderDetail OrderDetail { get; set; }

        public UnitPerformanceValues()
        {
            // Starting PerformanceValues as an empty string keeps it non-null for both
            // constructors.
            PerformanceValues = "";
        }

        public UnitPerformanceValues(long dtlId, string dtlGuid) : this()
        {
            OrderDetailID = dtlId;
            OrderDetailGUID = dtlGuid;
            // Each call makes a new random GUID, so two instances for the same line get different
            // ones.
            UnitPerformanceValuesGUID = Guid.NewGuid().ToString(); 
        }
    }
}
