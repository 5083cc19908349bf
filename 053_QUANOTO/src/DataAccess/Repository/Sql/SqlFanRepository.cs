/*
 * Looks up fan and variable frequency drive pricing data for a unit type, filtering each query by
 * the unit's FsType exactly and its Gen as a substring. The methods return plain values,
 * dictionaries keyed by condition string, or tuples, built straight from the data reader on the
 * base class's shared connection, which every method opens and closes in a finally block.
 * GetMinVFDHorsepower and GetVFDPricing work as a pair: the first finds the smallest drive rating
 * that covers a required horsepower, and the second filters on that exact rating. Only
 * GetFanPrices catches errors, and it rethrows them.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Models.UnitData;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public class SqlFanRepository : SqlRepository, IFanRepository
    {
        public SqlFanRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider) :
            base(db, dataBaseName, serviceProvider)
        {
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null and
        /// interpolates as empty text, which turns a like '%...%' filter into one that matches any
        /// non-null value.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only letters, digits and underscores, because the motor size code becomes part of
        /// a column name rather than a quoted value; e.g. 7-5 becomes 75, which selects
        /// PriceForSize_75.
        /// </summary>
        private static string SafeIdentifier(string value)
        {
            return value == null ? null : new string(value.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        /// <summary>
        /// Builds a map from each condition to the largest MaxHorsePower among its rows. Example:
        /// rows (C1, 5), (C1, 10) and (C1, 7) leave C1 mapped to 10.
        /// </summary>
        public Dictionary<string, decimal> GetMaxVfdHpConditions(UnitTypeRec unitType)
        {
            Dictionary<string, decimal> conditionDict = new Dictionary<string, decimal>();
            string qry = string.Concat($"Select Condition, MaxHorsePower from Pricing_VFD ",
                                    $"where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%'");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = qry.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL condition becomes an empty-string key, because
                            // DBNull.ToString() returns an empty string.
                            string key = reader[0].ToString();
                            decimal value = reader.GetDecimal(1);
                            // There will be duplicate conditions and just
                            // take the one with the greatest HorsePower
                            if (!conditionDict.ContainsKey(key))
                                conditionDict.Add(key, value);
                            else if (value > conditionDict[key])
                                conditionDict[key] = value;
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return conditionDict;
        }

        /// <summary>
        /// Returns the HorsePower of the first matching row, or 0 when there is none.
        /// </summary>
        public decimal GetFanHorsepower(UnitTypeRec unitType, string fanType, string sizeCode)
        {

            decimal hp = new decimal();
            StringBuilder sql = new StringBuilder();

            sql.Append("Select HorsePower from Pricing_FanMotorSize ")
            .Append($"where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%' and ")
            .Append($"FanType = '{EscapeSql(fanType)}' and FanMotorSizeCode = '{EscapeSql(sizeCode)}' ");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hp = reader.GetDecimal(0);
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return hp;
        }

        /// <summary>
        /// Maps each condition to the first price read for it and ignores later rows with the same
        /// condition; no ordering is given, so the database decides which row comes first. The
        /// price is parsed from its text form with decimal.Parse under the current culture.
        /// </summary>
        public Dictionary<string, decimal> GetFanPrices(UnitTypeRec unitType, string fanType)
        {
            Dictionary<string, decimal> priceDict = new Dictionary<string, decimal>();
            try
            {
                this.OpenDbConnection();
                string sql = $"select Condition, Price from Pricing_Fan where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%' and FanType = '{EscapeSql(fanType)}'";

                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string key = reader["Condition"].ToString();
                            decimal value = decimal.Parse(reader["Price"].ToString());
                            if (!priceDict.ContainsKey(key)) priceDict.Add(key, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name prefixed to its message.
                throw new Exception("GetFanPrices: " + ex.Message);
            }
            finally
            {
                this.CloseDbConnection();
            }
            return priceDict;
        }

        /// <summary>
        /// Returns (condition, upper-cased price type, price) triples for one motor size, and the
        /// size code chooses which price column is selected. The first two columns are cast
        /// straight to string, so a NULL in either of them throws.
        /// </summary>
        public List<(string,string,decimal)> GetFanMotorPricing(UnitTypeRec unitType, string motorSizeCode, string fanType)
        {
            List<(string, string, decimal)> priceList = new List<(string, string, decimal)>();
            StringBuilder sql = new StringBuilder();

            sql.Append($"select Condition, Upper(PriceType) as PriceType, PriceForSize_{SafeIdentifier(motorSizeCode)} ")
               .Append("from Pricing_FanMotor ")
               .Append($"where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%' and ")
               .Append($"FanType = '{EscapeSql(fanType)}' ");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            priceList.Add(((String)reader[0], (String)reader[1], Convert.ToDecimal(reader[2])));
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return priceList;
        }

        /// <summary>
        /// Finds the smallest drive rating at or above the required horsepower. The number is
        /// formatted with the invariant culture so the literal always uses a period. Example:
        /// ratings 5, 10 and 15 with 7.5 required give 10. Min over no rows yields NULL, which
        /// comes back as 0.
        /// </summary>
        public decimal GetMinVFDHorsepower(UnitTypeRec unitType, decimal vfdReqHP)
        {
            decimal minHp = new decimal();
            StringBuilder sql = new StringBuilder();
            sql.Append("select Min(MaxHorsePower) ")
               .Append("from Pricing_VFD ")
               .Append($"where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%' and ")
               .Append($"MaxHorsePower >= {vfdReqHP.ToString(System.Globalization.CultureInfo.InvariantCulture)}");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            minHp = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return minHp;
        }

        /// <summary>
        /// Filters on MaxHorsePower equal to the given rating, so it expects a value such as the
        /// one GetMinVFDHorsepower returns; each row yields (condition, price, additional quantity
        /// price).
        /// </summary>
        public List<(string, decimal, decimal)> GetVFDPricing(UnitTypeRec unitType, decimal vfdMaxHP)
        {
            List<(string, decimal, decimal)> priceList = new List<(string, decimal, decimal)>();
            StringBuilder sql = new StringBuilder();

            sql.Append("select Condition, Price, AdditionalQtyPrice ")
               .Append("from Pricing_VFD ")
               .Append($"where FsType = '{EscapeSql(unitType.FsType)}' and Gen like '%{EscapeSql(unitType.Gen)}%' and ")
               .Append($"MaxHorsePower = {vfdMaxHP.ToString(System.Globalization.CultureInfo.InvariantCulture)}");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            priceList.Add(((String)reader[0], Convert.ToDecimal(reader[1]), Convert.ToDecimal(reader[2])));
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return priceList;
        }

        /// <summary>
        /// Reads columns by position: ID must be a 32-bit integer, and none of the first five
        /// columns may be NULL.
        /// </summary>
        public List<VFDType> GetVFDType(string fsType)
        {
            List<VFDType> vfdTypes = new List<VFDType>();
            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = "select * from VFDType where FSType = '" + EscapeSql(fsType) + "'";
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            vfdTypes.Add(new VFDType()
                            {
                                ID = reader.GetInt32(0),
                                FSType = reader.GetString(1),
                                TypeDescription = reader.GetString(2),
                                Code = reader.GetString(3),
                                ShaftGroundingCode = reader.GetString(4),
                            });
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }
            return vfdTypes;
        }

    }
}
