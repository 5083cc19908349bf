/*
 * Maps rows of the Version table, each holding a major and minor version number and the time of
 * the update. It uses an identity key of its own rather than the shared base entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    /// <summary>
    /// Stores the current control logic version
    /// </summary>
    [Table("Version")]
    public sealed class VersionDefinition
    {
        internal const string TableName = "Version";

        /// <summary>
        /// Primary key
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        /// <summary>
        /// This class sets no kind or time zone, so the stored value is whatever DateTime the
        /// caller assigns.
        /// </summary>
        public DateTime UpdateDateTime { get; set; }
    }
}
