/*
 * Maps one validation rule to the Validation table as a stage, a component and a code taken from
 * the domain enums, plus a single numeric Value.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// "Code" storage for Validation errors or warnings
    /// </summary>
    [Table("Validation")]
    public sealed class ValidationDefinition : BaseEntity
    {
        /// <summary>
        /// The table name 'Validation' differs from the class name, and it matches the Table
        /// attribute.
        /// </summary>
        internal const string TableName = "Validation";

        public ValidationStage ValidationStage { get; set; }

        public ValidationComponent ComponentType { get; set; }

        public ValidationCode Code { get; set; }

        public double Value { get; set; }
    }
}
