using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// A Condenser Bank describes all the condensers that are used in a pressure drop.
    /// </summary>
    [Table("CondenserBankPressureDrop")]
    public class CondenserBankPressureDrop
    {
        #region Public Properties


        /// <summary>
        /// Gets or sets the condenser bank identifier.
        /// </summary>
        /// <value>
        /// The condenser bank identifier.
        /// </value>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CondenserBankPressureDropID { get; set; }

        /// <summary>
        /// Gets or sets the condenser bank pressure drop (foreign) type identifier.
        /// </summary>
        /// <value>
        /// The condenser bank pressure drop type identifier.
        /// </value>
        public int CondenserBankPressureDropTypeID { get; set; }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        /// <value>
        /// The area.
        /// </value>
        public double? Area { get; set; }

        /// <summary>
        /// Gets or sets the description of the condenser.
        /// </summary>
        /// <value>
        /// The description of the condenser.
        /// </value>
        [StringLength(250)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of the fan system.
        /// </summary>
        /// <value>
        /// The type of the fan system.
        /// </value>
        [StringLength(50)]
        public string FsType { get; set; }

        /// <summary>
        /// Gets or sets the condition string.
        /// </summary>
        /// <value>
        /// The condition string.
        /// </value>
        [StringLength(500)]
        public string ConditionString { get; set; }

        #endregion

        #region Navigational Properties

        /// <summary>
        /// Gets or sets the type of the condenser bank pressure drop.
        /// </summary>
        /// <value>
        /// The type of the condenser bank pressure drop.
        /// </value>
        public virtual CondenserBankPressureDropType CondenserBankPressureDropType { get; set; }

        #endregion
    }
}
