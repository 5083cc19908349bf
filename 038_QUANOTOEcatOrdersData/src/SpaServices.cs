/*
 * Writes, reads and soft-deletes rows of the SpecialInfo table in the order database, with a spa
 * identified by its SBA number plus unit id. SaveSpa truncates the description, resolves a
 * placeholder unit id, asks SpaExists whether to build an INSERT or an UPDATE, then checks the
 * table's columns and hands off to SaveSpaOld when the table lacks the newer columns. The SQL text
 * comes from the two column lists, while the parameter values are built separately in each save
 * method. Every call runs through DataServices on ConnectionGroup.OrderConnection.
 */
using QUANOTO.Utility.Objects.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain;
using QUANOTO.Ecat.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using QUANOTO.Utility.Objects;

namespace QUANOTO.Ecat.Orders.Data
{
    public static class SpaServices
    {
        /// <summary>
        /// Column list for the current SpecialInfo layout; SaveSpa turns each name into both a
        /// bracketed column and an @-named placeholder, so a name added here also needs a matching
        /// parameter in SaveSpa.
        /// </summary>
        private static List<string> spaColumns = new List<string>()
        {
            "JobID",
            "Desc",
            "AddDeduct",
            "ModuleID",
            "ModuleTP",
            "Saved",
            "UnitID",
            "SBA",
            "TitleType",
            "Model",
            "Status",
            "Site",
            "Disclaimer",
            "UnitType",
            "ControlString",
            "CreatedOn",
            "ExpiresOn",
            "CreatedBy",
            "WebEcatCode",
            "Features",
            "Keywords",
            "KeywordCodes",
            "Notes",
            "SoiText",
            "SpaType",
            "SpecialInfoGUID",
            "LastModifiedDate",
            "OrderGUID",
            "OrderDetailGUID"
        };

        /// <summary>
        /// Column list for the older table layout, used only by SaveSpaOld; it matches the first
        /// eight entries of spaColumns in the same order.
        /// </summary>
        private static List<string> oldSpaColumns = new List<string>()
        {
            "JobID",
            "Desc",
            "AddDeduct",
            "ModuleID",
            "ModuleTP",
            "Saved",
            "UnitID",
            "SBA"
        };

        /// <summary>
        /// desc must be non-null because its Length is read first; a unitId of -9999 means "attach
        /// to the job's highest item" and is resolved before any lookup.
        /// </summary>
        public static void SaveSpa(string desc,
                            decimal price,
                            string number,
                            long jobId,
                            long unitId,
                            string titleType,
                            string model,
                            string status,
                            string site,
                            string disclaimer,
                            string unitType,
                            string controlString,
                            DateTime createdOn,
                            DateTime expiresOn,
                            string createdBy,
                            string webEcatCode,
                            string features, 
                            string keywords,
                            string keywordCodes,
                            string notes,
                            string soiText,
                            string spaType,
                            Guid? orderDetailGuid,
                            Guid orderGuid)
        {
            //get the description, 255 limit
            desc = desc.Length < 255 ? desc : desc.Substring(0, 255);
            // Holds whichever statement the branch below builds, either the INSERT or the UPDATE.
            string insert;
            string columns = string.Empty;
            string values = string.Empty;
            //this will assign the highest itemNo of the job to the spa
            if (unitId == -9999)
            {
                // Replaces the -9999 placeholder with the largest ItemNo among the job's
                // non-deleted OrderDetail rows, e.g. items 1, 2 and 5 give 5; if the job has no
                // such rows, Max on the empty sequence throws InvalidOperationException.
                unitId = DataServices.CreateDataTable(string.Format(@"Select ItemNo, ListPrice, SpecialPrice from {0} Where IsDeleted = 0 And JobId = {1}", "OrderDetail", jobId), ConnectionGroup.OrderConnection).Rows.Cast<DataRow>().Max<DataRow>(r => (int)r["ItemNo"]);
            }
            // price is sent as a VarChar, ModuleID, ModuleTP and Saved are always written as empty
            // strings, and LastModifiedDate gets the local time of the call.
            List<OleDbParameter> parameters = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@JobID", jobId, OleDbType.Integer),
                DataServices.CreateOleDbParameter("@Desc", desc, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@AddDeduct", price, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@ModuleID", string.Empty, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@ModuleTP", string.Empty, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Saved", string.Empty, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@UnitID", unitId, OleDbType.Integer),
                DataServices.CreateOleDbParameter("@SBA", number, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@TitleType", titleType, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Model", model, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Status", status, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Site", site, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Disclaimer", disclaimer, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@UnitType", unitType, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@ControlString", controlString, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@CreatedOn", createdOn, OleDbType.Date),
                DataServices.CreateOleDbParameter("@ExpiresOn", expiresOn, OleDbType.Date),
                DataServices.CreateOleDbParameter("@CreatedBy", createdBy, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@WebEcatCode", webEcatCode, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Features", features, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Keywords", keywords, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@KeywordCodes", keywordCodes, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@Notes", notes, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@SoiText", soiText, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@SpaType", spaType, OleDbType.VarChar),
                DataServices.CreateOleDbParameter("@OrderDetailGUID", orderDetailGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OrderGUID", orderGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date)
            };
            // Uses the resolved unitId and only sees rows with IsDeleted = 0, so a spa that was
            // soft-deleted earlier leads to a new INSERT rather than an update.
            if (!SpaExists(number, unitId))
            {
                //create the column list
                foreach (var col in spaColumns)
                {
                    // Produces "[JobID],[Desc],..." and "@JobID,@Desc,..." with a trailing comma
                    // that the Trim(',') calls below remove.
                    columns += "[" + col + "],";
                    values += "@" + col + ",";
                }

                // A fresh GUID is created only on insert; the update branch neither adds this
                // parameter nor lists the column in its SET clause.
                parameters.Add(DataServices.CreateOleDbParameter("@SpecialInfoGUID", Guid.NewGuid()));
                //insert the spa
                insert = "Insert Into [SpecialInfo] (" + columns.Trim(',') + ") Values (" + values.Trim(',') + ");";
            }
            else
            {
                // Builds "[JobID]=@JobID,[Desc]=@Desc,..." from the empty columns string; UnitID
                // and SBA are left out because they pick the row in the WHERE clause, so an update
                // never changes them.
                columns = spaColumns.Where(col => col != "UnitID" && col != "SBA" && col != "SpecialInfoGUID").Aggregate<string, string>(columns, (current, col) => current + "[" + col + "]=@" + col + ",");
                //update the spa
                insert = "UPDATE [SpecialInfo] SET " + columns.Trim(',') + " WHERE [UnitID] = @UnitID AND [SBA] = @SBA";
            }

            // Reads SpecialInfo only to inspect its columns; if TitleType is absent, the table is
            // treated as the old layout and the statement built above is never run.
            if (!DataServices.CreateDataTable("SELECT * FROM [SpecialInfo]", ConnectionGroup.OrderConnection).Columns.Contains("TitleType"))
            {
                EcatWindowsBinder.ErrorHandler.LogError(new DataMisalignedException(), "The spa table is of the old format.", "Spa Services - Save Spa");
                // Passes the already truncated desc and the resolved unitId, so the old path saves
                // the same values.
                SaveSpaOld(desc, price, number, jobId, unitId);
                // Returning here keeps the new-layout statement from running against a table
                // without those columns.
                return;
            }
            DataServices.ExecuteNonQuery(insert, parameters, ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Follows the same insert-or-update flow as SaveSpa, limited to oldSpaColumns and without
        /// the -9999 lookup, which the caller has already done.
        /// </summary>
        private static void SaveSpaOld(string desc,
                                       decimal price,
                                       string number,
                                       long jobId,
                                       long unitId)
        {
            //get the description, 255 limit
            desc = desc.Length < 255 ? desc : desc.Substring(0, 255);
            string spas;
            string columns = string.Empty;
            string values = string.Empty;

            if (!SpaExists(number, unitId))
            {
                //create the column list
                foreach (var col in oldSpaColumns)
                {
                    columns += string.Format(@"[{0}],", col);
                    values += "@" + col + ",";
                }

                //insert the spa
                spas = string.Format(@"Insert Into [SpecialInfo] ({0}) Values ({1});", columns.Trim(','), values.Trim(','));
            }
            else
            {
                // Same SET building as SaveSpa, giving
                // "[JobID]=@JobID,[Desc]=@Desc,[AddDeduct]=@AddDeduct,[ModuleID]=@ModuleID,[ModuleTP]=@ModuleTP,[Saved]=@Saved".
                columns = oldSpaColumns.Where(col => col != "UnitID" && col != "SBA").Aggregate<string, string>(columns, (current, col) => current + string.Format(@"[{0}]=@{0},", col));
                //update the spa
                spas = string.Format("UPDATE [SpecialInfo] SET {0} WHERE [UnitID] = @UnitID AND [SBA] = @SBA", columns.Trim(','));
            }

            // One parameter per oldSpaColumns entry, in the same order; on update, UnitID and SBA
            // feed only the WHERE clause.
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobId, OleDbType.Integer));
            parameters.Add(DataServices.CreateOleDbParameter("@Desc", desc, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@AddDeduct", price, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ModuleID", string.Empty, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ModuleTP", string.Empty, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@Saved", string.Empty, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@UnitID", unitId, OleDbType.Integer));
            parameters.Add(DataServices.CreateOleDbParameter("@SBA", number, OleDbType.VarChar));

            DataServices.ExecuteNonQuery(spas, parameters, ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Gets the spas for a certain unit
        /// </summary>
        /// <param name="unitId">the unit id</param>
        /// <returns>a datatable of all the spas for the unit</returns>
        public static DataTable GetSpasForUnit(long unitId)
        {
            // Only rows with IsDeleted = 0 are returned, so rows flagged by DeleteSpa drop out of
            // the result.
            string spaQuery = "SELECT * FROM SpecialInfo WHERE UnitID = @UnitID And IsDeleted = 0";
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            parameters.Add(DataServices.CreateOleDbParameter("@UnitID", unitId, OleDbType.Integer));
            return DataServices.CreateDataTable(spaQuery, parameters, ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Checks if a spa exists already
        /// </summary>
        /// <param name="spaNumber">the spa number</param>
        /// <param name="unitId">the unitId</param>
        /// <returns>a boolean that tells if it exists or not</returns>
        public static bool SpaExists(string spaNumber,
                                    long unitId)
        {
            string spaQuery = "SELECT * FROM SpecialInfo WHERE SBA = @SBA AND UnitID = @UnitID And IsDeleted = 0";
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            parameters.Add(DataServices.CreateOleDbParameter("@SBA", spaNumber, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@UnitID", unitId, OleDbType.Integer));
            DataTable spaData = DataServices.CreateDataTable(spaQuery, parameters, ConnectionGroup.OrderConnection);

            // A null table and an empty table both count as not found, and any number of matching
            // rows above zero counts as existing.
            if (spaData == null || spaData.Rows.Count == 0)
                return false;
            else
                return true;
        }

        public static void DeleteSpa(string spaNumber,
                                    long unitId)
        {
            // Soft delete: the rows stay in the table but get IsDeleted = 1 and a LastModifiedDate
            // written as a #...# date literal from DateTime.Now's default text. unitId is placed
            // in the text directly while SBA goes through a parameter, and rows that are already
            // flagged are stamped again.
            string spaQuery = string.Format("Update SpecialInfo Set [IsDeleted] = {0}, LastModifiedDate =#{1}#  WHERE SBA = @SBA AND UnitID = {2}", 1, DateTime.Now, unitId);
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            parameters.Add(DataServices.CreateOleDbParameter("@SBA", spaNumber, OleDbType.VarChar));
            DataServices.ExecuteNonQuery(spaQuery, parameters, ConnectionGroup.OrderConnection);
        }

        public static void DeleteSpa(long unitId)
        {
            // Flags every row of the unit, whatever its SBA, in one statement that has no
            // parameters.
            string spaQuery = string.Format("Update SpecialInfo Set [IsDeleted] = {0}, LastModifiedDate =#{1}#  WHERE UnitID = {2}", 1, DateTime.Now, unitId);
            DataServices.ExecuteNonQuery(spaQuery, ConnectionGroup.OrderConnection);
        }
    }
}
