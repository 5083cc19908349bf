/*
 * Describes a priced accessory part, with its own AccessoryID key and a list of AccessoryCondition
 * rows. It derives from EntityBase, not DomainObject, so it has no inherited Id, and its
 * auto-properties raise no change events.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Misc
{
    public class Accessory : EntityBase
    {
        #region Constructors

        public Accessory()
        {
        }

        #endregion

        #region Properties
        [Key]
        public long AccessoryID { get; set; }
        public string Category { get; set; }
        public string Unit { get; set; }
        public string PartNumber { get; set; }
        public string ModelNumber { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public long UnitCatalogDrawingID { get; set; }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Starts as an empty list, so callers can add conditions without a null check, unless it
        /// is later set to null.
        /// </summary>
        public List<AccessoryCondition> Conditions { get; set; } = new List<AccessoryCondition>();

        #endregion
    }
}
