/*
 * Holds one condition string, with Gen and FsType values, for the accessory identified by
 * AccessoryID.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Misc
{
    public class AccessoryCondition : EntityBase
    {
        #region Constructors

        public AccessoryCondition()
        {
        }

        #endregion

        #region Properties

        [Key]
        public long AccessoryConditionID { get; set; }
        public string Gen { get; set; }
        public string FsType { get; set; }
        public string ConditionString { get; set; }
        public long AccessoryID { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Nullable and not initialized, so it stays null unless set or loaded, while AccessoryID
        /// still holds the link.
        /// </summary>
        public Accessory? Accessory { get; set; }

        #endregion
    }
}
