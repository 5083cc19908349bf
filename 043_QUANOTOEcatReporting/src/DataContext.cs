/*
 * Implements IDataContext as a plain holder for a context type, URI, user ID, password, a data
 * value and its declared Type; nothing here reads or checks these values.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using System;

namespace QUANOTO.Ecat.Reporting
{
    internal class DataContext : IDataContext
    {
        public DataContextTypes DataContextType { get; set; }
        public string URI { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public Type DataType {  get; set; }
        public object Data { get; set; }

        public DataContext()
        {
        }
    }
}
