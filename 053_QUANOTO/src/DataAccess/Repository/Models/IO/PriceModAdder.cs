/*
 * Describes one price modifier by type, option, multiplier and two condition strings, all as
 * public fields.
 */
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.Models.IO {
    public class PriceModAdder {
        public PriceModifierType PriceModType;
        public string Option ;
        public decimal Multiplier ;
        public string CatOptConditions ;
        public string PriceModConditions ;
    }
}
