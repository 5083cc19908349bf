using QUANOTO.DataAccess.Models;
using System.Text.Json.Serialization;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// Pairs an existing id with the source text of a unit's input.
    /// </summary>
    public class UnitInputSource :DomainObject
    {
        /// <summary>
        /// Gets or sets the InputSource of the Parent
        /// </summary>
        public string InputSource { get; set; }

        public UnitInputSource()
        { 
        }

        /// <summary>
        /// Sets the inherited Id directly, so this builds a record for a known row instead of a new
        /// one.
        /// </summary>
        public UnitInputSource(long id, string inputSource)
        {
            Id = id;
            InputSource = inputSource;
        }
    }
}
