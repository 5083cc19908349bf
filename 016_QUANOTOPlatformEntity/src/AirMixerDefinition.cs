/*
 * Database entity for an air mixer. Its pressure-drop coefficients and maximum face velocity are
 * not stored here but read through from the linked PressureDropComponent, so Component must be
 * loaded before those getters are used.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public class AirMixerDefinition : BaseEntityRequiredConditionString
    {
        internal const string TableName = "AirMixer";

        public int PressureDropComponentId { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// B0 to B3 forward to the matching component values each time they are read.
        /// </summary>
        [NotMapped]
        public double B0_inwg { get { return Component.B0_inwg; } }

        [NotMapped]
        public double B1_inwg { get { return Component.B1_inwg; } }

        [NotMapped]
        public double B2_inwg { get { return Component.B2_inwg; } }

        [NotMapped]
        public double B3_inwg { get { return Component.B3_inwg; } }

        public double Thickness_in { get; set; }
        public double Height_in { get; set; }
        public double Length_in { get; set; }
        [NotMapped]
        public double MaxFaceVelocity_fpm { get { return Component.MaxFaceVelocity_fpm; } }

        [Required]
        [StringLength(250)]
        public string Description { get; set; }

        /// <summary>
        /// Source of every NotMapped value in this class; a null component makes those getters
        /// throw NullReferenceException.
        /// </summary>
        public virtual PressureDropComponent Component { get; set; }
    }
}
