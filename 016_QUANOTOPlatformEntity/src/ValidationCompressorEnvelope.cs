/*
 * Defines a compressor operating envelope row with its own identity key instead of the shared base
 * entity. Each row has a required group name, a text Dataset of up to 2000 characters and an RPM
 * speed range. An unmapped internal list of Point2D values sits beside the stored text for use in
 * memory, and nothing in this class fills it from Dataset.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Validation entity for compressor envelopes.
    /// </summary>
    [Table("ValidationCompressorEnvelope")]
    public sealed class ValidationCompressorEnvelope
    {
        /// <summary>
        /// nameof yields 'ValidationCompressorEnvelope', which is the same name the Table attribute
        /// uses.
        /// </summary>
        internal const string TableName = nameof(ValidationCompressorEnvelope);

        /// <summary>
        /// The database assigns Id on insert, so a new row keeps the default 0 until it is saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [StringLength(250)]
        public string EnvelopeGroupName { get; set; }

        [StringLength(250)]
        public string Description { get; set; }

        /// <summary>
        /// Dataset holds the envelope as text of at most 2000 characters, and this class does not
        /// parse it.
        /// </summary>
        [Required]
        [StringLength(2000)]
        public string Dataset { get; set; }

        /// <summary>
        /// MinSpeed in RPM
        /// </summary>
        public double MinSpeed { get; set; }

        /// <summary>
        /// MaxSpeed in RPM
        /// </summary>
        public double MaxSpeed { get; set; }

        #region Internal Properties

        // Isn't a usable database property
        [NotMapped]
        internal List<Point2D> DataPoints;

        #endregion
    }
}
