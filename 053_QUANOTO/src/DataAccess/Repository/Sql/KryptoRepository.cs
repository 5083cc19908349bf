/*
 * Each method here runs one KryptoNiteHelper operation against the database at the data context's
 * URI and wraps the outcome in a DBResult. On success the result has code 0 and the "success"
 * message; if anything is thrown, the result has code -1, the exception message, and the exception
 * itself as Result. Migration and encryption run only when the helper reports that the database is
 * not already migrated or encrypted. Decryption runs only when it reports that the database is
 * encrypted, so repeating a call after it succeeds changes nothing.
 */
using System;
using System.Text;using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Krypto.LibNetStandard.Helpers;
using QUANOTO.DBKrypto.Lib.Helpers;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public class KryptoRepository: IKryptoRepository
    {
        /// <summary>
        /// Default Message on every DBResult built below; it is overwritten only in the catch
        /// blocks.
        /// </summary>
        protected const string SUCCESS = "success";
        protected const string ERROR = "error";
        /// <summary>
        /// Its URI is the only value passed to the helper, so it picks the database that every
        /// operation reads or changes.
        /// </summary>
        private readonly IDataContext _ctx;
        public KryptoRepository(IDataContext ctx)
        {
            _ctx = ctx;
        }

        public DBResult MigrateDatabase()
        {
            var dbRes = new DBResult
            {
                ResultCode = 0,
                Message = SUCCESS
            };
            try
            {
                // The check comes first so that a database that is already migrated is left as it
                // is and still reported as success.
                if (!KryptoNiteHelper.IsMigrated(_ctx.URI))
                {
                    KryptoNiteHelper.MigrateDatabase(_ctx.URI);
                }
            }
            catch (Exception e)
            {
                // The exception is caught instead of propagated, so callers must test ResultCode
                // for -1 rather than rely on try/catch.
                dbRes.Result = e;
                dbRes.Message = e.Message;
                dbRes.ResultCode = -1;
            }
            return dbRes;
        }

        public DBResult EncryptDatabase(bool backUp = false)
        {
            var dbRes = new DBResult
            {
                ResultCode = 0,
                Message = SUCCESS
            };
            try
            {
                // Skipping an already encrypted database keeps a second call from encrypting it
                // again; that call returns code 0 with nothing done.
                if (!KryptoNiteHelper.IsEncrypted(_ctx.URI))
                {
                    KryptoNiteHelper.Encrypt(_ctx.URI);
                }
            }
            catch (Exception e)
            {
                dbRes.Result = e;
                dbRes.Message = e.Message;
                dbRes.ResultCode = -1;
            }
            return dbRes;
        }

        public DBResult DecryptDatabase(bool backUp = false)
        {
            var dbRes = new DBResult
            {
                ResultCode = 0,
                Message = SUCCESS
            };
            try
            {
                // The condition is the reverse of EncryptDatabase: a database that is not
                // encrypted yields success with no change.
                if (KryptoNiteHelper.IsEncrypted(_ctx.URI))
                {
                    KryptoNiteHelper.Decrypt(_ctx.URI);
                }
            }
            catch (Exception e)
            {
                dbRes.Result = e;
                dbRes.Message = e.Message;
                dbRes.ResultCode = -1;
            }
            return dbRes;
        }
    }
}
