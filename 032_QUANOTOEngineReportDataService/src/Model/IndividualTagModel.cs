/*
 * Wraps the ORGRBB order header and its details for the report titled "Individual Tag
 * Information". Both start null until assigned.
 */
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class IndividualTagModel : QuanotoBaseReportModel
    {
        public OrderHeaderORGRBB OrderHeader { get; set; }
        public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }

        public IndividualTagModel() : base("Individual Tag Information", null)
        {
        }

    }
}
