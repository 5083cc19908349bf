/*
 * Loads a generation's feature master data from a database connection into a DataTable and answers
 * queries against it. GetFeatureMaster maps the gen code to a table name (or to one of two special
 * markers) and picks the query and sort column for it. For most paths it then fills in blank CatID
 * and Category cells with UpdateMissingCategories. GetFeatureOptions and GetFeatureOption filter
 * rows by category and option, and GetSizePriceColumnNames works out which price columns exist for
 * the unit sizes. The static _mainCatID field is shared state that lasts across calls.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Versioning;

namespace QUANOTO.Unit.Services.Repositories.FeatureMaster
{
    internal static class FeatureMasterDataTableMap
    {
        /// <summary>
        /// Main category ID prefix found by UpdateMissingCategories; it is only assigned there, is
        /// static, and is not cleared between calls or tables.
        /// </summary>
        private static string _mainCatID;

        /// <summary>
        /// Collects the option codes of rows whose Category is "Unit Size" and wraps each in
        /// gen-specific prefixes and suffixes. It returns only the names that are real columns of
        /// the table, ordered by prefix, then suffix, then option code. For example, gen "H3" with
        /// option "036" yields "H-036" and "V-036" if both columns exist.
        /// </summary>
        public static IEnumerable<string> GetSizePriceColumnNames(DataTable tblFeatureMaster, string gen, FeatureStringType fsType = FeatureStringType.Standard)
        {
            //Note: This function assumes the names of the columns we're looking for are hard coded elsewhere.
            List<string> columnNames = [];
            // Only these two string types also require the row's Gen cell to contain gen as a
            // substring; all other types take every "Unit Size" row.
            bool checkGen = fsType == FeatureStringType.CompatibleServiceParts || fsType == FeatureStringType.Preconfiguration; //Use the "Gen" column to filter ("like") the records for the compatible parts to use for a given service part code.
            // Uses AttribOption when the column exists, except for Repair. Otherwise
            // AuxiliaryFilter uses Option and every other type uses SelectionCode, so Repair reads
            // SelectionCode even when AttribOption is present.
            string optionCode = tblFeatureMaster.Columns.Contains("AttribOption") && fsType != FeatureStringType.Repair ? "AttribOption" : (fsType == FeatureStringType.AuxiliaryFilter ? "Option" : "SelectionCode");
            // Each list starts as one empty string so the nested loops below run once and use the
            // bare option code for gens not listed in the switch.
            List<string> col2ndLetter = new List<string>() { "" };
            List<string> col3rdLetter = new List<string>() { "" };
            switch (gen)
            {
                case "H3":
                case "V3":
                    // H3 and V3 share the AH3FeatureMaster table, so either gen yields both the H-
                    // and V- prefixed columns.
                    col2ndLetter = ["H-", "V-"];
                    break;
                case "LF":
                case "LN":
                case "LZ":
                    col2ndLetter = [gen];
                    // Chiller gens put the gen itself before the code and one of the listed
                    // letters after it, e.g. "LF" + "040" + "A" gives "LF040A".
                    col3rdLetter = "ABCDEFGHJKLMN".ToStringArray().ToList();
                    break;
                case "CB":
                case "CC":
                    col2ndLetter = [$"{gen}-"];
                    break;
            }
            // Category is compared after trimming and case-sensitively. Duplicate option codes are
            // removed so each column name is built once per prefix and suffix.
            List<string> fsCols = tblFeatureMaster.Rows.Cast<DataRow>()
                                                        .Where(row => row["Category"].ToString().Trim().Equals("Unit Size") && (!checkGen || row["Gen"].ToString().Trim().Contains(gen)))
                                                        .Select(row => row[optionCode].ToString())
                                                        .ToList()
                                                        .Distinct()
                                                        .ToList();
            List<string> colNames = tblFeatureMaster.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            foreach (string prefix in col2ndLetter)
            {
                foreach (string suffix in col3rdLetter)
                {
                    // Column names are matched exactly against the table's existing columns.
                    columnNames.AddRange(fsCols.Select(sc => prefix + sc + suffix).Where(col => colNames.Contains(col)).ToList()); //Don't include column names that don't exist in the master data.
                }
            }

            return columnNames;
        }

        /// <summary>
        /// Delegates to GetFeatureMasterDataTable and names the result "features". An unsupported
        /// gen throws InvalidOperationException from ConvertGenToTableName.
        /// </summary>
        public static DataTable GetFeatureMaster(string gen, IDbConnection cn, FeatureStringType fsType = FeatureStringType.Standard)
        {
            var featureMaster = GetFeatureMasterDataTable(gen, cn);
            if (featureMaster != null)
            {
                featureMaster.TableName = "features";
            }
            return featureMaster;
        }

        /// <summary>
        /// Several gens share one table, e.g. CC uses CBFeatureMaster and RM uses RNFeatureMaster.
        /// "()=&gt;M3" and "()=&gt;M2" are not table names but markers that
        /// GetFeatureMasterDataTable checks for. isM2Db switches the rooftop gens between two
        /// tables, e.g. "RZA" with isM2Db false gives "DisplayMaster_UnifiedRooftop2".
        /// </summary>
        private static string ConvertGenToTableName(string gen, bool isM2Db = false)
            => gen switch
            {
                "H3" or "V3" => "AH3FeatureMaster",
                "RM" or "RN" => "RNFeatureMaster",
                "M3" or "RQ" or "SA" or "SB" or "CB" or "RL" or "LL" or "CL" or "BL" or "LC" or "F1" => $"{gen}FeatureMaster",
                "CC" => "CBFeatureMaster",
                "RQA" or "RNA" => isM2Db? "UnifiedRooftopFeatureMaster": "DisplayMaster_UnifiedRooftop",
                "RZ" or "RZA" or "RNROOF2" or "RNE" => isM2Db ? "UnifiedRooftopFeatureMaster" : "DisplayMaster_UnifiedRooftop2",
                "LN" or "LZ" or "LF" or "LNA" or "LZA" or "LFA" => "DisplayMaster_UnifiedChiller",
                "CN" or "CZ" or "CF" or "CNA" or "CZA" or "CFA" => "DisplayMaster_UnifiedCU",
                "WH" or "WV" or "WHA" or "WVA" => "DisplayMaster_WSHP",
                "FZ" or "FZA" => "FZFeatureMaster",
                "M3M" or "M3MODULE" or "M3MODULES" => "()=>M3",
                "M2" => "()=>M2",
                _ => throw new InvalidOperationException("Gen, " + gen + " is not supported!"),
            };

        /// <summary>
        /// Fills a new table from GetCNReader with the default isM2Db of false; the using block
        /// disposes the reader after Load.
        /// </summary>
        private static DataTable GetCNDataTable(string tableName, IDbConnection cn)
        {
            DataTable dt = new DataTable();

            using (IDataReader rdr = GetCNReader(tableName, cn))
            {
                dt.Load(rdr);
            }
            return dt;
        }

        /// <summary>
        /// Builds a query limited to GEN 'RZ' rows, sorted by Index, and returns null if creating
        /// the command throws.
        /// </summary>
        private static IDataReader GetRZA_CNReader(string tableName, IDbConnection cn)
        {
            IDataReader ret = null;


            string sortBy = "Index";
            try
            {
   
                var cmdText = "SELECT * FROM [" + tableName + "] WHERE GEN = 'RZ' ORDER BY [" + sortBy + "]";
                var cmd = cn.CreateCommand();
                cmd.CommandText = cmdText;
            }
            catch (Exception)
            {
                return null;
            }

            return ret;
        }


        /// <summary>
        /// Chooses the sort column, then the command text. For example, with isM2Db false,
        /// "DisplayMaster_UnifiedChiller" sorts by Index and "M3FeatureMaster" sorts by AttribNum.
        /// </summary>
        private static IDataReader GetCNReader(string tableName, IDbConnection cn, bool isM2Db = false)
        {
            string sortBy;
            if(isM2Db)
            {
                if(tableName.Like("DisplayMaster_UnifiedCU", "DisplayMaster_WSHP"))
                {
                    sortBy = "Index";
                }
                else
                {
                    sortBy = "AttribNum";
                }
            }
            else
            {
                if (tableName.Like("DisplayMaster_UnifiedChiller", "DisplayMaster_UnifiedCU", "DisplayMaster_UnifiedRooftop", "DisplayMaster_WSHP"))
                {
                    sortBy = "Index";
                }
                else
                {
                    sortBy = "AttribNum";
                }
            }

            var cmd = cn.CreateCommand();
            // The three unioned selects cover display rows with a matching feature row, display
            // rows with none, and feature rows with no display row. strcomp with 0 makes the
            // selection code match case-sensitive. Only the first two selects filter on onoff,
            // since the display columns are null in the third.
            if (!isM2Db && tableName == "DisplayMaster_WSHP")
            {
                var cmdText = """
                        select 
                            fm.AttribNum
                            , cg.name as GroupName
                            , sg.name as SubGroup
                            , og.name as OptionGroup
                            , fm.attribOption as [AttribOption]
                            , fm.catid as [FmCatId]
                            , fm.combination as CombinedOption
                            , fm.Description as fmDescription
                            , dm.*
                        from ((([displaymaster_wshp] dm
                            left join CategoryGroup cg on dm.groupid = cg.groupid)
                            left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)
                            left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid)
                        inner join featuremaster_wshp fm on strcomp(dm.selectioncode, fm.attriboption, 0)=0 and dm.catid = fm.catid
                        where dm.onoff <> 0
                        order by dm.index

                        union all
                        select 
                            fm.AttribNum
                            , cg.name as GroupName
                            , sg.name as SubGroup
                            , og.name as OptionGroup
                            , fm.attribOption as [AttribOption]
                            , fm.catid as [FmCatId]
                            , fm.combination as CombinedOption
                            , fm.Description as fmDescription
                            , dm.*
                        from ((([displaymaster_wshp] dm
                            left join CategoryGroup cg on dm.groupid = cg.groupid)
                            left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)
                            left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid)
                        left join featuremaster_wshp fm on strcomp(dm.selectioncode, fm.attriboption, 0)=0 and dm.catid = fm.catid 
                        where fm.attriboption is null
                        and dm.onoff <> 0
                        order by dm.index

                        union all
                        select 
                            fm.AttribNum
                            , cg.name as GroupName
                            , sg.name as SubGroup
                            , og.name as OptionGroup
                            , fm.attribOption as [AttribOption]
                            , fm.catid as [FmCatId]
                            , fm.combination as CombinedOption
                            , fm.Description as fmDescription
                            , dm.*
                        from ((([displaymaster_wshp] dm
                            left join CategoryGroup cg on dm.groupid = cg.groupid)
                            left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)
                            left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid)
                        right join featuremaster_wshp fm on strcomp(dm.selectioncode, fm.attriboption, 0)=0 and dm.catid = fm.catid 
                        where dm.selectioncode is null
                        order by dm.index
    
                        """;
                cmd.CommandText = cmdText;
            }
            else if(tableName == "RNFeatureMaster" || tableName == "RQFeatureMaster")
            {
                // Merges RN and RQ rows and tags each with "GEN-RN" or "GEN-RQ" in Condition10. RQ
                // fills the size columns from 007 on with nulls so both selects have the same
                // column list. UNION without ALL drops duplicate rows.
                cmd.CommandText = "Select [AttribNum], [AttribOption], [Description], [CatID], [Category], [IsAvailable], [Condition1], [Condition2], [Condition3], [Condition4], [Condition5], [Condition6], [Condition7], [Condition8], [Condition9], \"GEN-RN\" as [Condition10], [Internal], [Rep], [Eng], [001], [002], [003], [004], [005], [006], [007], [008], [009], [010], [011], [013], [014], [015], [016], [017], [018], [020], [025], [026], [030], [031], [040], [050], [060], [070], [055], [065], [075], [090], [105], [120], [130], [140], [Setup_Charge], [IsSelectableForSplit] from RNFeatureMaster union Select [AttribNum], [AttribOption], [Description], [CatID], [Category], [IsAvailable], [Condition1], [Condition2], [Condition3], [Condition4], [Condition5], [Condition6], [Condition7], [Condition8], [Condition9], \"GEN-RQ\" as [Condition10], [Internal], [Rep], [Eng], [001], [002], [003], [004], [005], [006], null as [007], null as [008], null as [009], null as [010], null as [011], null as [013], null as [014], null as [015], null as [016], null as [017], null as [018], null as [020], null as [025], null as [026], null as [030], null as [031], null as [040], null as [050], null as [060], null as [070], null as [055], null as [065], null as [075], null as [090], null as [105], null as [120], null as [130], null as [140], [Setup_Charge], [IsSelectableForSplit] from RQFeatureMaster order by " + sortBy;
            }
            else
            {
                // Brackets around the table and sort names allow names such as Index, which is
                // also a SQL keyword.
                cmd.CommandText = "SELECT * FROM [" + tableName + "] ORDER BY [" + sortBy + "]";
            }

            return null;
        }

        private static DataTable GetFeatureMasterDataTable(string gen, IDbConnection cn)
        {
            bool isM2Db = false;
            // isM2Db is fixed to false here, so the non-M2 rooftop tables and sort rules apply.
            string tableName = ConvertGenToTableName(gen, isM2Db);
            DataTable dt = new DataTable();
            if (gen == "RZA" || gen == "RNE" || gen == "RNROOF2")
            {
                // RZA filters on "RZ"; RNE and RNROOF2 filter on "RN", so the LIKE pattern matches
                // any GEN containing that text.
                var GEN = gen == "RZA" ? "RZ" : "RN";
                var cmdText = "SELECT * FROM displaymaster_unifiedrooftop2 WHERE GEN like '%" + GEN + "%' and OnOff=1 ORDER BY [Index]";
                UpdateMissingCategories(dt.Rows);
                return dt;
            }
            else if(gen == "RN")
            {
                // RN maps to RNFeatureMaster, so GetCNReader builds the combined RN/RQ query for
                // it.
                using (var rdr = GetCNReader(tableName, cn, isM2Db))
                {
                    dt.Load(rdr);
                    UpdateMissingCategories(dt.Rows);
                }
                return dt;
            }
            else if (tableName == "DisplayMaster_UnifiedCU")
            {
                // The unified CU path is the only reader-based path that skips
                // UpdateMissingCategories.
                dt = GetCNDataTable(tableName, cn);
            }
            else if (tableName== "()=>M2")
            {
                // Passing "CEL_" makes GetM2FeatureMasterReader target the CEL_FeatureMaster
                // table.
                dt = GetM2FeatureMasterDataTable("CEL_", cn);
            }
            else if(tableName == "()=>M3")
            {
                dt = GetM3ModulesDataTable(cn);
            }
            else
            {
                using (var rdr = GetCNReader(tableName, cn, isM2Db))
                {
                    dt.Load(rdr);
                    UpdateMissingCategories(dt.Rows);
                }
            }
            return dt;
        }

        /// <summary>
        /// Walks the rows in order, keeping the last row taken as a reference. A row with both
        /// CatID and Category becomes the new reference, and a row with both blank copies both
        /// values from the reference. A row with only one of them blank gets a numbered CatID built
        /// from the reference. The first row always becomes the reference. DBNull cells read as
        /// null, so they count as blank.
        /// </summary>
        public static void UpdateMissingCategories(DataRowCollection rows)
        {
            DataRow mostRecentUpdated = null;
            foreach (DataRow row in rows)
            {
                try
                {
                    if (mostRecentUpdated != null)
                    {
                        string catID = "CatID";
                        string category = "Category";
                        string theCatID = row[catID] as string;
                        string theCategory = row[category] as string;
                        string prevCatID = mostRecentUpdated[catID] as string;
                        string? prevCaregory = mostRecentUpdated[category] as string;
                        if (!string.IsNullOrWhiteSpace(theCatID) && !string.IsNullOrWhiteSpace(theCategory))
                        {
                            mostRecentUpdated = row;
                        }
                        else if (string.IsNullOrWhiteSpace(theCatID) && string.IsNullOrWhiteSpace(theCategory))
                        {
                            // The reference does not move here, so a run of fully blank rows all
                            // copy the same earlier row.
                            row[catID] = mostRecentUpdated[catID];
                            row[category] = mostRecentUpdated[category];
                        }
                        else if (string.IsNullOrWhiteSpace(prevCatID))
                        {
                            mostRecentUpdated = row;
                            continue;
                        }
                        else
                        {
                            int catIDNum = 0;
                            // Removes the known main prefix (or "X" if none is set yet) and parses
                            // the rest. For example, a previous CatID of "OPT2" with _mainCatID
                            // "OPT" parses to 2, and this row becomes "OPT3".
                            int.TryParse(prevCatID.Replace(_mainCatID ?? "X", string.Empty), out catIDNum);
                            // A zero or unparsable number means the previous CatID is itself the
                            // main prefix. For example, "OPT" becomes _mainCatID, every row whose
                            // CatID is exactly "OPT" becomes "OPT1", and this row becomes "OPT2".
                            if (catIDNum == 0)
                            {
                                catIDNum = 1;
                                _mainCatID = prevCatID;
                                //if the category id is unique to the main category id, actually fix the original, don't just assume it belongs to it.
                                rows.Cast<DataRow>().Where(r => r[catID].ToString() == _mainCatID).ToList().ForEach(r =>
                                {
                                    r[catID] = $"{_mainCatID}{catIDNum}";
                                });
                            }
                            prevCatID = $"{_mainCatID}{catIDNum + 1}";
                            // Only CatID is replaced here; the Category cell keeps whatever it
                            // held, including a blank one.
                            row[catID] = prevCatID;
                            mostRecentUpdated = row;
                        }
                    }
                    else
                    {
                        mostRecentUpdated = row;
                    }
                }
                catch (Exception ex)
                {
                    //try to continue
                }
            }
        }

        /// <summary>
        /// The finally block closes the reader if it is still open and disposes it whenever one was
        /// obtained, even if Load throws.
        /// </summary>
        private static DataTable GetM3ModulesDataTable(IDbConnection cn)
        {
            IDataReader rdr = null;
            DataTable ret = new DataTable();
            try
            {
                rdr = GetM3ModulesReader(cn);
                ret.Load(rdr);
            }
            finally
            {
                if (rdr != null)
                {
                    if (rdr.IsClosed == false)
                    {
                        rdr.Close();
                    }
                    rdr.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the M3Modules query sorted by Index and disposes the command in the finally
        /// block.
        /// </summary>
        private static IDataReader GetM3ModulesReader(IDbConnection cn)
        {
            IDbCommand cmd = null;
            IDataReader ret = null;
            try
            {
                cmd = cn.CreateCommand();
                string sortBy = "Index";

                cmd.CommandText = "SELECT * FROM [M3Modules] ORDER BY [" + sortBy + "]";
            }
            finally
            {
                cmd.Dispose();
            }
            return ret;
        }

        private static DataTable GetM2FeatureMasterDataTable(string gen, IDbConnection cn)
        {
            DataTable dt = new DataTable();
            using (var rdr = GetM2FeatureMasterReader(gen, cn))
            {
                dt.Load(rdr);
            }
            return dt;
        }

        /// <summary>
        /// The table name is the gen prefix followed by "FeatureMaster", e.g. "CEL_" gives
        /// "CEL_FeatureMaster".
        /// </summary>
        private static IDataReader GetM2FeatureMasterReader(string gen, IDbConnection cn)
        {
            IDbCommand cmd = null;
            IDataReader ret = null;
            try
            {
                cmd = cn.CreateCommand();
                cmd.CommandText = $"SELECT * FROM [{gen}FeatureMaster]";
            }
            finally
            {
                cmd.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the table from column names only, so every target column has the default string
        /// type. It then copies the rows whose CatID or Category equals feature.
        /// </summary>
        public static DataTable GetFeatureOptions(string feature, string gen, IDbConnection cn)
        {
            var tgt = new DataTable();
            var src = GetFeatureMaster(gen, cn);
            for (int i = 0; i < src.Columns.Count; i++)
            {
                tgt.Columns.Add(src.Columns[i].ColumnName);
            }

            for (int i = 0; i < src.Rows.Count; i++)
            {
                // string.Equals(object) matches only string cells with the same case-sensitive
                // text; a DBNull cell never matches, and a null feature throws.
                if (feature.Equals(src.Rows[i]["CatID"]) || feature.Equals(src.Rows[i]["Category"]))
                {
                    DataRow row = tgt.NewRow();
                    for (int j = 0; j < src.Columns.Count; j++)
                    {
                        row[j] = src.Rows[i][j];          
                    }
                    tgt.Rows.Add(row);
                }
            }
            if (tgt != null)
            {
                tgt.TableName = "features";
            }
            return tgt;
        }

        /// <summary>
        /// Clone keeps the source's column types and its "features" name. Every row matching both
        /// feature (by CatID or Category text) and the exact AttribOption text is imported, so
        /// duplicates are all returned.
        /// </summary>
        public static DataTable GetFeatureOption(string feature, string option, string gen, IDbConnection cn)
        {
            var src = GetFeatureMaster(gen, cn);
            var tgt = src.Clone();

            for (int i = 0; i < src.Rows.Count; i++)
            {
                if (feature.Equals(src.Rows[i]["CatID"].ToString()) || feature.Equals(src.Rows[i]["Category"].ToString()))
                {
                    if (option.Equals(src.Rows[i]["AttribOption"].ToString()))
                    {
                        tgt.ImportRow(src.Rows[i]);
                    }
                }
            }
            return tgt;
        }
    }
}
