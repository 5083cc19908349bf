/*
 * Carries the data for a unit worksheet report. It holds the order header and details both as
 * OrderHeaderORGRBB and OrderDetailORGRBB values and as domain types, along with job fields,
 * priced option lists, totals and an embedded control terminal report. Only OrderHeader is
 * declared nullable; the other references start as null through null!.
 */
using QUANOTO.DataAccess.Models.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitWorksheetModel : QuanotoBaseReportModel
    {
        /// <summary>
        /// Nullable, and it is the property SetupWorksheetDataFromTables checks before it reads
        /// OrderDetails.
        /// </summary>
        public OrderHeaderORGRBB? OrderHeader { get; set; }
        public OrderHeader OrderHeaderDomain { get; set; } = null!;
        public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; } = null!;
        public IEnumerable<OrderDetail> OrderDetailsDomain { get; set; } = null!;
        public List<GenericReportingFields> JobInfo { get; set; } = null!;
        public string UnitTag { get; set; } = null!;
        public string Fstring { get; set; } = null!;
        public UnitWorksheetTotal Total { get; set; } = null!;
        public List<UnitWorksheetDetail> BaseOption { get; set; } = null!;
        public List<UnitWorksheetDetail> FeatureOption { get; set; } = null!;
        public ControlTerminalModel ControlTerminalReport { get; set; } = null!;
        public string OrderGuid { get; set; } = null!;
        public string OrderDetailGuid { get; set; } = null!;
        public bool UsingTerminal { get; set; }
        public bool DisplayException { get; set; }
        public string Exception { get; set; } = null!;
        public bool ControlError { get; set; }
        public string ControlException { get; set; } = null!;
        public string PerformanceVersion { get; set; } = null!;
        public string LastModifiedBy { get; set; } = null!;
        public DateTime LastModifiedDate { get; set; }
        public UnitWorksheetModel() : base("Unit Worksheet", null) { }

        /// <summary>
        /// Does nothing unless OrderHeader is set. When it is set, OrderDetails must also be
        /// assigned, because FirstOrDefault on a null sequence throws ArgumentNullException. An
        /// empty sequence yields null, so the inner block is skipped.
        /// </summary>
        public void SetupWorksheetDataFromTables()
        {
            if (this.OrderHeader != null)
            {
                var firstDetail = OrderDetails.FirstOrDefault();
                if (firstDetail != null)
                {
                    string sampleunitTag = firstDetail.Description;
                }

            }
        }
    }
}
