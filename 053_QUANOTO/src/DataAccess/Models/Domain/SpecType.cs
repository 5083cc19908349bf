/*
 * A spec type, carrying only its name besides inherited members.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class SpecType : DomainObject
    {
        public string SpecName { get; set; }
    }
}
