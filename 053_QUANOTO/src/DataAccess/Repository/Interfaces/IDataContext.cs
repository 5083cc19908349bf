/*
 * Holds connection settings (context type, URI and credentials) together with a payload object and
 * its Type, all read-write.
 */
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IDataContext
    {
        DataContextTypes DataContextType { get; set; }
        string URI { get; set; }
        string UserID { get; set; }
        string Password { get; set; }
        Type DataType { get; set; }
        object Data { get; set; }
    }
}
