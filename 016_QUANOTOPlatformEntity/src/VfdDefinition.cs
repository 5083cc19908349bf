using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Storage for VFD data in the VFD table
    /// </summary>
    [Table("VFD")]
    public sealed class VfdDefinition : BaseEntityVoltage
    {
        internal const string TableName = "VFD";

        /// <summary>
        /// Horsepower and weight are nullable, so a drive may be stored without either.
        /// </summary>
        public double? MaxHorsePower { get; set; }

        public double? Weight { get; set; }

        [StringLength(250)]
        public string Description { get; set; }
    }
}
