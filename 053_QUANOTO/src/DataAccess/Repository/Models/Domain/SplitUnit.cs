using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Sql;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// SplitUnit class
    /// </summary>
    public class SplitUnit
    {
        /// <summary>
        /// Gets or sets the altitude
        /// </summary>
        public int Altitude { get; set; } = 0;

        /// <summary>
        /// Gets or sets the job scenario
        /// </summary>
        public JobScenario JobScenario { get; set; }

        /// <summary>
        /// Gets or sets the air handler
        /// </summary>
        public OrderDetail AirHandler { get; set; }

        /// <summary>
        /// Gets or sets the condenser
        /// </summary>
        public OrderDetail Condenser { get; set; }

        /// <summary>
        /// Gets or sets the split unit detail
        /// </summary>
        public SplitUnitDetail SplitUnitDetail { get; set; }


        /// <summary>
        /// Creates an empty detail so SplitUnitDetail is never null, while the air handler,
        /// condenser and scenario stay null.
        /// </summary>
        public SplitUnit()
        {
            SplitUnitDetail = new SplitUnitDetail();
        }

        public SplitUnit(int altitude, SplitUnitDetail splitUnitDetail)
        {
            Altitude = altitude;
            // The scenario is taken from the air handler only; with no air handler it is null even
            // if a condenser is present.
            JobScenario = splitUnitDetail.AirHandler?.JobScenario;
            AirHandler = splitUnitDetail.AirHandler;
            Condenser = splitUnitDetail.Condenser;
            // splitUnitDetail must not be null, since its members are read above before it is
            // stored.
            SplitUnitDetail = splitUnitDetail;
        }
    }
}
