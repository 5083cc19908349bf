using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.Domain
{
    /// <summary>
    /// UnitDocument class
    /// </summary>
    public class UnitDocument : DomainObject
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the order detail identifier
        /// </summary>
        public long OrderDetailId { get; set; } = 0;

        /// <summary>
        /// Gets or sets the document
        /// </summary>
        public byte[] Document { get; set; } = null;
    }
}
