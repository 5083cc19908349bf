using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Class JobScenario
    /// </summary>
    public class JobScenario : DomainObject
    {
        /// <summary>
        /// Gets or sets the order header job identifier
        /// </summary>
        public long JobId { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Backing field so that setting the number can also update CanDelete in one place.
        /// </summary>
        private int _scenarioNbr;

        /// <summary>
        /// Gets or sets the scenario number
        /// </summary>
        public int ScenarioNbr 
        { 
            get => _scenarioNbr;
            set 
            { 
                _scenarioNbr = value;
                // Only scenarios numbered 2 and up may be deleted, so the primary scenario (1)
                // keeps its Delete button hidden; setting the number again recomputes the flag and
                // overwrites any value assigned to CanDelete directly.
                CanDelete = value > 1; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recycled.
        /// </summary>
        public int IsRecycled { get; set; }

        /// <summary>
        /// Boolean flag used to determine if the scenario should display the Delete button
        /// </summary>
        [NotMapped]
        public bool CanDelete { get; set; } = false;

        /// <summary>
        /// Gets or sets the order header
        /// </summary>
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance can duplicate
        /// </summary>
        [NotMapped]
        public bool CanDuplicate => IsRecycled == 0;

        /// <summary>
        /// Gets a value indicating whether this instance can recycle
        /// </summary>
        [NotMapped]
        public bool CanRecycle => IsRecycled == 0 && 
            OrderHeader?.JobScenarios.Count(js => js.IsRecycled == 0) > 1;

        /// <summary>
        /// Gets a value indicating whether this instance can restore
        /// </summary>
        [NotMapped]
        public bool CanRestore => IsRecycled == 1;

        /// <summary>
        /// Flag that reports whether this scenario is the primary (first) scenario
        /// </summary>
        [NotMapped]
        public bool IsPrimary => ScenarioNbr == 1;

        /// <summary>
        /// Flag that determines if the scenario has any units, its list of units is not populated by default.
        /// </summary>
        [NotMapped]
        public bool HasUnits => OrderDetails is not null &&
                    OrderDetails.Any(od => od.IsRecycled == 0 &&
                                od.IsDeleted == 0 &&
                                SqlOrderRepository.IsUnit(od.Unit_Type));

        /// <summary>
        /// List of scenario order details. This is completely ignored when the order is serialized.
        /// </summary>
        [NotMapped]
        public List<OrderDetail> OrderDetails = new();

        /// <summary>
        /// Leaves ScenarioNbr at 0, so CanDelete stays false and IsPrimary is false until a number
        /// is assigned.
        /// </summary>
        public JobScenario()
        {
        }

        /// <summary>
        /// Chains to the default constructor so field initializers such as the empty OrderDetails
        /// list always run first.
        /// </summary>
        public JobScenario(long jobId, string name, int scenarioNbr, int isRecycled = 0) : this()
        {
            JobId = jobId;
            Name = name;
            // Assigned through the property so CanDelete follows the number, e.g. 1 gives false
            // and 3 gives true.
            ScenarioNbr = scenarioNbr;
            IsRecycled = isRecycled;
        }
    }
}
