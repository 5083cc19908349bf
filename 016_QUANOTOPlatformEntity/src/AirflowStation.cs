/*
 * Database entity for an airflow station option, identified by a feature code and value, that
 * carries its selectable and operating airflow limits.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public sealed class AirflowStation : BaseEntityRequiredConditionString
    {
        internal const string TableName = "AirflowStation";

        [Required]
        [StringLength(20)]
        public string FeatureCode { get; set; }

        [Required]
        [StringLength(10)]
        public string FeatureValue { get; set; }

        public double MinSelectionCFM { get; set; }

        public double MinCFM { get; set; }

        public double MaxCFM { get; set; }

        public double OpeningSize_ft2 { get; set; }

        /// <summary>
        /// Rounds the airflow values to whole numbers with f0, so 1234.6 prints as 1235;
        /// OpeningSize_ft2 is left out.
        /// </summary>
        public override string ToString()
        {
            return $"{FeatureCode}: {FeatureValue}, {nameof(MinSelectionCFM)}: {MinSelectionCFM:f0}, {nameof(MinCFM)}: {MinCFM:f0}, {nameof(MaxCFM)}: {MaxCFM:f0}";
        }
    }
}
