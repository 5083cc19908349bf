/*
 * Ties two order lines into a split system by their IDs, with a split system ID and a type ID
 * taken from the SplitUnitType enum. The AirHandler and Condenser references are not mapped.
 */
using QUANOTO.DataAccess.Repository.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class SplitUnitDetail : EntityBase
    {
        [Required]
        public long AHUId { get; set; } 

        [Required]
        public long CUId { get; set; } 

        [Required]
        public long SplitSysId { get; set; } 

        [Required]
        public long SplitUnitTypeId { get; set; }

        [NotMapped]
        public OrderDetail AirHandler { get; set; }

        [NotMapped]
        public OrderDetail Condenser { get; set; }

        /// <summary>
        /// Without arguments the type ID is 1 and the split system ID is 0.
        /// </summary>
        public SplitUnitDetail()
        {
            SplitSysId = 0; //Default value;
            SplitUnitTypeId = 1; //Default value;

        }

        public SplitUnitDetail(long ahuId, long cuId, long splitSysId, SplitUnitType splitUnitType)
        {
            AHUId = ahuId;
            CUId = cuId;
            SplitSysId = splitSysId;
            // The enum's numeric value is cast to int and then widened into the long property.
            SplitUnitTypeId = (int)splitUnitType;
        }
    }
}
