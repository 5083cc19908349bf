using QUANOTO.DataAccess.Models;
using System.Collections.Generic;
using System.Data.Common;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// Base interface for repository classes.
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Closes the connection to the database.
        /// </summary>
        void Close();

        /// <summary>
        /// Executes application-defined tasks associated with freeing,
        /// releasing or resetting unmanaged resources.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Creates a new record in the database from the parameter.
        /// </summary>
        /// <typeparam name="T">Type of object which implements DomainObject.</typeparam>
        /// <param name="entity">Instance of class which implements DomainObject.</param>
        /// <returns>Instance of class which implements DomainObject.</returns>
        T Create<T>(T entity) where T : DomainObject, new();

        /// <summary>
        /// Deletes the database record with the same Id as the parameter.
        /// </summary>
        /// <typeparam name="T">Type of object which implements DomainObject.</typeparam>
        /// <param name="entity">Instance of class which implements DomainObject.</param>
        /// <param name="transaction">DbTransaction instance, optional.</param>
        /// <returns>The database row count.</returns>
        int Delete<T>(T entity, DbTransaction transaction = null) where T : DomainObject, new();

        /// <summary>
        /// Checks to see if the record exists in the database.
        /// </summary>
        /// <typeparam name="T">Type of object which implements DomainObject.</typeparam>
        /// <param name="id">Database Id of the record.</param>
        /// <returns>True if the record exists, false if not.</returns>
        bool Exists<T>(long id) where T : DomainObject, new();

        /// <summary>
        /// Retrieve a List of entities where the type is set by the calling method.
        /// </summary>
        /// <typeparam name="T">Type of entity wanted.</typeparam>
        /// <param name="sql">SQL, if null then a base SQL query is used.</param>
        /// <returns>A List of entities.</returns>
        List<T> GetEntities<T>(string sql = null, DomainObject parent = null) where T : EntityBase, new();

        /// <summary>
        /// Get a record by Id.
        /// </summary>
        /// <typeparam name="T">Type of entity wanted.</typeparam>
        /// <param name="pkId">Primary Key Id.</param>
        /// <param name="parent">Record's parent object.</param>
        /// <returns>An entity for the requested Id.</returns>
        T GetEntity<T>(long pkId, DomainObject parent = null) where T : EntityBase, new();

        /// <summary>
        /// Get a record by SQL.
        /// </summary>
        /// <typeparam name="T">Type of entity wanted.</typeparam>
        /// <param name="sql">SQL.</param>
        /// <param name="parent">Record's parent object.</param>
        /// <returns>An entity for the SQL.</returns>
        T GetEntity<T>(string sql, DomainObject parent = null) where T : EntityBase, new();

        /// <summary>
        /// Retrieve a List of entities where the type is set by the caller.
        /// </summary>
        /// <typeparam name="T">Type of entity wanted.</typeparam>
        /// <param name="entityType">Entity type requested.</param>
        /// <param name="sql">SQL</param>
        List<T> GetEntityModels<T>(System.Type entityType, string sql = null) where T : EntityBase, new();

        /// <summary>
        /// Determines whether database table has records in it.
        /// </summary>
        /// <param name="tableName">Database table name</param>
        /// <returns>True if the database table has records, false if not</returns>
        bool IsTableEmpty(string tableName);

        /// <summary>
        /// Updates a record in the database from the parameter.
        /// </summary>
        /// <typeparam name="T">Type of object which implements DomainObject.</typeparam>
        /// <param name="entity">Instance of class which implements DomainObject.</param>
        /// <param name="transaction">DbTransaction instance, optional.</param>
        /// <returns>Instance of class which implements DomainObject.</returns>
        T UpdateEntity<T>(T entity, DbTransaction transaction = null) where T : DomainObject, new();

        /// <summary>
        /// Initializes the database connection.
        /// </summary>
        void Open();
    }
}
