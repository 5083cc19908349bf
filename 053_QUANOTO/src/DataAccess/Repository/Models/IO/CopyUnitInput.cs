/*
 * Input for copying units between scenarios, with each scenario given both by id and as a
 * JobScenario object.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Models.Ecat32Db;

namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class CopyUnitInput {
        /// <summary>
        /// Stays true unless the caller turns it off.
        /// </summary>
        public bool UpdateUnitTag { get; set; } = true;
        public long ToScenarioId { get; set; }
        public JobScenario ToJobScenario { get; set; }
        public long FromScenarioId { get; set; }
        public JobScenario FromJobScenario { get; set; }
        public bool IsNewOrder { get; set; } = false;
        /// <summary>
        /// Pairs each order detail with its adders; starts empty rather than null.
        /// </summary>
        public List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> Adders { get; set; } = new();
    }
}
