/*
 * Maps one row of the AirMixer table: a counted, sized set of one air mixer definition, plus a
 * description. The four B values and the face velocity limit are not columns here. Each read goes
 * through the Definition navigation, so Definition must be loaded before those getters are used or
 * they throw.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("AirMixer")]
    public class AirMixer : BaseEntityRequiredConditionString
    {
        [Required]
        public int AirMixerDefinitionId { get; set; }
        [Required]
        public int Quantity { get; set; }
        [Required]
        public double Thickness_in { get; set; }
        [Required]
        public double Height_in { get; set; }
        [Required]
        public double Length_in { get; set; }        
        [Required]
        [StringLength(250)]
        public string Description { get; set; }

        /// <summary>
        /// The row holds only the AirMixerDefinitionId key; the definition's own values arrive
        /// through this navigation when it is loaded.
        /// </summary>
        public virtual AirMixerDefinition Definition { get; set; }

        /// <summary>
        /// Excluded from mapping and recomputed on every read, so a change to the loaded definition
        /// shows up here at once.
        /// </summary>
        [NotMapped]
        public double B0 { get { return Definition.B0_inwg; } }
        [NotMapped]
        public double B1 { get { return Definition.B1_inwg; } }
        [NotMapped]
        public double B2 { get { return Definition.B2_inwg; } }
        [NotMapped]
        public double B3 { get { return Definition.B3_inwg; } }
        [NotMapped]
        public double MaxFaceVelocity { get { return Definition.MaxFaceVelocity_fpm; } }

    }
}
