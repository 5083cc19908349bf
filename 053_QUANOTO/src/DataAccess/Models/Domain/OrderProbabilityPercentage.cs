/*
 * Pairs a job ID with an int percentage. OrderHeader.Probability shows it when it is above zero.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class OrderProbabilityPercentage : DomainObject
    {
        public int JobID { get; set; }
        public int Percentage { get; set; }
    }
}
