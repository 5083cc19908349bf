/*
 * Performs data fixes on the order database. It assigns per-job priority numbers to order detail
 * rows that lack them, and fills the CreditInfo relation and job type IDs from older boolean
 * columns. The credit info update comes in three scopes, all rows, one job or one order, with the
 * same mapping.
 */
using QUANOTO.Connection;
using System.Linq;

namespace QUANOTO.Ecat.Orders.Data
{
    public static class MigrationServices
    {

        
        /// <summary>
        /// Both flags start false.
        /// </summary>
        public static bool MigrateCreditInfo { get; set; } = false;
        public static bool MigratePriorityIndex { get; set; } = false;


        public static void AddOrderDtlPriorityIndex()
        {
            var sql = $@"
                select JobID, ItemNo
                from OrderDetail
                where IsNull(PriorityIndex) or PriorityIndex < 1
                order by JobID, ItemNo";
            // Rows arrive sorted by job and then item, so the counter restarts at 1 whenever JobID
            // changes and counts up within a job. Example: rows (5,1), (5,3), (7,2) get priorities
            // 1, 2 and 1. Rows that already have a priority of 1 or more are excluded, so the
            // numbering counts only the rows being fixed. The unboxing casts require both columns
            // to come back as 64-bit integers.
            long curJobId = 0;
            long itemNo = 0;
            int idx = 1;
            var orders = DataServices.CreateDataTable(ConnectionGroup.OrderConnection, sql);
            foreach(System.Data.DataRow order in orders.Rows)
            {
                var newOrderNum = (long)order["JobID"];
                itemNo = (long)order["ItemNo"];
                if (curJobId != newOrderNum)
                {
                    curJobId = newOrderNum;
                    idx = 1;
                }
                else
                {
                    idx++;
                }

                OrderServices.UpdateOrderDetailPriority(curJobId, itemNo, idx);
            }
        }

        public static void MigrateCreditInfoData()
        {
            // The nested IIF sets precedence when several flags are true: Owner 1,
            // GeneralContractor 2, Subcontractor 3, Supplier 4, otherwise null. PublicType 1 takes
            // precedence over PrivateType 2. With no where clause every row is rewritten.
            var sql = $@"update CreditInfo
                set 
                [CustJobRelID] = ( 
                    IIF( [Owner] = true, 1, IIF( [GeneralContractor] = true, 2, IIF( [Subcontractor] = true, 3, IIF( [Supplier] = true, 4, null))))
                ),
                [JobTypeID] = (
                    IIF( [PublicType] = true, 1, IIF( [PrivateType] = true, 2, null))
                )";
            using (var conn = ConnectionGroup.OrderConnection)
            {
                DataServices.ExecuteNonQuery(conn, sql);
                
            }
        }

        public static void MigrateCreditInfoData(int jobId)
        {
            System.Collections.Generic.List<System.Data.OleDb.OleDbParameter> parameters
                = new System.Collections.Generic.List<System.Data.OleDb.OleDbParameter>();
            var sql = $@"update CreditInfo
                set 
                [CustJobRelID] = ( 
                    IIF( [Owner] = true, 1, IIF( [GeneralContractor] = true, 2, IIF( [Subcontractor] = true, 3, IIF( [Supplier] = true, 4, null))))
                ),
                [JobTypeID] = (
                    IIF( [PublicType] = true, 1, IIF( [PrivateType] = true, 2, null))
                )
                where JobID = @JobID";
            // OleDb binds parameters by position, so the single parameter fills the one
            // placeholder whatever its name.
            parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobId, System.Data.OleDb.OleDbType.SmallInt));
            using (ConnectionGroup.OrderConnection)
            {
                DataServices.ExecuteNonQuery(sql, parameters, ConnectionGroup.OrderConnection);

            }
        }

        public static void MigrateCreditInfoData(System.Guid orderGuid)
        {
            System.Collections.Generic.List<System.Data.OleDb.OleDbParameter> parameters
                = new System.Collections.Generic.List<System.Data.OleDb.OleDbParameter>();
            // The GUID is compared as text, so OrderGUID must be stored in the string form that
            // Guid.ToString produces.
            parameters.Add(DataServices.CreateOleDbParameter("@OrderGUID", orderGuid.ToString(), System.Data.OleDb.OleDbType.VarWChar));
            DataServices.ExecuteNonQuery($@"update CreditInfo
                set 
                [CustJobRelID] = ( 
                    IIF( [Owner] = true, 1, IIF( [GeneralContractor] = true, 2, IIF( [Subcontractor] = true, 3, IIF( [Supplier] = true, 4, null))))
                ),
                [JobTypeID] = (
                    IIF( [PublicType] = true, 1, IIF( [PrivateType] = true, 2, null))
                )
                where OrderGUID = @OrderGUID", parameters, ConnectionGroup.OrderConnection);
        }
    }
}
