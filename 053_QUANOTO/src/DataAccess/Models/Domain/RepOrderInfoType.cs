/*
 * A rep order info type with a required description. The two-argument constructor sets the
 * inherited Id and Description together.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class RepOrderInfoType : DomainObject
    {
        [Required]
        public string Description { get; set; }

        public RepOrderInfoType()
        {
        }

        public RepOrderInfoType(long id, string description)
        {
            Id = id;
            Description = description;
        }
    }
}
