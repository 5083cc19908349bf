/*
 * Records one column-level change as a row of HistoryTable: the table, row key and column that
 * changed, the old and new values as text, when it happened and who made it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LicenseEntities
{
    [Table("HistoryTable")]
    public class HistoryTable
    {
        public int Id { get; set; }

        [Required]
        [StringLength(50)]
        public string TableName { get; set; }

        /// <summary>
        /// Required adds nothing to a non-nullable int. The field always has a value, and that
        /// value is zero by default.
        /// </summary>
        [Required]
        public int TableKeyId { get; set; }

        [Required]
        [StringLength(50)]
        public string ColumnName { get; set; }

        [Required]
        [StringLength(150)]
        public string OldValue { get; set; }

        [Required]
        [StringLength(150)]
        public string NewValue { get; set; }

        public DateTime ChangeDate { get; set; }

        /// <summary>
        /// Unlike the other text columns, ChangedBy has no Required attribute, so it may be left
        /// null.
        /// </summary>
        [StringLength(150)]
        public string ChangedBy { get; set; }

        
    }
}
