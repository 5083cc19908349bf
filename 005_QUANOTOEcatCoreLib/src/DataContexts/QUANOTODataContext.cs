using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;

namespace QUANOTO.Ecat.CoreLib.DataContexts
{
    #region DataContext

    /// <summary>
    /// QUANOTODataContext is a public class that is used to
    /// allow the caller to specify things like URI,
    /// query strings, and any other information specific
    /// to a caller so as to allow for a more resilient solution.
    /// </summary>
    public class QUANOTODataContext : IDataContext
    {
        #region IDataContext

        /// <summary>
        /// Caller-supplied connection settings; the credentials are held as plain strings.
        /// </summary>
        public DataContextTypes DataContextType { get; set; }

        public string URI { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Optional: Specifies the Return type from a Web API call.
        /// </summary>
        public Type DataType { get; set; }

        /// <summary>
        /// Optional: Specifies a DataObject used in a callback scenario.
        /// </summary>
        public object Data { get; set; }

        #endregion IDataContext
    }

    #endregion DataContext
}
