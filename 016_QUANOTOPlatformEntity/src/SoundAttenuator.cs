/*
 * Maps one row of the SoundAttenuator table: a counted, sized set of one sound attenuator
 * definition, plus FsType and ConditionString. The description, four B values, face velocity limit
 * and eight attenuation values are not stored here; each is read through the Definition navigation
 * on every access. Definition must therefore be loaded first, or every one of those getters
 * throws.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table("SoundAttenuator")]
    public class SoundAttenuator
    {
        [Key]
        [Required]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        public int SoundAttenuatorDefinitionId { get; set; }
        public double Thickness_in { get; set; }
        public int Quantity { get; set; }
        public double Height_in { get; set; }
        public double Length_in { get; set; }
        [StringLength(50)]
        public string FsType { get; set; }
        [StringLength(500)]
        public string ConditionString { get; set; }

        /// <summary>
        /// The row stores only SoundAttenuatorDefinitionId; the definition's values arrive through
        /// this navigation once it is loaded.
        /// </summary>
        public virtual SoundAttenuatorDefinition Definition { get; set; }

        /// <summary>
        /// This getter has no setter and is not marked NotMapped. It simply forwards to the
        /// definition, so a description change must be made on the definition.
        /// </summary>
        public string Description { get { return Definition.Description; } }

        public double B0 { get { return Definition.B0_inwg; } }

        public double B1 { get { return Definition.B1_inwg; } }

        public double B2 { get { return Definition.B2_inwg; } }

        public double B3 { get { return Definition.B3_inwg; } }

        public double MaxFaceVelocity_fpm { get { return Definition.MaxFaceVelocity_fpm; } }

        /// <summary>
        /// Each band value is read live from the definition, so two attenuators that share a
        /// definition always report the same eight values.
        /// </summary>
        public double AttenuationLW1 { get { return Definition.AttenuationLW1; } }

        public double AttenuationLW2 { get { return Definition.AttenuationLW2; } }

        public double AttenuationLW3 { get { return Definition.AttenuationLW3; } }

        public double AttenuationLW4 { get { return Definition.AttenuationLW4; } }

        public double AttenuationLW5 { get { return Definition.AttenuationLW5; } }

        public double AttenuationLW6 { get { return Definition.AttenuationLW6; } }

        public double AttenuationLW7 { get { return Definition.AttenuationLW7; } }

        public double AttenuationLW8 { get { return Definition.AttenuationLW8; } }
    }
}
