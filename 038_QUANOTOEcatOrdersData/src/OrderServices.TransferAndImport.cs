/*
 * Moves orders between the order database and OrderTransfer bundles. Dirty orders are read table
 * by table into transfers for upload. Orders are imported either from an OLE DB file or from a
 * received transfer: a file import writes the header first and then the other tables under the new
 * job id, and a transfer import applies each part inside a transaction. Detail priorities,
 * activity dates and the highest job, credit-info and split ids are handled here too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Orders.Data.Objects;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Utility.Objects.Methods;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
using OrderHeader = QUANOTO.Ecat.Orders.Data.OrderService.OrderHeader;
using OrderDetail = QUANOTO.Ecat.Orders.Data.OrderService.OrderDetail;
using SpecialInfo = QUANOTO.Ecat.Orders.Data.OrderService.SpecialInfo;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        #region Public Methods

        /// <summary>
        /// Adds up the rows changed by the per-item overload, but only for lines whose index moved,
        /// under a transaction begun on OrderConnection. A null list returns 0 and no transaction
        /// is started.
        /// </summary>
        public static int UpdateOrderDetailPriority(List<OrderDetailPriority> lines)
        {
            var result = 0;

            if (lines != null)
            {
                IDbTransaction transaction = OrderConnection.BeginTransaction();

                try
                {
                    foreach (OrderDetailPriority item in lines)
                    {
                        if (item.OldIndex != item.NewIndex)
                        {
                            result += UpdateOrderDetailPriority(item.JobID, item.ItemNo, item.NewIndex);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // After a rollback the count is reset so callers never see rows that were
                    // undone.
                    result = 0;

                    ex.LogError("Exception: UpdateOrderDetailPriority");
                }
            }

            return result;
        }

        public static void UpdateActivityDateByJobId(long jobId, DateTime activityDate)
        {
            var sqlParams = new List<OleDbParameter>();
            sqlParams.Add(DataServices.CreateOleDbParameter("@ActivityDate", activityDate, OleDbType.Date));
            sqlParams.Add(DataServices.CreateOleDbParameter("@JobID", jobId, OleDbType.SmallInt));

            var rowsAffected =
                DataServices.ExecuteNonQuery("Update OrderHeader Set ActivityDate = @ActivityDate WHERE JobID = @JobID;",
                    sqlParams, OrderConnection);
            // Nothing goes back to the caller; the only sign of success is this console message,
            // which depends on whether any header row matched the job id.
            if (rowsAffected > 0)
            {
                Console.WriteLine("Order was updated.");
            }

            else
            {
                Console.WriteLine("Order was not updated.");
            }
        }

        public static int GetLastAddedJobId(IDbConnection orderConn = null)
        {
            // Sorting by JobID descending puts the highest job id first, so this row is taken to
            // be the last added order; the other fields of that row are not used.
            var row = DataServices.CreateDataRow("SELECT * FROM OrderHeader Order By JobID DESC;", orderConn ?? OrderConnection);
            var jobId = 0;
            if (row != null)
            {
                // When TryParse fails, the ternary returns 0, so an unreadable value and an empty
                // table give the same result.
                jobId = int.TryParse(row["JobId"].ToString(), out jobId) ? jobId : 0;
            }

            return jobId;
        }

        public static int GetLastAddedCreditInfoId()
        {
            var row = DataServices.CreateDataRow("SELECT * FROM CreditInfo Order By CreditInfoID DESC;", OrderConnection);
            var creditInfoId = 0;
            if (row != null)
            {
                creditInfoId = int.TryParse(row["CreditInfoID"].ToString(), out creditInfoId) ? creditInfoId : 0;
            }

            return creditInfoId;
        }

        public static string GetNextSplitNumber()
        {
            // The next split number is one past the largest SplitSysID in OrderDetail; for
            // example, a maximum of 41 returns "42". Parser(0) supplies 0 as the fallback.
            var maxSplitNo =
                DataServices.ExecuteScalar("SELECT MAX(SplitSysID) FROM OrderDetail;", OrderConnection).Parser(0);
            maxSplitNo++;

            return maxSplitNo.ToString();
        }

        public static OrderTransfer GetUploadingOrderTransfer(Guid orderGuid, IDbConnection ordConn = null,
            bool isForceToUpload = false)
        {
            var orderTransfer = new OrderTransfer {OrderGuid = orderGuid};
            // Unless the upload is forced, only a dirty order is loaded in full. Otherwise the
            // transfer carries just the guid and every table property stays unset.
            if (isForceToUpload || IsCurrentJobDirty(orderGuid))
            {
                orderTransfer = GetOrderTransferBy(orderGuid, ordConn);
            }

            return orderTransfer;
        }

        public static List<OrderTransfer> GetUploadingOrderTransfers(IDbConnection orderConn = null)
        {
            var result = new List<OrderTransfer>();
            // Every order flagged IsDirty is picked up here. Each guid then goes through
            // GetUploadingOrderTransfer, which checks IsCurrentJobDirty again before loading the
            // tables.
            var jobIds = DataServices.CreateDataTable("Select OrderGuid From OrderHeader Where IsDirty = true",
                orderConn ?? OrderConnection);
            if (jobIds.Rows.Count > 0)
            {
                // Guid.Parse throws if an OrderGuid value is not a valid guid. When no order is
                // dirty, the empty list below is returned.
                return jobIds.Rows.Cast<DataRow>().ToList().Select(r =>
                    GetUploadingOrderTransfer(Guid.Parse(r.Field<string>("OrderGuid")),
                        orderConn ?? OrderConnection)).ToList();
            }

            return result;
        }

        public static OrderTransfer GetOrderTransferBy(Guid orderGuid, IDbConnection orderConn = null)
        {
            var result = new OrderTransfer {OrderGuid = orderGuid};
            // Each table in UploadingOrderTables is queried by OrderGuid. A table with no rows, or
            // one not named in the switch, leaves its property on the transfer unset.
            UploadingOrderTables.ForEach(tableName =>
            {
                var dt = DataServices.CreateDataTable($"Select * from {tableName} Where OrderGuid = '{orderGuid}'",
                    orderConn ?? OrderConnection);
                if (dt?.Rows.Count > 0)
                {
                    switch (tableName)
                    {
                        case "OrderHeader":
                            // The header is the one mapping that needs a name map, which pairs
                            // NationalAccountNo with NationalID for the OrderHeader type.
                            result.OrderHeader = dt.ToWith<OrderHeader>(new Dictionary<Type, Dictionary<string, string>>
                            {
                                {
                                    typeof(OrderHeader),
                                    new Dictionary<string, string>
                                    {
                                        {"NationalAccountNo", "NationalID"}
                                    }
                                }
                            });
                            break;
                        case "OrderDetail":
                            result.OrderDetails = dt.ToWith<List<OrderDetail>>().ToArray();
                            break;
                        case "OrderDetailTag":
                            result.OrderDetailTags = dt.ToWith<List<OrderDetailTag>>().ToArray();
                            break;
                        case "OrderStatus":
                            result.OrderStatus = dt.ToWith<OrderStatus>();
                            break;
                        case "Cel_ModuleDetail":
                            // The Cel and M3 module tables both map to UnitModuleDetail, but they
                            // are stored in separate arrays on the transfer.
                            result.CelModuleDetails = dt.ToWith<List<UnitModuleDetail>>().ToArray();
                            break;
                        case "M3_ModuleDetail":
                            result.M3ModuleDetails = dt.ToWith<List<UnitModuleDetail>>().ToArray();
                            break;
                        case "CreditInfo":
                            result.CreditInfo = dt.ToWith<CreditInfo>();
                            break;
                        case "SpecialInfo":
                            result.SpecialInfos = dt.ToWith<List<SpecialInfo>>().ToArray();
                            break;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// The header has to be imported first, because GetCurrentJobId then reads the job id that
        /// the remaining tables are written under. A failure while importing the header itself is
        /// not caught here.
        /// </summary>
        public static int ImportOrder(OleDbConnection importFileConnection)
        {
            var tableNames = GetTableNamesToImport(importFileConnection);
            ImportOrderTable("OrderHeader", importFileConnection);
            var importedJobId = GetCurrentJobId();
            foreach (var tableName in tableNames)
            {
                try
                {
                    ImportOrderTable(tableName, importFileConnection, importedJobId);
                }
                catch (Exception)
                {
                    // If any later table fails, the partly imported order is deleted by its job id
                    // and the exception is rethrown to the caller.
                    DeleteOrder(importedJobId, OrderConnection, true);
                    throw;
                }
            }

            return importedJobId;
        }

        /// <summary>
        /// The transfer is applied on a new connection of its own, not on OrderConnection. The
        /// method returns true after a commit and false after any exception, which is logged under
        /// "SyncError" and rolled back.
        /// </summary>
        public static bool ImportOrder(OrderTransfer orderTransfer)
        {
            using (var orderConn = CreateOrderConnection())
            {
                orderConn.Open();
                // The returned transaction object is not kept. Commit and rollback go through the
                // connection's CommitTransaction and RollbackTransaction calls instead.
                orderConn.BeginTransaction(IsolationLevel.ReadUncommitted);
                try
                {
                    // A header marked DeletedType removes the whole order by its GUID, and the
                    // other parts of the transfer are skipped.
                    if (orderTransfer.OrderHeader?.CrudType == DeletedType)
                    {
                        DeleteOrder(orderTransfer.OrderHeader.OrderGUID, orderConn);
                    }
                    else
                    {
                        // The parts are written header first and module details last. A null
                        // OrderTransfer throws inside the try block, so it ends in a rollback and
                        // false.
                        CrudOrderInfo(orderTransfer.OrderHeader, orderConn);
                        CrudOrderInfo(orderTransfer.OrderStatus, orderConn);
                        CrudOrderInfo(orderTransfer.OrderDetails, orderConn);
                        CrudOrderInfo(orderTransfer.OrderDetailTags, orderConn);
                        CrudOrderInfo(orderTransfer.CreditInfo, orderConn);
                        CrudOrderInfo(orderTransfer.SpecialInfos, orderConn);
                        CrudOrderInfo(orderTransfer.M3ModuleDetails, orderConn);
                        CrudOrderInfo(orderTransfer.CelModuleDetails, orderConn);
                    }

                    orderConn.CommitTransaction();
                    return true;
                }
                catch (Exception e)
                {
                    e.LogError("Sync order error!", "SyncError");
                    orderConn.RollbackTransaction();
                    return false;
                }
            }
        }

        #endregion
    }
}
