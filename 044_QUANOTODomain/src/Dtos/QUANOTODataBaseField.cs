/*
 * Attribute that tags a member with a database field name and, optionally, an OLE DB column type,
 * or marks it as not used. Values are set only through the constructors and read through virtual
 * getters.
 */
using System;
using System.Data.OleDb;

namespace QUANOTO.Domain.Dtos
{
    public class QUANOTODataBaseField : Attribute
    {
        private string _name;
        public virtual string Name
        {
            get { return _name; }
        }

        private OleDbType? _dbType = null;
        public virtual OleDbType? DbType
        {
            get { return _dbType; }
        }

        /// <summary>
        /// Starts as true, so only the bool constructor can mark a field as not used.
        /// </summary>
        private bool _isUsed = true;
        public virtual bool IsUsed
        {
            get { return _isUsed; }
        }

        public QUANOTODataBaseField(string Name)
        {
            _name = Name;
        }

        public QUANOTODataBaseField(string Name, OleDbType DbType)
        {
            _name = Name;
            _dbType = DbType;
        }

        public QUANOTODataBaseField(bool isUsed)
        {
            _isUsed = isUsed;
        }
    }
}
