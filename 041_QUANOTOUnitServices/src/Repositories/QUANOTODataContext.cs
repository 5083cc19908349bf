/*
 * Carries a data context's settings and payload as plain settable properties: its context type, a
 * URI, user credentials, and data with its Type.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using System;


namespace QUANOTO.Unit.Services.Repositories
{
    public class QUANOTODataContext : IDataContext
    {
        public DataContextTypes DataContextType { get; set; }
        public string URI { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public Type DataType { get; set; }
        public object Data { get; set; }
    }
}
