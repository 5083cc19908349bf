/*
 * Reads catalog, pricing, feature-string, split-unit pairing, control and accessory data from a
 * SQLite database through one inherited connection, and returns it as lists, dictionaries,
 * DataTables or DBResult wrappers. Some lookups keep a SqliteCommand in a field: they build and
 * prepare it on the first call, and on later calls they only overwrite its parameter values by
 * position. The rest build their SQL text on every call, quote string values through EscapeSql,
 * and match generations with LIKE '%gen%', so a stored Gen containing the requested text anywhere
 * counts as a match. Most methods catch and log failures and hand back an empty or default value,
 * while the DBResult methods put the exception in Result, its message in Message and -1 in
 * ResultCode. Several queries fit together: GetMinVFDHorsepower yields a MaxHorsePower tier that
 * GetVFDPricing matches exactly, and category codes from FsCategoryMap feed the price-modifier,
 * SPA and warranty queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

using QUANOTO.Models;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Models.UnitData;
using QUANOTO.DataAccess.Models.Controls;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Extensions;
using QUANOTO.DataAccess.Repository.Enums;
using Version = QUANOTO.Models.Ecat32Db.Version;
using QUANOTO.DataAccess.Models.Misc;


namespace QUANOTO.DataAccess.Repository.Sql
{
    /// <summary>
    /// Implements IAAONEcatRepository on top of SqlRepository. Every query runs on the inherited
    /// _dbConn, and errors go to the inherited _logger, which may be null; that is why each log
    /// call uses ?. .
    /// </summary>
    public class SqlQUANOTOEcatRepository : SqlRepository, IAAONEcatRepository
    {
        /// <summary>
        /// Hands the connection, database name and service provider to the base class, which
        /// supplies _dbConn, _logger, GetEntity and GetEntities used below.
        /// </summary>
        public SqlQUANOTOEcatRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider)
               : base(db, dataBaseName, serviceProvider) { }

        #region [ Prepared Commands]
        /// <summary>
        /// Each of these fields holds a command that belongs to exactly one method. The method
        /// creates and prepares the command on its first call and reuses it for the life of the
        /// repository. Later calls refill the parameters by index, so the order of the AddWithValue
        /// calls at creation decides which index holds which value. Creation casts _dbConn to
        /// SqliteConnection, so these paths need a Microsoft.Data.Sqlite connection; any other
        /// connection type makes the cast yield null and the CreateCommand call throw.
        /// </summary>
        private SqliteCommand? _getFallBackOptCmd;
        private SqliteCommand? _getWaterfallOptCmd;
        private SqliteCommand? _getFsMatrixTableCmd1;
        private SqliteCommand? _getFsMatrixTableCmd2;
        private SqliteCommand? _getFeaturesReqPerfCmd;
        private SqliteCommand? _getFeaturesSelPrevCmd;
        private SqliteCommand? _getFsCatOptCodeCmd1;
        private SqliteCommand? _getFsCatOptCodeCmd2;
        private SqliteCommand? _getDefaultFSCmd;
        private SqliteCommand? _getUFMatrixFeatureCodeCmd;
        private SqliteCommand? _getMaxVfdHpConditionsCmd;
        private SqliteCommand? _getFanHorsepowerCmd;
        private SqliteCommand? _getFanPricesCmd;
        private SqliteCommand? _getFanMotorPricingCmd;
        private SqliteCommand? _getMinVFDHorsepowerCmd;
        private SqliteCommand? _getVFDPricingCmd;
        private SqliteCommand? _getVFDTypeCmd;
        private SqliteCommand? _getNationalAccOptCmd;
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// ab'c becomes ab''c. A null input stays null, and a null interpolated into a string
        /// becomes empty text, so a null filter ends up as '' or '%%'.
        /// </summary>
        private static string? EscapeSql(string? value) => value?.Replace("'", "''");

        /// <summary>
        /// Loads every Country through the base GetEntities and sorts by Id in memory, because no
        /// order clause is passed.
        /// </summary>
        public List<Country> GetCountries()
              => GetEntities<Country>(null, null)
                        .OrderBy(c => c.Id)
                        .ToList();

        /// <summary>
        /// Builds a Category-to-Option map for one national account, FS type and generation, using
        /// the cached _getNationalAccOptCmd. FsType must match exactly, while Gen only has to
        /// contain unitType.Gen. On any failure the map holds whatever was read before the error.
        /// </summary>
        public Dictionary<string, string> GetNationalAccountOptions(long naId, UnitTypeRec unitType)
        {
            var result = new Dictionary<string, string>();

            try
            {
                // On the first call the command is created with p1, p2 and p3 in that order, which
                // makes them indexes 0, 1 and 2 for the else branch below.
                if (_getNationalAccOptCmd == null)
                {
                    _getNationalAccOptCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getNationalAccOptCmd.CommandText = "select Category, Option from NationalAccountOption where AccountId = :p1 and FsType = :p2 and Gen like :p3";
                    _getNationalAccOptCmd.Parameters.AddWithValue("p1", naId);
                    _getNationalAccOptCmd.Parameters.AddWithValue("p2", unitType.FsType);
                    // The % wrapping has to be the same here and at the refill below; otherwise
                    // the first call and later calls would match generations differently.
                    _getNationalAccOptCmd.Parameters.AddWithValue("p3", $"%{unitType.Gen}%");
                    _getNationalAccOptCmd.Prepare();
                }
                else
                {
                    _getNationalAccOptCmd.Parameters[0].Value = naId;
                    _getNationalAccOptCmd.Parameters[1].Value = unitType.FsType;
                    _getNationalAccOptCmd.Parameters[2].Value = $"%{unitType.Gen}%";
                }

                using (var sqlReader = _getNationalAccOptCmd.ExecuteReader())
                    while (sqlReader.Read())
                    {
                        // A second row with the same Category makes Dictionary.Add throw. The
                        // catch below logs it, and the entries added so far are returned.
                        result.Add(sqlReader.GetString(0), sqlReader.GetString(1));
                    }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }
            return result;
        }

        /// <summary>
        /// Counts the Accessory rows whose PartNumber equals partNbr exactly. The result is 0 both
        /// when no row matches and when the query fails.
        /// </summary>
        public int GetIsSupportedAccessory(string partNbr)
        {
            var recCount = 0;
            var sqlCmd = new StringBuilder();

            sqlCmd.AppendLine($"select count(AccessoryId) from \"Accessory\" ");
            sqlCmd.AppendLine($"where PartNumber = '{EscapeSql(partNbr)}'");
            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // SQLite returns count() as a 64-bit integer, so the value is
                            // converted rather than cast to int.
                            recCount = Convert.ToInt32(reader[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return recCount;
        }

        /// <summary>
        /// Returns the Size of the first SupportedUnits row whose Gen and FSType both contain the
        /// given texts. The result is null when nothing matches or the query fails. There is no
        /// ORDER BY, so when several rows match, which one is "first" is not fixed.
        /// </summary>
        public string GetSupportedUnitSize(string fsType, string gen)
        {
            string result = null;
            var sqlCmd = new StringBuilder();

            sqlCmd.AppendLine($"select \"Size\" from SupportedUnits ");
            sqlCmd.AppendLine($"where Gen like '%{EscapeSql(gen)}%' and FSType like '%{EscapeSql(fsType)}%'");
            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Convert.ToString turns a NULL Size (DBNull) into an empty string, so an
                        // empty string and null mean different things here.
                        if (reader.Read()) { result = Convert.ToString(reader[0]); }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Loads all ScheduleGen rows and sorts them by Index in memory.
        /// </summary>
        public List<ScheduleGen> GetScheduleGen()
              => GetEntities<ScheduleGen>(null, null)
                        .OrderBy(s => s.Index)
                        .ToList();

        /// <summary>
        /// Loads all State rows and sorts them by Id in memory.
        /// </summary>
        public List<State> GetStates() => GetEntities<State>(null, null).OrderBy(s => s.Id).ToList();

        /// <summary>
        /// Returns one FeatureCode from UnitFeatureMatrix. The row needs an exact FsType and
        /// Category, a Gen containing unitType.Gen and a Components value containing component. The
        /// result is null when nothing matches or an error is logged.
        /// </summary>
        public string? GetUFMatrixFeatureCode(UnitTypeRec unitType, string category, string component)
        {
            string? result = null;
            // Both wildcard strings are built once, before the branch, so the first call and later
            // refills bind identical patterns.
            var gen = $"%{unitType.Gen}%";
            var comp = $"%{component}%";
            var sql = @"
                select distinct FeatureCode 
                from UnitFeatureMatrix
                where FsType = :p1 and Category = :p2 and Gen like :p3 and Components like :p4";

            try
            {
                if (_getUFMatrixFeatureCodeCmd == null)
                {
                    _getUFMatrixFeatureCodeCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getUFMatrixFeatureCodeCmd.CommandText = sql;
                    _getUFMatrixFeatureCodeCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getUFMatrixFeatureCodeCmd.Parameters.AddWithValue("p2", category);
                    _getUFMatrixFeatureCodeCmd.Parameters.AddWithValue("p3", gen);
                    _getUFMatrixFeatureCodeCmd.Parameters.AddWithValue("p4", comp);
                    _getUFMatrixFeatureCodeCmd.Prepare();
                }
                else
                {
                    _getUFMatrixFeatureCodeCmd.Parameters[0].Value = unitType.FsType;
                    _getUFMatrixFeatureCodeCmd.Parameters[1].Value = category;
                    _getUFMatrixFeatureCodeCmd.Parameters[2].Value = gen;
                    _getUFMatrixFeatureCodeCmd.Parameters[3].Value = comp;
                }

                using (var sqlReader = _getUFMatrixFeatureCodeCmd!.ExecuteReader())
                {
                    // Only the first distinct code is read. Without ORDER BY, when several codes
                    // qualify, which one is returned depends on SQLite's row order.
                    if (sqlReader.Read())
                        result = (string)sqlReader[0];
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetUFMatrixFeatureCode");
            }

            return result;
        }

        /// <summary>
        /// Passes 1 and null to the base GetEntity&lt;Version&gt;. FeatureAffectsUnitLength reads
        /// VersionNbr from this on every call.
        /// </summary>
        public Version GetDbVersionInfo() => GetEntity<Version>(1, null);

        /// <summary>
        /// Returns the largest MaxHorsePower for each Condition in Pricing_VFD for the unit's FS
        /// type and generation. For example, rows (A,5), (A,10) and (B,3) give {A:10, B:3}.
        /// </summary>
        public Dictionary<string, decimal> GetMaxVfdHpConditions(UnitTypeRec unitType)
        {
            var result = new Dictionary<string, decimal>();
            var sql = "select Condition, MaxHorsePower from Pricing_VFD where FsType = :p1 and Gen like :p2";
            var gen = $"%{unitType.Gen}%";

            try
            {
                if (_getMaxVfdHpConditionsCmd == null)
                {
                    _getMaxVfdHpConditionsCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getMaxVfdHpConditionsCmd.CommandText = sql;
                    _getMaxVfdHpConditionsCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getMaxVfdHpConditionsCmd.Parameters.AddWithValue("p2", gen);
                    _getMaxVfdHpConditionsCmd.Prepare();
                }
                else
                {
                    _getMaxVfdHpConditionsCmd.Parameters[0].Value = unitType.FsType;
                    _getMaxVfdHpConditionsCmd.Parameters[1].Value = gen;
                }

                using (var sqlReader = _getMaxVfdHpConditionsCmd!.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // A NULL Condition prints as an empty string, so all NULL conditions are
                        // folded into the "" key.
                        var key = sqlReader[0].ToString();
                        var val = sqlReader.GetDecimal(1);

                        if (!result.ContainsKey(key!))
                        {
                            result.Add(key!, val);
                        }
                        else
                        {
                            // A later row replaces an earlier one only when its horsepower is
                            // higher, which keeps the per-condition maximum no matter what order
                            // the rows come in.
                            if (val > result[key!])
                            {
                                result[key!] = val;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetMaxVfdHpConditions");
            }

            return (result);
        }

        /// <summary>
        /// Looks up the motor horsepower for one FS type, fan type, size code and generation. The
        /// result is 0 when no row matches or the query fails; only the first row is used.
        /// </summary>
        public decimal GetFanHorsepower(UnitTypeRec unitType, string fanType, string sizeCode)
        {
            decimal result = 0m;
            string gen = $"%{unitType.Gen}%";
            var sql = @"select HorsePower from Pricing_FanMotorSize where FsType = :p1 and FanType " +
                      "= :p2 and FanMotorSizeCode = :p3 and Gen like :p4";

            try
            {
                if (_getFanHorsepowerCmd == null)
                {
                    _getFanHorsepowerCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFanHorsepowerCmd.CommandText = sql;
                    _getFanHorsepowerCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getFanHorsepowerCmd.Parameters.AddWithValue("p2", fanType);
                    _getFanHorsepowerCmd.Parameters.AddWithValue("p3", sizeCode);
                    _getFanHorsepowerCmd.Parameters.AddWithValue("p4", gen);
                    _getFanHorsepowerCmd.Prepare();
                }
                else
                {
                    _getFanHorsepowerCmd.Parameters[0].Value = unitType.FsType;
                    _getFanHorsepowerCmd.Parameters[1].Value = fanType;
                    _getFanHorsepowerCmd.Parameters[2].Value = sizeCode;
                    _getFanHorsepowerCmd.Parameters[3].Value = gen;
                }

                using (var sqlReader = _getFanHorsepowerCmd.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        result = sqlReader.GetDecimal(0);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetFanHorsepower");
            }

            return result;
        }

        /// <summary>
        /// Maps each Condition to its Pricing_Fan price for the unit and fan type. When a Condition
        /// repeats, the first price read is kept.
        /// </summary>
        public Dictionary<string, decimal> GetFanPrices(UnitTypeRec unitType, string fanType)
        {
            var result = new Dictionary<string, decimal>();
            string sql = "select Condition, Price from Pricing_Fan where FsType = :p1 " +
                         "and FanType = :p2 and Gen like :p3";
            string gen = $"%{unitType.Gen}%";

            try
            {
                if (_getFanPricesCmd == null)
                {
                    _getFanPricesCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFanPricesCmd.CommandText = sql;
                    _getFanPricesCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getFanPricesCmd.Parameters.AddWithValue("p2", fanType);
                    _getFanPricesCmd.Parameters.AddWithValue("p3", gen);
                    _getFanPricesCmd.Prepare();
                }
                else
                {
                    _getFanPricesCmd.Parameters[0].Value = unitType.FsType;
                    _getFanPricesCmd.Parameters[1].Value = fanType;
                    _getFanPricesCmd.Parameters[2].Value = gen;
                }

                using (var sqlReader = _getFanPricesCmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        string? option = sqlReader["Condition"].ToString();
                        // The price is turned into text and parsed back with decimal.Parse, which
                        // uses the current culture. A NULL price prints as empty text and fails to
                        // parse, which ends the loop through the catch with the prices collected
                        // so far.
                        var price = decimal.Parse(sqlReader["Price"].ToString());

                        if (!result.ContainsKey(option))
                            result.Add(option, price);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetFanPrices");
            }

            return result;
        }

        /// <summary>
        /// Returns (Condition, PriceType, price) for every Pricing_FanMotor row of the unit and fan
        /// type. The price comes from a column whose name depends on the motor size code.
        /// </summary>
        public List<(string, string, decimal)> GetFanMotorPricing(UnitTypeRec unitType, string motorSizeCode, string fanType)
        {
            var result = new List<(string, string, decimal)>();
            string gen = $"%{unitType.Gen}%";
            // The price column is chosen by name, for example size code 5 reads column
            // PriceForSize_5. A code with no matching column makes reader[col] throw, and the
            // catch logs it, leaving the list empty.
            var col = "PriceForSize_" + motorSizeCode;
            // Uses select * so that any PriceForSize_ column can be read by name at run time.
            var sql = "select * from Pricing_FanMotor where FsType = :p1 and FanType = :p2 and Gen like :p3";

            try
            {
                if (_getFanMotorPricingCmd == null)
                {
                    _getFanMotorPricingCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFanMotorPricingCmd.CommandText = sql;
                    _getFanMotorPricingCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getFanMotorPricingCmd.Parameters.AddWithValue("p2", fanType);
                    _getFanMotorPricingCmd.Parameters.AddWithValue("p3", gen);
                    _getFanMotorPricingCmd.Prepare();
                }
                else
                {
                    _getFanMotorPricingCmd.Parameters[0].Value = unitType.FsType;
                    _getFanMotorPricingCmd.Parameters[1].Value = fanType;
                    _getFanMotorPricingCmd.Parameters[2].Value = gen;
                }

                using (var sqlReader = _getFanMotorPricingCmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        result.Add((
                            ((string)sqlReader["Condition"]),
                            ((string)sqlReader["PriceType"]),
                            (Convert.ToDecimal(sqlReader[col]))
                            ));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetFanMotorPricing");
            }

            return result;
        }

        /// <summary>
        /// Finds the smallest VFD tier able to carry the required horsepower: the minimum
        /// MaxHorsePower that is at or above vfdReqHP. With tiers 5, 10 and 15 and a requirement of
        /// 7.5, the result is 10. That tier value is the kind GetVFDPricing matches exactly.
        /// </summary>
        public decimal GetMinVFDHorsepower(UnitTypeRec unitType, decimal vfdReqHP)
        {
            decimal result = 0m;
            string gen = $"%{unitType.Gen}%";
            var sql = "select Min(MaxHorsePower) from Pricing_VFD where FsType = :p1 and MaxHorsePower >= :p2 and Gen like :p3";

            try
            {
                if (_getMinVFDHorsepowerCmd == null)
                {
                    _getMinVFDHorsepowerCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getMinVFDHorsepowerCmd.CommandText = sql;
                    _getMinVFDHorsepowerCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getMinVFDHorsepowerCmd.Parameters.AddWithValue("p2", vfdReqHP);
                    _getMinVFDHorsepowerCmd.Parameters.AddWithValue("p3", gen);
                    _getMinVFDHorsepowerCmd.Prepare();
                }
                else
                {
                    _getMinVFDHorsepowerCmd.Parameters[0].Value = unitType.FsType;
                    _getMinVFDHorsepowerCmd.Parameters[1].Value = vfdReqHP;
                    _getMinVFDHorsepowerCmd.Parameters[2].Value = gen;
                }

                using (var sqlReader = _getMinVFDHorsepowerCmd.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        result = sqlReader != null ? sqlReader.GetDecimal(0) : decimal.Zero;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetMinVFDHorsepower");
            }

            return result;
        }

        /// <summary>
        /// Returns (Condition, Price, AdditionalQtyPrice) for every Pricing_VFD row whose
        /// MaxHorsePower equals vfdMaxHP exactly. A horsepower that is not an existing tier value
        /// therefore gives an empty list.
        /// </summary>
        public List<(string, decimal, decimal)> GetVFDPricing(UnitTypeRec unitType, decimal vfdMaxHP)
        {
            List<(string, decimal, decimal)> result = new List<(string, decimal, decimal)>();
            var sql = "select Condition, Price, AdditionalQtyPrice from Pricing_VFD where FsType = :p1 and MaxHorsePower = :p2 and Gen like :p3";
            string gen = $"%{unitType.Gen}%";

            try
            {
                if (_getVFDPricingCmd == null)
                {
                    _getVFDPricingCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getVFDPricingCmd.CommandText = sql;
                    _getVFDPricingCmd.Parameters.AddWithValue("p1", unitType.FsType);
                    _getVFDPricingCmd.Parameters.AddWithValue("p2", vfdMaxHP);
                    _getVFDPricingCmd.Parameters.AddWithValue("p3", gen);
                    _getVFDPricingCmd.Prepare();
                }
                else
                {
                    _getVFDPricingCmd.Parameters[0].Value = unitType.FsType;
                    _getVFDPricingCmd.Parameters[1].Value = vfdMaxHP;
                    _getVFDPricingCmd.Parameters[2].Value = gen;
                }

                using (var sqlReader = _getVFDPricingCmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        result.Add((
                            (string)sqlReader[0],
                            Convert.ToDecimal(sqlReader[1]),
                            Convert.ToDecimal(sqlReader[2])
                            ));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetVFDPricing");
            }

            return result;
        }

        /// <summary>
        /// Returns every VFDType row for the FS type, matched exactly; there is no generation
        /// filter.
        /// </summary>
        public List<VFDType> GetVFDType(string fsType)
        {
            List<VFDType> result = new List<VFDType>();
            var sql = "select * from VFDType where FSType = :p1";

            try
            {
                if (_getVFDTypeCmd == null)
                {
                    _getVFDTypeCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getVFDTypeCmd.CommandText = sql;
                    _getVFDTypeCmd.Parameters.AddWithValue("p1", fsType);
                    _getVFDTypeCmd.Prepare();
                }
                else
                {
                    _getVFDTypeCmd.Parameters[0].Value = fsType;
                }

                using (var sqlReader = _getVFDTypeCmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Columns are read by position, so the table's column order must stay ID,
                        // FSType, TypeDescription, Code, ShaftGroundingCode. A NULL in any text
                        // column makes GetString throw, and the catch then returns the types read
                        // so far.
                        result.Add(new VFDType
                        {
                            ID = sqlReader.GetInt32(0),
                            FSType = sqlReader.GetString(1),
                            TypeDescription = sqlReader.GetString(2),
                            Code = sqlReader.GetString(3),
                            ShaftGroundingCode = sqlReader.GetString(4)
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo].GetVFDType");
            }

            return result;
        }

        /// <summary>
        /// Returns the FeatureMasterFallbackOptions rows for the FS type whose Gen is NULL or
        /// contains gen, so rows that apply to every generation are always included. Building the
        /// command is outside any try, so a failure there reaches the caller, while query failures
        /// are logged by GetDbDataTable and give an empty list.
        /// </summary>
        public List<DataRow> GetFallbackOptions(string fsType, string gen)
        {
            if (_getFallBackOptCmd == null)
            {
                _getFallBackOptCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                _getFallBackOptCmd.CommandText = "select * from FeatureMasterFallbackOptions where FsType = :p1 and (Gen is null or Gen like :p2)";
                // These parameters are created explicitly and typed as strings, unlike the
                // AddWithValue calls elsewhere. They are still refilled by index 0 and 1 below.
                var sProp = _getFallBackOptCmd.CreateParameter();
                sProp.ParameterName = "p1";
                sProp.DbType = DbType.String;
                sProp.Value = fsType;
                _getFallBackOptCmd.Parameters.Add(sProp);
                var gProp = _getFallBackOptCmd.CreateParameter();
                gProp.ParameterName = "p2";
                gProp.DbType = DbType.String;
                gProp.Value = $"%{gen}%";
                _getFallBackOptCmd.Parameters.Add(gProp);
                _getFallBackOptCmd.Prepare();
            }
            else
            {
                _getFallBackOptCmd.Parameters[0].Value = fsType;
                _getFallBackOptCmd.Parameters[1].Value = $"%{gen}%";
            }

            // GetDbDataTable returns a table with no rows when nothing matches or it fails, which
            // turns into an empty list here.
            return GetDbDataTable(_getFallBackOptCmd).Rows.Cast<DataRow>().ToList<DataRow>();
        }

        /// <summary>
        /// Same shape as GetFallbackOptions, but reads FeatureMasterWaterfallOptions: rows for the
        /// FS type whose Gen is NULL or contains gen.
        /// </summary>
        public List<DataRow> GetWaterfallOptions(string fsType, string gen)
        {
            string gQry;
            gQry = $"%{gen}%";

            if (_getWaterfallOptCmd == null)
            {
                _getWaterfallOptCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                _getWaterfallOptCmd.CommandText = "select * from FeatureMasterWaterfallOptions where FsType = :p1 and (Gen is null or Gen like :p2)";
                _getWaterfallOptCmd.Parameters.AddWithValue("p1", fsType);
                _getWaterfallOptCmd.Parameters.AddWithValue("p2", gQry);
                _getWaterfallOptCmd.Prepare();
            }
            else
            {
                _getWaterfallOptCmd.Parameters[0].Value = fsType;
                _getWaterfallOptCmd.Parameters[1].Value = gQry;
            }

            return GetDbDataTable(_getWaterfallOptCmd).Rows.Cast<DataRow>().ToList<DataRow>();
        }

        /// <summary>
        /// Builds the SQL for one feature or display master table, chosen by name, and loads it
        /// through the tableName overload of GetDbDataTable. That overload either keys the result
        /// on its first three columns or, for WSHP names, loads it with constraint checks turned
        /// off.
        /// </summary>
        public DataTable GetFeatureMasterDataTable(string tableName, string gen)
        {
            StringBuilder sqlCmd = new StringBuilder();
            string orderBy;

            // This is a substring test against one literal list, not a lookup of whole names. Any
            // tableName found inside the list, including a fragment such as Rooftop, sorts by
            // Index; everything else sorts by AttribNum.
            if ("FeatureMaster_DC, DisplayMaster_UnifiedChiller,DisplayMaster_UnifiedCU,DisplayMaster_UnifiedRooftop,DisplayMaster_UnifiedRooftop2,DisplayMaster_WSHP".Contains(tableName))
            {
                orderBy = "Index";
            }
            else
            {
                orderBy = "AttribNum";
            }

            if (tableName.Equals("DisplayMaster_WSHP"))
            {
                // The WSHP query unions three branches to get the effect of a full outer join
                // between displaymaster_wshp and featuremaster_wshp on selection code and CatID.
                // Every display row and every feature row appears once, matched where possible.
                sqlCmd.AppendLine("select ");
                sqlCmd.AppendLine("    fm.AttribNum, ");
                sqlCmd.AppendLine("    cg.name as GroupName, ");
                sqlCmd.AppendLine("    sg.name as SubGroup, ");
                sqlCmd.AppendLine("    og.name as OptionGroup, ");
                sqlCmd.AppendLine("    fm.attribOption as [AttribOption], ");
                sqlCmd.AppendLine("    fm.catid as [FmCatId], ");
                sqlCmd.AppendLine("    fm.combination as CombinedOption,");
                sqlCmd.AppendLine("    fm.Description as fmDescription,");
                sqlCmd.AppendLine("    dm.*");
                // The first branch holds available display rows that have a matching feature row,
                // together with their group, subgroup and option group names.
                sqlCmd.AppendLine("from ((([displaymaster_wshp] dm ");
                sqlCmd.AppendLine("left join CategoryGroup cg on dm.groupid = cg.groupid)");
                sqlCmd.AppendLine("left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)");
                sqlCmd.AppendLine("left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid)");
                sqlCmd.AppendLine("inner join featuremaster_wshp fm on (dm.selectioncode=fm.attriboption and dm.catid = fm.catid)");
                sqlCmd.AppendLine("where dm.IsAvailable <> 0");
                sqlCmd.AppendLine("union all");
                sqlCmd.AppendLine("select");
                sqlCmd.AppendLine("    fm.AttribNum,");
                sqlCmd.AppendLine("    cg.name as GroupName,");
                sqlCmd.AppendLine("    sg.name as SubGroup,");
                sqlCmd.AppendLine("    og.name as OptionGroup,");
                sqlCmd.AppendLine("    fm.attribOption as [AttribOption],");
                sqlCmd.AppendLine("    fm.catid as [FmCatId],");
                sqlCmd.AppendLine("    fm.combination as CombinedOption,");
                sqlCmd.AppendLine("    fm.Description as fmDescription,");
                sqlCmd.AppendLine("    dm.*");
                // The second branch holds available display rows that have no feature row: the
                // left join leaves fm.attriboption NULL for them.
                sqlCmd.AppendLine("from ((([displaymaster_wshp] dm");
                sqlCmd.AppendLine("left join CategoryGroup cg on dm.groupid = cg.groupid)");
                sqlCmd.AppendLine("left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)");
                sqlCmd.AppendLine("left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid)");
                sqlCmd.AppendLine("left join featuremaster_wshp fm on (dm.selectioncode=fm.attriboption and dm.catid = fm.catid)");
                sqlCmd.AppendLine("where fm.attriboption is null and dm.IsAvailable <> 0 ");
                sqlCmd.AppendLine("union all");
                sqlCmd.AppendLine("select");
                sqlCmd.AppendLine("    fm.AttribNum,");
                sqlCmd.AppendLine("    cg.name as GroupName,");
                sqlCmd.AppendLine("    sg.name as SubGroup,");
                sqlCmd.AppendLine("    og.name as OptionGroup,");
                sqlCmd.AppendLine("    fm.attribOption as [AttribOption],");
                sqlCmd.AppendLine("    fm.catid as [FmCatId],");
                sqlCmd.AppendLine("    fm.combination as CombinedOption,");
                sqlCmd.AppendLine("    fm.Description as fmDescription,");
                sqlCmd.AppendLine("    dm.*");
                // The third branch starts from the feature table and keeps only feature rows with
                // no display row, so every dm column, including dm.[index], is NULL for them.
                sqlCmd.AppendLine("from featuremaster_wshp fm");
                sqlCmd.AppendLine("left join ((([displaymaster_wshp] dm");
                sqlCmd.AppendLine("left join CategoryGroup cg on dm.groupid = cg.groupid)");
                sqlCmd.AppendLine("left join displaymaster_subgroup sg on dm.subgroupid = sg.subgroupid)");
                sqlCmd.AppendLine("left join displaymaster_optiongroup og on dm.optiongroupid = og.optiongroupid) on (dm.selectioncode= fm.attriboption and dm.catid = fm.catid)");
                sqlCmd.AppendLine("where dm.selectioncode is null ");
                // SQLite sorts NULL before any value in ascending order, so the feature-only rows
                // from the third branch come first.
                sqlCmd.AppendLine("order by dm.[index]");
            }
            else if (tableName.Equals("()=>M2"))
            {
                // For this table name, gen is used as a ModuleID instead of a generation pattern,
                // and rows whose Condition1 is 'X' are left out.
                sqlCmd.AppendLine($"SELECT * FROM [CEL_FeatureMaster_New] WHERE ModuleID = '{EscapeSql(gen)}' And (Condition1 is null or Condition1 <> 'X')");
            }
            else if (tableName.Equals("RNFeatureMaster"))
            {
                // Combines RNFeatureMaster and RQFeatureMaster into one result and tags each row
                // through Condition10 as GEN-RN or GEN-RQ.
                sqlCmd.AppendLine("select AttribNum, AttribOption, Description, CatID, Category, IsAvailable, Condition1, Condition2, Condition3, ");
                sqlCmd.AppendLine("Condition4, Condition5, Condition6, Condition7, Condition8, Condition9, 'GEN-RN' as Condition10, Internal, Rep, Eng, ");
                sqlCmd.AppendLine("[001], [002], [003], [004], [005], [006], [007], [008], [009], [010], [011], [013], [014], [015], [016], [017], [018], [020], [025], ");
                sqlCmd.AppendLine("[026], [030], [031], [040], [050], [060], [070], [055], [065], [075], [090], [105], [120], [130], [140], Setup_Charge, IsSelectableForSplit ");
                sqlCmd.AppendLine("from RNFeatureMaster");
                // UNION, rather than UNION ALL, drops rows that are identical in every selected
                // column across the two tables.
                sqlCmd.AppendLine("union");
                sqlCmd.AppendLine("select AttribNum, AttribOption, Description, CatID, Category, IsAvailable, Condition1, Condition2, Condition3, ");
                sqlCmd.AppendLine("Condition4, Condition5, Condition6, Condition7, Condition8, Condition9, 'GEN-RQ' as Condition10, Internal, Rep, Eng, ");
                // RQ rows have no size columns from 007 upward, so these are filled with 0; both
                // halves then have the same column count and names, which UNION requires.
                sqlCmd.AppendLine("[001], [002], [003], [004], [005], [006], 0 as '007', 0 as '008', 0 as '009', 0 as '010', 0 as '011', 0 as '013', 0 as '014', ");
                sqlCmd.AppendLine("0 as '015', 0 as '016', 0 as '017', 0 as '018', 0 as '020', 0 as '025', 0 as '026', 0 as '030', 0 as '031', 0 as '040', ");
                sqlCmd.AppendLine("0 as '050', 0 as '060', 0 as '070', 0 as '055', 0 as '065', 0 as '075', 0 as '090', 0 as '105', 0 as '120', 0 as '130', ");
                sqlCmd.AppendLine("0 as '140', Setup_Charge, IsSelectableForSplit ");
                sqlCmd.AppendLine("from RQFeatureMaster ");
                sqlCmd.AppendLine($"order by {orderBy}");

            }
            else
            {
                // Square brackets quote the table and sort column as identifiers but do not escape
                // them, so tableName must name an existing table for this to run.
                sqlCmd.AppendLine($"SELECT * FROM [{tableName}] ORDER BY [{orderBy}]");
            }

            return GetDbDataTable(sqlCmd.ToString(), tableName);
        }

        /// <summary>
        /// Runs a prepared command and loads every row into a DataTable. A null command, an empty
        /// result or an error gives a new table with no rows and no columns. Errors are logged, not
        /// thrown.
        /// </summary>
        public DataTable GetDbDataTable(SqliteCommand cmd)
        {
            DataTable rtnTable = new DataTable();

            if (cmd != null)
            {
                try
                {
                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        // Because of the HasRows check, an empty result has no schema at all. Code
                        // that reads columns by name only works because it never looks at rows
                        // that aren't there.
                        if (sqlReader.HasRows)
                        {
                            rtnTable.Load(sqlReader);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "[EcatRepo]");
                }
            }

            return rtnTable;
        }

        /// <summary>
        /// Runs raw SQL text on a new command and loads the rows in the same way as the command
        /// overload: empty table on no rows or error.
        /// </summary>
        public DataTable GetDbDataTable(string qry)
        {
            DataTable rtnTable = new DataTable();

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = qry;
                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            rtnTable.Load(sqlReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return rtnTable;
        }

        /// <summary>
        /// Runs raw SQL and names the resulting table after tableName. Tables whose name contains
        /// WSHP are loaded with constraint checks off. All others get a composite primary key made
        /// of their first three columns.
        /// </summary>
        public DataTable GetDbDataTable(string qry, string tableName)
        {
            DataTable rtnTable = new DataTable();

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = qry;
                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            // The WSHP queries join several tables and use dm.*, so their columns
                            // may not satisfy the keys or nullability the reader's schema implies;
                            // loading them inside a DataSet with EnforceConstraints off lets the
                            // rows in anyway.
                            if (tableName.Contains("WSHP"))
                            {
                                using (DataSet ds = new DataSet()
                                {
                                    EnforceConstraints = false
                                })
                                {
                                    ds.Tables.Add(rtnTable);
                                    rtnTable.Load(sqlReader, LoadOption.OverwriteChanges);
                                    // The table is removed from the DataSet before the set is
                                    // disposed, so the caller gets a table that belongs to no
                                    // DataSet.
                                    ds.Tables.Remove(rtnTable);
                                }
                                rtnTable.TableName = tableName;
                            }
                            else
                            {
                                rtnTable.Load(sqlReader);
                                rtnTable.TableName = tableName;
                                // For RNFeatureMaster, the key is AttribNum, AttribOption and
                                // Description. If two rows share these three values, setting the
                                // key throws. The catch then logs it and returns the loaded rows
                                // without a key.
                                rtnTable.PrimaryKey = new DataColumn[] {
                                rtnTable.Columns[0],
                                rtnTable.Columns[1],
                                rtnTable.Columns[2]
                            };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return rtnTable;
        }

        /// <summary>
        /// Returns every UnitFeatureMatrix row for the unit's FS type whose Gen contains its
        /// generation, using the cached _getFsMatrixTableCmd1. Creating the command happens before
        /// the try, so errors there reach the caller.
        /// </summary>
        public DataTable GetFSMatrixTable(UnitTypeRec input)
        {
            DataTable? res = new DataTable();
            var gen = $"%{input.Gen}%";

            if (_getFsMatrixTableCmd1 == null)
            {
                _getFsMatrixTableCmd1 = (_dbConn as SqliteConnection)!.CreateCommand();
                _getFsMatrixTableCmd1.CommandText = "select * from UnitFeatureMatrix where FsType = :p1 and Gen like :p2";
                _getFsMatrixTableCmd1.Parameters.AddWithValue("p1", input.FsType);
                _getFsMatrixTableCmd1.Parameters.AddWithValue("p2", gen);
                _getFsMatrixTableCmd1.Prepare();
            }
            else
            {
                _getFsMatrixTableCmd1.Parameters[0].Value = input.FsType;
                _getFsMatrixTableCmd1.Parameters[1].Value = gen;
            }

            try
            {
                res = GetDbDataTable(_getFsMatrixTableCmd1);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return res;
        }

        /// <summary>
        /// With an empty or null category, this hands off to the one-argument overload and returns
        /// all categories. Otherwise it uses the separate cached _getFsMatrixTableCmd2, which also
        /// requires Category to match exactly.
        /// </summary>
        public DataTable GetFSMatrixTable(UnitTypeRec input, string category)
        {
            DataTable? res = new DataTable();
            var gen = $"%{input.Gen}%";

            try
            {
                if (string.IsNullOrEmpty(category))
                {
                    res = GetFSMatrixTable(input);
                }
                else
                {
                    if (_getFsMatrixTableCmd2 == null)
                    {
                        _getFsMatrixTableCmd2 = (_dbConn as SqliteConnection)!.CreateCommand();
                        _getFsMatrixTableCmd2.CommandText = "select * from UnitFeatureMatrix where FsType = :p1 and Category = :p2 and Gen like :p3";
                        _getFsMatrixTableCmd2.Parameters.AddWithValue("p1", input.FsType);
                        _getFsMatrixTableCmd2.Parameters.AddWithValue("p2", category);
                        _getFsMatrixTableCmd2.Parameters.AddWithValue("p3", gen);
                        _getFsMatrixTableCmd2.Prepare();
                    }
                    else
                    {
                        _getFsMatrixTableCmd2.Parameters[0].Value = input.FsType;
                        _getFsMatrixTableCmd2.Parameters[1].Value = category;
                        _getFsMatrixTableCmd2.Parameters[2].Value = gen;
                    }

                    res = GetDbDataTable(_getFsMatrixTableCmd2);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return res;
        }

        /// <summary>
        /// Returns the RequireFanSelection, RequirePerformanceTab and RequireHeatStaging flags, as
        /// text, under the keys Fan, Performance and Heater. It uses one FeaturesRequirePerformance
        /// row for the FS type. If no row fits, the dictionary is empty.
        /// </summary>
        public Dictionary<string, string> GetFeaturesRequirePerformance(string fsType, string gen)
        {
            var reqPerfs = new Dictionary<string, string>();

            try
            {
                if (_getFeaturesReqPerfCmd == null)
                {
                    _getFeaturesReqPerfCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFeaturesReqPerfCmd.CommandText = "SELECT * FROM FeaturesRequirePerformance WHERE FsType = :p1";
                    _getFeaturesReqPerfCmd.Parameters.AddWithValue("p1", fsType);
                    _getFeaturesReqPerfCmd.Prepare();
                }
                else
                {
                    _getFeaturesReqPerfCmd.Parameters[0].Value = fsType;
                }

                var dt = GetDbDataTable(_getFeaturesReqPerfCmd).Rows.Cast<DataRow>();
                // The first row whose Gen contains gen wins. Only when none does is the first row
                // with an empty Gen used, which also covers NULL because DBNull prints as "". An
                // empty gen is contained in every text, so it simply takes the first row.
                var newDr = dt.Any(r => r["Gen"].ToString().Contains(gen)) ?
                                dt.FirstOrDefault(r => r["Gen"].ToString().Contains(gen)) :
                                dt.FirstOrDefault(r => r["Gen"].ToString() == "");

                if (newDr != null)
                {
                    reqPerfs.Add("Fan", newDr["RequireFanSelection"].ToString());
                    reqPerfs.Add("Performance", newDr["RequirePerformanceTab"].ToString());
                    reqPerfs.Add("Heater", newDr["RequireHeatStaging"].ToString());
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return reqPerfs;
        }

        /// <summary>
        /// Maps each prevented feature code to its Notes. It uses every FeatureSelectorPrevention
        /// row for the FS type whose Gen contains gen or, when there are none, every row with an
        /// empty or NULL Gen.
        /// </summary>
        public Dictionary<string, string> GetFeatureSelectionPrevention(string fsType, string gen)
        {
            var selPreventions = new Dictionary<string, string>();

            try
            {
                if (_getFeaturesSelPrevCmd == null)
                {
                    _getFeaturesSelPrevCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFeaturesSelPrevCmd.CommandText = "SELECT * FROM FeatureSelectorPrevention WHERE FsType = :p1";
                    _getFeaturesSelPrevCmd.Parameters.AddWithValue("p1", fsType);
                    _getFeaturesSelPrevCmd.Prepare();
                }
                else
                {
                    _getFeaturesSelPrevCmd.Parameters[0].Value = fsType;
                }

                var allFSPrevent = GetDbDataTable(_getFeaturesSelPrevCmd).Rows.Cast<DataRow>();
                var preventionRows = allFSPrevent.Any(r => r["Gen"].ToString().Contains(gen)) ?
                             allFSPrevent.Where(r => r["Gen"].ToString().Contains(gen)) :
                             allFSPrevent.Where(r => r["Gen"].ToString() == "");

                if (preventionRows.Any())
                {
                    foreach (var dr in preventionRows)
                    {
                        // FeatureCode can list several codes separated by ;. Each one gets an
                        // entry with the same Notes, so "A1;B2" with notes N gives {A1:N, B2:N}. A
                        // code that repeats across rows makes Add throw, and the catch keeps what
                        // was built so far.
                        foreach (var s in dr["FeatureCode"].ToString().Split(';'))
                        {
                            selPreventions.Add(s, dr["Notes"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return selPreventions;
        }

        /// <summary>
        /// Returns the first CategoryCode in FsCategoryMap whose map type Description equals
        /// input.Description, for the FS type and a Gen containing input.Gen. The result is "" when
        /// nothing matches or the query fails.
        /// </summary>
        public string GetFsCatOptCode(FsCatOptInput input)
        {
            string result = "";
            string gen = $"%{input.Gen}%";

            try
            {
                if (_getFsCatOptCodeCmd1 == null)
                {
                    var sqlCmd = @"
                        select CategoryCode 
                        from FsCategoryMap
                        join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId and FsCategoryMapType.Description = :p1 
                        where FsType = :p2 and Gen like :p3
                        ";

                    _getFsCatOptCodeCmd1 = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFsCatOptCodeCmd1.CommandText = sqlCmd;
                    _getFsCatOptCodeCmd1.Parameters.AddWithValue("p1", input.Description);
                    _getFsCatOptCodeCmd1.Parameters.AddWithValue("p2", input.FsType);
                    _getFsCatOptCodeCmd1.Parameters.AddWithValue("p3", gen);
                    _getFsCatOptCodeCmd1.Prepare();
                }
                else
                {
                    _getFsCatOptCodeCmd1.Parameters[0].Value = input.Description;
                    _getFsCatOptCodeCmd1.Parameters[1].Value = input.FsType;
                    _getFsCatOptCodeCmd1.Parameters[2].Value = gen;
                }

                using (var sqlReader = _getFsCatOptCodeCmd1.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        result = sqlReader.GetString(0);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Same lookup as the FsCatOptInput overload, but the map type is picked by Id through its
        /// own cached command, _getFsCatOptCodeCmd2.
        /// </summary>
        public string GetFsCatOptCode(string fsType, string gen, long typeId)
        {
            string result = "";
            string gQry = $"%{gen}%";

            try
            {
                if (_getFsCatOptCodeCmd2 == null)
                {
                    string sqlCmd = @"
                        select CategoryCode 
                        from FsCategoryMap
                        join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId and FsCategoryMapType.Id = :p1 
                        where FsType = :p2 and Gen like :p3
                        ";

                    _getFsCatOptCodeCmd2 = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getFsCatOptCodeCmd2.CommandText = sqlCmd;
                    _getFsCatOptCodeCmd2.Parameters.AddWithValue("p1", typeId);
                    _getFsCatOptCodeCmd2.Parameters.AddWithValue("p2", fsType);
                    _getFsCatOptCodeCmd2.Parameters.AddWithValue("p3", gQry);
                    _getFsCatOptCodeCmd2.Prepare();
                }
                else
                {
                    _getFsCatOptCodeCmd2.Parameters[0].Value = typeId;
                    _getFsCatOptCodeCmd2.Parameters[1].Value = fsType;
                    _getFsCatOptCodeCmd2.Parameters[2].Value = gQry;
                }

                using (var sqlReader = _getFsCatOptCodeCmd2.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        result = sqlReader.GetString(0);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns a new FsCatOptInput holding fsType and gen. CategoryCode is filled only when a
        /// map row of type Id typeId exists. The numeric typeId goes into the SQL text directly.
        /// </summary>
        public FsCatOptInput GetFsCatOptInput(string fsType, string gen, long typeId)
        {
            var input = new FsCatOptInput { FsType = fsType, Gen = gen };
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd
                .AppendLine("select CategoryCode ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine($"and FsCategoryMapType.Id = {typeId} ")
                .AppendLine($"where FsType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            input.CategoryCode = sqlReader.GetString(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return input;
        }

        /// <summary>
        /// Same as the Id overload, but the map type is picked by its Description, quoted through
        /// EscapeSql.
        /// </summary>
        public FsCatOptInput GetFsCatOptInput(string fsType, string gen, string typeDesc)
        {
            var input = new FsCatOptInput { FsType = fsType, Gen = gen };
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd
                .AppendLine("select CategoryCode ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine($"and FsCategoryMapType.Description = '{EscapeSql(typeDesc)}' ")
                .AppendLine($"where FsType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            input.CategoryCode = sqlReader.GetString(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return input;
        }

        /// <summary>
        /// Returns every FsCategoryMap row, ordered by MapTypeId in SQL.
        /// </summary>
        public List<FsCategoryMap> GetFsCategoryMap()
             => GetEntities<FsCategoryMap>("order by MapTypeId asc", null);

        /// <summary>
        /// Returns the FsCategoryMap rows whose Gen contains gen and whose FsType equals fsType
        /// exactly, ordered by MapTypeId.
        /// </summary>
        public List<FsCategoryMap> GetFsCategoryMap(string gen, string fsType)
        => this.GetEntities<FsCategoryMap>($"where Gen like '%{EscapeSql(gen)}%' and FsType = '{EscapeSql(fsType)}' order by MapTypeId asc", null);

        /// <summary>
        /// Returns the FsCategoryMapType Id of the map row that matches the input's Description,
        /// FsType, Gen and CategoryCode. The result is 0 when nothing matches or the query fails.
        /// </summary>
        public int GetFsCategoryType(FsCatOptInput value)
        {
            int result = 0;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd
                .AppendLine("select FsCategoryMapType.Id ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine($"and FsCategoryMapType.Description = '{EscapeSql(value.Description)}' ")
                .AppendLine($"where FsType = '{EscapeSql(value.FsType)}' and Gen like '%{EscapeSql(value.Gen)}%' and ")
                .AppendLine($"CategoryCode = '{EscapeSql(value.CategoryCode)}' ");
            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();
                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            result = sqlReader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Tells whether any FeaturesAffectingUnitLength row for the FS type and generation has a
        /// Features value containing catCode. Databases whose version number is below 6.2550 are
        /// never queried and always answer false.
        /// </summary>
        public bool FeatureAffectsUnitLength(string fsType, string gen, string catCode)
        {
            bool result = false;

            // The version row is fetched again on every call, so the gate follows whatever
            // database the connection currently points at.
            if (GetDbVersionInfo().VersionNbr >= 6.2550m)
            {
                StringBuilder sqlCmd = new StringBuilder();

                sqlCmd.AppendLine("select count(Features) ");
                sqlCmd.AppendLine("from FeaturesAffectingUnitLength ");
                // Features is matched as a substring, so catCode A also matches a stored AB.
                sqlCmd.AppendLine($"where FsType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%' and Features like '%{EscapeSql(catCode)}%'");
                try
                {
                    using (var sqlCmdObj = _dbConn.CreateCommand())
                    {
                        sqlCmdObj.CommandText = sqlCmd.ToString();
                        using (var sqlReader = sqlCmdObj.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                result = sqlReader.GetInt32(0) > 0;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "[EcatRepo]");
                }
            }

            return result;
        }

        /// <summary>
        /// Lists every price modifier linked to one category code. It follows FsCategoryMap, then
        /// FsCatOptPriceMod, then PricingModifier, then PriceModifierType, with the map type Id
        /// taken from input.Id. Each link gives one PriceModAdder.
        /// </summary>
        public List<PriceModAdder> GetOptionPriceModifiersForCategory(FsCatOptInput input)
        {
            var result = new List<PriceModAdder>();
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select");
            sqlCmd.AppendLine("    FsCatOptPriceMod.FeatureOption, FsCatOptPriceMod.ConditionString as CatOptConditions,");
            sqlCmd.AppendLine("    PriceModifierType.Id as \"ModTypeId\", PricingModifier.Multiplier, ");
            sqlCmd.AppendLine("    PricingModifier.ConditionString as \"PriceModConditions\"");
            sqlCmd.AppendLine("from FsCategoryMap ");
            sqlCmd.AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ");
            sqlCmd.AppendLine($"and FsCategoryMapType.Id = {input.Id} ");
            sqlCmd.AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ");
            sqlCmd.AppendLine("join PricingModifier on PricingModifier.Id = FsCatOptPriceMod.PricingModifierId ");
            sqlCmd.AppendLine("join PriceModifierType on PriceModifierType.Id = PricingModifier.PriceModifierTypeId ");
            sqlCmd.AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and CategoryCode = '{EscapeSql(input.CategoryCode)}'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var reader = sqlCmdObj.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position, in the order of the select list above.
                            // The modifier type Id is cast straight to the PriceModifierType enum,
                            // and NULL condition strings become null.
                            result.Add(new PriceModAdder
                            {
                                Option = reader.GetString(0),
                                CatOptConditions = reader.IsDBNull(1) ? null : reader.GetString(1),
                                PriceModType = (PriceModifierType)reader.GetInt64(2),
                                Multiplier = reader.GetDecimal(3),
                                PriceModConditions = reader.IsDBNull(4) ? null : reader.GetString(4)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns (modifier type Id, type description, multiplier) for each modifier linked to
        /// input.OptionValue under map type Id 2. The map type is fixed here rather than taken from
        /// the input.
        /// </summary>
        public List<ValueTuple<long, string, double>> GetPaintAdders(FsCatOptInput input)
        {
            List<ValueTuple<long, string, double>> result = new List<ValueTuple<long, string, double>>();
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select PriceModifierType.Id, PriceModifierType.Description, PricingModifier.Multiplier ")
                            .AppendLine("from FsCategoryMap ")
                            .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                            .AppendLine("and FsCategoryMapType.Id = 2 ")
                            .AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ")
                            .AppendLine($"and FsCatOptPriceMod.FeatureOption = '{EscapeSql(input.OptionValue)}' ")
                            .AppendLine("join PricingModifier on PricingModifier.Id = FsCatOptPriceMod.PricingModifierId ")
                            .AppendLine("join PriceModifierType on PriceModifierType.Id = PricingModifier.PriceModifierTypeId ")
                            .AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            result.Add((
                                sqlReader.GetInt64(0),
                                sqlReader.GetString(1),
                                sqlReader.GetDouble(2))
                            );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns every option-to-modifier link under the 'Specials &amp; Paint' map type for the
        /// FS type and generation, as one flat table. The aliases keep the several Id, Description
        /// and ConditionString columns apart.
        /// </summary>
        public DataTable GetPaintAdderData(string fsType, string gen)
        {
            DataTable sqlResults = new DataTable();
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select ")
                .AppendLine("FsCategoryMap.CategoryCode, ")
                .AppendLine("FsCatOptPriceMod.FeatureOption, ")
                .AppendLine("FsCatOptPriceMod.ConditionString as FsCatOptCondition, ")
                .AppendLine("FsCatOptPriceMod.Description as FsCatOptDescription, ")
                .AppendLine("PricingModifier.Id as PriceModifierId, ")
                .AppendLine("PricingModifier.Description as PriceModDescription, ")
                .AppendLine("PricingModifier.ConditionString as PriceModCondition, ")
                .AppendLine("PricingModifier.Multiplier, ")
                .AppendLine("PriceModifierType.Id as PriceModifierTypeId, ")
                .AppendLine("PriceModifierType.Description as ModTypeDescription ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine("and FsCategoryMapType.Description = 'Specials & Paint' ")
                .AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ")
                .AppendLine("join PricingModifier on PricingModifier.Id = FsCatOptPriceMod.PricingModifierId ")
                .AppendLine("join PriceModifierType on PriceModifierType.Id = PricingModifier.PriceModifierTypeId ")
                .AppendLine($"where FsType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%'");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();

                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            sqlResults.Load(sqlReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return sqlResults;
        }

        /// <summary>
        /// Lists the FeatureOptions flagged IsSpa for one category code. It does not filter on the
        /// map type, so SPA options under any map type are returned.
        /// </summary>
        public List<string> GetSpaOptions(FsCatOptInput input)
        {
            List<string> result = new List<string>();
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select ")
                    .AppendLine("FsCatOptPriceMod.FeatureOption ")
                    .AppendLine("from FsCategoryMap ")
                    .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                    .AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ")
                    .AppendLine("and FsCatOptPriceMod.IsSpa ")
                    .AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and CategoryCode = '{EscapeSql(input.CategoryCode)}'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();
                    using (var reader = sqlCmdObj.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(reader.GetString(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// True when the category code exists under either the 'Specials &amp; Paint' or the
        /// 'ControlsSPA' map type. False when it exists under neither, or when the query fails.
        /// </summary>
        public bool IsCategorySpa(FsCatOptInput input)
        {
            bool result = false;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select FsCategoryMap.Id ");
            sqlCmd.AppendLine("from FsCategoryMap ");
            sqlCmd.AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ");
            sqlCmd.AppendLine("and FsCategoryMapType.Description in ('Specials & Paint', 'ControlsSPA') ");
            sqlCmd.AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and ");
            sqlCmd.AppendLine($"CategoryCode = '{EscapeSql(input.CategoryCode)}' ");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        result = sqlReader.Read();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// True when input.OptionValue is an IsSpa option of the input's category code, under any
        /// map type.
        /// </summary>
        public bool IsSpaOption(FsCatOptInput input)
        {
            bool result = false;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select ")
                    .AppendLine("FsCatOptPriceMod.FeatureOption ")
                    .AppendLine("from FsCategoryMap ")
                    .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                    .AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ")
                    .AppendLine("and FsCatOptPriceMod.IsSpa ")
                    .AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and CategoryCode = '{EscapeSql(input.CategoryCode)}' ")
                    .AppendLine($"and FeatureOption = '{EscapeSql(input.OptionValue)}'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        result = sqlReader.HasRows;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns the first category code mapped as 'Warranty' for the FS type and generation. The
        /// fallback is "0", not an empty string.
        /// </summary>
        public string GetWarrantyCode(string fsType, string gen)
        {
            string result = "0";
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select CategoryCode ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine("and FsCategoryMapType.Description = 'Warranty' ")
                .AppendLine($"where FsType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            result = sqlReader.GetString(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Wraps the warranty code in a new FsCatOptInput. The two nulls and the 0 fill the
        /// remaining constructor arguments in order.
        /// </summary>
        public FsCatOptInput GetWarrantyFsOptionInput(string fsType, string gen)
        {
            return new FsCatOptInput(fsType, gen, GetWarrantyCode(fsType, gen), null, null, 0);
        }

        /// <summary>
        /// Returns the multiplier linked to input.OptionValue under the Warranty map type, as
        /// stored, or 0.0 when none is found. No category-code filter is applied, so the first
        /// matching link for the FS type and generation wins.
        /// </summary>
        public double GetWarrantyMarkupPercent(FsCatOptInput input)
        {
            double result = 0.00;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select PricingModifier.Multiplier ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine("and FsCategoryMapType.Description = 'Warranty' ")
                .AppendLine("join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id ")
                .AppendLine($"and FsCatOptPriceMod.FeatureOption = '{EscapeSql(input.OptionValue)}' ")
                .AppendLine("join PricingModifier on PricingModifier.Id = FsCatOptPriceMod.PricingModifierId ")
                .AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%'");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            result = sqlReader.GetDouble(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// True when input.CategoryCode is mapped as 'Warranty' for the FS type and generation.
        /// </summary>
        public bool IsCategoryWarranty(FsCatOptInput input)
        {
            bool result = false;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select FsCategoryMap.Id ")
                .AppendLine("from FsCategoryMap ")
                .AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ")
                .AppendLine("and FsCategoryMapType.Description = 'Warranty' ")
                .AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and ")
                .AppendLine($"CategoryCode = '{EscapeSql(input.CategoryCode)}' ");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        result = sqlReader.Read();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Finds the Warranty link for the input's category code and option. It answers true only
        /// when such a link exists and its IsSpa column is 0.
        /// </summary>
        public bool IsWarrantyOption(FsCatOptInput input)
        {
            bool result = false;
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.AppendLine("select FsCatOptPriceMod.IsSpa ");
            sqlCmd.AppendLine("from FsCategoryMap ");
            sqlCmd.AppendLine("join FsCategoryMapType on FsCategoryMapType.Id = FsCategoryMap.MapTypeId ");
            sqlCmd.AppendLine("and FsCategoryMapType.Description = 'Warranty' ");
            sqlCmd.AppendLine($"join FsCatOptPriceMod on FsCatOptPriceMod.FsCategoryMapId = FsCategoryMap.Id and ");
            sqlCmd.AppendLine($"FsCatOptPriceMod.FeatureOption = '{EscapeSql(input.OptionValue)}'");
            sqlCmd.AppendLine($"where FsType = '{EscapeSql(input.FsType)}' and Gen like '%{EscapeSql(input.Gen)}%' and CategoryCode = '{EscapeSql(input.CategoryCode)}' ");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            // A match whose IsSpa is non-zero answers false, the same as no match
                            // at all.
                            result = sqlReader.GetInt32(0) == 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Lists the air handlers paired for a split unit type, taken from SplitUnitOptionStatus
        /// rows that appear as AirHandlerId in a pairing of that type. Pairings marked internal are
        /// included only when includeInternal is set.
        /// </summary>
        public DBResult GetAirHandlers(SplitUnitType suType, bool includeInternal)
        {
            var list = new List<SplitUnitOptionStatus>();
            // Result points at the list object before it is filled, so rows added below show up
            // through the DBResult. On failure, Result is replaced by the exception.
            DBResult result = new DBResult()
            {
                Result = list,
                Message = SUCCESS
            };
            StringBuilder sqlCmd = new StringBuilder();

            // This text goes straight into an IN list. 0,1 allows both public and internal
            // pairings; 0 allows public ones only.
            string internalVal = includeInternal ? "0,1" : "0";

            sqlCmd.AppendLine("select distinct suos.* ");
            sqlCmd.AppendLine("from SplitUnitOptionStatus suos ");
            sqlCmd.AppendLine("join SplitUnitPairing sup on sup.AirHandlerId = suos.id ");
            sqlCmd.AppendLine($"join SplitUnitPairingType supt on supt.SplitUnitPairingId = sup.Id and supt.IsInternal in ({internalVal})");
            sqlCmd.AppendLine("where supt.SplitUnitTypeId = :p0 ");
            sqlCmd.AppendLine("order by Gen, \"Size\" ");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();
                    //Include the unit type ID as a parameter as opposed to hard-coding it
                    //To do that, we need to create a parameter with the correct data type
                    var suTypeParam = cmd.CreateParameter();
                    suTypeParam.ParameterName = "p0";
                    suTypeParam.DbType = DbType.Int32;
                    // The enum is passed as its int value, typed Int32, to match the
                    // SplitUnitTypeId column.
                    suTypeParam.Value = (int)suType;
                    cmd.Parameters.Add(suTypeParam);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new SplitUnitOptionStatus
                            {
                                Id = Convert.ToInt64(reader["Id"]),
                                Gen = reader["Gen"].ToString(),
                                FStype = reader["FSType"].ToString(),
                                Size = reader["Size"].ToString(),
                                UnitTypeId = Convert.ToInt32(reader["UnitTypeId"])
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1L;
            }

            return result;
        }

        /// <summary>
        /// Reads every SplitHotGasBypass row for a condensing-unit staging option and code. It
        /// returns their condition strings and three flags as SplitHGBSetting objects, with
        /// ResultCode set to how many were found.
        /// </summary>
        public DBResult GetSplitHotGasBypassSettings(string cuOption, string cuCode)
        {
            DBResult result = new DBResult(0, SUCCESS);
            StringBuilder sqlCmd = new StringBuilder();
            List<SplitHGBSetting> list = new List<SplitHGBSetting>();

            sqlCmd.AppendLine("select ConditionString, AllowHGB, ForceHGBForReheat, ForceReheat ");
            sqlCmd.AppendLine("from SplitHotGasBypass ");
            sqlCmd.AppendLine($"where CUStagingOption = '{EscapeSql(cuOption)}' and CUStagingCode = '{EscapeSql(cuCode)}'");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string conditionString = reader[0].ToString();
                            // Each flag counts as true only when it converts to exactly 1; any
                            // other value, 0 or something else, counts as false.
                            bool allowHgb = reader[1].ToInt32() == 1;
                            bool forceHgbReheat = reader[2].ToInt32() == 1;
                            bool forceReheat = reader[3].ToInt32() == 1;
                            list.Add(new SplitHGBSetting(allowHgb, forceHgbReheat, forceReheat, conditionString));
                        }

                        result.ResultCode = list.Count;
                        result.Result = list;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the SplitUnitOptionStatus rows for the generation whose unit type is the one
        /// described as 'Air Handling'. The subquery looks up that type's Id by its description.
        /// </summary>
        public List<SplitUnitOptionStatus> GetAirHandlerOptions(string gen)
        {
            string whereClause = "where Gen = '" + EscapeSql(gen) + "' " +
                                 "and UnitTypeId = (select Id from UnitCategoryType where Description = 'Air Handling')";
            List<SplitUnitOptionStatus> list = GetEntities<SplitUnitOptionStatus>(whereClause);
            return list;
        }

        /// <summary>
        /// Lists the condensers paired with one air handler for a split unit type, optionally
        /// limited to one condenser generation. The rows are ordered by Gen and Size.
        /// </summary>
        public DBResult GetAirHandlerCondensers(long ahId, string cuGen, SplitUnitType suType, bool includeInternal)
        {
            List<SplitUnitOptionStatus> list = new List<SplitUnitOptionStatus>();
            DBResult result = new DBResult()
            {
                Result = list,
                Message = SUCCESS
            };
            StringBuilder sqlCmd = new StringBuilder();

            string internalVal = includeInternal ? "0,1" : "0";

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    // The command text is set from the still-empty builder and set again after the
                    // SQL is complete. Parameters can be added in between because they are bound
                    // only at execution.
                    cmd.CommandText = sqlCmd.ToString();
                    var ahIdParam = cmd.CreateParameter();
                    ahIdParam.ParameterName = "p0";
                    ahIdParam.DbType = DbType.Int64;
                    ahIdParam.Value = ahId;
                    cmd.Parameters.Add(ahIdParam);

                    var suTypeParam = cmd.CreateParameter();
                    suTypeParam.ParameterName = "p1";
                    suTypeParam.DbType = DbType.Int32;
                    suTypeParam.Value = (int)suType;
                    cmd.Parameters.Add(suTypeParam);

                    sqlCmd.AppendLine("select suos.* ");
                    sqlCmd.AppendLine("from SplitUnitPairingType supt ");
                    sqlCmd.AppendLine("join SplitUnitPairing sup on sup.Id = supt.SplitUnitPairingId");
                    sqlCmd.AppendLine("join SplitUnitOptionStatus suos on suos.Id = sup.CondenserId ");
                    sqlCmd.AppendLine($"where sup.AirHandlerId = :p0 and supt.SplitUnitTypeId = :p1 and supt.IsInternal in ({internalVal})");

                    // The generation filter and its p2 parameter are added together. An empty
                    // cuGen leaves out both, so no parameter is left without its placeholder.
                    if (!string.IsNullOrEmpty(cuGen))
                    {
                        sqlCmd.AppendLine("and suos.Gen = :p2 ");
                        var genParam = cmd.CreateParameter();
                        genParam.ParameterName = "p2";
                        genParam.DbType = DbType.String;
                        genParam.Value = cuGen;
                        cmd.Parameters.Add(genParam);
                    }

                    sqlCmd.AppendLine("order by Gen, \"Size\" asc");
                    cmd.CommandText = sqlCmd.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new SplitUnitOptionStatus
                            {
                                Id = Convert.ToInt64(reader["Id"]),
                                Gen = reader["Gen"].ToString(),
                                FStype = reader["FSType"].ToString(),
                                Size = reader["Size"].ToString(),
                                UnitTypeId = Convert.ToInt32(reader["UnitTypeId"])
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1L;
                result.Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns (Id, Size) pairs for the condensers of one generation that pair with the air
        /// handler under the given split unit type. ResultCode is set to the number of pairs.
        /// </summary>
        public DBResult GetCondenserSizes(string gen, long ahId, SplitUnitType unitType, bool includeInternal)
        {
            List<(long, string)> result = new List<(long, string)>();
            DBResult res = new DBResult()
            {
                Result = result,
                Message = SUCCESS
            };

            StringBuilder sqlCmd = new StringBuilder();
            string internalVal = includeInternal ? "0,1" : "0";

            sqlCmd.AppendLine("select cnd.Id, cnd.\"Size\" ");
            sqlCmd.AppendLine("from SplitUnitOptionStatus cnd ");
            sqlCmd.AppendLine("join SplitUnitPairing sup on sup.CondenserId = cnd.Id ");
            sqlCmd.AppendLine("join SplitUnitPairingType supt on supt.SplitUnitPairingId = sup.Id and supt.SplitUnitTypeId = :p0 ");
            sqlCmd.AppendLine($"    and supt.IsInternal in ({internalVal}) ");
            sqlCmd.AppendLine("where cnd.Gen = :p1 and sup.AirHandlerId = :p2");
            sqlCmd.AppendLine("order by Size asc");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sqlCmd.ToString();
                    var suTypeParam = cmd.CreateParameter();
                    suTypeParam.ParameterName = "p0";
                    suTypeParam.DbType = DbType.Int64;
                    // The unit type is bound here as a 64-bit value. Other split queries in this
                    // class bind it as Int32; either form compares as an integer in SQLite.
                    suTypeParam.Value = (long)unitType;
                    cmd.Parameters.Add(suTypeParam);

                    var genParam = cmd.CreateParameter();
                    genParam.ParameterName = "p1";
                    genParam.DbType = DbType.String;
                    genParam.Value = gen;
                    cmd.Parameters.Add(genParam);

                    var ahIdParam = cmd.CreateParameter();
                    ahIdParam.ParameterName = "p2";
                    ahIdParam.DbType = DbType.Int32;
                    ahIdParam.Value = ahId;
                    cmd.Parameters.Add(ahIdParam);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add((Convert.ToInt64(reader[0]), Convert.ToString(reader[1])!));
                        }

                        res.ResultCode = result.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Result = ex;
                res.ResultCode = -1L;
                res.Message = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Returns the CUVoltageOptions of the pairing between the air handler and the condenser
        /// identified by generation and size. The result is null when no such pairing exists or the
        /// query fails.
        /// </summary>
        public string? GetCondenserVoltageOptions(string? ahuGen, string? ahuSize, string cuGen, string cuSize)
        {
            string? result = null;

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    StringBuilder sqlCmd = new StringBuilder();

                    sqlCmd.AppendLine("select CUVoltageOptions ");
                    sqlCmd.AppendLine("from SplitUnitPairing sup");
                    sqlCmd.AppendLine("join ( ");
                    sqlCmd.AppendLine("    select Id ");
                    sqlCmd.AppendLine("    from SplitUnitOptionStatus s1 ");
                    sqlCmd.AppendLine($"   where Gen = '{EscapeSql(ahuGen)}' and \"Size\" = '{EscapeSql(ahuSize)}' ");
                    sqlCmd.AppendLine(") ah on ah.Id = sup.AirHandlerId ");
                    sqlCmd.AppendLine("join ( ");
                    sqlCmd.AppendLine("    select Id ");
                    sqlCmd.AppendLine("    from SplitUnitOptionStatus s2 ");
                    sqlCmd.AppendLine($"   where Gen = '{EscapeSql(cuGen)}' and \"Size\" = '{EscapeSql(cuSize)}' ");
                    sqlCmd.AppendLine(") c on c.Id = sup.CondenserId");
                    cmd.CommandText = sqlCmd.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL column value prints as "", so a pairing with no voltage
                            // options returns an empty string rather than null.
                            result = reader[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Same read as above, but the pairing is picked directly by its Id, which goes into the
        /// SQL text as a number.
        /// </summary>
        public string? GetCondenserVoltageOptions(long pairingId)
        {
            string? result = null;

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    StringBuilder sqlCmd = new StringBuilder();

                    sqlCmd.AppendLine("select CUVoltageOptions ");
                    sqlCmd.AppendLine("from SplitUnitPairing ");
                    sqlCmd.AppendLine($"where Id = {pairingId}");
                    cmd.CommandText = sqlCmd.ToString();


                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = reader[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Looks up the AHU control matrix row for a generation, control-matrix Id and reheat flag.
        /// The returned object is filled from the input first, so when no row matches it comes back
        /// with ValtalixAHUMatrixID 0 and null codes, never as null.
        /// </summary>
        public ValtalixAHUMatrix? GetControlAHMatrix(ControlDataInput cdi)
        {
            ValtalixAHUMatrix? result = new ValtalixAHUMatrix(0, cdi.AHUGen, cdi.ValtalixId, null, null, cdi.IsReheat);
            var sql = @"select ValtalixAHUMatrixID, ControlVendorCode, SpecialControlCode
                from ValtalixAHUMatrix
                where Generation = @Generation and ValtalixID = @ValtalixID and IsReheat = @IsReheat";

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    var generationParameter = cmd.CreateParameter();
                    // The names carry no prefix but bind to the @Generation, @ValtalixID and
                    // @IsReheat placeholders in the text.
                    generationParameter.ParameterName = "Generation";
                    generationParameter.Value = cdi.AHUGen;
                    generationParameter.DbType = DbType.String;
                    var valtalixIdParameter = cmd.CreateParameter();
                    valtalixIdParameter.ParameterName = "ValtalixID";
                    valtalixIdParameter.Value = cdi.ValtalixId;
                    valtalixIdParameter.DbType = DbType.Int64;
                    var isReheatParameter = cmd.CreateParameter();
                    isReheatParameter.ParameterName = "IsReheat";
                    isReheatParameter.Value = cdi.IsReheat;
                    isReheatParameter.DbType = DbType.Int16;
                    cmd.Parameters.Add(generationParameter);
                    cmd.Parameters.Add(valtalixIdParameter);
                    cmd.Parameters.Add(isReheatParameter);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Only the first matching row is read. There is no ORDER BY, so which
                            // row that is when several match is not fixed.
                            reader.Read();
                            result.ValtalixAHUMatrixID = Convert.ToInt64(reader[0]);
                            result.ControlVendorCode = reader[1]?.ToString();
                            result.SpecialControlCode = reader[2]?.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Looks up the CU control matrix row for a generation, control-matrix Id, heat-pump flag
        /// and size. The result is prefilled from the input and keeps ID 0 and null codes when
        /// nothing matches.
        /// </summary>
        public ValtalixCUMatrix? GetControlCUMatrix(ControlDataInput cdi)
        {
            ValtalixCUMatrix? result = new ValtalixCUMatrix(0, cdi.CUGen, cdi.CUSize, cdi.ValtalixId, null, null, null, null, cdi.IsHeatPump);
            var sql = @"select ValtalixCUMatrixID, ControlSequenceCode, ControlSupplierCode, AccessoriesCode, RefrigerationControlCode
            from ValtalixCUMatrix
            where Generation = @gen and ValtalixID = @wmid and
            IsHeatPump = @ishp and (Size like @size or Size = 'ALL')";

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;
                    var genParameter = cmd.CreateParameter();
                    genParameter.ParameterName = "gen";
                    genParameter.Value = cdi.CUGen;
                    genParameter.DbType = DbType.String;
                    var valtalixIdParameter = cmd.CreateParameter();
                    valtalixIdParameter.ParameterName = "wmid";
                    valtalixIdParameter.Value = cdi.ValtalixId;
                    valtalixIdParameter.DbType = DbType.Int64;
                    var isHeatPumpParameter = cmd.CreateParameter();
                    isHeatPumpParameter.ParameterName = "ishp";
                    isHeatPumpParameter.Value = cdi.IsHeatPump;
                    isHeatPumpParameter.DbType = DbType.Int16;
                    var sizeParameter = cmd.CreateParameter();
                    sizeParameter.ParameterName = "size";
                    // The size matches as a substring, and rows whose Size is 'ALL' match any
                    // size.
                    sizeParameter.Value = "%" + cdi.CUSize + "%";
                    sizeParameter.DbType = DbType.String;
                    cmd.Parameters.Add(genParameter);
                    cmd.Parameters.Add(valtalixIdParameter);
                    cmd.Parameters.Add(isHeatPumpParameter);
                    cmd.Parameters.Add(sizeParameter);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            result.ValtalixCUMatrixID = Convert.ToInt64(reader[0]);
                            result.ControlSequenceCode = reader[1]?.ToString();
                            result.ControlSupplierCode = reader[2]?.ToString();
                            result.AccessoriesCode = reader[3]?.ToString();
                            result.RefrigerationControlCode = reader[4]?.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Finds the control-matrix Id that appears both in an AHU matrix row matching
        /// wm.AHUMatrix[0] and in a CU matrix row matching wm.CUMatrix[0]. It returns 0 when the
        /// intersection is empty or the query fails.
        /// </summary>
        public long GetControlMatrixId(Valtalix wm)
        {
            long result = 0;

            var sqlCmd = new StringBuilder();

            sqlCmd
                .AppendLine("select w.ValtalixID ")
                .AppendLine("from Valtalix w ")
                .AppendLine("join ValtalixAHUMatrix wa on wa.ValtalixID = w.ValtalixID ")
                .AppendLine("where ")
                .AppendLine($"wa.Generation = '{EscapeSql(wm.AHUMatrix[0]?.Generation)}' and ")
                .AppendLine($"wa.ControlVendorCode = '{EscapeSql(wm.AHUMatrix[0]?.ControlVendorCode)}' and ")
                .AppendLine($"wa.SpecialControlCode = '{EscapeSql(wm.AHUMatrix[0]?.SpecialControlCode)}' and ")
                .AppendLine($"wa.IsReheat = {wm.AHUMatrix[0]?.IsReheat} ")
                .AppendLine("intersect ")
                .AppendLine("select w.ValtalixID ")
                .AppendLine("from Valtalix w ")
                .AppendLine("join ValtalixCUMatrix wc on wc.ValtalixID = w.ValtalixID ")
                .AppendLine("where ")
                .AppendLine($"wc.Generation = '{EscapeSql(wm.CUMatrix[0]?.Generation)}' and ")
                .AppendLine($"(wc.\"Size\" like '%{EscapeSql(wm.CUMatrix[0]?.Size)}%' or wc.\"Size\" = 'ALL') and ")
                .AppendLine($"wc.ControlSequenceCode = '{EscapeSql(wm.CUMatrix[0]?.ControlSequenceCode)}' and ")
                .AppendLine($"wc.ControlSupplierCode = '{EscapeSql(wm.CUMatrix[0]?.ControlSupplierCode)}' and ")
                .AppendLine($"IsHeatPump = {wm.CUMatrix[0]?.IsHeatPump}");

            try
            {
                using (var sqlCmdObj = _dbConn.CreateCommand())
                {
                    sqlCmdObj.CommandText = sqlCmd.ToString();

                    using (var sqlReader = sqlCmdObj.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            sqlReader.Read();
                            // SQLite integers come back boxed as 64-bit values, which is what this
                            // unboxing cast to long needs.
                            result = (long)sqlReader[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Lists the control options valid for an AHU and CU combination, ordered by DisplayOrder.
        /// It joins Valtalix with its AHU matrix for AHUGen and its CU matrix for CUGen, size, heat
        /// pump and reheat. Options named by any split exception that matches the AH or CU category
        /// pairs are removed. A null input returns an empty list without querying.
        /// </summary>
        public DBResult GetControlData(ControlDataInput cdi)
        {
            DBResult result = new DBResult();
            List<ControlDataOutput> cdoList = new List<ControlDataOutput>();
            result.Result = cdoList;

            if (cdi != null)
            {
                // exCount places an or between conditions but not after the last one: with three
                // pairs the text reads c1 or c2 or c3. It is reset to 1 before the CU pairs.
                int exCount = 1;
                StringBuilder sql = new StringBuilder();

                sql.AppendLine("select distinct w.ValtalixID, w.Description, w.DisplayOrder, w.AHUCondition, w.CUCondition ");
                sql.AppendLine("from Valtalix w ");
                sql.AppendLine($"join ValtalixAHUMatrix wa on wa.ValtalixID = w.ValtalixID and wa.Generation = '{EscapeSql(cdi.AHUGen)}' ");
                sql.AppendLine("join ValtalixCUMatrix wc on wc.ValtalixID = w.ValtalixID ");
                sql.AppendLine($"    and wc.Generation = '{EscapeSql(cdi.CUGen)}' and (wc.\"Size\" like '%{EscapeSql(cdi.CUSize)}%' or wc.Size = 'ALL') ");
                sql.AppendLine($"    and IsHeatPump = {cdi.IsHeatPump} and IsReheat = {cdi.IsReheat} ");
                // With no exceptions at all, the list reads not in ( ). SQLite accepts an empty
                // list there, so nothing is excluded.
                sql.AppendLine("where w.ValtalixID not in ( ");
                if (cdi.AHEx.Count > 0)
                {
                    sql.AppendLine("select wm.ValtalixID ");
                    sql.AppendLine("from SplitException se ");
                    sql.AppendLine("join SplitValtalixException swe on swe.SplitExId = se.Id ");
                    sql.AppendLine("join Valtalix wm on wm.ValtalixID = swe.ValtalixId ");
                    sql.AppendLine("where se.Gen = wa.Generation and ");
                    cdi.AHEx.ToList()
                        .ForEach(kv =>
                        {
                            sql.AppendLine($"(CatCode = '{EscapeSql(kv.Key)}' and CatValue = '{EscapeSql(kv.Value)}') ");
                            if (exCount < cdi.AHEx.Count)
                            {
                                sql.AppendLine("or ");
                                exCount++;
                            }
                        });
                }
                // When both sides have exceptions, the two subqueries are joined with UNION, so an
                // option excluded by either side is left out.
                if (cdi.AHEx.Count > 0 && cdi.CUEx.Count > 0) { sql.AppendLine("union "); }
                if (cdi.CUEx.Count > 0)
                {
                    exCount = 1;
                    sql.AppendLine("select wm.ValtalixID ");
                    sql.AppendLine("from SplitException se ");
                    sql.AppendLine("join SplitValtalixException swe on swe.SplitExId = se.Id ");
                    sql.AppendLine("join Valtalix wm on wm.ValtalixID = swe.ValtalixId ");
                    sql.AppendLine("where se.Gen = wc.Generation and ");
                    cdi.CUEx.ToList()
                        .ForEach(kv =>
                        {
                            sql.AppendLine($"(CatCode = '{EscapeSql(kv.Key)}' and CatValue = '{EscapeSql(kv.Value)}') ");
                            if (exCount < cdi.CUEx.Count)
                            {
                                sql.AppendLine("or ");
                                exCount++;
                            }
                        });
                }
                sql.AppendLine(") ");
                sql.AppendLine("order by w.DisplayOrder");

                try
                {
                    using (var cmd = _dbConn.CreateCommand())
                    {
                        cmd.CommandText = sql.ToString();
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    // Uses the ToInt32 extension for DisplayOrder and the Id, in
                                    // the same column order as the select.
                                    cdoList.Add(new ControlDataOutput(reader["AHUCondition"].ToString(), reader["CUCondition"].ToString(),
                                                                      reader["Description"].ToString(),
                                                                      reader["DisplayOrder"].ToInt32(), reader["ValtalixID"].ToInt32()));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "[EcatRepo]");
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the same option query as GetControlData but returns the raw rows as a DataTable.
        /// A null input throws instead of returning an empty result.
        /// </summary>
        public async Task<DataTable> GetControlDataAsync(ControlDataInput cdi)
        {

            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            int exCount = 1;

            if (cdi == null)
            {
                throw new Exception("Missing ControlDataInput");
            }
            sql.AppendLine("select distinct w.ValtalixID, w.Description, w.DisplayOrder, w.AHUCondition, w.CUCondition ")
               .AppendLine("from Valtalix w ")
               .AppendLine($"join ValtalixAHUMatrix wa on wa.ValtalixID = w.ValtalixID and wa.Generation = '{EscapeSql(cdi.AHUGen)}' ")
               .AppendLine("join ValtalixCUMatrix wc on wc.ValtalixID = w.ValtalixID ")
               .AppendLine($"and wc.Generation = '{EscapeSql(cdi.CUGen)}' and (wc.\"Size\" like '%{EscapeSql(cdi.CUSize)}%' or wc.Size = 'ALL') ")
               .AppendLine($"and IsHeatPump = {cdi.IsHeatPump} and IsReheat = {cdi.IsReheat} ")
               .AppendLine("where w.ValtalixID not in ( ");

            if (cdi.AHEx.Count > 0)
            {
                sql.AppendLine("select wm.ValtalixID ")
                   .AppendLine("from SplitException se ")
                   .AppendLine("join SplitValtalixException swe on swe.SplitExId = se.Id ")
                   .AppendLine("join Valtalix wm on wm.ValtalixID = swe.ValtalixId ")
                   .AppendLine("where se.Gen = wa.Generation and ");
                cdi.AHEx.ToList()
                    .ForEach(kv =>
                    {
                        sql.AppendLine($"(CatCode = '{EscapeSql(kv.Key)}' and CatValue = '{EscapeSql(kv.Value)}') ");
                        if (exCount < cdi.AHEx.Count)
                        {
                            sql.AppendLine("or ");
                            exCount++;
                        }
                    });

            }
            if (cdi.AHEx.Count > 0 && cdi.CUEx.Count > 0) { sql.AppendLine("union "); }
            if (cdi.CUEx.Count > 0)
            {
                exCount = 1;
                sql.AppendLine("select wm.ValtalixID ")
                    .AppendLine("from SplitException se ")
                    .AppendLine("join SplitValtalixException swe on swe.SplitExId = se.Id ")
                    .AppendLine("join Valtalix wm on wm.ValtalixID = swe.ValtalixId ")
                    .AppendLine("where se.Gen = wc.Generation and ");
                cdi.CUEx.ToList()
                    .ForEach(kv =>
                    {
                        sql.AppendLine($"(CatCode = '{EscapeSql(kv.Key)}' and CatValue = '{EscapeSql(kv.Value)}') ");
                        if (exCount < cdi.CUEx.Count)
                        {
                            sql.AppendLine("or ");
                            exCount++;
                        }
                    });
            }
            sql.AppendLine(") ")
               .Append("order by w.DisplayOrder");

            // The query runs inside Task.Run on a thread-pool thread, using the same shared
            // connection. Errors are logged there and the table comes back empty.
            await Task.Run(() =>
            {
                try
                {
                    using (var cmd = _dbConn.CreateCommand())
                    {
                        cmd.CommandText = sql.ToString();
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                dt.Load(reader);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "[EcatRepo]");
                }
            });

            return dt;
        }

        /// <summary>
        /// Lists the distinct category codes used by split exceptions for the generation and FS
        /// type. It returns an empty list when there are none or the query fails.
        /// </summary>
        public List<string> GetControlExceptionCatCode(string gen, string fsType)
        {
            List<string> result = new List<string>();
            StringBuilder sql = new StringBuilder();

            sql
                .AppendLine("select distinct CatCode ")
                .AppendLine("from SplitException se ")
                .AppendLine("join SplitValtalixException swe on swe.SplitExId = Id ")
                .AppendLine($"where Gen = '{EscapeSql(gen)}' and FSType = '{EscapeSql(fsType)}'");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                result.Add(reader.GetString(0));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Loads every SplitCatCodeMap and then, one query per map, attaches its SplitCatCodeMapVal
        /// rows to MapVals. N maps cost N + 1 queries.
        /// </summary>
        public List<SplitCatCodeMap> GetSplitCatCodeMap()
        {
            List<SplitCatCodeMap> sccml = GetEntities<SplitCatCodeMap>(null, null);

            foreach (SplitCatCodeMap sccm in sccml)
            {
                sccm.MapVals = GetEntities<SplitCatCodeMapVal>($"where MapId = {sccm.Id}", null);
            }

            return sccml;
        }

        /// <summary>
        /// Lists the distinct generation and size pairs of condensers that are in public pairings
        /// of the split unit type and have a SplitFSDefault row for the same generation, size and
        /// type. ResultCode holds the number of pairs.
        /// </summary>
        public DBResult GetDefaultCondenserGenSize(SplitUnitType suType)
        {
            StringBuilder sql = new StringBuilder();
            DBResult dbr = new DBResult();
            List<GenSizePair> gsPairs = new List<GenSizePair>();

            sql.AppendLine("select distinct suos.Gen, suos.\"Size\" ")
                .AppendLine("from SplitUnitOptionStatus suos ")
                .AppendLine("join SplitUnitPairing sup on sup.CondenserId = suos.id ")
                .AppendLine("join SplitUnitPairingType supt on supt.SplitUnitPairingId = sup.Id and supt.IsInternal = 0 ")
                .AppendLine("join SplitFSDefault sf on sf.Gen = suos.Gen and sf.\"Size\" = suos.\"Size\" and sf.SplitUnitTypeId = supt.SplitUnitTypeId ")
                .AppendLine($"where supt.SplitUnitTypeId = :p0");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    var suProp = cmd.CreateParameter();
                    suProp.ParameterName = "p0";
                    // The enum value is assigned as it is, while DbType is set to Int32.
                    suProp.Value = suType;
                    suProp.DbType = DbType.Int32;
                    cmd.Parameters.Add(suProp);
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                gsPairs.Add(new GenSizePair(reader.GetString(0), reader.GetString(1)));
                            }
                        }
                    }
                }

                dbr.Result = gsPairs;
                dbr.ResultCode = gsPairs.Count;
                dbr.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dbr.ResultCode = -1;
                dbr.Result = ex;
                dbr.Message = ex.Message;
            }

            return dbr;
        }

        /// <summary>
        /// Returns the default feature string for a split unit's generation, FS type and split
        /// type. A row for the given size, when there is one, wins over the generic row whose Size
        /// is NULL. The result is null when neither exists.
        /// </summary>
        public string? GetDefaultSplitFS(string gen, string fsType, SplitUnitType suType, string? size = null)
        {
            StringBuilder sql = new StringBuilder();
            string? result = null;

            sql
                .AppendLine("select Size, FS ")
                .AppendLine("from SplitFSDefault ")
                .AppendLine($"where Gen = '{EscapeSql(gen)}' and FSType = '{EscapeSql(fsType)}' and SplitUnitTypeId = {(int)suType} and Size is null ");

            if (size != null)
            {
                sql
                    .AppendLine("union ")
                    .AppendLine("select Size, FS ")
                    .AppendLine("from SplitFSDefault ")
                    .AppendLine($"where Gen = '{EscapeSql(gen)}' and FSType = '{EscapeSql(fsType)}' and SplitUnitTypeId = {(int)suType} and Size = '{EscapeSql(size)}' ");
            }

            // SQLite sorts NULL first, so the generic row comes before the size-specific row. With
            // generic FS X and FS Y for the given size, the loop ends on Y.
            sql.AppendLine("order by Size");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // Each row overwrites the result, so the last row in Size order is
                                // the one returned.
                                result = reader.GetString(1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns the new-unit default feature strings, tagged 'ahu' or 'cu'. Each one's
        /// generation and FS type must appear among the paired air handlers or the paired
        /// condensers respectively.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDefaultNewSplitUnitFS(SplitUnitType suType)
        {
            StringBuilder sql = new StringBuilder();
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();

            sql.AppendLine("select 'ahu', FS ");
            sql.AppendLine("from SplitFSDefault sf ");
            sql.AppendLine("join ");
            sql.AppendLine("( ");
            sql.AppendLine("    select distinct Gen, FSType ");
            sql.AppendLine("    from SplitUnitPairing sup ");
            sql.AppendLine("    join SplitUnitOptionStatus suos on suos.Id = sup.AirHandlerId ");
            sql.AppendLine(") as ahu on ahu.Gen = sf.Gen and ahu.FSType = sf.FSType ");
            sql.AppendLine("where sf.SplitUnitTypeId = :p0 and sf.IsNewUnitDefault = 1 ");
            sql.AppendLine("union ");
            sql.AppendLine("select 'cu', FS ");
            sql.AppendLine("from SplitFSDefault sf ");
            sql.AppendLine("join ");
            sql.AppendLine("( ");
            sql.AppendLine("    select distinct Gen, FSType ");
            sql.AppendLine("    from SplitUnitPairing sup ");
            sql.AppendLine("    join SplitUnitOptionStatus suos on suos.Id = sup.CondenserId ");
            sql.AppendLine(") as cu on cu.Gen = sf.Gen and cu.FSType = sf.FSType ");
            // The same :p0 appears in both halves of the union and is bound by the single
            // parameter added below.
            sql.AppendLine("where sf.SplitUnitTypeId = :p0 and sf.IsNewUnitDefault = 1");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    var suProp = cmd.CreateParameter();
                    suProp.ParameterName = "p0";
                    suProp.DbType = DbType.Int32;
                    suProp.Value = (int)suType;
                    cmd.Parameters.Add(suProp);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                results.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return results;
        }

        /// <summary>
        /// Fills RefCatCode and RefVal on the given cross-reference when a SplitCatCodeXRef row
        /// matches all six of its key fields, then returns the same object. When no row matches,
        /// the object comes back unchanged.
        /// </summary>
        public SplitCatCodeXRef? GetSplitCatCodeXref(SplitCatCodeXRef xref)
        {
            StringBuilder sql = new StringBuilder();

            if (xref != null)
            {
                sql
                    .AppendLine("select RefCatCode, RefVal ")
                    .AppendLine("from SplitCatCodeXRef ")
                    .AppendLine("where ")
                    .AppendLine($"Gen = '{EscapeSql(xref.Gen)}' ")
                    .AppendLine($"and FsType = '{EscapeSql(xref.FsType)}' ")
                    .AppendLine($"and CatCode = '{EscapeSql(xref.CatCode)}' ")
                    .AppendLine($"and Val = '{EscapeSql(xref.Val)}' ")
                    .AppendLine($"and RefGen = '{EscapeSql(xref.RefGen)}' ")
                    .AppendLine($"and RefFsType = '{EscapeSql(xref.RefFsType)}' ");
            }

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (var sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            sqlReader.Read();
                            xref!.RefCatCode = sqlReader.GetString(0);
                            xref.RefVal = sqlReader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return xref;
        }

        /// <summary>
        /// Returns the first Category of SplitCategoryRestriction for the FS type and a Gen
        /// containing gen. The result is "" when there is none.
        /// </summary>
        public string GetSplitCategoryRestrictions(string fsType, string gen)
        {
            string result = "";
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select Category ");
            sql.AppendLine("from SplitCategoryRestriction ");
            sql.AppendLine($"where FSType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%'");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = reader.GetString(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Tells whether any restriction row for the FS type and generation has a Category
        /// containing the given text. The default is true, so a failed query counts as restricted.
        /// </summary>
        public bool IsSplitCategoryRestricted(string fsType, string gen, string category)
        {
            bool result = true;
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select COUNT(Id) ");
            sql.AppendLine("from SplitCategoryRestriction ");
            sql.AppendLine($"where FSType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%' and Category like '%{EscapeSql(category)}%'");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        reader.Read();
                        // GetBoolean on the count gives false for 0 and true for any other count,
                        // for example 2 gives true.
                        result = reader.GetBoolean(0);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Loads a whole control-sequence spec table whose name starts with the first two
        /// characters of gen, ordered by ID.
        /// </summary>
        public DataTable GetControlSequenceData(string gen)
        {
            DataTable result = new DataTable();
            // gen must have at least two characters. The Substring call is outside the try, so a
            // shorter or null gen throws to the caller. For example AB3 reads
            // ABControlSequenceSpec.
            gen = gen.Substring(0, 2);
            StringBuilder sql = new StringBuilder();
            sql
                .AppendLine("select * ")
                .AppendLine($"from {gen}ControlSequenceSpec ")
                .AppendLine("order by ID");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            result.Load(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Loads a whole spec table named from the first two characters of gen followed by Spec,
        /// ordered by ID. A gen shorter than two characters throws before the try.
        /// </summary>
        public DataTable GetSpecData(string gen)
        {
            DataTable result = new DataTable();
            gen = gen.Substring(0, 2);
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("select * ")
                .AppendLine($"from {gen}Spec ")
                .AppendLine("order by ID");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            result.Load(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[EcatRepo]");
            }

            return result;
        }

        /// <summary>
        /// Returns every UnitLineItemAdder row, unfiltered.
        /// </summary>
        public List<UnitLineItemAdder> GetUnitLineItemAdders()
            => GetEntities<UnitLineItemAdder>(null, null);

        /// <summary>
        /// Returns the adders whose FsType and Gen both contain the unit's values, plus the adders
        /// whose FsType and Gen are both NULL, which apply to every unit.
        /// </summary>
        public List<UnitLineItemAdder> GetUnitLineItemAdders(UnitTypeRec input)
        {
            string whClause = $"where (FsType like '%{EscapeSql(input.FsType)}%' and Gen like '%{EscapeSql(input.Gen)}%') or (FsType is null and Gen is null)";
            return GetEntities<UnitLineItemAdder>(whClause, null);
        }

        /// <summary>
        /// Returns the FS text of the first UnitFSDefault row flagged as the new-unit default for
        /// the FS type and generation, using the cached _getDefaultFSCmd.
        /// </summary>
        public DBResult GetDefaultFeatureString(string fsType, string gen)
        {
            DBResult dbRes = new DBResult();
            string defaultFS = "";
            string gQry = $"%{gen}%";

            try
            {
                if (_getDefaultFSCmd == null)
                {
                    _getDefaultFSCmd = (_dbConn as SqliteConnection)!.CreateCommand();
                    _getDefaultFSCmd.CommandText = "select FS from UnitFSDefault where FSType = :p0 and Gen like :p1 and IsNewUnitDefault = 1";
                    _getDefaultFSCmd.Parameters.AddWithValue("p0", fsType);
                    _getDefaultFSCmd.Parameters.AddWithValue("p1", gQry);
                    _getDefaultFSCmd.Prepare();
                }
                else
                {
                    _getDefaultFSCmd.Parameters[0].Value = fsType;
                    _getDefaultFSCmd.Parameters[1].Value = gQry;
                }

                using (var sqlReader = _getDefaultFSCmd.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        defaultFS = sqlReader.GetString(0);
                    }
                    dbRes.Result = defaultFS;
                    // ResultCode is 1 even when no default exists. In that case Result holds an
                    // empty string.
                    dbRes.ResultCode = 1L;
                    dbRes.Message = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                dbRes.ResultCode = -1;
                dbRes.Result = ex;
                dbRes.Message = ex.Message;
            }

            return dbRes;
        }

        /// <summary>
        /// Returns every UnitFSDefault row for the generation and FS type, ordered by Title, as
        /// UnitFSDefault objects. ResultCode is 1 on success whatever the count.
        /// </summary>
        public DBResult GetUnitFeatureStringDefaults(string fsType, string gen)
        {
            DBResult dbr = new DBResult();
            List<UnitFSDefault> dbRecs = new List<UnitFSDefault>();
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select *");
            sql.AppendLine("from UnitFSDefault");
            sql.AppendLine("where Gen like :p0 and FSType = :p1");
            sql.AppendLine("order by Title");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    var genParameter = cmd.CreateParameter();
                    genParameter.ParameterName = "p0";
                    genParameter.DbType = DbType.String;
                    genParameter.Value = "%" + gen + "%";
                    cmd.Parameters.Add(genParameter);

                    var fsTypeParameter = cmd.CreateParameter();
                    fsTypeParameter.ParameterName = "p1";
                    fsTypeParameter.DbType = DbType.String;
                    fsTypeParameter.Value = fsType;
                    cmd.Parameters.Add(fsTypeParameter);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position, so the table's column order must match
                            // this mapping. A NULL in any text column throws, and the error path
                            // is taken.
                            var rec = new UnitFSDefault
                            {
                                Id = reader.GetInt64(0),
                                Gen = reader.GetString(1),
                                FsType = reader.GetString(2),
                                Title = reader.GetString(3),
                                FS = reader.GetString(4),
                                DetailedDesc = reader.GetString(5),
                                IsNewUnitDefault = reader.GetInt32(6),
                                IsAvailableForSplits = reader.GetInt32(7)
                            };

                            dbRecs.Add(rec);
                        }
                    }
                }
                dbr.Result = dbRecs;
                dbr.ResultCode = 1;
                dbr.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dbr.ResultCode = -1;
                dbr.Result = ex;
                dbr.Message = ex.Message;
            }

            return dbr;
        }

        /// <summary>
        /// Lists each FS type and generation pair that has at least one feature string not flagged
        /// as the new-unit default, together with a flag.
        /// </summary>
        public DBResult GetHasNonDefaultFeatureString()
        {
            DBResult dbr = new DBResult();
            List<Tuple<string, string, bool>> fsHasDefaults = new List<Tuple<string, string, bool>>();

            StringBuilder sql = new StringBuilder();

            // Groups exist only for pairs that have such rows, so the flag is true for every
            // returned pair. A pair with none is simply missing from the list.
            sql.AppendLine("select FSType, Gen, count(IsNewUnitDefault) >= 1 as HasCustomFS");
            sql.AppendLine("from UnitFSDefault");
            sql.AppendLine("where IsNewUnitDefault = 0");
            sql.AppendLine("group by FSType, Gen");
            sql.AppendLine("order by FSType, Gen");

            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            fsHasDefaults.Add(new Tuple<string, string, bool>(
                                reader.GetString(0),
                                reader.GetString(1),
                                reader.GetInt32(2) > 0
                            ));
                        }
                    }
                }
                dbr.Result = fsHasDefaults;
                dbr.ResultCode = 1;
                dbr.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dbr.ResultCode = -1;
                dbr.Result = ex;
                dbr.Message = ex.Message;
            }

            return dbr;
        }

        /// <summary>
        /// Returns the QUANOTOControlsBoards rows of one controls series. ORDER BY 1 sorts by the
        /// first column of select *.
        /// </summary>
        public DataTable GetQUANOTOControlsBoards(int seriesId)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select * ");
            sql.AppendLine("from QUANOTOControlsBoards ");
            sql.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sql.Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the boards whose FSType and Gen both contain the given texts, sorted by the
        /// first column.
        /// </summary>
        public DataTable GetQUANOTOControlsBoards(string fsType, string gen)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("select * ")
                .Append("from QUANOTOControlsBoards ")
                .Append($"where FSType like '%{EscapeSql(fsType)}%' and Gen like '%{EscapeSql(gen)}%' ")
                .Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the QUANOTOControlsConfigurations rows of one controls series, sorted by the
        /// first column.
        /// </summary>
        public DataTable GetQUANOTOControlsConfigurations(int seriesId)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select * ");
            sql.AppendLine("from QUANOTOControlsConfigurations ");
            sql.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sql.Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the configurations for an exact FS type and a Gen containing gen, sorted by the
        /// first column.
        /// </summary>
        public DataTable GetQUANOTOControlsConfigurations(string fsType, string gen)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("select * ")
                .Append("from QUANOTOControlsConfigurations ")
                .Append($"where FSType = '{EscapeSql(fsType)}' and Gen like '%{EscapeSql(gen)}%' ")
                .Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns every controls part, sorted by the first column.
        /// </summary>
        public DataTable GetQUANOTOControlsParts()
            => GetDbDataTable("select * from QUANOTOControlsParts order by 1");

        /// <summary>
        /// Returns the controls parts of one series, sorted by the first column.
        /// </summary>
        public DataTable GetQUANOTOControlsParts(int seriesId)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select * ");
            sql.AppendLine("from QUANOTOControlsParts ");
            sql.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sql.Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the series row with the given Id, or an empty table when there is none.
        /// </summary>
        public DataTable GetQUANOTOControlsSeries(int id)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select * ");
            sql.AppendLine("from QUANOTOControlsSeries ");
            sql.AppendLine($"where QUANOTOControlsSeriesID = {id} ");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// With a name, returns the series of that exact name, unsorted. Without one, returns every
        /// series sorted by the first column.
        /// </summary>
        public DataTable GetQUANOTOControlsSeries(string? name = null)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select * ");
            sql.AppendLine("from QUANOTOControlsSeries ");

            if (!string.IsNullOrEmpty(name))
            {
                sql.Append($"where Name = '{EscapeSql(name)}' ");
            }
            else
            {
                sql.Append("order by 1");
            }

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the Id of the series with the exact name, or 0 when there is none. There is no
        /// try here, so query errors reach the caller.
        /// </summary>
        public int GetQUANOTOControlsSeriesID(string name)
        {
            StringBuilder sql = new StringBuilder();
            int result = 0;

            sql.AppendLine("select QUANOTOControlsSeriesID ");
            sql.AppendLine("from QUANOTOControlsSeries ");
            sql.AppendLine($"where Name = '{EscapeSql(name)}' ");

            using (var cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = sql.ToString();

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows && reader.Read())
                    {
                        result = Convert.ToInt32(reader["QUANOTOControlsSeriesID"]);
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the whole Mk2 boards table, unsorted.
        /// </summary>
        public DataTable GetQUANOTOControlsBoardsMk2()
            => GetDbDataTable("select * from QUANOTOControlsBoardsMk2");

        /// <summary>
        /// Returns the whole Mk2 channels table, unsorted.
        /// </summary>
        public DataTable GetQUANOTOControlsChannelsMk2()
            => GetDbDataTable("select * from QUANOTOControlsChannelsMk2");

        /// <summary>
        /// Returns the whole Mk2 configurations table, unsorted.
        /// </summary>
        public DataTable GetQUANOTOControlsConfigurationsMk2()
            => GetDbDataTable("select * from QUANOTOControlsConfigurationsMk2");

        /// <summary>
        /// Returns the terminal block configurations for an exact FS type whose ConditionString
        /// starts with GEN- and contains the generation in upper case. For example, gen ab gives
        /// the pattern GEN-%AB%.
        /// </summary>
        public DataTable GetTerminalBlockConfig(string gen, string fsType)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("select * ")
                .Append("from TerminalBlockConfigurations ")
                .Append($"where FSType = '{EscapeSql(fsType)}' and ConditionString like 'GEN-%{EscapeSql(gen.ToUpper())}%' ")
                .Append("order by 1");

            return GetDbDataTable(sql.ToString());
        }

        /// <summary>
        /// Returns the first VccxSpas row for a Gen containing gen, an exact FS type and an exact
        /// SPA. When none matches, it returns a new empty VccxSpas rather than null. There is no
        /// try, so errors reach the caller.
        /// </summary>
        public VccxSpas GetVccxSpa(string gen, string fsType, string spa)
        {
            StringBuilder sql = new StringBuilder();
            VccxSpas result = new VccxSpas();

            sql.AppendLine("select * ");
            sql.AppendLine("from VccxSpas ");
            sql.AppendLine($"where Gen like '%{EscapeSql(gen)}%' and FSType = '{EscapeSql(fsType)}' and SPA = '{EscapeSql(spa)}'");

            using (var cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = sql.ToString();

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Columns are read by position, 0 to 22. Id, Gen, FsType, SPA, Title and
                        // SPAListPrice must be non-NULL, while every other text column turns NULL
                        // into null.
                        result.Id = reader.GetInt64(0);
                        result.Gen = reader.GetString(1);
                        result.FsType = reader.GetString(2);
                        result.SPA = reader.GetString(3);
                        result.Title = reader.GetString(4);
                        result.Condition1 = reader.IsDBNull(5) ? null : reader.GetString(5);
                        result.Condition2 = reader.IsDBNull(6) ? null : reader.GetString(6);
                        result.Condition3 = reader.IsDBNull(7) ? null : reader.GetString(7);
                        result.Condition4 = reader.IsDBNull(8) ? null : reader.GetString(8);
                        result.Condition5 = reader.IsDBNull(9) ? null : reader.GetString(9);
                        result.ExcludedSPAs = reader.IsDBNull(10) ? null : reader.GetString(10);
                        result.Desc_Brief = reader.IsDBNull(11) ? null : reader.GetString(11);
                        result.Desc_Detailed = reader.IsDBNull(12) ? null : reader.GetString(12);
                        result.Desc_Features = reader.IsDBNull(13) ? null : reader.GetString(13);
                        result.Desc_Parts = reader.IsDBNull(14) ? null : reader.GetString(14);
                        result.SPAListPrice = reader.GetDecimal(15);
                        result.Parts = reader.IsDBNull(16) ? null : reader.GetString(16);
                        result.Channels = reader.IsDBNull(17) ? null : reader.GetString(17);
                        result.F18 = reader.IsDBNull(18) ? null : reader.GetString(18);
                        result.F19 = reader.IsDBNull(19) ? null : reader.GetString(19);
                        result.F20 = reader.IsDBNull(20) ? null : reader.GetString(20);
                        result.F21 = reader.IsDBNull(21) ? null : reader.GetString(21);
                        result.F22 = reader.IsDBNull(22) ? null : reader.GetString(22);
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Returns every VccxSpas row for a Gen containing gen and an exact FS type, ordered by
        /// SPA, using the same positional mapping as GetVccxSpa. There is no try, so errors reach
        /// the caller.
        /// </summary>
        public List<VccxSpas> GetVccxSpas(string gen, string fsType)
        {
            StringBuilder sql = new StringBuilder();
            List<VccxSpas> spasList = new List<VccxSpas>();

            sql.AppendLine("select * ");
            sql.AppendLine("from VccxSpas ");
            sql.AppendLine($"where Gen like '%{EscapeSql(gen)}%' and FSType = '{EscapeSql(fsType)}' ");
            sql.AppendLine("order by SPA asc");

            using (var cmd = _dbConn.CreateCommand())
            {
                cmd.CommandText = sql.ToString();

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        spasList.Add(new VccxSpas()
                        {
                            Id = reader.GetInt64(0),
                            Gen = reader.GetString(1),
                            FsType = reader.GetString(2),
                            SPA = reader.GetString(3),
                            Title = reader.GetString(4),
                            Condition1 = reader.IsDBNull(5) ? null : reader.GetString(5),
                            Condition2 = reader.IsDBNull(6) ? null : reader.GetString(6),
                            Condition3 = reader.IsDBNull(7) ? null : reader.GetString(7),
                            Condition4 = reader.IsDBNull(8) ? null : reader.GetString(8),
                            Condition5 = reader.IsDBNull(9) ? null : reader.GetString(9),
                            ExcludedSPAs = reader.IsDBNull(10) ? null : reader.GetString(10),
                            Desc_Brief = reader.IsDBNull(11) ? null : reader.GetString(11),
                            Desc_Detailed = reader.IsDBNull(12) ? null : reader.GetString(12),
                            Desc_Features = reader.IsDBNull(13) ? null : reader.GetString(13),
                            Desc_Parts = reader.IsDBNull(14) ? null : reader.GetString(14),
                            SPAListPrice = reader.GetDecimal(15),
                            Parts = reader.IsDBNull(16) ? null : reader.GetString(16),
                            Channels = reader.IsDBNull(17) ? null : reader.GetString(17),
                            F18 = reader.IsDBNull(18) ? null : reader.GetString(18),
                            F19 = reader.IsDBNull(19) ? null : reader.GetString(19),
                            F20 = reader.IsDBNull(20) ? null : reader.GetString(20),
                            F21 = reader.IsDBNull(21) ? null : reader.GetString(21),
                            F22 = reader.IsDBNull(22) ? null : reader.GetString(22)
                        });
                    }

                    return spasList;
                }
            }
        }

        /// <summary>
        /// Loads the accessories of one category and attaches each one's AccessoryCondition rows,
        /// one extra query per accessory. ResultCode holds the number of accessories.
        /// </summary>
        public DBResult GetAccessoryData(string category)
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                result.Result = GetEntities<Accessory>("where Category = '" + EscapeSql(category) + "'");

                // The list is read back from Result through Data, then filled in place, so the
                // conditions appear on the objects the caller receives.
                foreach (Accessory acc in result.Data<List<Accessory>>())
                {
                    acc.Conditions = GetEntities<AccessoryCondition>($"where AccessoryId = {acc.AccessoryID}");
                }

                result.ResultCode = result.Data<List<Accessory>>().Count;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }

            return result;
        }

        /// <summary>
        /// Loads the accessory with the exact part number and attaches its conditions when found.
        /// ResultCode is 1 even when no accessory exists, in which case Result is null.
        /// </summary>
        public DBResult GetAccessory(string partNbr)
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                Accessory accessory = GetEntity<Accessory>("where PartNumber = '" + EscapeSql(partNbr) + "'");

                if (accessory != null)
                {
                    accessory.Conditions = GetEntities<AccessoryCondition>($"where AccessoryId = {accessory.AccessoryID}");
                }

                result.Result = accessory;
                result.ResultCode = 1;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }

            return result;
        }

        /// <summary>
        /// Loads every accessory and returns its distinct Category values, worked out in memory.
        /// ResultCode holds how many there are.
        /// </summary>
        public DBResult GetCategoryList()
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                result.Result = GetEntities<Accessory>().Select(acc => acc.Category).Distinct().ToList();
                result.ResultCode = result.Data<List<string>>().Count;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.Message = ex.Message;
                result.ResultCode = -1;
            }

            return result;
        }

        /// <summary>
        /// Returns the UnitCatalogDrawingID of the accessory with the exact part number, both in
        /// Result and as ResultCode. ResultCode stays 0 when the accessory is missing or has no
        /// drawing Id.
        /// </summary>
        public DBResult GetAccessoryDrawingId(string partNumber)
        {
            DBResult dbRes = new DBResult(0, SUCCESS);

            try
            {
                dbRes.Result = GetEntity<Accessory>("where PartNumber = '" + EscapeSql(partNumber) + "'")?.UnitCatalogDrawingID;
                if (dbRes.Result != null)
                {
                    // The Id is unboxed from Result into ResultCode, so the ResultCode reports the
                    // drawing Id itself rather than a count.
                    dbRes.ResultCode = (long)dbRes.Result;
                }
            }
            catch (Exception ex)
            {
                dbRes.Result = ex;
                dbRes.Message = ex.Message;
                dbRes.ResultCode = -1;
            }

            return dbRes;
        }
    }
}
