/*
 * Ties a detail id to a double multiplier and a ship date that is held as a long, not a DateTime.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class UnitMultiplierShipDate {
        public long DtlId { get; set; }
        public double Multiplier { get; set; }
        public long UnitShipDate { get; set; }

        public UnitMultiplierShipDate() {

        }
        /// <summary>
        /// Sets the three values exactly as given.
        /// </summary>
        public UnitMultiplierShipDate(long dtlId, double multiplier, long unitShipDate) {
            DtlId = dtlId;
            Multiplier = multiplier;
            UnitShipDate = unitShipDate;

        }
    }
}
