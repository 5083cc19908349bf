/*
 * Maintains the NationalAccount table: it reads all accounts or one by id, and synchronises the
 * table with a list of account models from another source. The sync runs inside a transaction
 * begun through the base class. It first deletes accounts that no order header references, then
 * looks up each incoming account with GetNationalAccount and inserts or updates it. It commits
 * with SaveChanges or rolls back on any exception. Results travel in DBResult objects whose
 * ResultCode is a count, or -1 with the exception in Result.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.EcatCloud.Application.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EcatModels = QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public class SqlNationalAccountRepository : SqlRepository, INationalAccountRepository
    {
        public SqlNationalAccountRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider) : 
            base(db, dataBaseName, serviceProvider)
        { }

        /// <summary>
        /// Deletes accounts whose Id appears in no OrderHeader row. The subquery drops null
        /// NationalID values because a NULL inside NOT IN makes the test unknown for every row, and
        /// then nothing would be deleted. The command is bound to the caller's transaction, so a
        /// rollback undoes the delete.
        /// </summary>
        private int DeleteUnusedAccounts(DbTransaction transaction)
        {
            int deleteCount = 0;
            using (DbCommand cmd = this._dbConn.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = "delete from NationalAccount where NationalAccount.Id not in (select distinct NationalID from OrderHeader where NationalID is not null)";
                deleteCount = cmd.ExecuteNonQuery();
                return deleteCount;
            }
        }

        /// <summary>
        /// Runs the synchronous reader on a thread-pool task so callers can await it. Columns are
        /// read by position (0, 1, 3, 5 and 6, skipping the others), and a NULL in any of them
        /// throws and comes back as ResultCode -1.
        /// </summary>
        public async Task<DBResult> GetAllNationalAccountsAsync()
        {
            DBResult result = new DBResult(0, SUCCESS);
            List<EcatModels.NationalAccount> naList = new List<EcatModels.NationalAccount>();
            await Task.Run(() =>
            {
                try
                {
                    using (DbCommand cmd = this._dbConn.CreateCommand())
                    {
                        cmd.CommandText = "select * from NationalAccount";
                        OpenDbConnection();
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                EcatModels.NationalAccount account = new EcatModels.NationalAccount()
                                {
                                    NationalAccountId = reader.GetInt32(0),
                                    AccountName = reader.GetString(1),
                                    IsActive = reader.GetInt32(3),
                                    RepName = reader.GetString(5),
                                    RepEmail = reader.GetString(6),
                                };
                                naList.Add(account);
                            }
                        }
                        result.Result = naList;
                        result.ResultCode = result.Data<List<EcatModels.NationalAccount>>().Count;
                    }
                }
                catch (Exception ex)
                {
                    result.Message = ex.Message;
                    result.Result = ex;
                    result.ResultCode = -1;
                }
                finally
                {
                    this.CloseDbConnection();
                }
            });

            return result;
        }

        /// <summary>
        /// ResultCode starts at 1 and stays there when no row matches, which leaves Result null;
        /// UpdateNationalAccountData relies on that null to decide to insert. Only an error sets
        /// the code to -1.
        /// </summary>
        public DBResult GetNationalAccount(long id)
        {
            DBResult result = new DBResult(1, SUCCESS);
            Models.Domain.NationalAccount na = null;
            try
            {
                string qry = $"select * from NationalAccount where Id = {id}";
                using (DbCommand cmd = this._dbConn.CreateCommand())
                {
                    cmd.CommandText = qry;
                    try
                    {
                        OpenDbConnection();
                        DbDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            na = new Models.Domain.NationalAccount()
                            {
                                Id = reader.GetInt64(0),
                                AccountName = reader.GetString(1),
                                IsActive = reader.GetInt32(3),
                                RepName = reader.GetString(5),
                                RepEmail = reader.GetString(6),
                            };
                        }
                        reader.Close();
                    }
                    finally
                    {
                        CloseDbConnection();
                    }

                    result.Result = na;
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1;
            }
            return result;
        }


        /// <summary>
        /// Returns ResultCode 0 without touching the database when data is null or empty. Otherwise
        /// ResultCode is the number of accounts inserted or updated; unchanged accounts and the
        /// deletions are not counted.
        /// </summary>
        public DBResult UpdateNationalAccountData(List<EcatModels.NationalAccount> data)
        {
            DBResult result = new DBResult(0, SUCCESS);
            int count = 0;
            if ((data != null) && (data.Count > 0))
            {
                try
                {
                    OpenDbConnection();
                    // Begun after the connection opens; SaveChanges or RollbackChanges below ends
                    // it.
                    DbTransaction transaction = this.BeginTransaction();

                    // delete all NA's that are not in the OrderHeader table
                    DeleteUnusedAccounts(transaction);

                    foreach (EcatModels.NationalAccount nationalAccount in data)
                    {
                        Models.Domain.NationalAccount new_na = null;
                        // A negative code means the lookup failed, and its exception is rethrown
                        // so the outer catch rolls everything back.
                        DBResult naResult = this.GetNationalAccount(nationalAccount.NationalAccountId); ;
                        if (naResult.ResultCode >= 0)
                        {
                            new_na = naResult.Data<Models.Domain.NationalAccount>();
                        }
                        else
                        {
                            if (naResult.Result is Exception ex)
                            {
                                throw ex;
                            }
                        }

                        // if it wasn't found, insert it
                        if (new_na == null)
                        {
                            new_na = new Models.Domain.NationalAccount()
                            {
                                Id = nationalAccount.NationalAccountId,
                                AccountName = nationalAccount.AccountName,
                                IsActive = (nationalAccount.IsActive) == 0 ? 1 : 0,
                                RepName = nationalAccount.RepName,
                                RepEmail = nationalAccount.RepEmail
                            };

                            naResult = this.InsertEntity(new_na, this.GetCurrentTransaction(), true);
                            if (naResult.Result is Exception)
                            {
                                throw (Exception)(naResult.Result);
                            }
                            count++;
                        }
                        // if it was found, check to see if it needs updating
                        else
                        {
                            // The same inversion is applied before comparing, so an account whose
                            // incoming flag is 0 and stored flag is 1 counts as unchanged when its
                            // other fields match.
                            int isActive = (nationalAccount.IsActive == 0 ? 1 : 0);
                            if ((new_na.AccountName == nationalAccount.AccountName) &&
                                (new_na.IsActive == isActive) &&
                                (new_na.RepName == nationalAccount.RepName) &&
                                (new_na.RepEmail == nationalAccount.RepEmail))
                            {
                                // no change - do nothing
                            }
                            else
                            {
                                new_na.AccountName = nationalAccount.AccountName;
                                new_na.IsActive = isActive;
                                new_na.RepName = nationalAccount.RepName;
                                new_na.RepEmail = nationalAccount.RepEmail;
                                this.UpdateEntity<Models.Domain.NationalAccount>(new_na, this.GetCurrentTransaction());
                                count++;
                            }
                        }
                    }
                    // Commits the delete, the inserts and the updates together, and the count is
                    // set only after the commit succeeds.
                    this.SaveChanges();
                    result.ResultCode = count;
                }
                catch (Exception ex)
                {
                    this.RollbackChanges();
                    result.Message = ex.Message;
                    result.Result = ex;
                    result.ResultCode = -1;
                }
                finally
                {
                    this.CloseDbConnection();
                }
            }
            return result;
        }



    }
}
