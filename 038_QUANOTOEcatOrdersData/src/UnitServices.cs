/*
 * Reads listing and rating rows for a feature string from the Ecat5 catalog database, looks up
 * OrderDetail unit rows for a job or item, recalculates and writes list and special prices for
 * WSHP and chiller units, and soft-deletes units together with their module, special and tag rows.
 * Catalog reads go through ConnectionGroup.Ecat5Connection, and order reads and writes go through
 * ConnectionGroup.OrderConnection or a connection the caller supplies. Each pricing update first
 * sums the unit's non-deleted specialinfo add/deduct amounts, then computes a list price, then
 * writes both back in a single UPDATE. Deleting a unit runs in a fixed order: module rows, special
 * rows, the OrderDetail row, the job's dirty flag, and finally the tags.
 */
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Objects.Methods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using QUANOTO.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.UnitRatings;
using System.Windows.Forms;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
		/// <summary>
		/// Loads every ListingDataCondition row whose FsTypeID equals the integer value of the
		/// feature string's type enum, using the Ecat5 connection. It then passes both the feature
		/// string and that table to Parsers.ToListingModelFeatureString, which builds the returned
		/// object.
		/// </summary>
		public static ListingModelFeatureString CovertToListingModelFeatureString(FeatureString fs)
        {

            var sql = $@"
                SELECT
                    *
                FROM
                    ListingDataCondition
                Where FsTypeID={(int)fs.GetFSType}";

            DataTable dt = ConnectionGroup.Ecat5Connection.CreateDataTable(sql);

            return Parsers.ToListingModelFeatureString(fs, dt);

        }
		/// <summary>
		/// Selects the rating columns of ListingData with a LEFT JOIN to ListingText, so a data row
		/// with no matching text row is still returned, with null text columns. Single quotes in
		/// the id are doubled before it is placed inside the quoted literal, so O'X is sent as
		/// 'O''X'.
		/// </summary>
		public static DataRow GetListingData(string listingConditionID, IDbConnection cnn = null)
		{
			var sql = @"SELECT
                    t.ListingText
                    , t.Text1
                    , t.Text2
                    , d.StandardName_Listed
                    , d.StandardName_OutSideScope
                    , d.StandardName_NotListed
                    , d.StandardName_50Hz
                    , d.CoolingCap
                    , d.CoolingEER
                    , d.CoolingSEER
                    , d.CoolingIEER
                    , d.HeatingHSPF
                    , d.HeatingHighTempCap
                    , d.HeatingHighTempCOP
                    , d.HeatingLowTempCap
                    , d.HeatingLowTempCOP
                    , d.ChillerIPLV
                    , d.CoolingPartLoadCap
                    , d.CoolingPartLoadEER
                    , d.HeatingPartLoadCap
                    , d.HeatingPartLoadCOP
                FROM ListingData d left join ListingText t
                    ON t.ListingTextID = d.ListingTextID
                WHERE ListingDataConditionID = '" + listingConditionID?.Replace("'", "''") + "'";

			// When no connection is passed in, the Ecat5 connection is used. The connection must
			// be a QuanotoDbConnection, or the cast below throws.
			cnn = cnn ?? ConnectionGroup.Ecat5Connection;
			return ((QuanotoDbConnection)cnn).CreateDataRow(sql);
		}

        /// <summary>
        /// The condition id comes from GetListingDataContiditionID rather than from the caller, and
        /// ListingDataConditionID is added to the selected columns so the caller can see which
        /// condition matched. Apart from the WSHP filter below, the query and the connection
        /// handling match the string overload.
        /// </summary>
        public static DataRow GetListingData(FeatureString fs, IDbConnection cnn = null)
        {

            var cond_id = GetListingDataContiditionID(fs);
            var sql = @"SELECT
                    d.ListingDataConditionID
                    , t.ListingText
                    , t.Text1
                    , t.Text2
                    , d.StandardName_Listed
                    , d.StandardName_OutSideScope
                    , d.StandardName_NotListed
                    , d.StandardName_50Hz
                    , d.CoolingCap
                    , d.CoolingEER
                    , d.CoolingSEER
                    , d.CoolingIEER
                    , d.HeatingHSPF
                    , d.HeatingHighTempCap
                    , d.HeatingHighTempCOP
                    , d.HeatingLowTempCap
                    , d.HeatingLowTempCOP
                    , d.ChillerIPLV
                    , d.CoolingPartLoadCap
                    , d.CoolingPartLoadEER
                    , d.HeatingPartLoadCap
                    , d.HeatingPartLoadCOP
                FROM ListingData d left join ListingText t
                    ON t.ListingTextID = d.ListingTextID
                WHERE ListingDataConditionID = '" + cond_id?.Replace("'", "''") + "'";


            // For WSHP feature strings only, the match is narrowed to a loop type chosen from
            // feature A2. Other feature string types use the condition id alone.
            if (FeatureStringType.WSHPFeatureString == fs.GetFSType)
            {
                // Any A2 value other than "A" or "B" keeps this default of Water Loop, including
                // whatever FeatureByName returns when A2 is absent. For example, A2 = "B" gives
                // PSC = "Ground Water" and the clause StandardName_Listed like '%Ground Water%'.
                string PSC = "Water Loop";

                switch (fs.FeatureByName("A2", false))
                {
                    case "0":
                        PSC = "Water Loop";
                        break;
                    case "A":
                        PSC = "Ground Loop";
                        break;
                    case "B":
                        PSC = "Ground Water";
                        break;

                }

             // The two alternatives are wrapped in parentheses so the OR stays inside this clause,
             // and the ListingDataConditionID test above still applies to both branches. A row
             // passes if its listed name contains the loop type or its outside-scope name equals
             // the fixed ISO 13256-1 text.
             sql += " and (StandardName_Listed like '%" + PSC + "%' or StandardName_OutsideScope = 'ISO 13256-1 Water Loop conditions.')";

            }

			cnn = cnn ?? ConnectionGroup.Ecat5Connection;

			return ((QuanotoDbConnection)cnn).CreateDataRow(sql);
        }

        /// <summary>
        /// Returns the whole WSHP_Performance table for WSHP units and null for every other feature
        /// string type, so callers must check for null before using the result.
        /// </summary>
        public static DataTable GetSkipPerfromance(Unit unit)
        {
            if (unit.FsType == FeatureStringType.WSHPFeatureString)
                return DataServices.CreateDataTable("Select * from WSHP_Performance", ConnectionGroup.Ecat5Connection);
            return null;
        }

        /// <summary>
        /// Names of unit fields. Several of them, such as JobID, ListPrice, SpecialPrice,
        /// PipingPrice and LastModifiedDate, are columns that the queries in this class read from
        /// or write to OrderDetail.
        /// </summary>
        private static List<string> UnitColumns = new List<string>
        {
            "JobID",
            "OrdQty",
            "ProductDesc",
            "Tag",
            "ListPrice",
            "SpecialPrice",
            "SpecialInfo",
            "CFM",
            "MaDB",
            "MaWB",
            "HeatMaDB",
            "HeatMaWB",
            "OaCFM",
            "OADB",
            "OaWb",
            "HeatOaDB",
            "HeatOaWB",
            "RaCFM",
            "RaDB",
            "RaWB",
            "HeatRaDB",
            "HeatRaWB",
            "EvapBypass",
            "SupplySP",
            "ReturnSP",
            "DirtSP",
            "FLType",
            "CoolGPM",
            "GlyPer",
            "CoolTemp",
            "PreHeatFLType",
            "PreHeatGlylPer",
            "PreHeatTemp",
            "PreHeatGPM",
            "PreHeatPSIG",
            "HeatMinCFM4VAV",
            "HeatInLADB",
            "HeatFLType",
            "HeatGlylPer",
            "HeatTemp",
            "HeatGPM",
            "HeatPSIG",
            "OACFMBypass",
            "HeatOaCFMBypass",
            "ExCFM",
            "ExhByCFM",
            "HeatExCFM",
            "HeatExhByCFM",
            "HWType",
            "UnitID",
            "ConditionsChanged",
            "TotalWeight",
            "RFCurbSpecial1",
            "RFCurbSpecial2",
            "RLOutputData",
            "BaseLength",
            "TotalLength",
            "CoolLWT",
            "SupplyFanData",
            "ReturnFanData",
            "HWAlt",
            "Split1Length",
            "Split2Length",
            "ReturnBypass",
            "ReHeatTemp",
            "PartNo",
            "OptExCFM",
            "CoolGPM2",
            "BuildPD",
            "InitTemp",
            "FinalTemp",
            "ExternalVol",
            "PipingOpWeight",
            "PipingShipWeight",
            "PipingPrice",
            "Unit_ShipDate",
            "Unit_Type",
            "Unit_Size",
            "AirFlow",
            "Voltage",
            "Assembly",
            "Wiring",
            "Painting",
            "Unit_Length",
            "Unit_Height",
            "Unit_Width",
            "Rail",
            "UnitSPA",
            "Wheel_Model",
            "TotalModule",
            "ListpriceM1",
            "ListpriceM2",
            "ListpriceM3",
            "ListpriceM4",
            "ListpriceM5",
            "ListpriceM6",
            "ListpriceM7",
            "ListpriceM8",
            "ListpriceM9",
            "ListTotal",
            "TDirtDP",
            "TFilterDp",
            "TCoolDp",
            "THeatDp",
            "TReheatDp",
            "TWheelDp",
            "TotalDp1",
            "TotalDp2",
            "OADB0",
            "OAWB0",
            "OADB1",
            "OAWB1",
            "RADB0",
            "RAWB0",
            "RADB1",
            "RAWB1",
            "SACFM",
            "RABPCFM",
            "MXBPCFM",
            "DesireDB0",
            "RelHM",
            "SAESP",
            "EAESP",
            "Altitude",
            "ReturnFanData_2",
            "PR2_Code",
            "HeatGPM2",
            "HeatBuildPD",
            "HeatInitTemp",
            "HeatFinalTemp",
            "HeatExternalVol",
            "HeatPipingOpWeight",
            "HeatPipingShipWeight",
            "HeatPipingPrice",
            "ReducedCFM",
            "ReducedOACFM",
            "ReducedMADB",
            "ReducedMAWB",
            "V208",
            "OutsideSP",
            "ExhaustSP",
            "OAESP",
            "EXAESP",
            "DraftUnit",
            "CompCap",
            "SplitSysID",
            "HeatSizing",
            "DischargeLoss",
            "SuctionLoss",
            "LiquidLoss",
            "LineSizeData",
            "FLLeavingTemp",
            "WSE_Operation",
            "WSE_FLTemp",
            "DesireGasDB0",
            "MinVAVSP",
            "PreHeatLVTemp",
            "OptElectricPreheat",
            "SST",
            "OrderGUID",
            "OrderDetailGUID",
            "ParentGUID",
            "Multiplier",
            "LastModifiedDate"
        };

        // Get unit data.
        public static DataTable GetUnitsForJob(long jobId, IDbConnection cn)
        {
            // Rows come back sorted by ItemNo, so units appear in item order within the job. The
            // numeric job id is bound through a VarChar parameter, and the provider converts it.
            const string sql = "Select * From [OrderDetail] Where [JobID] = @JobID ORDER BY [ItemNo]";
            var param = new OleDbParameter
            {
                ParameterName = "@JobID",
                OleDbType = OleDbType.VarChar,
                Value = jobId
            };
            var parameters = new List<OleDbParameter> { param };
            return DataServices.CreateDataTable(sql, parameters, cn);
        }

        /// <summary>
        /// Uses the OrderConnection property, which opens the shared order connection if it is
        /// closed, instead of taking a connection from the caller. DISTINCT collapses repeated
        /// JobID values into one row, and the value is converted to long.
        /// </summary>
        public static long GetJobbyUnitID(long unitId)
        {
            const string sql = "Select distinct JobID From [OrderDetail] Where [ItemNo] = @UnitID";
            var param = new OleDbParameter
            {
                ParameterName = "@UnitID",
                OleDbType = OleDbType.Numeric,
                Value = unitId
            };
            var parameters = new List<OleDbParameter> { param };
            var dr = DataServices.CreateDataRow(sql, parameters, OrderConnection);
            return Convert.ToInt64(dr["JobID"]);
        }
        /// <summary>
        /// Same lookup by ItemNo as GetJobbyUnitID, but it returns the full OrderDetail row and
        /// runs on the connection the caller passes in.
        /// </summary>
        public static DataRow GetUnitByID(long unitId, IDbConnection cn)
        {
            const string sql = "Select * From [OrderDetail] Where [ItemNo] = @UnitID";
            var param = new OleDbParameter
            {
                ParameterName = "@UnitID",
                OleDbType = OleDbType.Numeric,
                Value = unitId
            };
            var parameters = new List<OleDbParameter> { param };
            return DataServices.CreateDataRow(sql, parameters, cn);
        }

        /// <summary>
        /// does many unit queries then completes the unit list price information with an update query
        /// </summary>
        public static void UpdateWshpUnitPricing(WSHPFeatureString fs, long unitId, short orderQty)
        {
            // spaPrice stays 0 when the feature string has no SPA option, so the UPDATE below then
            // writes 0 to SpecialPrice. When the option is present, the sum covers the non-deleted
            // specialinfo rows of the unit; for example, adddeduct values 100 and -25 give 75.
            decimal spaPrice = 0, unitListPrice = 0;
            if (fs.UnitOptions.Has_SPA)
                spaPrice = QUANOTO.Connection.DataServices.ExecuteScalar($"select sum(adddeduct) from specialinfo where unitid = {unitId} And IsDeleted = 0", ConnectionGroup.OrderConnection).To<decimal>();
            // GetWshpPricing works out the list price from the order quantity, the summed special
            // price and the feature string. The special price is passed in so it can take part in
            // that calculation.
            unitListPrice = GetWshpPricing(orderQty, spaPrice, fs);
            QUANOTO.Connection.DataServices.ExecuteNonQuery(
                $"Update [OrderDetail] Set [ListPrice]= {unitListPrice}, [SpecialPrice] = {spaPrice} Where [ItemNo] = {unitId}",
                ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// does many unit queries then completes the unit list price information with an update query
        /// </summary>
        public static void UpdateChillerUnitPricing(Unit unit)
        {
            decimal spaPrice = 0, unitListPrice = 0;
            // The pattern match both checks the type and binds fs. Units whose feature string is
            // not a chiller return here without any query or update.
            if (!(unit.FsString is ChillerUnitFeatureString fs)) return;
            if (fs.UnitOptions.Has_SPA)
            {
                // Like the WSHP path, this sum filters on IsDeleted, so deleted special rows do
                // not count toward the chiller special price.
                spaPrice = QUANOTO.Connection.DataServices.ExecuteScalar($"select sum(adddeduct) from specialinfo where unitid = {unit.ItemNo} And IsDeleted = 0", ConnectionGroup.OrderConnection).To<decimal>();
            }

            // GetChillerPricing also sets unit.PipingPrice as a side effect. It must therefore run
            // before the UPDATE below, which writes unit.PipingPrice along with the list and
            // special prices.
            unitListPrice = GetChillerPricing(unit, spaPrice);
            QUANOTO.Connection.DataServices.ExecuteNonQuery(
                $"Update [OrderDetail] Set [ListPrice]= {unitListPrice}, [SpecialPrice] = {spaPrice}, [PipingPrice] = {unit.PipingPrice} Where [ItemNo] = {unit.ItemNo}",
                ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Takes the first chilled-water pump and the first condenser pump from the selected pumps.
        /// If none of a type is selected, it uses a new default Pump, so the rating call always
        /// receives two pump objects.
        /// </summary>
        private static decimal GetChillerPricing(Unit unit, decimal spaPrice)
        {
            ChillerUnitFeatureString chillerFs = unit.FsString as ChillerUnitFeatureString;
            var qty = unit.OrderQty;
            var chwp = unit.SelectedPumps.FirstOrDefault(p => p.PumpType == PumpType.ChilledWater) ?? new Pump();
            var cdwp = unit.SelectedPumps.FirstOrDefault(p => p.PumpType == PumpType.Condensor) ?? new Pump();
            // The piping package is built from the unit's feature string against the Ecat5
            // connection. Its list price is stored on the unit and also passed into the chiller
            // rating.
            var pp = new PipingPackage(unit.FsString, ConnectionGroup.Ecat5Connection);

            unit.PipingPrice = pp.CalculateListPrice();

            // chillerFs and qty are locals passed by ref, so if the rating call reassigns them,
            // the change stays in these locals and does not reach unit.FsString or unit.OrderQty.
            // Note that this call uses EcatConnection, not Ecat5Connection.
            return UnitRating.GetChillerPricing(ref chillerFs, ref qty, chwp, cdwp, unit.PipingPrice, GetControlPricing(unit.FsString), spaPrice, ConnectionGroup.EcatConnection);
        }

        /// <summary>
        /// Writes only SpecialPrice and leaves ListPrice as stored. OleDb binds parameters by
        /// position, so they are added in the same order as their placeholders in the SQL.
        /// </summary>
        public static void UpdateUnitPricing(long id, decimal spaPrice)
        {
            var parameters = new List<OleDbParameter>();
            const string sql = @"Update OrderDetail Set SpecialPrice = @SpecialPrice " + "WHERE ItemNo = @ItemNo;";

            parameters.Add(DataServices.CreateOleDbParameter("@SpecialPrice", spaPrice, OleDbType.Numeric));
            parameters.Add(DataServices.CreateOleDbParameter("@ItemNo", id, OleDbType.VarChar));
            // ExecuteNonQuery returns the number of rows affected. Zero means no OrderDetail row
            // had this ItemNo, and the result is only reported on the console, never thrown.
            Console.WriteLine(DataServices.ExecuteNonQuery(sql, parameters, ConnectionGroup.OrderConnection) > 0
                ? "Order was updated."
                : "Order was not updated.");
        }

        /// <summary>
        /// Shifts the given list price by the change in special price times the quantity, then
        /// stores both values. For example, listPrice 1000, new spaPrice 50, stored 20 and qty 2
        /// give 1000 + 100 − 40 = 1060.
        /// </summary>
        public static void UpdateUnitPricing(long id, decimal listPrice, decimal spaPrice, int qty = 1)
        {
            object spaPriceOldValue = QUANOTO.Connection.DataServices.ExecuteScalar($"Select SpecialPrice From OrderDetail Where IsDeleted = 0 And ItemNo = {id}",
                (ConnectionGroup.OrderConnection));
            // A missing row, a deleted row or a null column gives an old special price of 0. The
            // unboxing cast needs the column to come back as decimal; any other boxed type throws
            // InvalidCastException.
            decimal spaPriceOld = spaPriceOldValue == null || spaPriceOldValue == DBNull.Value ? 0 : (decimal)spaPriceOldValue;
            listPrice += spaPrice * qty - spaPriceOld*qty;
            var parameters = new List<OleDbParameter>();
            const string sql = @"Update OrderDetail Set ListPrice = @ListPrice, SpecialPrice = @SpecialPrice " + "WHERE ItemNo = @ItemNo;";

            // The parameters are added in the same order as @ListPrice, @SpecialPrice and @ItemNo
            // appear in the SQL, because OleDb matches them by position.
            parameters.Add(DataServices.CreateOleDbParameter("@ListPrice", listPrice, OleDbType.Numeric));
            parameters.Add(DataServices.CreateOleDbParameter("@SpecialPrice", spaPrice, OleDbType.Numeric)); 
            parameters.Add(DataServices.CreateOleDbParameter("@ItemNo", id, OleDbType.VarChar));
            Console.WriteLine(DataServices.ExecuteNonQuery(sql, parameters, ConnectionGroup.OrderConnection) > 0
                ? "Order was updated."
                : "Order was not updated.");
        }

        /// <summary>
        /// Marks the OrderDetail row with IsDeleted = -1. Generation "M2" first soft-deletes
        /// Cel_ModuleDetail rows, "M3" soft-deletes M3_ModuleDetail rows, and any other value skips
        /// module rows. Special rows are removed through SpaServices.DeleteSpa before the unit row
        /// is updated.
        /// </summary>
        public static int DeleteUnitByID(long itemNo, string generation)
        {
            const string sql = "Update [OrderDetail] Set IsDeleted = -1, LastModifiedDate =#{0}# Where [ItemNo] = @ItemNo";
            if (generation == "M2") DeleteM2ByID(itemNo);
            else if (generation == "M3") DeleteM3ByID(itemNo);
            SpaServices.DeleteSpa(itemNo);
            // The format call puts DateTime.Now between the # delimiters as a date literal in the
            // current culture's format. The @ItemNo placeholder is left in place for the
            // parameter.
            var dt = string.Format(sql, DateTime.Now);
            var param = new OleDbParameter
            {
                ParameterName = "@ItemNo",
                OleDbType = OleDbType.Integer,
                Value = itemNo
            };
            var parameters = new List<OleDbParameter> { param };
            var result = DataServices.ExecuteNonQuery(dt, parameters, ConnectionGroup.OrderConnection);
            // The job lookup runs only when a row was updated. GetJobbyUnitID does not filter on
            // IsDeleted, so it still finds the job after this soft delete, and SetIsDirty is then
            // called for that job with false.
            if (result > 0) OrderServices.SetIsDirty(GetJobbyUnitID(itemNo),false);
            // Tags are soft-deleted whether or not the unit row was updated. The returned count
            // covers only the OrderDetail update.
            DeleteTagsByID(itemNo);
            return result;
        }
        /// <summary>
        /// Soft-deletes every tag row of the item. Unlike the unit and module deletes, it does not
        /// set LastModifiedDate.
        /// </summary>
        public static int DeleteTagsByID(long itemNo)
        {
            const string sql = "Update [OrderDetailTag] Set IsDeleted = -1 Where [ItemNo] = @ItemNo";
            var param = new OleDbParameter
            {
                ParameterName = "@ItemNo",
                OleDbType = OleDbType.Integer,
                Value = itemNo
            };
            var parameters = new List<OleDbParameter> { param };
            return DataServices.ExecuteNonQuery(sql, parameters, ConnectionGroup.OrderConnection);
        }
        /// <summary>
        /// Soft-deletes the Cel_ModuleDetail rows of the item and stamps LastModifiedDate in the
        /// same way as DeleteUnitByID. It returns the number of rows affected.
        /// </summary>
        public static int DeleteM2ByID(long itemNo)
        {
            const string sql = "Update [Cel_ModuleDetail] Set IsDeleted = -1, LastModifiedDate =#{0}# Where [ItemNo] = @ItemNo";
            var dt = string.Format(sql, DateTime.Now);
            var param = new OleDbParameter
            {
                ParameterName = "@ItemNo",
                OleDbType = OleDbType.Integer,
                Value = itemNo
            };
            var parameters = new List<OleDbParameter> { param };
            return DataServices.ExecuteNonQuery(dt, parameters, ConnectionGroup.OrderConnection);
        }
        /// <summary>
        /// Same soft delete as DeleteM2ByID, applied to the M3_ModuleDetail rows of the item.
        /// </summary>
        public static int DeleteM3ByID(long itemNo)
        {
            const string sql = "Update [M3_ModuleDetail] Set IsDeleted = -1, LastModifiedDate =#{0}# Where [ItemNo] = @ItemNo";
            var dt = string.Format(sql, DateTime.Now);
            var param = new OleDbParameter
            {
                ParameterName = "@ItemNo",
                OleDbType = OleDbType.Integer,
                Value = itemNo
            };
            var parameters = new List<OleDbParameter> { param };
            return DataServices.ExecuteNonQuery(dt, parameters, ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Opens the shared order connection only when its state is Closed. In any other state it
        /// is returned unchanged, and it is never closed here.
        /// </summary>
        private static IDbConnection OrderConnection
        {
            get
            {
                if (ConnectionGroup.OrderConnection.State == ConnectionState.Closed)
                    ConnectionGroup.OrderConnection.Open();
                return ConnectionGroup.OrderConnection;
            }
        }

        private const string _partNoForCrating = "@CRATING";
        private const string _crating = "WH/WV Heavy Duty LTL Packaging";
        private const int _maxCratingCount = 25;

        /// <summary>
        /// The static constructor runs once, before the first access to any static member of
        /// UnitServices, and calls SetConnection.
        /// </summary>
        static UnitServices()
        {
            SetConnection();
        }
        private static void SetConnection()
        {
        }
    }
}
