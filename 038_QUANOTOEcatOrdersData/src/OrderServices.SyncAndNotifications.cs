/*
 * Builds and applies order data in the local order database, alongside the other parts of the
 * static OrderServices class. One path reads every non-deleted row of each order table into an
 * OrderTransfer marked for insert. Another gives a transfer fresh GUIDs so it can be stored as a
 * new or duplicated order. The remaining methods read, insert, mark and delete notification and
 * comment rows, set the lock flag, and list current orders for a recovery request. They also
 * decide which job controls show for a locked or unlocked order. Most queries go through
 * DataServices with the shared OrderConnection and read user details from SynchronizationServices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Orders.Data.Objects;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting;
using QUANOTO.Utility.Objects.Methods;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
using OrderHeader = QUANOTO.Ecat.Orders.Data.OrderService.OrderHeader;
using OrderDetail = QUANOTO.Ecat.Orders.Data.OrderService.OrderDetail;
using SpecialInfo = QUANOTO.Ecat.Orders.Data.OrderService.SpecialInfo;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Shared services for Order.
    /// </summary>
    public static partial class OrderServices
    {
        #region SYNC TOOL DATA
        /// <summary>
        /// Reads each table with IsDeleted = 0 through the given connection, which may be null and
        /// is passed through as is. It copies the rows into result.OrderTransfer and sets each
        /// object's CrudType to InsertType. Every table after OrderHeader is read only when the
        /// header converts to a non-null object. Otherwise the result holds an empty OrderTransfer
        /// and no LastUploadedDate.
        /// </summary>
        public static OrderTransferImport OrderTransferGetForImport(IDbConnection orderConnection = null)
        {
            var result = new OrderTransferImport
            {
                OrderTransfer = new OrderTransfer()
            };

            //OrderHeader
            var dt = DataServices.CreateDataTable("SELECT * FROM OrderHeader WHERE IsDeleted = 0",
                orderConnection);

            var orderHeader = dt.ToWith<OrderHeader>();

            if (orderHeader != null)
            {
                result.OrderTransfer.OrderHeader = orderHeader;
                result.OrderTransfer.OrderGuid = orderHeader.OrderGUID;
                result.OrderTransfer.OrderHeader.CrudType = InsertType;
                result.OrderTransfer.OrderHeader.ActivityDate = DateTime.Now;

                // Takes LastUploadedDate from the first header row only; the break ends the loop
                // after one value, and a DBNull column becomes null through Field<DateTime?>.
                foreach (var value in from DataRow d in dt.AsEnumerable() select d.Field<DateTime?>("LastUploadedDate")) 
                { 
                    result.LastUploadedDate = value;
                    break;
                }
                //CreditInfo
                dt = GetDataInfo("CreditInfo", "IsDeleted", orderConnection);
                if (dt != null)
                {
                    var creditInfo = dt.ToWith<CreditInfo>();
                    if (creditInfo != null)
                    {
                        result.OrderTransfer.CreditInfo = creditInfo;
                        result.OrderTransfer.CreditInfo.CrudType = InsertType;
                    }
                }
                //OrderStatus
                dt = GetDataInfo("OrderStatus", "IsDeleted", orderConnection);
                var orderStatuses = dt != null ? dt.ToWith<OrderStatus>() : null;
                if (orderStatuses != null)
                {
                    result.OrderTransfer.OrderStatus = orderStatuses;
                    result.OrderTransfer.OrderStatus.CrudType = InsertType;
                }else
                {
                    // When no status row converts, a default status is built with StatusID 1, the
                    // header's OrderGUID and JobID, and a new OrderStatusGUID, so the transfer
                    // always carries a status.
                    result.OrderTransfer.OrderStatus = 
                        new OrderStatus
                        {
                            StatusID = 1,
                            OrderGUID = orderHeader.OrderGUID,
                            OrderStatusGUID = Guid.NewGuid(),
                            JobID = orderHeader.JobID,
                            CrudType = InsertType
                        };
                }
                //UnitModuleDetail
                dt = DataServices.CreateDataTable("SELECT * FROM Cel_ModuleDetail WHERE IsDeleted = 0",
                    orderConnection);
                var celModuleDetails = dt.ToWith<List<UnitModuleDetail>>().ToArray();
                if (celModuleDetails != null)
                {
                    foreach (var detail in celModuleDetails)
                    {
                        // CEL and M3 modules share the UnitModuleDetail type, so each is tagged
                        // with its source table name to keep the two apart after they leave the
                        // database.
                        detail.ModuleType = "CEL_ModuleDetail";
                    }

                    result.OrderTransfer.CelModuleDetails = celModuleDetails.ToArray();

                    foreach (var detail in result.OrderTransfer.CelModuleDetails)
                    {
                        detail.CrudType = InsertType;
                    }
                }
                //M3ModuleDetail
                dt = DataServices.CreateDataTable("SELECT * FROM M3_ModuleDetail WHERE IsDeleted = 0",
                    orderConnection);
                var m3ModuleDetails = dt.ToWith<List<UnitModuleDetail>>().ToArray();
                foreach (var detail in m3ModuleDetails)
                {
                    detail.ModuleType = "M3_ModuleDetail";
                }

                if (m3ModuleDetails != null)
                {
                    result.OrderTransfer.M3ModuleDetails = m3ModuleDetails.ToArray();

                    foreach (var detail in result.OrderTransfer.M3ModuleDetails)
                    {
                        detail.CrudType = InsertType;
                    }
                }
                //OrderDetail
                dt = DataServices.CreateDataTable("SELECT * FROM OrderDetail WHERE IsDeleted = 0",
                    orderConnection);
                var orderDetails = dt.ToWith<List<OrderDetail>>().ToArray();
                // Unlike the other sections, this one tests the table's row count rather than the
                // converted array, so an OrderDetail table with no rows leaves OrderDetails unset.
                if (dt != null && dt.Rows.Count > 0)
                {
                    result.OrderTransfer.OrderDetails = orderDetails.ToArray();

                    foreach (var detail in result.OrderTransfer.OrderDetails)
                    {
                        detail.CrudType = InsertType;
                    }
                }
                //OrderDetailTag
                dt = DataServices.CreateDataTable("SELECT * FROM OrderDetailTag WHERE IsDeleted = 0",
                    orderConnection);
                var orderDetailTag = dt.ToWith<List<OrderDetailTag>>().ToArray();
                if (orderDetailTag != null)
                {
                    result.OrderTransfer.OrderDetailTags = orderDetailTag.ToArray();

                    foreach (var tag in result.OrderTransfer.OrderDetailTags)
                    {
                        tag.CrudType = InsertType;
                    }
                }
                //SpecialInfo   
                dt = DataServices.CreateDataTable("SELECT * FROM SpecialInfo WHERE IsDeleted = 0",
                    orderConnection);
                var specialInfos = dt.ToWith<List<SpecialInfo>>().ToList();
                if (specialInfos != null)
                {
                    result.OrderTransfer.SpecialInfos = specialInfos.ToArray();

                    foreach (var info in result.OrderTransfer.SpecialInfos)
                    {
                        info.CrudType = InsertType;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds "SELECT * FROM &lt;tblName&gt; WHERE &lt;where&gt; = 0"; for ("CreditInfo",
        /// "IsDeleted") that is SELECT * FROM CreditInfo WHERE IsDeleted = 0. Any exception is
        /// swallowed and a new empty DataTable is returned.
        /// </summary>
        private static DataTable GetDataInfo(string tblName, string where,IDbConnection orderConnection)
        {
            try
            {
                var dt = DataServices.CreateDataTable("SELECT * FROM " + tblName + " WHERE " + where + " = 0",
                    orderConnection);
                return dt;
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        #endregion

        #region SIGN-R

        /// <summary>
        /// Create Relationship among all OrderTransfer Data
        /// </summary>
        /// <param name="orderTransfer">Object with OrderData.</param>
        /// <param name="newOrderGuid">Order guid for the new relationship//Need for duplicate an order</param>
        /// <param name="orderStatus">Order status for new order (Default Order or Estimate). Duplicate first 
        /// and gets the status from the original order</param>
        /// <returns></returns>
        public static OrderTransfer CreateRelationShipFor(OrderTransfer orderTransfer,
            Guid newOrderGuid = default(Guid),
            OrderStatusEnum orderStatus = OrderStatusEnum.Estimate)
        {
            //if newOrderGuid is empty then neworder will be generated
            if (newOrderGuid == new Guid())
            {
                // default(Guid) equals new Guid(), so a caller that omits newOrderGuid gets a
                // freshly generated order GUID.
                newOrderGuid = Guid.NewGuid();
            }
            
            orderTransfer.OrderGuid = newOrderGuid;
            if (orderTransfer.OrderHeader != null)
            {
                orderTransfer.OrderHeader.OrderGUID = newOrderGuid;
                // The owner is always reset to the current user and OrderPermissionID to 1,
                // whatever the source order had, so a duplicated order starts unshared.
                orderTransfer.OrderHeader.Owner = SynchronizationServices.CurrentUserGuid;
                orderTransfer.OrderHeader.OrderPermissionID = 1; // New orders has no sharer
            }
            
            if (orderTransfer.CreditInfo != null)
            {
                orderTransfer.CreditInfo.OrderGUID = newOrderGuid;
                orderTransfer.CreditInfo.CreditInfoGUID = Guid.NewGuid();
            }
            
            if (orderTransfer.OrderStatus != null)
            {
                // The status is replaced by the orderStatus argument cast to int, which is
                // Estimate when not given, and the status row gets a new GUID.
                orderTransfer.OrderStatus.StatusID = (int)orderStatus;
                orderTransfer.OrderStatus.OrderGUID = newOrderGuid;
                orderTransfer.OrderStatus.OrderStatusGUID = Guid.NewGuid();
            }

            // Each detail gets a new GUID, and every CEL module, M3 module, tag and special info
            // whose OrderDetailGUID equals the detail's current GUID is moved to it with its own
            // new GUID. For example, detail A with two CEL modules ends with both modules pointing
            // at new A' and holding two distinct new module GUIDs. The five collections must be
            // non-null, or the LINQ calls throw. Children that match no detail keep their old
            // GUIDs.
            orderTransfer.OrderDetails.ToList().ForEach(item =>
            {
                //Generate new detail guid
                var newOrderDetailGuid = Guid.NewGuid();
                //modules cel
                orderTransfer.CelModuleDetails.Where(md => md.OrderDetailGUID == item.OrderDetailGUID)
                    .ToList().ForEach(x =>
                    {
                        x.OrderGUID = newOrderGuid;
                        x.OrderDetailGUID = newOrderDetailGuid;
                        x.UnitModuleDetailGUID = Guid.NewGuid();
                    });

                //modules m3
                orderTransfer.M3ModuleDetails.Where(md => md.OrderDetailGUID == item.OrderDetailGUID)
                    .ToList().ForEach(x =>
                    {
                        x.OrderGUID = newOrderGuid;
                        x.OrderDetailGUID = newOrderDetailGuid;
                        x.UnitModuleDetailGUID = Guid.NewGuid();
                    });
                //tags
                orderTransfer.OrderDetailTags.Where(md => md.OrderDetailGUID == item.OrderDetailGUID)
                    .ToList().ForEach(x =>
                    {
                        x.OrderGUID = newOrderGuid;
                        x.OrderDetailGUID = newOrderDetailGuid;
                        x.OrderDetailTagGUID = Guid.NewGuid();
                    });
                //Special Info
                orderTransfer.SpecialInfos.Where(md => md.OrderDetailGUID == item.OrderDetailGUID)
                    .ToList().ForEach(x =>
                    {
                        x.OrderGUID = newOrderGuid;
                        x.OrderDetailGUID = newOrderDetailGuid;
                        x.SpecialInfoGUID = Guid.NewGuid();
                    });
                //innit unit
                item.OrderGUID = newOrderGuid;
                // The detail's own GUID is overwritten last, because the child lookups above
                // compare against its old value and would find nothing once it changed.
                item.OrderDetailGUID = newOrderDetailGuid;
            });

            // The same instance passed in is returned, changed in place.
            return orderTransfer;
        }

        /// <summary>
        /// Formats the GUID into the query text and returns the JobId of the first matching header,
        /// or 0 when no header has that OrderGuid.
        /// </summary>
        public static int GetJobIdFromOrderGuid(Guid orderGuid)
        {
            var dt = DataServices.CreateDataTable(string.Format("SELECT * FROM OrderHeader WHERE OrderGuid = '{0}'", orderGuid.ToString()),
                 OrderConnection);
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["JobId"].Parser(0);
            return 0;
        }
        #endregion SIGN-R

        #region COMMENTS AND Notifications

        /// <summary>
        /// Returns only comment rows (IsComment = true) for one order, newest NotificationID first.
        /// The inner join adds JobName and JobNumber and drops any notification whose order has no
        /// header row.
        /// </summary>
        public static DataTable GetComments(Guid OrderGuid)
        {
            return DataServices.CreateDataTable("SELECT O.JobName, O.JobNumber, N.NotificationID, N.CloudCommentID, N.OrderGuid, N.Message, N.CreatedBy, N.CreatedDate, N.IsRead FROM Notification as N INNER JOIN OrderHeader as O ON N.OrderGUID = O.OrderGUID WHERE IsComment = true and N.OrderGuid = '" + OrderGuid + "' order by notificationID desc",
                OrderConnection);
        }

        /// <summary>
        /// Get all notifications, where isRead filter if applied.
        /// </summary>
        /// <param name="isRead">Filter by read or date</param>
        /// <returns>Result from database</returns>
        public static DataTable GetNotifications(bool? isRead = null)
        {
            // Default query: all non-comment notifications of every order, newest CreatedDate
            // first, with read and unread rows together.
            var query = "SELECT O.JobName, O.JobNumber, N.NotificationID, N.OrderGuid, N.Message, N.CreatedDate, N.CreatedBy, N.IsRead " +
                "FROM Notification as N " +
                "INNER JOIN OrderHeader as O ON N.OrderGUID = O.OrderGUID " +
                "WHERE IsComment = false " +
                "order by createddate desc";
            if (isRead != null)
            {
                // Only false narrows the query; true falls through to the unfiltered query. The
                // bool is concatenated as text, giving "IsRead = False".
                if (isRead == false)
                query = "SELECT O.JobName, O.JobNumber, N.NotificationID, N.OrderGuid, N.Message, N.CreatedDate, N.CreatedBy, N.IsRead " +
                    "FROM Notification as N " +
                    "INNER JOIN OrderHeader as O ON N.OrderGUID = O.OrderGUID " +
                    "WHERE IsComment = false and IsRead = " + isRead + " " +
                    "order by createddate desc";
            }
            return DataServices.CreateDataTable(query, OrderConnection);
        }

        /// <summary>
        /// Marks non-comment notifications as read, all of them when notificationId is null, or
        /// only the one with that ID. CreatedBy is set to the current user name, or an empty string
        /// when the name is null, and DateRead to now.
        /// </summary>
        public static void UpdateNotification(int? notificationId = null)
        {
            var query = "Update Notification SET IsRead = true, Createdby= @createdBy, DateRead= @dateRead where Iscomment=false";
            if (notificationId != null)
            {
                query += string.Format(" and NotificationID = {0}", notificationId);
            }
            // OleDb binds parameters by position, so this list follows the placeholder order in
            // the query: createdBy, then dateRead.
            var parameters = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@createdBy", SynchronizationServices.AuthenticationCredentials.UserName ?? string.Empty),
                DataServices.CreateOleDbParameter("@dateRead", DateTime.Now)
            };
            DataServices.ExecuteNonQuery(query, parameters, OrderConnection);
        }

        /// <summary>
        /// Passing true deletes the unread non-comment notifications and false deletes the read
        /// ones; comments are never removed here.
        /// </summary>
        public static void DeleteNotification(bool isread)
        {
            var query = "Delete From Notification Where IsComment=false and IsRead = true";
            if (isread)
            {
                query = "Delete From Notification Where IsComment=false and IsRead = false";
            }
            DataServices.ExecuteNonQuery(query, OrderConnection);
        }
        
        /// <summary>
        /// Insert notification into database.
        /// </summary>
        /// <param name="orderGuid">Order Guid</param>
        /// <param name="message">Message of the notification</param>
        /// <param name="createdBy">Created by </param>
        /// <param name="createDate">Creation date. Null will assing DateTime.Now</param>
        /// <param name="cloudCommentId">Comment Id. Set to -1 if not a comment </param>
        /// <param name="statusId">New Status Id</param>
        public static void InsertNotification(Guid orderGuid, string message, string createdBy, DateTime? createDate = null, int cloudCommentId = -1,int statusId = -1)
        {
            // Opens its own Access connection to the job database and workgroup from settings
            // instead of using OrderConnection; the using block disposes it when the insert ends
            // or fails.
            using (
                var connection = new QuanotoDbConnection(
                    DataServices.CreateAccessConnection(SettingHelper.GetJobDataBase(),
                        SettingHelper.GetWorkgroupLocation(), "<DB_USER>", "<DB_PASSWORD>")))
            {
                // Every failure, including a failed insert, is logged through ErrorHandler and not
                // rethrown, so callers cannot tell whether the row was written.
                try
                {
                    connection.Open();
                    const string query = "Insert Into Notification ([CloudCommentID], [OrderGUID], [Message], [IsRead], [CreatedBY],[CreatedDate], [DateRead], [IsComment])  \r\n" +
                                         "                                 Values (@cloudCommentID, @orderGUID, @message, @isRead, @createdBy,@createDate, @dateRead, @isComment)";
                    // A positive statusId rewrites the message. If a current status is found for
                    // the order's job, the passed message is dropped for "Order status changed
                    // from <old> to <new>". Otherwise " to <new>" is appended; for example "Status
                    // changed" with statusId 3 becomes "Status changed to " plus the name for 3.
                    // The old status is read before this row is inserted.
                    if (statusId > 0)
                    {
                        int oldStatusId = 0;
                        DataTable dtOldStatus = GetJobByOrderGuid(orderGuid);
                        if (dtOldStatus.Rows.Count > 0)
                        {
                            oldStatusId = GetStatusIDbyJobID(Convert.ToInt64(dtOldStatus.Rows[0]["JobID"]));
                        }
                        if (oldStatusId > 0)
                        {
                            message = "Order status changed from " + GetStatusName(Convert.ToInt32(oldStatusId)) + " to " + GetStatusName(Convert.ToInt32(statusId));
                        }
                        else
                        {
                            message = message + " to " + GetStatusName(Convert.ToInt32(statusId));
                        }
                    }
                    var parameters = new List<OleDbParameter>()
                    {
                        DataServices.CreateOleDbParameter("@cloudCommentID", cloudCommentId),
                        DataServices.CreateOleDbParameter("@orderGUID", orderGuid),
                        DataServices.CreateOleDbParameter("@message", message),
                        DataServices.CreateOleDbParameter("@isRead", false), // New comments are unread.
                        DataServices.CreateOleDbParameter("@createdBy", createdBy),
                        DataServices.CreateOleDbParameter("@isComment", cloudCommentId >= 0),
                        DataServices.CreateOleDbParameter("@dateRead", DateTime.Now),
                        DataServices.CreateOleDbParameter("@createDate", createDate ?? DateTime.Now)
                    };
                    // An insert that affects no rows is turned into an exception, which the catch
                    // below logs.
                    if (DataServices.ExecuteNonQuery(query, parameters, connection) < 1)
                    {
                        throw new Exception(string.Format("Failed to insert notification for order#{0}", orderGuid));
                    }
                }
                catch (Exception ex)
                {
                    ErrorHandler.LogError(ex, "Insert Notification into Database failed", "InsertNotificationError"); ;
                }
            }
        }
        
        /// <summary>
        /// Sets IsLocked and LastModifiedDate on every OrderStatus row whose OrderGuid matches; no
        /// row changes when none matches.
        /// </summary>
        public static void UpdateOrderStatusIsLocked(Guid orderGuid, bool isLocked, DateTime modifiedDate)
        {
            var query = "UPDATE OrderStatus SET IsLocked = @IsLocked, LastModifiedDate = @modifiedDate WHERE OrderGuid = @OrderGuid";
            
            var parameters = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@IsLocked", isLocked),
                DataServices.CreateOleDbParameter("@OrderGuid", orderGuid),
                DataServices.CreateOleDbParameter("@modifiedDate", modifiedDate)
            };

            DataServices.ExecuteNonQuery(query, parameters, OrderConnection);

        }

        #endregion COMMENTS AND Notifications
        
        #region ORDER DETAILS

        /// <summary>
        /// Returns every non-deleted detail row with this item number, which can include rows from
        /// more than one order.
        /// </summary>
        public static DataTable GetOrderDetail(int itemNumber)
        {
            return DataServices.CreateDataTable(
                string.Format("SELECT * FROM OrderDetail WHERE ItemNo = {0} AND IsDeleted = 0", itemNumber),
                OrderConnection);
        }

        #endregion

      

        /// <summary>
        /// Remove a record by Guid type and the SQL operation must be in the same connection.
        /// </summary>
        /// <param name="tableName">source table name</param>
        /// <param name="guidColumn">The GUID field</param>
        /// <param name="guidColumnValue">The GUID value to search on the GUID column</param>
        /// <param name="orderConnection">SQL Connection</param>
        /// <returns></returns>
        public static int DeleteRecordByGuid(string tableName, string guidColumn, 
                                                Guid guidColumnValue, 
                                                QuanotoDbConnection orderConnection = null)
        {
            // The table name is bracketed but the column name is inserted as given. The GUID is
            // sent as a VarWChar string parameter, and the count of deleted rows from
            // ExecuteNonQuery is returned.
            var sql = "DELETE FROM [" + tableName + "] WHERE " + guidColumn + " = @GuidValue";
            var parameters = new List<OleDbParameter>()
            {
                DataServices.CreateOleDbParameter("@GuidValue", guidColumnValue.ToString(), 
                    OleDbType.VarWChar),
            };
           return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
        }


        /// <summary>
        /// Lists each non-deleted order's GUID and LastModifiedDate and wraps them with the current
        /// user's token, device and GUID. An empty table gives an empty CurrentOrders array.
        /// </summary>
        public static RecoverOrdersRequest GetCurrentOrdersForLocalUpdate()
        {
            var dt = DataServices.CreateDataTable("SELECT OrderGuid, LastModifiedDate From OrderHeader WHERE IsDeleted = 0", OrderConnection);

            var currentOrders = new List<RecoverOrder>();

            foreach (DataRow row in dt.Rows)
            {
                currentOrders.Add(new RecoverOrder()
                {
                    OrderGuid = row["OrderGUID"].To<Guid>(),
                    LastModifiedDate = GetValue<DateTime>(row, "LastModifiedDate")
                });
            }
            return new RecoverOrdersRequest()
            {
                AuthenticationToken = SynchronizationServices.AuthenticationCredentials.AuthenticationToken,
                Device = SynchronizationServices.AuthenticationCredentials.Device,
                UserGuid = SynchronizationServices.AuthenticationCredentials.UserGuid,
                CurrentOrders = currentOrders.ToArray()
            };
        }

        /// <summary>
        /// Starts visible. For a locked order, Expand shows only while a network is available, None
        /// stays visible, and every other function is hidden. For an unlocked order, Update needs a
        /// network, an authorized user and a status other than Ordered. Editpart, DuplicateOrder
        /// and Duplicate need a network and an authorized user, Expand is hidden, and any other
        /// function stays visible. Example: unlocked, Update, online, authorized, status Ordered
        /// gives false.
        /// </summary>
        public static bool GetControlVisibilityByIsLocked(JobControlFunctionEnum jobControlFunction, bool isLocked, OrderStatusEnum orderStatus)
        {
            bool controlVisibility = true;

            if (isLocked)
            {
                switch (jobControlFunction)
                {
                    case JobControlFunctionEnum.Expand:
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            controlVisibility = true;
                        }
                        else
                        {
                            controlVisibility = false;
                        }
                        break;

                    case JobControlFunctionEnum.None:
                        break;

                    default:
                        controlVisibility = false;
                        break;

                }
            }
            else
            {
                switch (jobControlFunction)
                {
                    case JobControlFunctionEnum.Update:
                        if (NetworkInterface.GetIsNetworkAvailable() && SynchronizationServices.AuthenticationCredentials.IsUserAuthorized && orderStatus != OrderStatusEnum.Ordered)
                        {
                            controlVisibility = true;
                        }
                        else
                        {
                            controlVisibility = false;
                        }
                        break;

                    case JobControlFunctionEnum.Editpart:
                    case JobControlFunctionEnum.DuplicateOrder:
                    case JobControlFunctionEnum.Duplicate:
                        if (NetworkInterface.GetIsNetworkAvailable() && SynchronizationServices.AuthenticationCredentials.IsUserAuthorized)
                        {
                            controlVisibility = true;
                        }
                        else
                        {
                            controlVisibility = false;
                        }
                        break;

                    case JobControlFunctionEnum.Expand:
                        controlVisibility = false;
                        break;

                }
            }

            return controlVisibility;
        }

        /// <summary>
        /// Builds a new list of nine statuses on each call, so a caller can change its copy without
        /// affecting later calls.
        /// </summary>
        public static List<OrderStatusEnum> GetLockedOrderStatuses()
        {
            List<OrderStatusEnum> lockedOrderStatusesList = new List<OrderStatusEnum>();
            //Add the different Order Statuses to be used for the Lock...(Add value when news statuses are defined)
            lockedOrderStatusesList.Add(OrderStatusEnum.Ordered);
            lockedOrderStatusesList.Add(OrderStatusEnum.GetLocationApproval);
            lockedOrderStatusesList.Add(OrderStatusEnum.PreapprovedPricingRequested);
            lockedOrderStatusesList.Add(OrderStatusEnum.PreapprovedPricingReceived);
            lockedOrderStatusesList.Add(OrderStatusEnum.PreapprovedDrawingsRequested);
            lockedOrderStatusesList.Add(OrderStatusEnum.PreapprovedDrawingsReceived);
            lockedOrderStatusesList.Add(OrderStatusEnum.Submitted);
            lockedOrderStatusesList.Add(OrderStatusEnum.ApprovalDrawingRequested);
            lockedOrderStatusesList.Add(OrderStatusEnum.ApprovalDrawingReceived);

            return lockedOrderStatusesList;
        }
    }
}
