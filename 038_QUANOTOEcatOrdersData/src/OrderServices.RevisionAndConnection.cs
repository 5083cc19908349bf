/*
 * Turns an existing order into a new revision in an Access database by rewriting the OrderGuid
 * column, and each listed table's own key, in place. CreateRevision opens a connection from
 * CreateOrderConnection and begins a transaction. It takes the new revision Guid from the
 * OrderHeader entry, then runs one UPDATE for each RevisionInfoDto whose table it knows, and
 * commits or rolls back from the update results. OrderTableNames supplies the table names the
 * switch matches, from which key column names are also built. ChangeJobIdToAutonumber is a
 * separate schema change on the order database.
 */
using QUANOTO.Connection;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        #region Methods

        /// <summary>
        /// Returns the new revision Guid, which is the OrderHeader entry's NewTableGuid, after a
        /// commit. Returns null when there is no OrderHeader entry or when the update results lead
        /// to a rollback. revisionRequested is written into StatusID of OrderStatus rows, placed
        /// into the SQL text as an integer.
        /// </summary>
        public static Guid? CreateRevision(Guid orderGuid, List<RevisionInfoDto> revisionInfoDtos, int revisionRequested = 11)
        {
            using (var orderConn = CreateOrderConnection())
            {
                orderConn.Open();
                // Every update below runs inside this one transaction, so a rollback undoes all of
                // them together.
                orderConn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                // Set from each ExecuteNonQuery result as the loop runs, and read once afterwards
                // to choose commit or rollback. If no entry matches a switch case, it stays true.
                bool isAllGood = true;
                // The OrderHeader entry is required, because its NewTableGuid becomes the new
                // OrderGuid written into every table. If several entries exist, the first one
                // supplies the Guid. With no such entry, nothing is updated.
                var orderTableRevision = revisionInfoDtos.FirstOrDefault(r => r.TableName == OrderTableNames.OrderHeader);
                if (orderTableRevision != null)
                {
                    var newRevisionGuid = orderTableRevision.NewTableGuid;
                    revisionInfoDtos.ToList().ForEach(r =>
                    {
                        // The table name comes from the dto and is joined into the SQL text, while
                        // the Guids go in as parameters. An entry whose TableName matches no case
                        // below, such as Version or ExportInfo, runs no update.
                        var sql = "Update " + r.TableName + " Set OrderGuid = @newRevisionGuid";
                        switch (r.TableName)
                        {
                            case OrderTableNames.OrderHeader:
                                // The header row is found by the old order Guid and given the new
                                // revision Guid. This case changes only the OrderGuid column.
                                sql += " Where OrderGuid = @orderGuid";
                                // A result of zero affected rows still counts as success, so a row
                                // that isn't found does not by itself cause a rollback.
                                isAllGood = orderConn.ExecuteNonQuery(sql,
                                                                            DataServices.CreateOleDbParameter("@newRevisionGuid", newRevisionGuid),
                                                                            DataServices.CreateOleDbParameter("@orderGuid", orderGuid)) >= 0 ? true : false;
                                break;

                            case OrderTableNames.OrderDetail:
                            case OrderTableNames.OrderStatus:
                            case OrderTableNames.CreditInfo:
                                // The key column name is the table name plus "Guid", so CreditInfo
                                // gives CreditInfoGuid. The row is matched on the old key
                                // PreviousTableGuid and given NewTableGuid.
                                var priGuid = $"{ r.TableName }Guid";
                                sql += $", { priGuid } = @priGuid ";

                                if (r.TableName == OrderTableNames.OrderStatus)
                                {
                                    // With the default of 11, the statement reads "Update
                                    // OrderStatus Set OrderGuid = @newRevisionGuid,
                                    // OrderStatusGuid = @priGuid , StatusID = 11, IsLocked = 0
                                    // Where OrderGuid = @orderGuid and OrderStatusGuid =
                                    // @prePriGuid". The revision's status rows therefore get that
                                    // status and IsLocked 0.
                                    sql += $", StatusID = { revisionRequested }, IsLocked = 0";
                                }

                                sql += $" Where OrderGuid = @orderGuid and { priGuid } = @prePriGuid";
                                isAllGood = orderConn.ExecuteNonQuery(sql,
                                                                            DataServices.CreateOleDbParameter("@newRevisionGuid", newRevisionGuid),
                                                                            DataServices.CreateOleDbParameter("@priGuid", r.NewTableGuid),
                                                                            DataServices.CreateOleDbParameter("@prePriGuid", r.PreviousTableGuid),
                                                                            DataServices.CreateOleDbParameter("@orderGuid", orderGuid)) >= 0 ? true : false;
                                break;

                            case OrderTableNames.OrderDetailTag:
                            case OrderTableNames.SpecialInfo:
                            case OrderTableNames.Cel_ModuleDetail:
                            case OrderTableNames.M3_ModuleDetail:
                                // These tables also carry an OrderDetailGuid column, so besides
                                // the order and key changes, each matched row's OrderDetailGuid is
                                // replaced with the dto's NewOdGuid.
                                priGuid = $"{ r.TableName }Guid";
                                sql += $", { priGuid } = @priGuid, OrderDetailGuid = @newOdGuid ";
                                sql += $" Where OrderGuid = @orderGuid and { priGuid } = @prePriGuid";
                                isAllGood = orderConn.ExecuteNonQuery(sql,
                                                                            DataServices.CreateOleDbParameter("@newRevisionGuid", newRevisionGuid),
                                                                            DataServices.CreateOleDbParameter("@priGuid", r.NewTableGuid),
                                                                            DataServices.CreateOleDbParameter("@newOdGuid", r.NewOdGuid),
                                                                            DataServices.CreateOleDbParameter("@prePriGuid", r.PreviousTableGuid),
                                                                            DataServices.CreateOleDbParameter("@orderGuid", orderGuid)) >= 0 ? true : false;
                                break;
                        }
                    });

                    // A commit hands the header's new Guid back to the caller, and a rollback
                    // returns null.
                    if (isAllGood)
                    {
                        orderConn.CommitTransaction();
                        return newRevisionGuid;
                    }
                    else
                    {
                        orderConn.RollbackTransaction();
                        return null;
                    }
                }
                else
                {
                    // No update has run in this branch. Null is returned after the message, and
                    // the using block still disposes the connection.
                    Console.WriteLine("OrderHeader not found in revision infos");
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a new connection wrapper over an Access connection, with the database file and
        /// workgroup location read from settings. Callers open it and own its disposal, as
        /// CreateRevision does with using.
        /// </summary>
        public static QuanotoDbConnection CreateOrderConnection()
        {
            var accessConnection = DataServices.CreateAccessConnection(SettingHelper.GetJobDataBase(), SettingHelper.GetWorkgroupLocation(), "DB_USER", "DB_PASSWORD");
            return new QuanotoDbConnection(accessConnection);
        }

        #endregion Methods

        public static void ChangeJobIdToAutonumber()
        {
            // COUNTER is the Access SQL autonumber type, so this makes OrderHeader.JobID an
            // auto-incrementing column. It runs through DataServices with the OrderConnection
            // group, not through CreateOrderConnection.
            DataServices.ExecuteNonQuery(@"ALTER TABLE OrderHeader ALTER COLUMN JobID COUNTER", ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Table names as constants, so they can serve as switch case labels. CreateRevision also
        /// appends "Guid" to them to form key column names such as OrderDetailGuid.
        /// </summary>
        struct OrderTableNames
        {
            public const string OrderHeader = "OrderHeader";
            public const string OrderDetail = "OrderDetail";
            public const string Cel_ModuleDetail = "Cel_ModuleDetail";
            public const string M3_ModuleDetail = "M3_ModuleDetail";
            public const string SpecialInfo = "SpecialInfo";
            public const string Version = "Version";
            public const string ExportInfo = "ExportInfo";
            public const string ArchiveReason = "ArchiveReason";
            public const string Status = "Status";
            public const string OrderStatus = "OrderStatus";
            public const string OrderDetailTag = "OrderDetailTag";
            public const string CreditInfo = "CreditInfo";
            public const string SpecType = "SpecType";
            public const string OrderGridSetting = "OrderGridSetting";
            public const string NationalAccount = "NationalAccount";
            public const string CustomerJobRelation = "CustomerJobRelation";
            public const string JobType = "JobType";
            public const string UnitModuleDetail = "UnitModuleDetail";
        }
    }
}
