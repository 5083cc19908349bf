/*
 * Links an adder detail to a unit detail within an order header and names the adder itself. The
 * four-argument constructor fills those keys but leaves JobScenarioId at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderDetailAdder : EntityBase
    {
        [Required]
        public long UnitDetailId { get; set; }

        [Required]
        public long AdderDetailId { get; set; }

        [Required]
        public long JobScenarioId { get; set; }

        public long OrderHeaderId { get; set; }

        [Required]
        public long AdderId { get; set; }

        public OrderDetailAdder()
        {
                
        }

        /// <summary>
        /// [Required] on a non-nullable long is always satisfied, so the JobScenarioId of 0 left
        /// here still passes validation.
        /// </summary>
        public OrderDetailAdder(long unitDtlId, long adderDtlId, long orderHdrId, long adderId)
        {
            UnitDetailId = unitDtlId;
            AdderDetailId = adderDtlId;
            OrderHeaderId = orderHdrId;
            AdderId = adderId;
        }
    }
}
