/*
 * Holds the shared state of one unit's performance run and answers catalogue lookups for it from a
 * local SQLite file. That state includes the feature string, unit defaults, coil, fan and
 * condition records, flags and Windows API constants. Each lookup builds a fresh repository
 * through GetSqlQUANOTOEcatRepository. GetAhriData, GetHeatwheelData and GetUnitDefaultsRow select
 * rows by the current FeatureString, so it has to be set first, while
 * GetExtendedWarrantyMultiplier selects by the key it is given. GetHeatwheelData also writes the
 * chosen model's F4C back into the feature string, so later readers see the changed value.
 */
using QUANOTO.DataAccess.Repository.Sql;
using QUANOTO.DBKrypto.Lib.Helpers;
using Microsoft.Data.Sqlite;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace QUANOTO.Ecat.SystemPerformance;

public class SystemProperties
{

    /// <summary>
    /// Created in the constructor and not replaced by any lookup here; GetUnitDefaultsRow returns
    /// the catalogue row without copying it into these fields.
    /// </summary>
    public UnitDefaults ud;
    /// <summary>
    /// GetAhriData and GetHeatwheelData read this without a null check, so it must be set before
    /// they run; GetUnitDefaultsRow instead returns null while it is unset.
    /// </summary>
    public FeatureString FeatureString;
    public string s_model;
    public string s_model1;
    public string s_model2;
    public CoilGeometry CG;
    public CoilGeometry CG2;
    public CoilProperty CP;
    public CoilProperty CP2;
    public FanSelectionProperties FanSelectionProperties;
    public FanOutputData FanOutputData;
    public FanOutputData ReturnFanOutputData;
    public FanOutputData ExhaustFanOutputData;
    public Coil[] CoilRec;
    public SystemEC EC;
    public SystemEC EC1;
    public SystemEC EC2;
    public SystemLV LV;
    public SystemLV LV1;
    public SystemLV lv2;
    public SystemLV TmpLV;
    public HWOutput TmpHWOut;
    public HWOutput HeatHWOut;
    public ISPOutputs OutISP;
    public ISPInputs InISP;

    /// <summary>
    /// These three are not created by the constructor, so they stay null until a caller assigns
    /// them.
    /// </summary>
    public UnitProps gu_UnitProps;
    public OrderAcc gu_CustomLineItem;
    public Controls Controls;

    public string ErrorMessage;
    public string WarningMessage;
    public int chkEditValue;
    public int chkIsModify;
    public bool chkScreen;
    public bool chkCancel;
    public string[] g_OutputData;

    public bool gb_CompCap;
    public bool gb_IsHeatPump;
    public bool gb_Listfrm;
    public int gi_SBR;
    public bool ShowSysbalReport;
    public bool ShowWeightReport;
    public bool RunBatchPerformance;
    public bool gb_VCM;
    public string gs_INIFile;
    public bool gb_RL_LADB;
    public bool gb_RP;
    public bool gi_Exp4MF;
    public int gi_HB;
    public int gi_Lynx;
    public long gl_SystemRunID;
    public string gs_DGEngPwd;
    public string gs_MBMsg;
    public string gs_MBTitle;
    public bool gb_pricing;
    public bool gb_Rep;
    public int gi_session;
    public string gs_SecurePages;

    public long gl_Session;

    public bool gb_SplitIn;
    public double gn_Finish;
    public double gn_Start;
    public bool gb_IsHeating;
    public bool gb_Split;

    public int gi_Internal;
    public int gi_SBR_detail;
    public int gi_CELSBR;
    public object frmPreferences;
    public bool gb_CoilActive;
    public bool gb_Debug;
    public bool gb_HBActive;

    public string gs_VerProgram;
    public string gs_Ver;

    public bool SizeExhaustFanForReturnAir;
    public double TmpEff;
    public object fn_Cond1FA;
    public object fn_Cond2FA;
    public Guid OrderGuid;
    public object fn_CondTFA;
    public object fn_Evap1FA;
    public object fn_EvapTFA;
    public object frmList;
    public double MinHGBSuction;
    public object DPTrap;
    public object AvgWBNet;
    public object AvgDbNet;
    public object PreheatSp;

    public double nHeatSp;
    public bool bDNRHP;
    public bool b_ShowNotePad;
    public double n_Grains;
    public object pb;
    public double n_CT;
    public int i_OutputAction;
    public bool b_DoMultiple;
    public bool b_IsDifficulity;

    public string s_IsDifficulity;
    public object f_CP1;
    /// <summary>
    /// RLCond is a struct held in a field, so change its members through this field; copying it
    /// into a local and editing the copy leaves the field unchanged.
    /// </summary>
    public RLAllConditions RLCond;
    public bool UseMagnum = false;
    /// <summary>
    /// Win32 values kept under their Windows API names. As const fields they are copied at build
    /// time into any assembly that uses them, so changing one here needs those assemblies rebuilt.
    /// </summary>
    public const int SC_CLOSE = 61536;
    public const int MIIM_STATE = 1;
    public const int MIIM_ID = 2;
    public const int MFS_GRAYED = 3;
    public const int WM_NCACTIVATE = 134;
    public string gs_DataLocation;
    public string gs_SysBalFields;
    public string gs_SysDir;
    public bool gb_IsSysBalOpen;
    public bool gb_IsEnergyDataOpen;
    public short gi_RM;
    public bool gb_Popup;
    public string System_Renamed;
    public bool gb_Sched;
    public bool gb_frmCFG;
    public decimal gc_EngFee;
    public bool gb_ShowAH3;
    public bool gb_ShowRQ;
    public bool gb_AH3FM;
    public bool gb_F1FM;
    public bool gb_Edit;
    public bool gbHW;
    public bool gb_CAUnit;
    public bool gb_AHUnit;
    public string gs_RegCode;
    public string gs_RegCode2;
    public bool gb_ValidCode;
    public string g_sCryptedIVP;
    public bool gb_Ratingjustloaded;
    public bool gb_isfrmcfgVisible;
    public bool gb_cfgJustLoaded;
    public bool gb_Ratingvisible;
    public bool gb_isNewUnit;
    public int gl_JobID;
    public int gl_ItemNo;
    public int gl_OrderID;

    public const uint G_GRAY = 2147483663u;
    public const short SW_SHOW = 5;
    public const short SW_SHOWNORMAL = 1;
    public const int REG_SZ = 1;
    public const int REG_DWORD = 4;
    public const uint HKEY_classES_ROOT = 2147483648u;
    public const uint HKEY_CURRENT_USER = 2147483649u;
    public const uint HKEY_LOCAL_MACHINE = 2147483650u;
    public const uint HKEY_USERS = 2147483651u;

    public const short ERROR_NONE = 0;
    public const short ERROR_BADDB = 1;
    public const short ERROR_BADKEY = 2;
    public const short ERROR_CANTOPEN = 3;
    public const short ERROR_CANTREAD = 4;
    public const short ERROR_CANTWRITE = 5;
    public const short ERROR_OUTOFMEMORY = 6;
    public const short ERROR_ARENA_TRASHED = 7;
    public const short ERROR_ACCESS_DENIED = 8;
    public const short ERROR_INVALID_PARAMETERS = 87;
    public const short ERROR_NO_MORE_ITEMS = 259;

    public const int KEY_QUERY_VALUE = 1;
    public const int KEY_SET_VALUE = 2;
    public const int KEY_ALL_ACCESS = 63;
    public const short REG_OPTION_NON_VOLATILE = 0;

    public const short SE_ERR_FNF = 2;
    public const short SE_ERR_PNF = 3;
    public const short SE_ERR_ACCESSDENIED = 5;
    public const short SE_ERR_OOM = 8;
    public const short SE_ERR_DLLNOTFOUND = 32;
    public const short SE_ERR_SHARE = 26;
    public const short SE_ERR_ASSOCINCOMPLETE = 27;
    public const short SE_ERR_DDETIMEOUT = 28;
    public const short SE_ERR_DDEFAIL = 29;
    public const short SE_ERR_DDEBUSY = 30;
    public const short SE_ERR_NOASSOC = 31;
    public const short ERROR_BAD_FORMAT = 11;

    /// <summary>
    /// The conSwp names and the SWP_ names share values, 16 for no-activate and 64 for show-window,
    /// so either spelling gives the same flag.
    /// </summary>
    public const int conHwndTopmost = -1;
    public const int conHwndNoTopmost = -2;
    public const int conSwpNoActivate = 16;
    public const int conSwpShowWindow = 64;

    public const int SWP_HIDEWINDOW = 128;
    public const int SWP_NOACTIVATE = 16;
    public const int SWP_NOMOVE = 2;
    public const int SWP_SHOWWINDOW = 64;
    public const int SWP_NOSIZE = 1;

    public object Global_EditBookMark;
    public int Qty;
    public string SpaList;
    public string PR;
    public int LeadTime;
    public CoilProperty ChillerProps_CP;
    public CoilGeometry ChillerProps_CG;
    public double ChillerProps_w;
    public double ChillerProps_AltStdDen;
    public double ChillerProps_mn_MassFlowAir;
    public double ChillerProps_mn_SpecificHeatSTD;
    public bool ChillerProps_bAirCooled;
    public object ChillerProps_s_Model;
    public object ChillerProps_TmpCoil;
    public object ChillerProps_TmpCoil2;
    public double ChillerProps_mn_MotorEfficiency;

    /// <summary>
    /// Fields typed object box any number stored in them, and reading one back needs a cast to the
    /// exact stored type; unboxing a boxed int as double throws InvalidCastException.
    /// </summary>
    public object ModelRec;
    public object gFanOutPut;
    public object gn_MotorHeat;
    public object mn_MotorEfficiency;
    public object mn_MotorHeat;
    public object i_FanQty;
    public object n_SystemLatDB;
    public object n_SystemLatWB;
    public object iCoilQty;
    public object mi_Altitude;
    public double tmpTsp;
    public double tmpEvapSp;
    public object tmpFanOut;
    public object tmpCoil;
    public double w;
    public double TmpFA;
    public object tmpCoil2;
    public double tmpFV;
    public double AltStdDen;
    public bool bAirCooled;
    public bool RerunPostFan { get; set; }
    /// <summary>
    /// The catalogue the fan and motor selections price from; the caller that runs a selection
    /// hands it in.
    /// </summary>
    public Repo.IEcatRepository EcatRepo;

    /// <summary>
    /// Only RLCond and ud are created here. Every other reference field, FeatureString and EcatRepo
    /// included, starts null, and UseMagnum starts false.
    /// </summary>
    public SystemProperties()
    {
        RLCond = new RLAllConditions();
        ud = new UnitDefaults();
    }

    /// <summary>
    /// Queries the listing rows through a parameterized command on the connection handed back with
    /// the repository. It takes the first row whose ConditionString the feature string meets and
    /// copies its ratings and a rating message into a new result.
    /// </summary>
    public Repo.AhriData GetAhriData()
    {
        var result = new Repo.AhriData();
        var repo = GetSqlQUANOTOEcatRepository(out var connection);
        // The listing rows of the unit's type and generation; the first whose condition string the
        // feature string meets is the unit's listing.
        var cmd = connection.CreateCommand();
        // Sorting by the first column fixes which row wins when several rows meet the condition.
        // Gen is wrapped in % so LIKE finds it anywhere in the column; for example, Gen B matches
        // a row holding A,B.
        cmd.CommandText = "Select * from [ListingData] where [FSType] = $fsType and [Gen] like $gen order by 1;";
        cmd.Parameters.AddWithValue("$fsType", FeatureString.FsType.ToString());
        cmd.Parameters.AddWithValue("$gen", $"%{FeatureString.Gen}%");
        DataRow row = repo.GetDbDataTable(cmd).Rows.Cast<DataRow>().FirstOrDefault(r => FeatureString.MeetsCondition(r["ConditionString"].ToString()));

        if (row is not null)
        {
            // double.Parse uses the current culture and throws FormatException on an empty or
            // non-numeric column; a database null also fails, since its ToString is empty.
            result.CoolingCapacity = double.Parse(row["CoolingCap"].ToString());
            result.CoolingEER = double.Parse(row["CoolingEER"].ToString());
            result.CoolingSEER = double.Parse(row["CoolingSEER"].ToString());
            result.CoolingIEER = double.Parse(row["CoolingIEER"].ToString());
            result.HeatingHSPF = double.Parse(row["HeatingHSPF"].ToString());
            result.HeatingHighTempCapacity = double.Parse(row["HeatingHighTempCap"].ToString());
            result.HeatingHighTempCOP = double.Parse(row["HeatingHighTempCOP"].ToString());
            result.HeatingLowTempCapacity = double.Parse(row["HeatingLowTempCap"].ToString());
            result.HeatingLowTempCOP = double.Parse(row["HeatingLowTempCOP"].ToString());

            // The standard-name columns are tried in this order, and the first non-empty one
            // chooses the message; a database null reads as empty here, so it falls through to the
            // next column.
            if (!string.IsNullOrEmpty(row["StandardName_Listed"].ToString()))
            {
                result.Message = $"Rated in accordance with {row["StandardName_Listed"].ToString()}";
            }
            else if (!string.IsNullOrEmpty(row["StandardName_OutsideScope"].ToString()))
            {
                result.Message = $"Outside the scope of {row["StandardName_OutsideScope"].ToString()}.  Rated using procedure described in {row["StandardName_OutsideScope"].ToString()}";
            }
            else if (!string.IsNullOrEmpty(row["StandardName_NotListed"].ToString()))
            {
                result.Message = $"Rated in accordance with {row["StandardName_NotListed"].ToString()}";
            }
            else if (!string.IsNullOrEmpty(row["StandardName_50Hz"].ToString()))
            {
                result.Message = $"50 Hz units are intended for markets outside the U.S. and Canada and are not AHRI certified.\n Rated using procedure described in {row["StandardName_50Hz"].ToString()}";
            }
            else
            {
                result.Message = "";
            }

            result.ListingModel = row["ListingModel"].ToString();
        }
        else
        {
            // Without a matching row the result is still returned rather than null, with every
            // rating zero and the text fields empty, so callers can read it without a null check.
            result.CoolingCapacity = 0;
            result.CoolingEER = 0;
            result.CoolingSEER = 0;
            result.CoolingIEER = 0;
            result.HeatingHSPF = 0;
            result.HeatingHighTempCapacity = 0;
            result.HeatingHighTempCOP = 0;
            result.HeatingLowTempCapacity = 0;
            result.HeatingLowTempCOP = 0;
            result.Message = "";
            result.ListingModel = "";
        }

        return result;
    }

    /// <summary>
    /// Finds the wheel model in two queries: the first learns the option flags of the unit's
    /// matching model, and the second picks the row for the given selection with those flags.
    /// Afterwards it reads motor data, performance rows and the bypass limit by that model's id.
    /// </summary>
    public Repo.HeatwheelData GetHeatwheelData(string selection)
    {
        var repo = GetSqlQUANOTOEcatRepository();
        // FeatureString has to be a RooftopUnitFeatureString, because the as cast gives null for
        // any other type and the first query then throws on feature.Gen.
        var feature = FeatureString as RooftopUnitFeatureString;
        // The aluminum heat wheel option selects the first vendor name; any other unit gets the
        // second.
        var vendor = FeatureString.UnitOptions.Has_HeatWheel_Aluminum ? "QUANOTO" : "AirXChange";
        var query = $"Select * from [UR_HeatwheelModel] where [GEN] = '{feature.Gen}' and [Cabinet] = '{feature.UnitDetails.BoxSize}' and [Vendor] = '{vendor}' and [F4B] like '%{feature.F4B}%' and [F4C] like '%{feature.F4C}%';";
        Repo.HeatwheelData result = new Repo.HeatwheelData();
        DataTable queryResult = repo.GetDbDataTable(query);

        if (queryResult.Rows.Count > 0)
        {
            var row = queryResult.Rows[0];
            // A flag column equal to the string "0" gives false, and any other value gives true;
            // only the first matching row supplies the three flags.
            result.Purge = !row["Purge"].Equals("0");
            result.Sensible = !row["Sensible"].Equals("0");
            result.ExhaustFilter = !row["ExhaustFilter"].Equals("0");

            // The second query drops the F4C filter and adds the selection and the three flags, so
            // a model with a different F4C can be picked; the bools are written into the SQL as
            // True or False.
            query = $"Select * from [UR_HeatwheelModel] where [GEN] = '{feature.Gen}' and [Cabinet] = '{feature.UnitDetails.BoxSize}' and [Vendor] = '{vendor}' and [F4B] like '%{feature.F4B}%' and [Alternate] = '{selection}' and [Purge] = {result.Purge} and [Sensible] = {result.Sensible} and [ExhaustFilter] = {result.ExhaustFilter};";
            queryResult = repo.GetDbDataTable(query);
            if (queryResult.Rows.Count > 0)
            {
                row = queryResult.Rows[0];
                result.Id = row["Model"].ToString();
                result.Quantity = int.Parse(row["Quantity"].ToString());
                result.MaxWheelCfm = double.Parse(row["MaxCFM"].ToString());
                result.Vendor = row["Vendor"].ToString();
                result.Size = int.Parse(row["Size"].ToString());
                result.PurgeAngle = double.Parse(row["PurgeAngleDeg"].ToString());
                result.RatedSCFM = double.Parse(row["RatedCFM"].ToString());

                // Writes the chosen row's F4C back into the shared feature string, so any later
                // reader of FeatureString sees the chosen model's code.
                feature.F4C = row["F4C"].ToString();
            }
        }

        // If either model query found no row, Id is still null and these lookups search for an
        // empty HWID, leaving the motor fields at zero and Datapoints empty unless such rows
        // exist.
        query = $"Select * From [UR_HeatWheel] Where [HWID] ='{result.Id}' and [VoltageCode] like '%{feature.Voltage}%';";
        queryResult = repo.GetDbDataTable(query);
        if (queryResult?.Rows.Count > 0)
        {
            var row = queryResult.Rows[0];
            result.Voltage = double.Parse(row["Voltage"].ToString());
            result.Horsepower = double.Parse(row["HP"].ToString());
            result.Amperage = double.Parse(row["FLA"].ToString());
            result.Rpm = double.Parse(row["RPM"].ToString());
        }

        var datapoints = new List<Repo.HeatwheelDatapoint>();
        query = $"Select * From [UR_HeatWheel] Where [HWID] ='{result.Id}'";
        queryResult = repo.GetDbDataTable(query);

        // Rows become datapoints in the order the database returns them, since the query has no
        // ORDER BY; the new list replaces the default one even when it is empty.
        foreach (DataRow row in queryResult.Rows)
        {
            var datapoint = new Repo.HeatwheelDatapoint();
            datapoint.Cfm = double.Parse(row["CFM"].ToString());
            datapoint.EffS = double.Parse(row["EFFs"].ToString());
            datapoint.EffL = double.Parse(row["EFFl"].ToString());
            datapoint.EffTClg = double.Parse(row["EFFTclg"].ToString());
            datapoint.EffTHtg = double.Parse(row["EFFThtg"].ToString());
            datapoint.APD = double.Parse(row["APD"].ToString());
            datapoints.Add(datapoint);
        }
        result.Datapoints = datapoints;

        // Either the wheel's own row or the shared ALL row may come first, since the query has no
        // ORDER BY; without any row MaxBypassCfm stays zero.
        query = $"Select * From [UR_MaxBypass] Where [HWID] ='{result.Id}' OR [HWID] = 'ALL'";
        queryResult = repo.GetDbDataTable(query);
        if (queryResult.Rows.Count > 0)
        {
            result.MaxBypassCfm = double.Parse(queryResult.Rows[0]["MaxBypass"].ToString());
        }

        return result;
    }
    /// <summary>
    /// An empty key returns the fixed value below without touching the database. Any other key is
    /// looked up in UR_WarrantyPricing, and a missing row gives 0.
    /// </summary>
    public double GetExtendedWarrantyMultiplier(string key = "")
    {
        var feature = FeatureString as RooftopUnitFeatureString;
        if (string.IsNullOrEmpty(key))
        {
            return 100001D;
        }
        var fStringKey = string.IsNullOrEmpty(key) ? feature.F35 : key;
        string query = "SELECT PercentIncrease from [UR_WarrantyPricing] WHERE UR_F35 = '" + fStringKey + "';";
        var repo = GetSqlQUANOTOEcatRepository();
        DataTable queryResult = repo.GetDbDataTable(query);
        // PercentIncrease is returned as stored, so a row holding 5 returns 5, not 1.05; a
        // non-numeric value makes double.Parse throw.
        double result = queryResult.Rows.Count > 0 ? double.Parse(queryResult.Rows[0]["PercentIncrease"].ToString()) : 0D;

        return result;
    }


    public double GetPrice(int quantity, decimal controlsPrice, decimal spaPrice, bool skipWarranty = false, string lsterrors = "")
    {
        return 0;
    }
    public double GetBlowerPrice(string fanCode, string typeCode)
    {
        return 0;
    }
    public double GetMotorPrice(string MotorCode, string RPM, string Eff, string F5A = "", string F1B = "")
    {
        return 0;
    }
    public double GetShaftGroundPrice(double motorHorsepower)
    {
        return 0;
    }
    public double GetTEFCPrice(double motorHorsepower, string motorRPM)
    {
        return 0;
    }

    /// <summary>
    /// Builds a new repository over its own connection on every call. The catalog file is read
    /// from the QUANOTO folder under the user's local application data.
    /// </summary>
    private SqlQUANOTOEcatRepository GetSqlQUANOTOEcatRepository() => GetSqlQUANOTOEcatRepository(out _);

    /// <summary>
    /// Returns the connection through out so GetAhriData can build a parameterized command on it;
    /// the repository is opened before it is handed back.
    /// </summary>
    private SqlQUANOTOEcatRepository GetSqlQUANOTOEcatRepository(out SqliteConnection connection)
    {
        // The path depends on the running user's local application data folder, so each user
        // account reads its own copy of the catalogue file.
        var drive = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        var path = Path.Combine(drive, "QUANOTO", "aaonecat.db");
        connection = KryptoNiteHelper.CreateSqliteConnection(path);
        var repo = new SqlQUANOTOEcatRepository(connection, path, null);
        repo.Open();
        return repo;
    }

    /// <summary>
    /// The catalog's default row for the unit: the first UR_UnitDefaults row whose conditions the
    /// feature string meets. Without a feature string or a matching row ud keeps its values.
    /// </summary>
    internal DataRow GetUnitDefaultsRow()
    {
        if (FeatureString == null) return null;
        var repo = GetSqlQUANOTOEcatRepository();
        // Reading in [Index] order makes the lowest-Index matching row win. A row must meet all
        // seven columns Condition0 to Condition6, and All stops at the first one that fails.
        return repo.GetDbDataTable("Select * from [UR_UnitDefaults] order by [Index];").Rows.Cast<DataRow>()
            .FirstOrDefault(r => Enumerable.Range(0, 7).All(i => FeatureString.MeetsCondition(r[$"Condition{i}"].ToString())));
    }
}
