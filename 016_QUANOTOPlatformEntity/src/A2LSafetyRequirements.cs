/*
 * Database entity for an A2L requirement record; setting the stored ceiling height string also
 * fills a split list of heights that is kept out of the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public sealed class A2LSafetyRequirements : BaseEntityRequiredConditionString
    {
        internal const string TableName = "A2LSafetyRequirements";

        [Required]
        [StringLength(100)]
        public string Title { get; set; }

        public double SafetyFactor { get; set; }

        public int DefaultStartCharge_oz { get; set; }

        public int Increment_oz { get; set; }

        private string _CeilingHeightsString;
        /// <summary>
        /// Stored in the column CeilingHeights_ft. The setter lowercases and splits on ';', so
        /// "Floor;6;10" yields ["floor","6","10"]. A null value throws at ToLower.
        /// </summary>
        [Required]
        [StringLength(100)]
        [Column(nameof(CeilingHeights_ft))]
        public string CeilingHeightsString_ft
        {
            get { return _CeilingHeightsString; }
            set
            {
                _CeilingHeightsString = value;
                CeilingHeights_ft = value.ToLower().Split(';').ToList();
            }
        }

        /// <summary>
        /// Filled only by the setter above and never written to the database.
        /// </summary>
        [NotMapped]
        internal List<string> CeilingHeights_ft;
    }
}
