/*
 * Reads and writes order data through the shared OrderConnection and the DataServices helpers. It
 * covers grid column choices in OrderGridSetting, lookups of jobs, units and spec types by job ID
 * or order GUID, the IsDirty flag, and removal of an order across its related tables. Column reads
 * fall back from IsSelected rows to IsDefault rows, and saving a selection first clears every
 * flag. Deletion runs one helper per table inside a transaction, and each helper either deletes
 * rows or, when isActualDeleted is false, marks them IsDeleted = 1 and stamps LastModifiedDate.
 */
#region LibraryReferences
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Setting;

#endregion

namespace QUANOTO.Ecat.Orders.Data
{
	public static partial class OrderServices
	{
		/// <summary>
		/// Returns the selected column names, trimmed, distinct and sorted by name. When no row is
		/// flagged IsSelected it returns the default set instead, so it is empty only when no
		/// default rows exist either.
		/// </summary>
		public static List<string> GetSelectedColumns()
		{
			var selectedColumns = new List<string>();

			// DISTINCT applies after trimming, so stored values "Tag " and "Tag" collapse into one
			// entry; "order by 1" sorts on the trimmed name.
			var dt = DataServices.CreateDataTable("Select distinct LTRIM(RTRIM([ColumnName])) as ColumnName from OrderGridSetting where IsSelected = true order by 1", OrderConnection);

			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					selectedColumns.Add(Convert.ToString(dr["ColumnName"]));
				}

			}
			else
			{
				// This branch is reached, for example, after UpdateSelectedColumnsList was given
				// an empty list and every flag was left false.
				selectedColumns = GetDefaultSelectedColumns();
			}

			return selectedColumns;
		}

		/// <summary>
		/// Same query shape as GetSelectedColumns but filtered on IsDefault, with no further
		/// fallback: no default rows gives an empty list.
		/// </summary>
		public static List<string> GetDefaultSelectedColumns()
		{
			var selectedColumns = new List<string>();

			var dt = DataServices.CreateDataTable("Select distinct LTRIM(RTRIM([ColumnName])) as ColumnName from OrderGridSetting where IsDefault = true order by 1", OrderConnection);

			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					selectedColumns.Add(Convert.ToString(dr["ColumnName"]));
				}

			}
			return selectedColumns;
		}

		/// <summary>
		/// Updates the column list as per the columns selected in a Settings form
		/// </summary>
		public static void UpdateSelectedColumnsList(List<string> colname)
		{
			// Clearing every flag first makes this call replace the saved selection instead of
			// adding to it. An empty colname list leaves nothing selected, which
			// GetSelectedColumns reads as "use the defaults".
			UpdateToDefaultColumnsList();
			foreach (string columnName in colname)
			{
				var parameters = new List<OleDbParameter>() { DataServices.CreateOleDbParameter("@ColumnName", columnName) };
				// The match is on the stored ColumnName as written, not on the trimmed form that
				// GetSelectedColumns returns, so a name only matches rows whose stored value has
				// no surrounding spaces.
				DataServices.ExecuteNonQuery("Update [OrderGridSetting] SET IsSelected = true where ColumnName = @ColumnName", parameters, OrderConnection);
			}
		}

		/// <summary>
		/// Reset back to False all the columns 
		/// </summary>
		public static void UpdateToDefaultColumnsList()
		{
			// There is no WHERE clause, so every row in OrderGridSetting is reset.
			DataServices.ExecuteNonQuery("Update [OrderGridSetting] SET IsSelected = false", OrderConnection);
		}

		public static DataTable GetSpecType()
		{
			return DataServices.CreateDataTable("Select SpecTypeID, SpecName from SpecType", OrderConnection);

		}

		/// <summary>
		/// Returns null when the scalar comes back as null or DBNull, because Convert.ToString
		/// turns both into an empty string. That covers a job with no OrderStatus row and an empty
		/// SpecTypeID alike.
		/// </summary>
		public static int? GetSpectypeIDbyJobID(long jobid)
		{

			var id = Convert.ToString(DataServices.ExecuteScalar("Select SpecTypeID from OrderStatus where JobID = " + jobid, OrderConnection));
			if (String.IsNullOrEmpty(id))
			{
				return null;

			}

			return Convert.ToInt32(id);
		}

		/// <summary>
		/// Returns Guid.Empty for job 0 without querying. For any other ID the scalar's text is
		/// parsed, so a job with no OrderHeader row yields an empty string, and the Guid
		/// constructor throws FormatException.
		/// </summary>
		public static Guid GetOrderGuid(long jobID)
		{
			if (jobID == 0) //Without a job id there is no order guid to look up
			{
				return default(Guid);
			}
			const string sql = "Select OrderGUID from OrderHeader Where JobID =@JobID";
			// The parameter is bound as a 32-bit Integer even though jobID is a long.
			var parameters = new List<OleDbParameter>() { DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.Integer) };
			var guid = new Guid(Convert.ToString(DataServices.ExecuteScalar(sql, parameters, OrderConnection)));
			return guid;
		}

		/// <summary>
		/// Gets the job data by the jobID from the database
		/// </summary>
		public static DataTable GetJobByJobID(int jobID)
		{
			var sb = new StringBuilder();
			sb.Append("SELECT OrderHeader.*, OrderStatus.StatusID, OrderStatus.BidDate, OrderStatus.OrderDate, OrderStatus.DeliveryDate, OrderStatus.IsLocked ");
			sb.Append("FROM (OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID) INNER JOIN Status ON OrderStatus.StatusID = Status.StatusID ");
			sb.Append("WHERE OrderHeader.[JobID] = @JobID");

			OrderConnection.Close();
			return DataServices.CreateDataTable(OrderConnection, sb.ToString(), DataServices.CreateOleDbParameter("@JobID", jobID));
		}

		/// <summary>
		/// Same join as GetJobByJobID, keyed on OrderGuid instead of JobID.
		/// </summary>
		public static DataTable GetJobByOrderGuid(Guid orderGuid)
		{
			var sb = new StringBuilder();
			sb.Append("SELECT OrderHeader.*, OrderStatus.StatusID, OrderStatus.BidDate, OrderStatus.OrderDate, OrderStatus.DeliveryDate, OrderStatus.IsLocked ");
			sb.Append("FROM (OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID) INNER JOIN Status ON OrderStatus.StatusID = Status.StatusID ");
			sb.Append("WHERE OrderHeader.[OrderGuid] = @orderGuid");
			return DataServices.CreateDataTable(OrderConnection, sb.ToString(), DataServices.CreateOleDbParameter("@orderGuid", orderGuid));
		}

		public static string GetJobNameByOrderGuid(Guid orderGuid)
		{
			var sb = new StringBuilder();
			// Joins the name and number into one string, e.g. JobName "Plant A" and JobNumber
			// "1001" give "Plant A: JobNumber: 1001". With the + operator a null in either column
			// makes the whole value null, which Convert.ToString returns as an empty string, as it
			// does when no order matches.
			sb.Append("SELECT JobName + ': JobNumber: ' + JobNumber FROM OrderHeader WHERE [OrderGuid] = @orderGuid");
			var parameter = new List<OleDbParameter>() { DataServices.CreateOleDbParameter("@orderGuid", orderGuid) };
			return Convert.ToString(DataServices.ExecuteScalar(sb.ToString(), parameter, OrderConnection));
		}

		/// <summary>
		/// Returns only units not flagged IsDeleted, ordered by PriorityIndex and then ItemNo, so
		/// units without a priority index sort by item number among themselves.
		/// </summary>
		public static DataTable GetUnitsForJob(long jobID)
		{
			const string sql = @"Select 
                OrderGUID
                , OrderDetailGUID
                , JobID
                , ItemNo
                , OrdQty
                , ProductDesc
                , Tag
                , ListPrice
                , SpecialPrice
                , SpecialInfo
                , Cfm
                , MaDB
                , MaWB
                , HeatMaDB
                , HeatMaWB
                , OaCFM
                , OADB
                , OaWb
                , HeatOaDB
                , HeatOaWB
                , RaCFM
                , RaDB
                , RaWB
                , HeatRaDB
                , HeatRaWB
                , EvapBypass
                , SupplySP
                , ReturnSP
                , DirtSP
                , FLType
                , CoolGPM
                , GlyPer
                , CoolTemp
                , PreHeatFLType
                , PreHeatGlylPer
                , PreHeatTemp
                , PreHeatGPM
                , PreHeatPSIG
                , HeatMinCFM4VAV
                , HeatInLADB
                , HeatFLType
                , HeatGlylPer
                , HeatTemp
                , HeatGPM
                , HeatPSIG
                , OACFMBypass
                , HeatOaCFMBypass
                , ExCFM
                , ExhByCFM
                , HeatExCFM
                , HeatExhByCFM
                , HWType
                , UnitID
                , ConditionsChanged
                , TotalWeight
                , RFCurbSpecial1
                , RFCurbSpecial2
                , RLOutputData
                , BaseLength
                , TotalLength
                , CoolLWT
                , SupplyFanData
                , ReturnFanData
                , SupplyFanSPData
                , ReturnFanSPData
                , ExhaustFanSPData
                , HWAlt
                , Split1Length
                , Split2Length
                , ReturnBypass
                , ReHeatTemp
                , PartNo
                , OptExCFM
                , CoolGPM2
                , BuildPD
                , InitTemp
                , FinalTemp
                , ExternalVol
                , PipingOpWeight
                , PipingShipWeight
                , PipingPrice
                , Unit_ShipDate
                , Unit_Type
                , Unit_Size
                , AirFlow
                , Voltage
                , Assembly
                , Wiring
                , Painting
                , Unit_Length
                , Unit_Height
                , Unit_Width
                , Rail
                , UnitSPA
                , Wheel_Model
                , TotalModule
                , ListpriceM1
                , ListpriceM2
                , ListpriceM3
                , ListpriceM4
                , ListpriceM5
                , ListpriceM6
                , ListpriceM7
                , ListpriceM8
                , ListpriceM9
                , ListTotal
                , TDirtDP
                , TFilterDp
                , TCoolDp
                , THeatDp
                , TReheatDp
                , TWheelDp
                , TotalDp1
                , TotalDp2
                , OADB0
                , OAWB0
                , OADB1
                , OAWB1
                , RADB0
                , RAWB0
                , RADB1
                , RAWB1
                , SACFM
                , RABPCFM
                , MXBPCFM
                , DesireDB0
                , RelHM
                , SAESP
                , EAESP
                , Altitude
                , ReturnFanData_2
                , PR2_Code
                , HeatGPM2
                , HeatBuildPD
                , HeatInitTemp
                , HeatFinalTemp
                , HeatExternalVol
                , HeatPipingOpWeight
                , HeatPipingShipWeight
                , HeatPipingPrice
                , ReducedCFM
                , ReducedOACFM
                , ReducedMADB
                , ReducedMAWB
                , V208
                , OutsideSP
                , ExhaustSP
                , OAESP
                , EXAESP
                , DraftUnit
                , CompCap
                , SplitSysID
                , HeatSizing
                , DischargeLoss
                , SuctionLoss
                , LiquidLoss
                , LineSizeData
                , FLLeavingTemp
                , WSE_Operation
                , WSE_FLTemp
                , DesireGasDB0
                , MinVAVSP
                , PreHeatLVTemp
                , OptElectricPreheat
                , SST
                , StockOrderID
                , ModelID
                , Multiplier
                , AvailableDate
                , ReducedMADBHeat
                , ReducedMAWBHeat
                , SelectedFanSpeed
                , SelectedFanSpeedPartialLoad
                , IsRecycled
                , ParentGUID
                , PriorityIndex
                From [OrderDetail]                
                Where [OrderDetail].JobID = @JobID And IsDeleted = 0 
                ORDER BY PriorityIndex, ItemNo";

			var dataTable = DataServices.CreateDataTable(OrderConnection, sql, DataServices.CreateOleDbParameter("@JobID", jobID));
			// The table is named OrderDetail so it can be looked up by that name once placed in a
			// DataSet.
			dataTable.TableName = "OrderDetail";
			return dataTable;
		}

		/// <summary>
		/// Gets the next priority index
		/// </summary>
		public static int GetNextPriorityIndex(long jobID)
		{
			// The next index is the count of rows with a positive PriorityIndex plus one. A job
			// with three prioritised units gets 4 and a job with none gets 1. Rows are counted
			// rather than the maximum taken, and rows flagged IsDeleted are counted too.
			const string sql = @"
                SELECT count(JobID) as PCount
                FROM OrderDetail
                Where JobID= @JobID and PriorityIndex > 0";

			var parameters = new List<OleDbParameter>()
			{
				new OleDbParameter()
				{
					ParameterName = "@JobID",
					OleDbType = OleDbType.Integer,
					Value = jobID
				}
			};

			var dr = DataServices.CreateDataRow(sql, parameters, OrderConnection);
			return (int)dr["PCount"] + 1;
		}

		/// <summary>
		/// Gets the unit by the unitID from the database
		/// </summary>
		public static DataRow GetUnitByID(long unitID)
		{
			// The unit ID is matched against ItemNo, not against OrderDetailGUID.
			const string sql = "Select * From [OrderDetail] Where [ItemNo] = @UnitID";
			var param = new OleDbParameter()
			{
				ParameterName = "@UnitID",
				OleDbType = OleDbType.Numeric,
				Value = unitID
			};

			var parameters = new List<OleDbParameter>() { param };

			return DataServices.CreateDataRow(sql, parameters, OrderConnection);
		}

		/// <summary>
		/// Gets the unit by its order detail guid from the database
		/// </summary>
		public static DataRow GetUnitByGuid(Guid guid)
		{
			const string sql = "select * from OrderDetail where OrderDetailGUID = @ODGuid";
			var parameters = new List<OleDbParameter>()
			{
				new OleDbParameter()
				{
					ParameterName = "@ODGuid",
					OleDbType = OleDbType.VarChar,
					Value = guid.ToString()
				}
			};

			return DataServices.CreateDataRow(sql, parameters, OrderConnection);
		}

		/// <summary>
		/// Deletes an order and all of its link tables elements
		/// </summary>
		public static List<KeyValuePair<string, int>> DeleteOrder(long id, IDbConnection orderConnection = null, bool isActualDeleted = false)
		{
			var result = new List<KeyValuePair<string, int>>();
			// A null connection means the shared OrderConnection is used.
			if (orderConnection == null)
				orderConnection = OrderConnection;

			var transation = orderConnection.BeginTransaction(IsolationLevel.ReadUncommitted);
			try
			{
				var rowDeletedOfSpecialInfo = DeleteSpecialInfo(id, orderConnection, isActualDeleted);
				var rowDeletedOfM3_ModuleDetail = DeleteM3_ModuleDetail(id, orderConnection, isActualDeleted);
				var rowDeletedOfCEL_ModuleDetail = DeleteCEL_ModuleDetail(id, orderConnection, isActualDeleted);
				// DeleteOrderDetail looks up the order GUID from OrderHeader, so it runs before
				// DeleteOrderHeader removes that row.
				var rowDeletedOfOrderDetail = DeleteOrderDetail(id, orderConnection, isActualDeleted);
				var rowDeletedOfOrderHeader = DeleteOrderHeader(id, orderConnection, isActualDeleted);
				var rowDeletedOfOrderStatus = DeleteOrderStatus(id, orderConnection, isActualDeleted);
				var rowDeletedOfCreditInfo = DeleteCreditInfo(id, orderConnection, isActualDeleted);

				result.Add(new KeyValuePair<string, int>("SpecialInfo", rowDeletedOfSpecialInfo));
				result.Add(new KeyValuePair<string, int>("M3_ModuleDetail", rowDeletedOfM3_ModuleDetail));
				result.Add(new KeyValuePair<string, int>("CEL_ModuleDetail", rowDeletedOfCEL_ModuleDetail));
				result.Add(new KeyValuePair<string, int>("OrderDetail", rowDeletedOfOrderDetail));
				result.Add(new KeyValuePair<string, int>("OrderHeader", rowDeletedOfOrderHeader));
				result.Add(new KeyValuePair<string, int>("OrderStatus", rowDeletedOfOrderStatus));
				result.Add(new KeyValuePair<string, int>("CreditInfo", rowDeletedOfCreditInfo));

				transation.Commit();
			}
			catch (Exception exception)
			{
				transation.Rollback();
				throw exception;
			}

			return result;
		}

		/// <summary>
		/// Resolves the job ID from the GUID, then hard-deletes the order through the wrapper's own
		/// transaction. OrderHeader goes last, after every helper that might still need to read it.
		/// </summary>
		public static void DeleteOrder(Guid orderGuid, QuanotoDbConnection orderConnection)
		{
			var id = GetJobIdFromOrderGuid(orderGuid);
			orderConnection.BeginTransaction();
			try
			{
				DeleteSpecialInfo(id, orderConnection, true);
				DeleteM3_ModuleDetail(id, orderConnection, true);
				DeleteCEL_ModuleDetail(id, orderConnection, true);
				DeleteOrderDetail(id, orderConnection, true);
				DeleteOrderStatus(id, orderConnection, true);
				DeleteCreditInfo(id, orderConnection, true);
				DeleteOrderHeader(id, orderConnection, true);
				orderConnection.CommitTransaction();
			}
			catch (Exception exception)
			{
				orderConnection.RollbackTransaction();
				throw exception;
			}

		}

		/// <summary>
		/// Opens its own connection to the job database and removes every listed order for good in
		/// a single transaction. One failing order rolls back all of them. An empty list commits
		/// without changes, and the using block disposes the connection either way.
		/// </summary>
		public static void DeleteOrder(List<Guid> orderGuids)
		{
			using (var quanotoDbConnection = new QuanotoDbConnection(DataServices.CreateAccessConnection(SettingHelper.GetJobDataBase(), SettingHelper.GetWorkgroupLocation(), "WORKGROUP_USER", "WORKGROUP_PASSWORD")))
			{
				quanotoDbConnection.BeginTransaction();
				try
				{
					foreach (var orderGuid in orderGuids)
					{
						var id = GetJobIdFromOrderGuid(orderGuid);
						DeleteSpecialInfo(id, quanotoDbConnection, true);
						DeleteM3_ModuleDetail(id, quanotoDbConnection, true);
						DeleteCEL_ModuleDetail(id, quanotoDbConnection, true);
						DeleteOrderDetail(id, quanotoDbConnection, true);
						DeleteOrderStatus(id, quanotoDbConnection, true);
						DeleteCreditInfo(id, quanotoDbConnection, true);
						DeleteOrderHeader(id, quanotoDbConnection, true);
					}
					quanotoDbConnection.CommitTransaction();
				}
				catch (Exception exception)
				{
					quanotoDbConnection.RollbackTransaction();
					throw exception;
				}
			}
		}

		/// <summary>
		/// Deletes SpecialInfo for job and marks it as IsDeleted = 1
		/// </summary>
		static int DeleteSpecialInfo(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			// The timestamp is formatted into the SQL text with the current culture's date format
			// rather than bound as a parameter.
			var sql = isActualDeleted ? @"Delete From [SpecialInfo] Where [JobID] = @JobID" :
				string.Format("Update [SpecialInfo] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes M3_ModuleDetail for job and marks it as IsDeleted = 1
		/// </summary>
		static int DeleteM3_ModuleDetail(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			var sql = isActualDeleted ? @"Delete From [M3_ModuleDetail] Where [JobID] = @JobID" :
				string.Format("Update [M3_ModuleDetail] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes CEL_ModuleDetail for job and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteCEL_ModuleDetail(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			var sql = isActualDeleted ? @"Delete From [CEL_ModuleDetail] Where [JobID] = @JobID" : 
				string.Format("Update [CEL_ModuleDetail] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes the OrderDetail for job and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteOrderDetail(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			var sql = isActualDeleted ? @"Delete From [OrderDetail] Where [JobID] = @JobID" :
				string.Format("Update [OrderDetail] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			// Tag rows are handled first, and the result is the sum of both counts, e.g. 2 tag
			// rows and 5 unit rows give 7. GetOrderGuid reads OrderHeader through the shared
			// OrderConnection, so a missing header row makes it throw, and job 0 passes
			// Guid.Empty.
			return DeleteOrderDetailTag(GetOrderGuid(jobId), orderConnection, isActualDeleted) + DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes OrderDetailTag for order and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteOrderDetailTag(Guid orderGuid, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			// Tags are keyed by order GUID rather than JobID, and unlike the other helpers the
			// flag-only form sets no LastModifiedDate.
			var sql = isActualDeleted ? @"Delete From [OrderDetailTag] Where [OrderGUID] = @OrderGUID" :
				"Update [OrderDetailTag] Set IsDeleted = 1 Where [OrderGUID] = @OrderGUID";

			var orderGuidParameter = new OleDbParameter
			{
				OleDbType = OleDbType.VarChar,
				ParameterName = "@OrderGUID",
				Value = orderGuid.ToString()
			};

			var parameters = new List<OleDbParameter>() { orderGuidParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes the OrderHeader for job and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteOrderHeader(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			// Flagging the header also sets IsDirty = 1, so IsCurrentJobDirty reports true for a
			// soft-deleted order.
			var sql = isActualDeleted ? @"Delete From [OrderHeader] Where [JobID] = @JobID" : 
				string.Format("Update [OrderHeader] Set IsDeleted = 1, IsDirty = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes the OrderStatus for job and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteOrderStatus(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			var sql = isActualDeleted ? @"Delete From [OrderStatus] Where [JobID] = @JobID" :
				string.Format("Update [OrderStatus] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Deletes CreditInfo for job and marks it as IsDeleted = 1
		/// </summary>
		private static int DeleteCreditInfo(long jobId, IDbConnection orderConnection, bool isActualDeleted = false)
		{
			var sql = isActualDeleted ? @"Delete From [CreditInfo] Where [JobID] = @JobID" :
				string.Format("Update [CreditInfo] Set IsDeleted = 1, LastModifiedDate = '{0}' Where [JobID] = @JobID", DateTime.Now);
			var jobIdParameter = new OleDbParameter()
			{
				ParameterName = "@JobID",
				OleDbType = OleDbType.Numeric,
				Value = jobId
			};

			var parameters = new List<OleDbParameter>() { jobIdParameter };

			return DataServices.ExecuteNonQuery(sql, parameters, orderConnection);
		}

		/// <summary>
		/// Returns one permission ID per matching header row. The result follows row order, not
		/// input order, and GUIDs with no header contribute nothing.
		/// </summary>
		public static List<int> GetPermissionforJobs(List<string> orderGuids)
		{

			var orderPermission = new List<int>();
			// Creates one named parameter per GUID; OLE DB binds them by position, so their order
			// must follow the placeholder order built on the next line.
			var parameters = orderGuids.Select((guid, index) => DataServices.CreateOleDbParameter("@OrderGuid" + index, guid)).ToArray();
			// Two GUIDs give "@OrderGuid0,@OrderGuid1". An empty list gives '' instead, so the IN
			// clause still parses and matches no rows.
			var orderGuid = parameters.Length > 0 ? string.Join(",", parameters.Select(p => p.ParameterName)) : "''";
			var dt = DataServices.CreateDataTable(OrderConnection, "SELECT OrderPermissionID FROM OrderHeader WHERE OrderGuid IN (" + orderGuid + ")", parameters);
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					orderPermission.Add(Convert.ToInt32(dr[0]));
				}
			}
			return orderPermission;


		}

		/// <summary>
		/// Convert.ToBoolean turns a null scalar into false.
		/// </summary>
		public static bool IsCurrentJobDirty(long jobId)
		{
			return Convert.ToBoolean(DataServices.ExecuteScalar(@"Select IsDirty from OrderHeader where JobID =" + jobId, OrderConnection));
		}

		/// <summary>
		/// The GUID is written into the SQL in its default hyphenated form, and the result is
		/// converted by the To&lt;bool&gt; extension.
		/// </summary>
		public static bool IsCurrentJobDirty(Guid orderGuid)
		{
			var isDirty = DataServices.ExecuteScalar(
				$@"Select IsDirty from OrderHeader where OrderGuid = '{orderGuid}'", OrderConnection);
			return isDirty.To<bool>();
		}

		/// <summary>
		/// The bool concatenates as "True" or "False", which the SQL takes as boolean literals.
		/// Because the default is false, SetIsDirty(jobId) clears the flag. A null orderConn falls
		/// back to the shared OrderConnection.
		/// </summary>
		public static void SetIsDirty(long jobId, bool isDirty = false, IDbConnection orderConn = null)
		{
			DataServices.ExecuteNonQuery(
				   @"Update OrderHeader Set IsDirty = " + isDirty + " where JobID = " + jobId, (orderConn ?? OrderConnection));
		}

		/// <summary>
		/// Same as the job-ID overload but keyed on the order GUID, and it always uses the shared
		/// OrderConnection.
		/// </summary>
		public static void SetIsDirty(Guid orderGuid, bool isDirty = false)
		{
			DataServices.ExecuteNonQuery(
				$@"Update OrderHeader Set IsDirty = {isDirty} where OrderGuid = '{orderGuid}'", OrderConnection);
		}
	}
}
