/*
 * Reads unit default data from the Ecat connection and checks order detail rows for a part on the
 * Order connection. GetRZUnitDefaultsData loads the whole UR_UnitDefaults table into a DataTable
 * and projects each row into an RZUnitDefaultData whose fields are all strings, so callers must
 * parse any numbers themselves. IsPartExists is static and uses no instance members: it runs a
 * parameterized count query through DataServices.ExecuteScalar and turns the scalar into a yes or
 * no answer. The two methods share nothing but the static ConnectionGroup connections and can be
 * called in any order.
 */
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        /// <summary>
        /// Returns one RZUnitDefaultData per row of UR_UnitDefaults, in the order the DataTable
        /// holds them. An empty table yields an empty list, not null. Every value is stored as its
        /// ToString text, so a numeric cell such as CabWidth arrives as text like "48" and a null
        /// cell arrives as "".
        /// </summary>
        public List<RZUnitDefaultData> GetRZUnitDefaultsData()
        {
            // Select * reads every column, but the mapping below looks each one up by name. Extra
            // columns are therefore ignored, while a renamed or missing column makes the DataRow
            // indexer throw an ArgumentException.
            string sqlCommand = "Select * from UR_UnitDefaults";

            // The query has no filter, so the whole table is loaded into memory at once and rows
            // are not narrowed by model or condition here.
            System.Data.DataTable DT = ConnectionGroup.EcatConnection.CreateDataTable(sqlCommand);

            // The null is overwritten on the next line, so the method never returns null through
            // this variable.
            List<RZUnitDefaultData> enumerateResult = null;
            // Each cell is compared with DBNull.Value and replaced by an empty string, so no
            // property is ever null. Afterwards, a cell holding a real empty string and a null
            // cell look the same. Column names with hyphens, such as CondWatts-ECMHigh, map to
            // properties with underscores: the bracketed text must match the table and the
            // property name must match the model.
            enumerateResult = DT.Rows.Cast<System.Data.DataRow>().Select(dr => new RZUnitDefaultData
            {
                Index = dr["Index"] == DBNull.Value ? "" : dr["Index"].ToString(),
                Model = dr["Model"] == DBNull.Value ? "" : dr["Model"].ToString(),
                Condition0 = dr["Condition0"] == DBNull.Value ? "" : dr["Condition0"].ToString(),
                Condition1 = dr["Condition1"] == DBNull.Value ? "" : dr["Condition1"].ToString(),
                Condition2 = dr["Condition2"] == DBNull.Value ? "" : dr["Condition2"].ToString(),
                Condition3 = dr["Condition3"] == DBNull.Value ? "" : dr["Condition3"].ToString(),
                Condition4 = dr["Condition4"] == DBNull.Value ? "" : dr["Condition4"].ToString(),
                Condition5 = dr["Condition5"] == DBNull.Value ? "" : dr["Condition5"].ToString(),
                Condition6 = dr["Condition6"] == DBNull.Value ? "" : dr["Condition6"].ToString(),
                Description = dr["Description"] == DBNull.Value ? "" : dr["Description"].ToString(),
                CabinetSize = dr["CabinetSize"] == DBNull.Value ? "" : dr["CabinetSize"].ToString(),
                CabinetFlow = dr["CabinetFlow"] == DBNull.Value ? "" : dr["CabinetFlow"].ToString(),
                CabWidth = dr["CabWidth"] == DBNull.Value ? "" : dr["CabWidth"].ToString(),
                CabHeight = dr["CabHeight"] == DBNull.Value ? "" : dr["CabHeight"].ToString(),
                MiscWatts = dr["MiscWatts"] == DBNull.Value ? "" : dr["MiscWatts"].ToString(),
                CondDefaultCFM = dr["CondDefaultCFM"] == DBNull.Value ? "" : dr["CondDefaultCFM"].ToString(),
                CondWatts = dr["CondWatts"] == DBNull.Value ? "" : dr["CondWatts"].ToString(),
                NumCondMotors = dr["NumCondMotors"] == DBNull.Value ? "" : dr["NumCondMotors"].ToString(),
                CondHP = dr["CondHP"] == DBNull.Value ? "" : dr["CondHP"].ToString(),
                CondDefaultCFM_ECMHigh = dr["CondDefaultCFM-ECMHigh"] == DBNull.Value ? "" : dr["CondDefaultCFM-ECMHigh"].ToString(),
                CondWatts_ECMHigh = dr["CondWatts-ECMHigh"] == DBNull.Value ? "" : dr["CondWatts-ECMHigh"].ToString(),
                CondWatts_ECMLow = dr["CondWatts-ECMLow"] == DBNull.Value ? "" : dr["CondWatts-ECMLow"].ToString(),
                NumCondMotors_ECM = dr["NumCondMotors-ECM"] == DBNull.Value ? "" : dr["NumCondMotors-ECM"].ToString(),
                CondHP_ECM = dr["CondHP-ECM"] == DBNull.Value ? "" : dr["CondHP-ECM"].ToString(),
                NumCond2Motors_ECM = dr["NumCond2Motors-ECM"] == DBNull.Value ? "" : dr["NumCond2Motors-ECM"].ToString(),
                Cond2HP_ECM = dr["Cond2HP-ECM"] == DBNull.Value ? "" : dr["Cond2HP-ECM"].ToString(),
                CondDefaultCFM_VFD = dr["CondDefaultCFM-VFD"] == DBNull.Value ? "" : dr["CondDefaultCFM-VFD"].ToString(),
                CondWatts_VFD = dr["CondWatts-VFD"] == DBNull.Value ? "" : dr["CondWatts-VFD"].ToString(),
                NumCondMotors_VFD = dr["NumCondMotors-VFD"] == DBNull.Value ? "" : dr["NumCondMotors-VFD"].ToString(),
                CondHP_VFD = dr["CondHP-VFD"] == DBNull.Value ? "" : dr["CondHP-VFD"].ToString(),
                NumCond2Motors_VFD = dr["NumCond2Motors-VFD"] == DBNull.Value ? "" : dr["NumCond2Motors-VFD"].ToString(),
                Cond2HP_VFD = dr["Cond2HP-VFD"] == DBNull.Value ? "" : dr["Cond2HP-VFD"].ToString(),
                CondDefaultCFM_LowSound = dr["CondDefaultCFM-LowSound"] == DBNull.Value ? "" : dr["CondDefaultCFM-LowSound"].ToString(),
                CondWatts_LowSound = dr["CondWatts-LowSound"] == DBNull.Value ? "" : dr["CondWatts-LowSound"].ToString(),
                NumCondMotors_LowSound = dr["NumCondMotors-LowSound"] == DBNull.Value ? "" : dr["NumCondMotors-LowSound"].ToString(),
                CondHP_LowSound = dr["CondHP-LowSound"] == DBNull.Value ? "" : dr["CondHP-LowSound"].ToString(),
                NumCond2Motors_LowSound = dr["NumCond2Motors-LowSound"] == DBNull.Value ? "" : dr["NumCond2Motors-LowSound"].ToString(),
                Cond2HP_LowSound = dr["Cond2HP-LowSound"] == DBNull.Value ? "" : dr["Cond2HP-LowSound"].ToString(),
                NumCombMtrLo = dr["NumCombMtrLo"] == DBNull.Value ? "" : dr["NumCombMtrLo"].ToString(),
                LowCombHP = dr["LowCombHP"] == DBNull.Value ? "" : dr["LowCombHP"].ToString(),
                NumCombMtrMed = dr["NumCombMtrMed"] == DBNull.Value ? "" : dr["NumCombMtrMed"].ToString(),
                MedCombHP = dr["MedCombHP"] == DBNull.Value ? "" : dr["MedCombHP"].ToString(),
                NumCombMtrHi = dr["NumCombMtrHi"] == DBNull.Value ? "" : dr["NumCombMtrHi"].ToString(),
                HighCombHP = dr["HighCombHP"] == DBNull.Value ? "" : dr["HighCombHP"].ToString(),
                EvapCondInArea = dr["EvapCondInArea"] == DBNull.Value ? "" : dr["EvapCondInArea"].ToString(),
                CondGPM = dr["CondGPM"] == DBNull.Value ? "" : dr["CondGPM"].ToString(),
                EvapCondPmpHp = dr["EvapCondPmpHp"] == DBNull.Value ? "" : dr["EvapCondPmpHp"].ToString(),
                ReturnSP = dr["ReturnSP"] == DBNull.Value ? "" : dr["ReturnSP"].ToString(),
                StdESP = dr["StdESP"] == DBNull.Value ? "" : dr["StdESP"].ToString(),
                MaxESP = dr["MaxESP"] == DBNull.Value ? "" : dr["MaxESP"].ToString(),
                MaxTSP = dr["MaxTSP"] == DBNull.Value ? "" : dr["MaxTSP"].ToString(),
                EvapDefaultCFM = dr["EvapDefaultCFM"] == DBNull.Value ? "" : dr["EvapDefaultCFM"].ToString(),
                EvapMaxCFM = dr["EvapMaxCFM"] == DBNull.Value ? "" : dr["EvapMaxCFM"].ToString(),
                EvapMinCFM = dr["EvapMinCFM"] == DBNull.Value ? "" : dr["EvapMinCFM"].ToString(),
                EvapFaceArea = dr["EvapFaceArea"] == DBNull.Value ? "" : dr["EvapFaceArea"].ToString(),
                EvapRows = dr["EvapRows"] == DBNull.Value ? "" : dr["EvapRows"].ToString(),
                MinCoolWaterTemp = dr["MinCoolWaterTemp"] == DBNull.Value ? "" : dr["MinCoolWaterTemp"].ToString(),
                MaxCoolWaterTemp = dr["MaxCoolWaterTemp"] == DBNull.Value ? "" : dr["MaxCoolWaterTemp"].ToString(),
                MinHeatWaterTemp = dr["MinHeatWaterTemp"] == DBNull.Value ? "" : dr["MinHeatWaterTemp"].ToString(),
                MaxHeatWaterTemp = dr["MaxHeatWaterTemp"] == DBNull.Value ? "" : dr["MaxHeatWaterTemp"].ToString(),
                MinSuctionTemp = dr["MinSuctionTemp"] == DBNull.Value ? "" : dr["MinSuctionTemp"].ToString(),
                MaxSuctionTemp = dr["MaxSuctionTemp"] == DBNull.Value ? "" : dr["MaxSuctionTemp"].ToString(),
                MinGlyCoolTemp = dr["MinGlyCoolTemp"] == DBNull.Value ? "" : dr["MinGlyCoolTemp"].ToString(),
                MaxGlyCoolTemp = dr["MaxGlyCoolTemp"] == DBNull.Value ? "" : dr["MaxGlyCoolTemp"].ToString(),
                MinGlyHeatTemp = dr["MinGlyHeatTemp"] == DBNull.Value ? "" : dr["MinGlyHeatTemp"].ToString(),
                MaxGlyHeatTemp = dr["MaxGlyHeatTemp"] == DBNull.Value ? "" : dr["MaxGlyHeatTemp"].ToString(),
                HGBPSuction = dr["HGBPSuction"] == DBNull.Value ? "" : dr["HGBPSuction"].ToString(),
                MaxHeatTemp = dr["MaxHeatTemp"] == DBNull.Value ? "" : dr["MaxHeatTemp"].ToString(),
                MinflFPS = dr["MinflFPS"] == DBNull.Value ? "" : dr["MinflFPS"].ToString(),
                MaxflFPS = dr["MaxflFPS"] == DBNull.Value ? "" : dr["MaxflFPS"].ToString(),
                GlyMinflFPS = dr["GlyMinflFPS"] == DBNull.Value ? "" : dr["GlyMinflFPS"].ToString(),
                GlyMaxflFPS = dr["GlyMaxflFPS"] == DBNull.Value ? "" : dr["GlyMaxflFPS"].ToString(),
                GlyMinPercent = dr["GlyMinPercent"] == DBNull.Value ? "" : dr["GlyMinPercent"].ToString(),
                GlyMaxPercent = dr["GlyMaxPercent"] == DBNull.Value ? "" : dr["GlyMaxPercent"].ToString(),
                ARIEER = dr["ARIEER"] == DBNull.Value ? "" : dr["ARIEER"].ToString(),
                CompARIEER = dr["CompARIEER"] == DBNull.Value ? "" : dr["CompARIEER"].ToString(),
                MaxAmps = dr["MaxAmps"] == DBNull.Value ? "" : dr["MaxAmps"].ToString(),
                EER_1 = dr["EER_1"] == DBNull.Value ? "" : dr["EER_1"].ToString(),
                EER_2 = dr["EER_2"] == DBNull.Value ? "" : dr["EER_2"].ToString(),
                EER_3 = dr["EER_3"] == DBNull.Value ? "" : dr["EER_3"].ToString(),
                EER_4 = dr["EER_4"] == DBNull.Value ? "" : dr["EER_4"].ToString(),
                EER_8 = dr["EER_8"] == DBNull.Value ? "" : dr["EER_8"].ToString(),
                EER_9 = dr["EER_9"] == DBNull.Value ? "" : dr["EER_9"].ToString(),
                CoolingEWT = dr["CoolingEWT"] == DBNull.Value ? "" : dr["CoolingEWT"].ToString(),
                HeatingEWT = dr["HeatingEWT"] == DBNull.Value ? "" : dr["HeatingEWT"].ToString()
            }
            ).ToList();

            // ToList has already run the projection for every row, so the DataTable is not read
            // again after the list is built.
            return enumerateResult;
        }

        /// <summary>
        /// Returns true when the order connection holds at least one OrderDetail row for the given
        /// job and part number that is neither deleted nor recycled.
        /// </summary>
        public static bool IsPartExists(long jobid, string partno)
        {
            // Rows whose IsDeleted or IsRecycled is anything but 0 are left out. A part whose only
            // rows were removed or recycled therefore reports false.
            var sqlcount = "select Count(*) From [OrderDetail] Where JobId = @jobId and partno = @partno and IsDeleted = 0 and IsRecycled = 0";
            // OleDbType.Integer is a 32-bit type, so jobid must lie within the Int32 range even
            // though it is passed as a long.
            OleDbParameter jobidparam = new OleDbParameter
            {
                ParameterName = "@jobId",
                OleDbType = OleDbType.Integer,
                Value = jobid
            };
            // VarChar is set explicitly rather than inferred from the value, so partno is sent as
            // non-Unicode text.
            OleDbParameter partnoparam = new OleDbParameter
            {
                ParameterName = "@partno",
                OleDbType = OleDbType.VarChar,
                Value = partno
            };
            // OLE DB binds parameters by position rather than by name. This list must stay in the
            // same order as @jobId and @partno appear in the query.
            var countparams = new List<OleDbParameter> { jobidparam, partnoparam };
            // Convert.ToString turns both a null result and DBNull.Value into an empty string, so
            // the guard below also covers a query that returns nothing.
            var count = Convert.ToString(DataServices.ExecuteScalar(sqlcount, countparams, ConnectionGroup.OrderConnection));
            // For example, two live matching rows give "2", which parses to 2, and the method
            // returns true. If every matching row is deleted or recycled, the count is "0" and the
            // method falls through to false.
            if (!string.IsNullOrEmpty(count) && Convert.ToInt32(count) > 0)
            {
                return true;
            }
            // Reached for a zero count or an empty scalar result.
            return false;
        }
    }
}
