/*
 * Entity recording an export's version string, a long date value, a user ID and a serial number.
 */
namespace QUANOTO.DataAccess.Models.Domain
{
    public class ExportInfo : DomainObject
    {
        #region Properties
        public string ECatVersion { get; set; }
        public long ExportDate { get; set; }
        public string UserID { get; set; }
        public string SerialNumber { get; set; }
        #endregion
    }
}
