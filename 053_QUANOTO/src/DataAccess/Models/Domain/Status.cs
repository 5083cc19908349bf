using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Models.Domain
{
    /// <summary>
    /// IsActiveStatus is an int flag, not a bool.
    /// </summary>
    public class Status : DomainObject
    {
        public string StatusName { get; set; }
        public int IsActiveStatus { get; set; }
    }
}
