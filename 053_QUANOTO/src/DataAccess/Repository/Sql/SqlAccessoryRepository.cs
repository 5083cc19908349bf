/*
 * Reads accessory records and their conditions through the base repository's GetEntities and
 * GetEntity helpers, and wraps each answer in a DBResult. Every public method opens the shared
 * connection, runs its queries and closes the connection in a finally block, so the nested
 * lookups, such as the per-accessory condition loads, run on one open connection. Failures are
 * caught and returned in Result with ResultCode -1 rather than thrown.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Misc;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public class SqlAccessoryRepository : SqlRepository, IAccessoryRepository
    {
        public SqlAccessoryRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider) :
            base(db, dataBaseName, serviceProvider)
        {
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, and a null interpolated into a string yields empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public DBResult GetAccessoryData(string category)
        {
            // ResultCode ends as the number of accessories found in the category, and each
            // accessory then costs one further query for its conditions.
            DBResult result = new DBResult(0, SUCCESS, null);
            try
            {
                this.OpenDbConnection();
                result.Result = this.GetEntities<Accessory>($"where Category = '{EscapeSql(category)}'");

                // get the accessory conditions
                foreach (Accessory acc in result.Data<List<Accessory>>())
                {
                    acc.Conditions = this.GetEntities<AccessoryCondition>($"where AccessoryId = {acc.AccessoryID}");
                }
                result.ResultCode = result.Data<List<Accessory>>().Count;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }
            finally
            {
                this.CloseDbConnection();
            }

            return result;

        }

        /// <summary>
        /// ResultCode is set to 1 whenever the lookup completes, even when no accessory matches and
        /// Result is null, so callers must test Result rather than the code.
        /// </summary>
        public DBResult GetAccessory(string partNbr)
        {
            DBResult result = new DBResult(0, SUCCESS, null);
            try
            {
                this.OpenDbConnection();
                Accessory acc = this.GetEntity<Accessory>($"where PartNumber = '{EscapeSql(partNbr)}'");
                if (acc != null)
                {
                    acc.Conditions = this.GetEntities<AccessoryCondition>($"where AccessoryId = {acc.AccessoryID}");
                }
                result.Result = acc;
                result.ResultCode = 1;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }
            finally
            {
                this.CloseDbConnection();
            }

            return result;
        }

        public DBResult GetCategoryList()
        {
            DBResult result = new DBResult(0, SUCCESS, null);
            try
            {
                this.OpenDbConnection();
                // Loads every accessory and reduces them in memory to the distinct category names;
                // ResultCode is the count of those names.
                result.Result = this.GetEntities<Accessory>().Select((acc) => acc.Category).Distinct().ToList();
                result.ResultCode = result.Data<List<string>>().Count;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }
            finally
            {
                this.CloseDbConnection();
            }

            return result;
        }

        public DBResult GetAccessoryDrawingId(string partNumber)
        {
            DBResult result = new DBResult(0, SUCCESS, null);
            try
            {
                this.OpenDbConnection();
                // Null-conditional access leaves Result null when no accessory has the part
                // number, so ResultCode stays 0; otherwise ResultCode carries the drawing ID
                // itself.
                result.Result = this.GetEntity<Accessory>($"where PartNumber = '{EscapeSql(partNumber)}'")?.UnitCatalogDrawingID;
                if (result.Result != null)
                {
                    result.ResultCode = (long)result.Result;
                }
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }
            finally
            {
                this.CloseDbConnection();
            }

            return result;
        }
    }
}
