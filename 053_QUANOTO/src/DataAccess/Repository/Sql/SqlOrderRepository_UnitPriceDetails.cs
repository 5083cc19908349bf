/*
 * Inserts a unit price detail and stores the key returned by the insert on the object, inside a
 * transaction passed by the caller or one begun and committed here.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using System;
using System.Data.Common;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// ResultCode and upd.Id both take the scalar returned by the command from
        /// CreateInsertCommand. A null upd returns code 0 with SUCCESS and a null Result. A failure
        /// gives -1 with the exception in Result, after a rollback when this method began the
        /// transaction.
        /// </summary>
        public DBResult AddUnitPriceDetail(UnitPriceDetail upd, DbTransaction? transaction = null)
        {
			var result = new DBResult(0, SUCCESS, null);
            bool addTransaction = transaction == null;

			try
            {
				if (upd != null)
                {
                    if (addTransaction)
                    {
						transaction = BeginTransaction();
					}

					DbCommand command = CreateInsertCommand(_dbConn, upd);
                    upd.Id = command.ExecuteScalar().ToLong();

                    if (addTransaction)
                    {
						SaveChanges();
					}

					result.ResultCode = upd.Id;
					result.Result = upd;
				}
			}
			catch (Exception ex)
			{
                if (addTransaction)
                {
					RollbackChanges();
				}

				result.Result = ex;
				result.ResultCode = -1;
				result.Message = ERROR;
			}

			return result;
		}
	}
}
