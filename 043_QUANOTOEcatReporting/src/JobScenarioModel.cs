/*
 * Wraps a repository job scenario for reporting. It copies the scenario's name, number and flags,
 * wraps each order detail that is neither recycled nor deleted in an OrderDetailModel, and sorts
 * these into all, unit, split and accessory lists. A second pass pairs each split air handler with
 * the condensing unit its guid names, links them both ways and copies the unit's feature string,
 * description and tag onto the air handler. A missing partner is stored on the air handler and
 * logged, not thrown.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using Serilog;

namespace QUANOTO.Ecat.Reporting
{
    public class JobScenarioModel
    {
        // Job Scenario Data
        internal readonly OrderHeaderModel Parent;
        internal readonly QUANOTO.DataAccess.Repository.Models.Domain.JobScenario JobScenario;
        internal readonly string Name;
        internal readonly long Number;
        internal readonly bool IsRecycled;
        internal readonly bool IsPrimary;

        internal readonly List<OrderDetailModel> OrderDetails;
        internal readonly List<OrderDetailModel> OrderDetails_Unit;
        internal readonly List<OrderDetailModel> OrderDetails_Split;
        internal readonly List<OrderDetailModel> OrderDetails_Accessory;

        /// <summary>
        /// Leaves every field null or default.
        /// </summary>
        public JobScenarioModel() { }
        public JobScenarioModel(OrderHeaderModel oh, JobScenario scenario)
        {
            Parent = oh;
            JobScenario = scenario;
            Name = JobScenario.Name;
            Number = JobScenario.ScenarioNbr;
            // The recycled flag is numeric; only 1 counts as recycled.
            IsRecycled = JobScenario.IsRecycled == 1;
            IsPrimary = JobScenario.IsPrimary;

            OrderDetails = new(JobScenario.OrderDetails.Count);
            OrderDetails_Unit = new(JobScenario.OrderDetails.Count);
            OrderDetails_Split = new(JobScenario.OrderDetails.Count);
            OrderDetails_Accessory = new(4);

            int cnt = 0;
            foreach (QUANOTO.DataAccess.Models.Domain.OrderDetail od in JobScenario.OrderDetails)
            {
                // The counter runs before the filter, so each model gets its position in the full
                // list, skipped details included; for example, the third of three details, with
                // the second deleted, still gets 3.
                cnt++;
                if (od.IsRecycled != 1 && od.IsDeleted != 1)
                {
                    var odm = new OrderDetailModel(oh, od, cnt);
                    OrderDetails.Add(odm);
                    if (odm.IsUnit)
                    {
                        OrderDetails_Unit.Add(odm);
                        // Split models also stay in the unit list.
                        if (odm.IsSplitAirHandler || odm.IsSplitCondensingUnit)
                        {
                            OrderDetails_Split.Add(odm);
                        }
                    }
                    else if (odm.IsCurb || odm.IsAccessory)
                    {
                        // Reached only for non-unit details flagged as curb or accessory; any
                        // other detail appears only in OrderDetails.
                        OrderDetails_Accessory.Add(odm);
                    }
                }
            }

            foreach (OrderDetailModel od in OrderDetails_Split)
            {
                if (od.IsSplitAirHandler)
                {
                    // SingleOrDefault throws if two split entries share the guid.
                    OrderDetailModel? splitCu = OrderDetails_Split.SingleOrDefault(d => d.Guid == od.GuidSplitCondensingUnit);
                    if (splitCu is OrderDetailModel)
                    {
                        splitCu.SplitParent = od;
                        od.SplitChild = splitCu;
                        od.Kind = "AHU";
                        od.FeatureString2 = splitCu.FeatureString;
                        od.ProductDescription2 = splitCu.ProductDescription;
                        od.Tag2 = splitCu.Tag;
                        od.Kind2 = "CU";
                    }
                    else
                    {
                        // The exception is kept on the model and logged, and construction
                        // continues.
                        od.ExceptionSplitLookup = new Exception(@$"Unable to find split C/U '{od.GuidSplitCondensingUnit}' for split A/H '{od.Guid}'");
                        Static.Logger.Error("{Exception}", od.ExceptionSplitLookup);
                    }
                }
            }
        }
    }
}
