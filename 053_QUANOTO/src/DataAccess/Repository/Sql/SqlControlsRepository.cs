/*
 * Queries the controls tables for boards, configurations, parts, series, terminal-block
 * configurations and VccxSpas rows by building SQL text and running it on the base class's shared
 * connection. Most lookups go through GetDbDataTable, which returns an untyped DataTable, while
 * the series-ID and VccxSpas methods read the data reader themselves into an int or into model
 * objects. Each query opens the connection and closes it in a finally block. No exception is
 * caught here, so database errors reach the caller. String filters are escaped by doubling quotes,
 * and integer filters are interpolated directly.
 */
using QUANOTO.DataAccess.Models.Controls;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public class SqlControlsRepository : SqlRepository, IControlsRepository
    {
        public SqlControlsRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider) :
            base(db, dataBaseName, serviceProvider)
        {
        }

        /// <summary>
        /// Doubles single quotes so text fits inside a quoted SQL literal, e.g. a'b becomes a''b;
        /// null comes back as null, which interpolates as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Runs one query and loads the reader into a DataTable. When the reader has no rows the
        /// table is never loaded, so it has neither rows nor columns, and callers should not expect
        /// a schema then. The connection is closed whether or not the query throws.
        /// </summary>
        private DataTable GetDbDataTable(string qry)
        {
            DataTable dt = new DataTable();
            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = qry;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            dt.Load(reader);
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return dt;

        }

        /// <summary>
        /// seriesId is an int and goes into the text without quotes.
        /// </summary>
        public DataTable GetQUANOTOControlsBoards(int seriesId)
        {
            StringBuilder sb = new StringBuilder();
            // "order by 1" sorts by the first column in the select * result, so row order follows
            // whichever column the table lists first.
            sb.AppendLine("select * ");
            sb.AppendLine("from QUANOTOControlsBoards ");
            sb.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sb.Append("order by 1");

            return this.GetDbDataTable(sb.ToString());
        }

        public DataTable GetQUANOTOControlsBoards(string fsType, string gen)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * ")
              .Append("from QUANOTOControlsBoards ")
              .Append($"where FSType like '%{EscapeSql(fsType)}%' and Gen like '%{EscapeSql(gen)}%' ")
              .Append("order by 1");

            return this.GetDbDataTable(sb.ToString());
        }

        public DataTable GetQUANOTOControlsConfigurations(int seriesId)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from QUANOTOControlsConfigurations ");
            sb.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sb.Append("order by 1");

            return this.GetDbDataTable(sb.ToString());

        }

        /// <summary>
        /// Filters the same way as the boards overload: substring matches on FSType and Gen, sorted
        /// by the first column.
        /// </summary>
        public DataTable GetQUANOTOControlsConfigurations(string fsType, string gen)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * ")
              .Append("from QUANOTOControlsConfigurations ")
              .Append($"where FSType like '%{EscapeSql(fsType)}%' and Gen like '%{EscapeSql(gen)}%' ")
              .Append("order by 1");

            return this.GetDbDataTable(sb.ToString());

        }

        public DataTable GetQUANOTOControlsParts()
        {
            return this.GetDbDataTable("select * from QUANOTOControlsParts order by 1");
        }

        public DataTable GetQUANOTOControlsParts(int seriesId)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from QUANOTOControlsParts ");
            sb.AppendLine($"where QUANOTOControlsSeriesID = {seriesId} ");
            sb.Append("order by 1");

            return this.GetDbDataTable(sb.ToString());

        }

        public DataTable GetQUANOTOControlsSeries(int id)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from QUANOTOControlsSeries ");
            // Filters on QUANOTOControlsSeriesID with no ordering; an id with no row gives an
            // empty table without columns.
            sb.AppendLine($"where QUANOTOControlsSeriesID = {id} ");

            return this.GetDbDataTable(sb.ToString());
        }

        /// <summary>
        /// A null or empty name returns every series sorted by the first column; a given name
        /// filters by exact match and adds no ordering.
        /// </summary>
        public DataTable GetQUANOTOControlsSeries(string name = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * ");
            sb.AppendLine("from QUANOTOControlsSeries ");
            if (!string.IsNullOrEmpty(name))
            {
                sb.Append($"where Name = '{EscapeSql(name)}' ");
            }
            else
            {
                sb.Append("order by 1");
            }

            return this.GetDbDataTable(sb.ToString());

        }

        /// <summary>
        /// Returns 0 when no series has the name; if several rows share the name, only the first
        /// row read is used.
        /// </summary>
        public int GetQUANOTOControlsSeriesID(string name)
        {
            StringBuilder sb = new StringBuilder();
            int id = 0;

            sb.AppendLine("select QUANOTOControlsSeriesID ");
            sb.AppendLine("from QUANOTOControlsSeries ");
            sb.AppendLine($"where Name = '{EscapeSql(name)}' ");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sb.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows && reader.Read())
                        {
                            // Convert.ToInt32 accepts the value whether the provider returns a 32-
                            // or 64-bit integer, and throws only if it does not fit in an int.
                            id = Convert.ToInt32(reader["QUANOTOControlsSeriesID"]);
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return id;
        }

        /// <summary>
        /// The Mk2 tables are returned whole, unfiltered and unordered.
        /// </summary>
        public DataTable GetQUANOTOControlsBoardsMk2()
        {
            return this.GetDbDataTable("select * from QUANOTOControlsBoardsMk2");
        }

        public DataTable GetQUANOTOControlsChannelsMk2()
        {
            return this.GetDbDataTable("select * from QUANOTOControlsChannelsMk2");
        }

        public DataTable GetQUANOTOControlsConfigurationsMk2()
        {
            return this.GetDbDataTable("select * from QUANOTOControlsConfigurationsMk2");
        }

        /// <summary>
        /// gen is upper-cased before escaping, so it must not be null. The pattern requires
        /// ConditionString to start with GEN- and contain the generation later on, e.g. gen b gives
        /// like 'GEN-%B%', which matches GEN-B and GEN-AB; fsType must match exactly.
        /// </summary>
        public DataTable GetTerminalBlockConfig(string gen, string fsType)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * ")
              .Append("from TerminalBlockConfigurations ")
              .Append($"where FSType = '{EscapeSql(fsType)}' and ConditionString like 'GEN-%{EscapeSql(gen.ToUpper())}%' ")
              .Append("order by 1");

            return this.GetDbDataTable(sb.ToString());
        }

        /// <summary>
        /// Fills one VccxSpas from the first matching row, if any; when nothing matches, the
        /// freshly constructed object is returned rather than null. Columns are read by position
        /// from select *, so the table's column order must stay as mapped here.
        /// </summary>
        public VccxSpas GetVccxSpa(string gen, string fsType, string spa)
        {
            StringBuilder sql = new StringBuilder();
            VccxSpas vccxSpa = new VccxSpas();

            sql.AppendLine("select * ");
            sql.AppendLine("from VccxSpas ");
            sql.AppendLine($"where Gen like '%{EscapeSql(gen)}%' and FSType = '{EscapeSql(fsType)}' and SPA = '{EscapeSql(spa)}'");

            try
            {
                this.OpenDbConnection();
                using (DbCommand cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = sql.ToString();
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        // if rather than while: only the first row is used, and with no order by
                        // the database decides which row that is.
                        if (reader.Read())
                        {
                            // Id, Gen, FsType, SPA, Title and SPAListPrice are read with no null
                            // check, so a NULL in any of them throws; the other columns map NULL
                            // to null.
                            vccxSpa.Id = reader.GetInt64(0);
                            vccxSpa.Gen = reader.GetString(1);
                            vccxSpa.FsType = reader.GetString(2);
                            vccxSpa.SPA = reader.GetString(3);
                            vccxSpa.Title = reader.GetString(4);
                            vccxSpa.Condition1 = reader.IsDBNull(5) ? null : reader.GetString(5);
                            vccxSpa.Condition2 = reader.IsDBNull(6) ? null : reader.GetString(6);
                            vccxSpa.Condition3 = reader.IsDBNull(7) ? null : reader.GetString(7);
                            vccxSpa.Condition4 = reader.IsDBNull(8) ? null : reader.GetString(8);
                            vccxSpa.Condition5 = reader.IsDBNull(9) ? null : reader.GetString(9);
                            vccxSpa.ExcludedSPAs = reader.IsDBNull(10) ? null : reader.GetString(10);
                            vccxSpa.Desc_Brief = reader.IsDBNull(11) ? null : reader.GetString(11);
                            vccxSpa.Desc_Detailed = reader.IsDBNull(12) ? null : reader.GetString(12);
                            vccxSpa.Desc_Features = reader.IsDBNull(13) ? null : reader.GetString(13);
                            vccxSpa.Desc_Parts = reader.IsDBNull(14) ? null : reader.GetString(14);
                            vccxSpa.SPAListPrice = reader.GetDecimal(15);
                            vccxSpa.Parts = reader.IsDBNull(16) ? null : reader.GetString(16);
                            vccxSpa.Channels = reader.IsDBNull(17) ? null : reader.GetString(17);
                            vccxSpa.F18 = reader.IsDBNull(18) ? null : reader.GetString(18);
                            vccxSpa.F19 = reader.IsDBNull(19) ? null : reader.GetString(19);
                            vccxSpa.F20 = reader.IsDBNull(20) ? null : reader.GetString(20);
                            vccxSpa.F21 = reader.IsDBNull(21) ? null : reader.GetString(21);
                            vccxSpa.F22 = reader.IsDBNull(22) ? null : reader.GetString(22);
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return vccxSpa;

        }

        /// <summary>
        /// Uses the same column mapping as GetVccxSpa but returns every matching row, sorted by
        /// SPA; no match gives an empty list.
        /// </summary>
        public List<VccxSpas> GetVccxSpas(string gen, string fsType)
        {
            StringBuilder sql = new StringBuilder();
            List<VccxSpas> vccxSpa = new List<VccxSpas>();

            sql.AppendLine("select * ");
            sql.AppendLine("from VccxSpas ");
            sql.AppendLine($"where Gen like '%{EscapeSql(gen)}%' and FSType = '{EscapeSql(fsType)}' ");
            sql.AppendLine("order by SPA asc");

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
                            vccxSpa.Add(new VccxSpas()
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
                                F22 = reader.IsDBNull(22) ? null : reader.GetString(22),
                            });
                        }
                    }
                }
            }
            finally
            {
                this.CloseDbConnection();
            }

            return vccxSpa;

        }

    }

}
