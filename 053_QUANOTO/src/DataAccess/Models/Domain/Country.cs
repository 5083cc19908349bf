/*
 * Entity that stores a country's short and long name strings under DomainObject's Id.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class Country : DomainObject
    {
        #region Properties
        public string ShortName { get; set; }

        public string LongName { get; set; }
        #endregion
    }
}
