/*
 * Maps a status, optionally per spec type, to an int probability value.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class ProbabilityPercentage : DomainObject
    {
        public int? SpecTypeID { get; set; }
        public int StatusID { get; set; }
        public int Probability { get; set; }
    }
}
