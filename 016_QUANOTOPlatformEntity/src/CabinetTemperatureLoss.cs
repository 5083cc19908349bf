/*
 * Database entity for cabinet heat loss settings: heating delta-T limits and percent loss, a flag
 * for the UA method, and four UA columns, before and after the coil, for heating and for cooling.
 * Each UA column is stored as text and parsed on assignment into a point list that is kept out of
 * the table. Heating columns are parsed with the heating temperature range and cooling columns
 * with the cooling range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity
{
    [Table(TableName)]
    public sealed class CabinetTemperatureLoss : BaseEntity
    {
        internal const string TableName = "CabinetTemperatureLoss";

        public double HeatingMinimumDeltaT { get; set; }

        public double HeatingMaximumDeltaT { get; set; }

        public double HeatingPercentLoss { get; set; }

        public bool UseUAMethod { get; set; }

        /// <summary>
        /// Filled from HeatingUAValueBeforeCoil; null when that text is empty.
        /// </summary>
        [NotMapped]
        internal List<Point2D> HeatingUaBeforeCoilPoints;

        private string _HeatingUAValueBeforeCoil;
        [StringLength(500)]
        public string HeatingUAValueBeforeCoil
        {
            get { return _HeatingUAValueBeforeCoil; }
            // Heating columns pass false, so a bare number spans -25 to 80.
            set { SetUaProperty(value, false, ref _HeatingUAValueBeforeCoil, ref HeatingUaBeforeCoilPoints); }
        }

        [NotMapped]
        internal List<Point2D> HeatingUaAfterCoilPoints;

        private string _HeatingUAValueAfterCoil;
        [StringLength(500)]
        public string HeatingUAValueAfterCoil
        {
            get { return _HeatingUAValueAfterCoil; }
            set { SetUaProperty(value, false, ref _HeatingUAValueAfterCoil, ref HeatingUaAfterCoilPoints); }
        }

        [NotMapped]
        internal List<Point2D> CoolingUaBeforeCoilPoints;

        private string _CoolingUAValueBeforeCoil;
        [StringLength(500)]
        public string CoolingUAValueBeforeCoil
        {
            get { return _CoolingUAValueBeforeCoil; }
            // Cooling columns pass true, so a bare value such as "30" becomes (30,150),(30,40).
            set { SetUaProperty(value, true, ref _CoolingUAValueBeforeCoil, ref CoolingUaBeforeCoilPoints); }
        }

        [NotMapped]
        internal List<Point2D> CoolingUaAfterCoilPoints;

        private string _CoolingUAValueAfterCoil;
        [StringLength(500)]
        public string CoolingUAValueAfterCoil
        {
            get { return _CoolingUAValueAfterCoil; }
            set { SetUaProperty(value, true, ref _CoolingUAValueAfterCoil, ref CoolingUaAfterCoilPoints); }
        }

        /// <summary>
        /// A second condition string and FS type pair, stored alongside the base ones.
        /// </summary>
        [StringLength(500)]
        public string ConditionString2 { get; set; }

        [StringLength(50)]
        public string FsType2 { get; set; }

        /// <summary>
        /// Keeps the raw text in field and writes the parsed list into points; both are passed by
        /// ref, so each property updates its own pair of fields. Empty or whitespace text clears
        /// the list.
        /// </summary>
        private static void SetUaProperty(string value, bool isCooling, ref string field, ref List<Point2D> points)
        {
            field = value;
            if (string.IsNullOrWhiteSpace(value))
                points = null;
            else
            {
                Domain.Enum.UnitOperationMode mode = isCooling ? Domain.Enum.UnitOperationMode.AC_Cooling_Mode : Domain.Enum.UnitOperationMode.BH_Blower_Heating_Mode;
                points = DeserializePoints(value, mode);
            }
        }
    }
}
