/*
 * Reads pump, pump motor and VFD pricing and horsepower data from the pricing tables for one unit
 * type. Each public query builds its SQL with a StringBuilder, opens the connection inherited from
 * SqlRepository, binds values through AddParameter, reads the rows, and closes the connection in a
 * finally block, so the connection is released even when the query throws. Every query filters on
 * the unit's FsType and matches its Gen as a substring. The rating returned by GetMinVFDHorsepower
 * is the kind of value that GetVFDPricing's exact MaxHorsePower filter can match.
 */
using QUANOTO.DataAccess.Models.Pump;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.Pump;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    /// <summary>
    /// Repository over a DbConnection that answers the IPumpRepository queries against the
    /// Pricing_VFD, Pricing_PumpMotorSize, Pricing_PumpMotor and Pricing_Pump tables.
    /// </summary>
    public class SqlPumpRepository : SqlRepository,
                                     IPumpRepository
    {
        /// <summary>
        /// Hands the connection, database name and service provider to SqlRepository, which holds
        /// the _dbConn used by every query here.
        /// </summary>
        public SqlPumpRepository(System.Data.Common.DbConnection db, string dataBaseName, IServiceProvider serviceProvider) : base(db, dataBaseName, serviceProvider)
        {
        }

        /// <summary>
        /// Picks the smallest VFD rating that still covers the required horsepower. For example,
        /// with stored ratings 5, 7.5 and 10, a request of 6 gives 7.5, and a request of exactly 10
        /// gives 10 because the comparison is &gt;=.
        /// </summary>
        public double GetMinVFDHorsepower(UnitTypeRec utr, double vfdReqHP)
        {
            double result = 0;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select Min(MaxHorsePower) ");
            sb.AppendLine("from Pricing_VFD ");
            sb.AppendLine("where FsType = @fsType and Gen like @gen and ");
            sb.AppendLine("MaxHorsePower >= @vfdReqHP");

            try
            {
                // The connection is opened before the command is created. The nested using blocks
                // dispose the reader and the command before the finally block closes the
                // connection.
                OpenDbConnection();
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sb.ToString();
                    AddParameter(dbCmd, "@fsType", utr.FsType);
                    // The wildcards make Gen a substring match, so a Gen of "B" also matches
                    // stored values such as "AB". A null Gen interpolates to "%%", which matches
                    // every non-null Gen.
                    AddParameter(dbCmd, "@gen", $"%{utr.Gen}%");
                    AddParameter(dbCmd, "@vfdReqHP", vfdReqHP);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        // When there is no row or no matching rating, the method returns the initial 0.
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            // MIN over zero matching rows yields NULL rather than no row, which is
                            // why the IsDBNull check guards this read.
                            result = reader.GetDouble(0);
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return result;
        }

        /// <summary>
        /// Looks up the motor horsepower for a single size code. Only the first row is read, so if
        /// several rows match, the one the database returns first wins. When no row matches, the
        /// result stays 0.
        /// </summary>
        public double GetPumpHorsepower(UnitTypeRec utr, string pumpScope, string sizeCode)
        {
            double result = 0;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select HorsePower ");
            sb.AppendLine("from Pricing_PumpMotorSize ");
            sb.AppendLine("where FsType = @fsType and Gen like @gen and ");
            sb.AppendLine("PumpScope = @pumpScope and PumpMotorSizeCode = @sizeCode");


            try
            {
                OpenDbConnection();
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sb.ToString();
                    AddParameter(dbCmd, "@fsType", utr.FsType);
                    AddParameter(dbCmd, "@gen", $"%{utr.Gen}%");
                    AddParameter(dbCmd, "@pumpScope", pumpScope);
                    AddParameter(dbCmd, "@sizeCode", sizeCode);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = reader.GetDouble(0);
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return result;
        }

        /// <summary>
        /// Restricts the shared query to rows whose PriceType is 'Add'.
        /// </summary>
        public List<Pricing_PumpMotor> GetPumpMotorAdderPriceData(UnitTypeRec utr, string pumpScope)
        {
            return GetPumpMotorPriceData(utr, pumpScope, PumpPriceType.Adder);
        }

        /// <summary>
        /// Restricts the shared query to rows whose PriceType is 'Base'.
        /// </summary>
        public List<Pricing_PumpMotor> GetPumpMotorBasePriceData(UnitTypeRec utr, string pumpScope)
        {
            return GetPumpMotorPriceData(utr, pumpScope, PumpPriceType.Base);
        }

        /// <summary>
        /// Returns every matching Pricing_PumpMotor row in reader order. The switch only appends a
        /// PriceType filter for Adder or Base, so All, or any other value, returns rows of every
        /// price type.
        /// </summary>
        public List<Pricing_PumpMotor> GetPumpMotorPriceData(UnitTypeRec utr, string pumpScope, PumpPriceType priceType = PumpPriceType.All)
        {
            List<Pricing_PumpMotor> result = new List<Pricing_PumpMotor>();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from Pricing_PumpMotor ");
            sb.AppendLine("where FsType = @fsType and Gen like @gen and ");
            sb.AppendLine("PumpScope = @pumpScope ");

            switch (priceType)
            {
                case PumpPriceType.Adder:
                    // These filter literals are fixed constants written into the SQL text, not
                    // caller input. The stored value is 'Add', not the enum name.
                    sb.AppendLine($"and PriceType = 'Add' ");
                    break;
                case PumpPriceType.Base:
                    sb.AppendLine($"and PriceType = 'Base' ");
                    break;
            }

            try
            {
                OpenDbConnection();
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sb.ToString();
                    AddParameter(dbCmd, "@fsType", utr.FsType);
                    AddParameter(dbCmd, "@gen", $"%{utr.Gen}%");
                    AddParameter(dbCmd, "@pumpScope", pumpScope);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {

                            // Columns are read by ordinal from select *, so this mapping depends
                            // on the table's column order: ordinal 0 is the id, 4 to 6 are
                            // Condition, Description and PriceType, and 7 to 39 are the per-size
                            // prices. Ordinals 1 to 3 are skipped. FsType, Gen and PumpScope are
                            // copied from the arguments instead, so Gen holds the caller's value,
                            // not the stored one that the LIKE matched.
                            Pricing_PumpMotor priceRow = new Pricing_PumpMotor(reader.GetInt64(0))
                            {
                                FsType = utr.FsType,
                                Gen = utr.Gen,
                                PumpScope = pumpScope,
                                Condition = reader.GetString(4),
                                Description = reader.GetString(5),
                                PriceType = reader.GetString(6),
                                PriceForSize_0 = reader.GetDecimal(7),
                                PriceForSize_A = reader.GetDecimal(8),
                                PriceForSize_B = reader.GetDecimal(9),
                                PriceForSize_C = reader.GetDecimal(10),
                                PriceForSize_D = reader.GetDecimal(11),
                                PriceForSize_E = reader.GetDecimal(12),
                                PriceForSize_F = reader.GetDecimal(13),
                                PriceForSize_G = reader.GetDecimal(14),
                                PriceForSize_H = reader.GetDecimal(15),
                                PriceForSize_J = reader.GetDecimal(16),
                                PriceForSize_K = reader.GetDecimal(17),
                                PriceForSize_L = reader.GetDecimal(18),
                                PriceForSize_M = reader.GetDecimal(19),
                                PriceForSize_N = reader.GetDecimal(20),
                                PriceForSize_P = reader.GetDecimal(21),
                                PriceForSize_Q = reader.GetDecimal(22),
                                PriceForSize_R = reader.GetDecimal(23),
                                PriceForSize_S = reader.GetDecimal(24),
                                PriceForSize_T = reader.GetDecimal(25),
                                PriceForSize_U = reader.GetDecimal(26),
                                PriceForSize_V = reader.GetDecimal(27),
                                PriceForSize_W = reader.GetDecimal(28),
                                PriceForSize_X = reader.GetDecimal(29),
                                PriceForSize_Y = reader.GetDecimal(30),
                                PriceForSize_Z = reader.GetDecimal(31),
                                PriceForSize_1 = reader.GetDecimal(32),
                                PriceForSize_2 = reader.GetDecimal(33),
                                PriceForSize_3 = reader.GetDecimal(34),
                                PriceForSize_4 = reader.GetDecimal(35),
                                PriceForSize_6 = reader.GetDecimal(36),
                                PriceForSize_7 = reader.GetDecimal(37),
                                PriceForSize_8 = reader.GetDecimal(38),
                                PriceForSize_9 = reader.GetDecimal(39)
                            };

                            // Rows are added in the order the reader returns them; the query has
                            // no ORDER BY.
                            result.Add(priceRow);
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return result;
        }

        /// <summary>
        /// Uses the same pattern as GetPumpMotorPriceData for the pump table. Here ordinal 4 is
        /// Description, 5 is Price and 6 is Condition, a different order from the motor table.
        /// FsType, Gen and PumpScope again come from the arguments, not from the row.
        /// </summary>
        public List<Pricing_Pump> GetPumpPriceData(UnitTypeRec utr, string pumpScope)
        {
            List<Pricing_Pump> result = new List<Pricing_Pump>();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from Pricing_Pump ");
            sb.AppendLine("where FsType = @fsType and Gen like @gen and ");
            sb.AppendLine("PumpScope = @pumpScope");

            try
            {
                OpenDbConnection();
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sb.ToString();
                    AddParameter(dbCmd, "@fsType", utr.FsType);
                    AddParameter(dbCmd, "@gen", $"%{utr.Gen}%");
                    AddParameter(dbCmd, "@pumpScope", pumpScope);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Pricing_Pump priceRow = new Pricing_Pump(reader.GetInt64(0))
                            {
                                FsType =  utr.FsType,
                                Gen = utr.Gen,
                                PumpScope = pumpScope,
                                Description = reader.GetString(4),
                                Price = reader.GetDecimal(5),
                                Condition = reader.GetString(6)
                            };

                            result.Add(priceRow);
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns every condition and price pair stored for one exact VFD rating. Because
        /// MaxHorsePower is compared with equality on a double, the argument must equal a stored
        /// rating exactly, like the value GetMinVFDHorsepower reads from the same column. An empty
        /// list means no rating matched.
        /// </summary>
        public List<(string condition, decimal price)> GetVFDPricing(UnitTypeRec utr, double vfdMaxHP)
        {
            List<(string condition, decimal price)> result = new List<(string condition, decimal price)>();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select Condition, Price ");
            sb.AppendLine("from Pricing_VFD ");
            sb.AppendLine("where FsType = @fsType and Gen like @gen and ");
            sb.AppendLine("MaxHorsePower = @vfdMaxHP");

            try
            {
                OpenDbConnection();
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sb.ToString();
                    AddParameter(dbCmd, "@fsType", utr.FsType);
                    AddParameter(dbCmd, "@gen", $"%{utr.Gen}%");
                    AddParameter(dbCmd, "@vfdMaxHP", vfdMaxHP);
                    using (var reader = dbCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The indexer plus Convert.ToDecimal accepts the price column whatever
                            // numeric type the provider reports. The string cast requires
                            // Condition to be a non-null string value.
                            result.Add((condition: (string)reader[0], price: Convert.ToDecimal(reader[1])));
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return result;
        }

        /// <summary>
        /// Creates a provider-specific parameter and leaves its database type to be inferred from
        /// the value. A null value is bound as an empty string, so a null pumpScope compares
        /// PumpScope = '' instead of testing for NULL.
        /// </summary>
        private static void AddParameter(DbCommand dbCmd, string name, object value)
        {
            DbParameter parameter = dbCmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? string.Empty;
            dbCmd.Parameters.Add(parameter);
        }
    }
}
