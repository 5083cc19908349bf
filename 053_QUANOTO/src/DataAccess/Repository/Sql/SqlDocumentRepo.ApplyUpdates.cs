/*
 * Checks an SQLite database's schema for expected tables, columns, indexes and triggers, and holds
 * the steps that add what is missing. RequiresDBUpdate ORs the Requires checks together, and each
 * check asks TableExists, ColumnExists, IndexExists or TriggerExists about one piece of schema.
 * The ApplyUpdate methods share one shape: build a Result tagged with the method name, report a
 * ProgressUpdateInfo through the optional callback, run SQL on the shared _dbConn, catch any
 * exception into the Result and report 100 percent in finally. Most steps guard each statement
 * with a schema check. Several steps rely on tables made by others, such as UnitInputSource,
 * JobScenario and OrderDetail.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Domain.Delegates;
using QUANOTO.DataAccess.Repository.Models.Domain;

using System;
using System.Text;
using System.Data;
using Microsoft.Data.Sqlite;


using System.Data.Common;

using QUANOTO.DataAccess.Repository.Models;


namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository
    {   
        /// <summary>
        /// Update Unit Price Detail table and related items if needed for 3.5.9..
        /// Apply the following (it is all in one method as that is how the code is).
        ///     
        /// 1. Create the UnitPriceDetail table
        /// 2. Create the IdxUnitPriceDetailOrdDtlId index
        /// 3. Drop the original indexes (UnqUnitPriceDetailDtlIdOpt, UnqUnitPriceDetailDtlIdCat)
        /// </summary>
        /// <param name="data">Not Used. Argument included to match delegeate signiture.</param>
        /// <returns>Result</returns>
        private Result ApplyUpdateUnitPriceDetail(object data, ProcessNotificationDelegate progUpdate)
        {
            // Message carries the method name in brackets so a caller can tell which step a failed
            // Result came from; on failure only IsError and Error are set.
            Result r = new Result
            {
                Message = "[ApplyUpdateUnitPriceDetail]"
            };

            // Count and Total start at 1, and Total is never changed here. The create step
            // overwrites Count and the drop step adds to it, while PctComplete moves through 50,
            // 75 and 100.
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update UnitPriceDetail",
                Count = 1, Total = 1
            };

            try
            {
                // The first report goes out before any schema check, so a listener sees the step
                // start even when nothing turns out to be needed; the null-conditional call lets
                // callers pass no callback.
                progUpdate?.Invoke(pui);

                // One command object serves both batches by swapping CommandText, and it is
                // disposed at the end of the try block.
                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                // Table and index are created in one batch only when the table is missing, so an
                // existing table keeps its rows and whatever indexes it already has.
                if (!TableExists("UnitPriceDetail"))
                {
                    sql.AppendLine("create table \"UnitPriceDetail\"");
                    sql.AppendLine("(");

                    sql.AppendLine("    \"Id\" INTEGER NOT NULL,");
                    sql.AppendLine("    \"Type\" TEXT NOT NULL,");
                    sql.AppendLine("    \"Option\" TEXT NOT NULL,");
                    sql.AppendLine("    \"Category\" TEXT NOT NULL,");
                    sql.AppendLine("    \"OptionDescription\" TEXT NOT NULL,");
                    sql.AppendLine("    \"CategoryDescription\" TEXT NOT NULL,");
                    sql.AppendLine("    \"OptionPrice\" DECIMAL NOT NULL,");
                    sql.AppendLine("    \"OrderDetailId\" INTEGER NOT NULL,");
                    // A single INTEGER column named as the table's primary key becomes an alias of
                    // SQLite's rowid, so inserts that omit Id get the next id assigned.
                    sql.AppendLine("    PRIMARY KEY(\"Id\"),");
                    // ON DELETE CASCADE removes a unit's price details together with their
                    // OrderDetail row, but SQLite enforces it only while the connection has
                    // foreign_keys turned on.
                    sql.AppendLine("    FOREIGN KEY(\"OrderDetailId\") REFERENCES \"OrderDetail\"(\"Id\") ON DELETE CASCADE");

                    sql.AppendLine(");");

                    // A plain, non-unique index on OrderDetailId, so one order line may have many
                    // price detail rows.
                    sql.AppendLine("CREATE INDEX IdxUnitPriceDetailOrdDtlId on UnitPriceDetail(OrderDetailId);");
                    dbCmd.CommandText = sql.ToString();
                    // Microsoft.Data.Sqlite runs every statement in CommandText, so this one call
                    // creates both the table and the index; its return value replaces the initial
                    // Count.
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.PctComplete = 50;
                    progUpdate?.Invoke(pui);
                }

                // Only the Opt index is tested, and both old unique indexes are dropped in one
                // batch, so the two are treated as present or absent together.
                if (IndexExists("UnqUnitPriceDetailDtlIdOpt"))
                {
                    // The builder may still hold the create batch from above; clearing it keeps
                    // that batch from running a second time.
                    sql.Clear();
                    sql.AppendLine("DROP INDEX UnqUnitPriceDetailDtlIdOpt;");
                    sql.AppendLine("DROP INDEX UnqUnitPriceDetailDtlIdCat;");
                    dbCmd.CommandText = sql.ToString();
                    // += keeps the count from the create step, if it ran, next to this one.
                    pui.Count += dbCmd.ExecuteNonQuery();
                    pui.PctComplete = 75;
                    progUpdate?.Invoke(pui);
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are returned rather than thrown, so the caller must check IsError;
                // progress still reaches 100 through finally.
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                // finally sends the last report on success and on failure alike, so a listener
                // always sees this step end.
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }

        /// <summary>
        /// Check if any database update is required
        /// </summary>
        /// <returns>True if the update is needed or false otherwise</returns>
        public bool RequiresDBUpdate()
        {
            // The checks short-circuit: the first one to return true ends the evaluation and the
            // rest are not run. The result says only that some update is needed, not which one,
            // and on an up-to-date database every check runs.
            return RequiresUpdateJobSharingA() || RequiresUnitPriceDetail() 
                || RequiresUpdate364A() || RequiresUpdate364B() || RequiresUpdate364C()
                || RequiresUpdateRalritoA() || RequiresUpdateRalritoB() 
                || RequiresUpdateRalritoC() || RequiresUpdateRalritoD()
                || RequiresUpdate362A()
                || RequiresUpdate361A() || RequiresUpdate361B()
                || RequiresUpdate359() || RequiresUpdate358A1()
                || RequiresUpdate358A2() || RequiresUpdate357A1() 
                || RequiresUpdate357A2() || RequiresUpdate355A()
                || RequiresUpdate355B() || RequiresUpdate354A() 
                || RequresUpdate354C() || RequiresUpdate354E()
                || RequiresUpdate353A() || RequiresUpdate353B()
                || RequiresUpdate353C();

        }


        /// <summary>
        /// Determine if the unit nameplate table exists.
        /// </summary>
        /// <returns>True if DB requires update</returns>
        private bool RequiresUpdate353A()
        {
            // A missing table means the update is needed; an existing table, even an empty one,
            // means it is not.
            return !TableExists("UnitNameplate");
        }

        /// <summary>
        /// Check for Item options category
        /// </summary>
        /// <returns>True if DB requires update</returns>
        private bool RequiresUpdate353B()
        {
            // Only the table's presence is checked, not its columns.
            return !TableExists("UnitOption");
        }

        /// <summary>
        /// Check that status time table exists
        /// </summary>
        /// <returns>True if db requires update</returns>
        private bool RequiresUpdate353C()
        {
            return !TableExists("OrderStatusUpdateTime");
        }

        /// <summary>
        /// Check that job scenario table exists
        /// </summary>
        /// <returns>True it DB requires update</returns>
        private bool RequiresUpdate354A()
        {
            // JobScenario is also the foreign key target of the JobScenarioLeadTime table that
            // ApplyUpdate361B creates.
            return !TableExists("JobScenario");
        }

        /// <summary>
        /// Check that order detail adder has job scenario id
        /// </summary>
        /// <returns></returns>
        private bool RequresUpdate354C()
        {
            // The column check is skipped until JobScenario exists, so on a database lacking both
            // this returns false and RequiresUpdate354A reports the need instead.
            return TableExists("JobScenario") && !ColumnExists("OrderDetailAdder", "JobScenarioId");
        }

        /// <summary>
        /// Check for the ClientID column
        /// </summary>
        /// <returns>True if requires update</returns>
        private bool RequiresUpdate354E()
        {
            // nameof ties the looked-up column name to the RepOrderInfo.ClientID property, so
            // renaming that property changes the column this looks for.
            return !ColumnExists("RepOrderInfo", nameof(RepOrderInfo.ClientID));
        }

        /// <summary>
        /// Table requires update if Price col does not exist.
        /// </summary>
        /// <returns>True if db is missing Price columns</returns>
        private bool RequiresUpdate355A()
        {
            // Only the WarrantyPrice column is looked up; its presence alone makes this return
            // false.
            return !ColumnExists("OrderDetail", "WarrantyPrice");
        }

        /// <summary>
        /// Table requires update if ShipToZipCode column does not exist
        /// </summary>
        /// <returns>True if db is missing ShipToZipCode column</returns>
        private bool RequiresUpdate355B()
        {
            return !ColumnExists("OrderStatus", "ShipToZipCode");
        }

        /// <summary>
        /// Table requires update if SurchargePct column does not exist
        /// </summary>
        /// <returns>true if db is missing SurchargePct column</returns>
        private bool RequiresUpdate357A1()
        {
            return !ColumnExists("OrderHeader", "SurchargePct");
        }


        /// <summary>
        /// True when OrderDetail lacks SurchargePrice; it is checked apart from the OrderHeader
        /// column in RequiresUpdate357A1, so either one missing is enough.
        /// </summary>
        private bool RequiresUpdate357A2()
        {
            return !ColumnExists("OrderDetail", "SurchargePrice");
        }

        /// <summary>
        /// Check for HeatStaging column
        /// </summary>
        /// <returns>True if column is missing</returns>
        private bool RequiresUpdate358A1()
        {
            return !ColumnExists("UnitPerformanceValues", "HeatStaging");
        }
        /// <summary>
        /// Check for PreheatStaging column
        /// </summary>
        /// <returns></returns>
        private bool RequiresUpdate358A2()
        {
            // Checked separately from HeatStaging, so a table holding one staging column but not
            // the other still needs the update.
            return !ColumnExists("UnitPerformanceValues", "PreheatStaging");
        }


        /// <summary>
        /// Check for LeadTime column in SpecialInfo table
        /// </summary>
        /// <returns></returns>
        private bool RequiresUpdate359()
        {
            return !ColumnExists("SpecialInfo", "LeadTime");
        }



        /// <summary>
        /// Check for indexes not in 3.6.2
        /// </summary>
        /// <returns>True if an index does not exist</returns>
        private bool RequiresUpdate361A()
        {
            // True when any of the eight named indexes is missing. The first seven are ANDed
            // inside one negation, so together with the separate IdxOrdStatusJobId test this
            // equals an OR of eight negated lookups; if only IdxOrdHdrGUID is missing, the result
            // is true.
            return !(IndexExists("IdxUnitPerValOrdDetailId")
                && IndexExists("IdxSpecInfoUnitId")
                && IndexExists("IdxOrdDtlTagsItemNo")
                && IndexExists("IdxOrdDtlGuid")
                && IndexExists("IdxOrdHdrNatId")
                && IndexExists("IdxOrdHdrGUID")
                && IndexExists("IdxOrdHrdReqShipDate")
                )
                ||
                !(IndexExists("IdxOrdStatusJobId"));
        }

        /// <summary>
        /// Check for tables not in 3.6.3
        /// </summary>
        /// <returns>True if a table doesn't exist</returns>
        private bool RequiresUpdate361B()
        {
            // Either lead-time table missing is enough; ApplyUpdate361B then creates only the
            // table that is absent.
            return !TableExists("JobScenarioLeadTime") || !TableExists("UnitLeadTime");
        }

        /// <summary>
        /// Looks up the trigger by table and name; ApplyUpdate362A creates a trigger of that exact
        /// name.
        /// </summary>
        private bool RequiresUpdate362A()
        {
            return !TriggerExists("OrderHeader", "Update_OrderHeader_LastModifiedDate");
        }

        /// <summary>
        /// True when either the lookup table or the OrderDetail column pointing at it is missing,
        /// matching the two steps of ApplyUpdateRalritoA.
        /// </summary>
        private bool RequiresUpdateRalritoA()
        {
            return !TableExists("UnitInputSource") || !ColumnExists("OrderDetail", "UnitInputSourceId");
        }

        /// <summary>
        /// The trigger name is matched exactly as spelled, RalritoUnitDetal included, and it must
        /// stay identical to the name ApplyUpdateRalritoB creates or this keeps returning true.
        /// </summary>
        private bool RequiresUpdateRalritoB()
        {
            return !TableExists("RalritoUnitDetail") || !TriggerExists("RalritoUnitDetail", "AUR_RalritoUnitDetal_LastModifiedDate");
        }

        private bool RequiresUpdateRalritoC()
        {
            // Checked together because ApplyUpdateRalritoC creates both tables.
            return !TableExists("UnitDocument") || !TableExists("UnitInputType");
        }


        /// <summary>
        /// Creates the two lead-time tables, each in its own batch and each only if missing, and
        /// reports 50 percent between them.
        /// </summary>
        private Result ApplyUpdate361B(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdate361B]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update 361B",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);

                StringBuilder sql = new StringBuilder();
                DbCommand dbCmd = _dbConn.CreateCommand();

                if (!TableExists("JobScenarioLeadTime"))
                {
                    sql.AppendLine("create table JobScenarioLeadTime");
                    sql.AppendLine("(");
                    // AUTOINCREMENT makes SQLite never reuse an Id from deleted rows, unlike the
                    // plain INTEGER primary keys of the other tables created here.
                    sql.AppendLine("    \"Id\" integer PRIMARY KEY AUTOINCREMENT,");
                    sql.AppendLine("    \"LeadTime\" integer,");
                    sql.AppendLine("    \"JobScenarioId\" integer not null,");
                    // With foreign_keys on, each row needs an existing JobScenario Id, and
                    // deleting a scenario deletes its lead time.
                    sql.AppendLine("    FOREIGN KEY(\"JobScenarioId\") REFERENCES \"JobScenario\"(\"Id\") ON DELETE cascade");
                    sql.AppendLine(");");
                    // The unique index limits each JobScenario to one lead-time row.
                    sql.AppendLine("create unique index IdxJSLeadTimeJSId on JobScenarioLeadTime(JobScenarioId);");

                    dbCmd.CommandText = sql.ToString();
                    dbCmd.ExecuteNonQuery();
                }

                // Progress reaches 50 even when the first table already existed and nothing ran.
                pui.PctComplete = 50;
                progUpdate?.Invoke(pui);

                // Without clearing, the JobScenarioLeadTime batch would run again ahead of the
                // UnitLeadTime statements.
                sql.Clear();

                if (!TableExists("UnitLeadTime"))
                {
                    sql.AppendLine("create table UnitLeadTime");
                    sql.AppendLine("(");
                    sql.AppendLine("    \"Id\" integer PRIMARY KEY AUTOINCREMENT,");
                    sql.AppendLine("    \"LeadTime\" integer,");
                    sql.AppendLine("    \"UnitId\" integer not null,");
                    // UnitId refers to OrderDetail, so a unit lead time belongs to an order line
                    // and is deleted with it.
                    sql.AppendLine("    FOREIGN KEY(\"UnitId\") REFERENCES \"OrderDetail\"(\"Id\") ON DELETE cascade");
                    sql.AppendLine(");");
                    sql.AppendLine("create unique index IdxUnitLeadTimeUnitId on UnitLeadTime(UnitId);");

                    dbCmd.CommandText = sql.ToString();
                    dbCmd.ExecuteNonQuery();
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }


        /// <summary>
        /// Creates and seeds UnitInputSource, then adds an OrderDetail.UnitInputSourceId column
        /// that refers to it.
        /// </summary>
        private Result ApplyUpdateRalritoA(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdateRalritoA]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update RALRITO A",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);

                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TableExists("UnitInputSource"))
                {
                    sql.AppendLine("CREATE TABLE \"UnitInputSource\"(");
                    sql.AppendLine("    \"Id\"    INTEGER NOT NULL,");
                    sql.AppendLine("    \"InputSource\"   TEXT NOT NULL,");
                    sql.AppendLine("    PRIMARY KEY(\"Id\")");
                    sql.AppendLine(");");

                    // SQLite reads these double-quoted values as string literals because no column
                    // has those names. Ids are left out so the rowid alias assigns them, and
                    // UnitInputType's seed rows in ApplyUpdateRalritoC refer to Id 2.
                    sql.AppendLine("insert into UnitInputSource(InputSource)");
                    sql.AppendLine("values(\"QUANOTO\"), (\"RALRITO\");");

                    dbCmd.CommandText = sql.ToString();
                    // Count and Total take the batch's result; if the table already existed, both
                    // keep their initial 1.
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total = pui.Count;
                }

                pui.PctComplete = 50;
                progUpdate?.Invoke(pui);

                // The column is added only when Count is positive, which holds when the table
                // already existed (Count still 1) or when the create batch reported affected rows.
                // Otherwise, including when the column is already present, the else branch marks
                // the Result as an error.
                if (pui.Count > 0 && !ColumnExists("OrderDetail", "UnitInputSourceId"))
                {
                    sql.Clear();
                    // SQLite refuses to add a column with a REFERENCES clause and a non-NULL
                    // default while foreign keys are enforced, so enforcement is switched off
                    // around the ALTER and back on after it.
                    sql.AppendLine($"pragma foreign_keys = off;");
                    // Default 1 points every existing OrderDetail row at the first row seeded into
                    // UnitInputSource. In a freshly created table that row gets Id 1 (QUANOTO),
                    // and the second gets Id 2.
                    sql.AppendLine("alter table OrderDetail add \"UnitInputSourceId\" INTEGER DEFAULT 1 NOT NULL REFERENCES \"UnitInputSource\"(\"Id\");");
                    sql.AppendLine($"pragma foreign_keys = on;");
                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total += pui.Count;
                }
                else
                {
                    // Message is overwritten here, so the bracketed method name does not appear in
                    // this error.
                    r.IsError = true;
                    r.Message = "Missing UnitInputSource FK table";
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }

        /// <summary>
        /// Creates RalritoUnitDetail and the trigger that stamps LastModifiedDate after each update
        /// of a row.
        /// </summary>
        private Result ApplyUpdateRalritoB(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdateRalritoB]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update RALRITO B",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);
                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TableExists("RalritoUnitDetail"))
                {
                    sql.AppendLine("CREATE TABLE \"RalritoUnitDetail\" (");
                    sql.AppendLine("    \"Id\" INTEGER NOT NULL,");
                    sql.AppendLine("    \"UnitTag\" TEXT NOT NULL,");
                    sql.AppendLine("    \"UnitQuantity\" INTEGER DEFAULT 1 NOT NULL,");
                    sql.AppendLine("    \"UnitListPrice\" REAL DEFAULT 0 NOT NULL,");
                    sql.AppendLine("    \"WintadsVersion\" TEXT,");
                    sql.AppendLine("    \"WintadsData\" BLOB,");
                    sql.AppendLine("    \"UnitSelected\" BOOLEAN DEFAULT FALSE NOT NULL,");
                    // CURRENT_TIMESTAMP stores UTC text such as YYYY-MM-DD HH:MM:SS, while the
                    // OrderDetail and OrderHeader triggers store Unix epoch seconds from
                    // strftime('%s').
                    sql.AppendLine("    \"LastModifiedDate\" DATETIME DEFAULT CURRENT_TIMESTAMP NOT NULL,");
                    sql.AppendLine("    \"OrderDetailId\" INTEGER NOT NULL,");
                    sql.AppendLine("    \"OrderDetailGUID\" TEXT,");
                    // SQLite accepts table constraints separated by whitespace alone, so the
                    // FOREIGN KEY line still parses without a comma after PRIMARY KEY.
                    sql.AppendLine("    PRIMARY KEY(\"Id\")");
                    sql.AppendLine("    FOREIGN KEY(\"OrderDetailId\") REFERENCES \"OrderDetail\"(\"Id\") ON DELETE CASCADE");
                    sql.AppendLine($");");

                    // The unique index allows at most one RalritoUnitDetail row per OrderDetail
                    // row.
                    sql.AppendLine("CREATE UNIQUE INDEX IdxRalritoUnitDetailId on RalritoUnitDetail(\"OrderDetailId\");");
                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total = pui.Count;
                }

                pui.PctComplete = 50;
                progUpdate?.Invoke(pui);

                // The trigger is created only when Count is positive, which is 1 if the table
                // already existed and otherwise the create batch's result; an existing trigger is
                // left as it is.
                if (pui.Count > 0 && !TriggerExists("RalritoUnitDetail", "AUR_RalritoUnitDetal_LastModifiedDate"))
                {
                    sql.Clear();

                    sql.AppendLine("CREATE TRIGGER \"AUR_RalritoUnitDetal_LastModifiedDate\"");
                    // AFTER UPDATE fires for every updated row, and because SQLite's
                    // recursive_triggers setting is off by default, the trigger's own UPDATE does
                    // not fire it again.
                    sql.AppendLine("AFTER UPDATE ON RalritoUnitDetail");
                    sql.AppendLine($"FOR EACH ROW");
                    sql.AppendLine($"BEGIN");
                    sql.AppendLine("    UPDATE RalritoUnitDetail");
                    sql.AppendLine("    SET LastModifiedDate = CURRENT_TIMESTAMP");
                    sql.AppendLine("    WHERE Id = NEW.Id;");
                    sql.AppendLine($"END;");

                    sql.AppendLine($"");

                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total += pui.Count;
                }

                dbCmd.Dispose();
            }
            catch(Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }
            return r;
        }

        /// <summary>
        /// Creates UnitDocument and UnitInputType if missing, then inserts four UnitInputType rows
        /// for source Id 2; ApplyUpdateRalritoD also calls it to recreate UnitDocument.
        /// </summary>
        private Result ApplyUpdateRalritoC(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdateRalritoC]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update RALRITO C",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);
                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TableExists("UnitDocument"))
                {
                    sql.AppendLine("CREATE TABLE \"UnitDocument\" (");
                    sql.AppendLine("    \"Id\" INTEGER NOT NULL,");
                    sql.AppendLine("    \"Name\" TEXT NOT NULL,");
                    // Document is a NOT NULL BLOB, so no row can be stored without the file's
                    // bytes.
                    sql.AppendLine("    \"Document\" BLOB NOT NULL,");
                    sql.AppendLine("    \"OrderDetailId\" INTEGER NOT NULL,");
                    sql.AppendLine("    PRIMARY KEY(\"Id\")");
                    sql.AppendLine("    FOREIGN KEY(\"OrderDetailId\") REFERENCES \"OrderDetail\"(\"Id\") ON DELETE CASCADE");
                    sql.AppendLine($");");

                    sql.AppendLine("CREATE INDEX idxUnitDoc_OrdDtlId on UnitDocument(OrderDetailId);");
                    // Unique on OrderDetailId and Name together: one order line cannot hold two
                    // documents with the same name, but different lines can.
                    sql.AppendLine("CREATE UNIQUE INDEX unqUnitDoc_DocName on UnitDocument(OrderDetailId, Name);");

                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total = pui.Count;
                }

                // Progress moves in thirds here: 33, 66, then 100 in finally.
                pui.PctComplete = 33;
                progUpdate?.Invoke(pui);

                // RALRITO Unit Input Source Type
                if (!TableExists("UnitInputType"))
                {
                    sql.Clear();
                    sql.AppendLine("CREATE TABLE \"UnitInputType\" (");
                    sql.AppendLine("    \"Id\" INTEGER NOT NULL,");
                    sql.AppendLine("    \"DisplayName\" TEXT NOT NULL,");
                    sql.AppendLine("    \"Description\" TEXT NOT NULL,");
                    sql.AppendLine("    \"InputValue\" TEXT NOT NULL,");
                    sql.AppendLine("    \"UnitInputSourceId\" INTEGER NOT NULL,");
                    sql.AppendLine("    PRIMARY KEY(\"Id\")");
                    // With foreign keys on, rows need an existing UnitInputSource, and deleting a
                    // source deletes its input types.
                    sql.AppendLine("    FOREIGN KEY(\"UnitInputSourceId\") REFERENCES \"UnitInputSource\"(\"Id\") ON DELETE CASCADE");
                    sql.AppendLine($");");

                    sql.AppendLine("CREATE INDEX idxUnitInputType_UnitInputSourceId on UnitInputType(UnitInputSourceId);");
                    // Within one source both the display name and the input value must be unique,
                    // so the same value may appear under different sources.
                    sql.AppendLine("CREATE UNIQUE INDEX unqUnitInputType_DisplayName on UnitInputType(UnitInputSourceId, DisplayName);");
                    sql.AppendLine("CREATE UNIQUE INDEX unqUnitInputType_InputValue on UnitInputType(UnitInputSourceId, InputValue);");

                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total += pui.Count;
                }

                pui.PctComplete = 66;
                progUpdate?.Invoke(pui);

                // Runs whenever the table exists, not only right after it was created; the unique
                // indexes make a second insert of the same four rows fail, and that ends in the
                // catch.
                if (TableExists("UnitInputType"))
                {
                    sql.Clear();
                    sql.AppendLine("INSERT INTO UnitInputType(DisplayName, Description, InputValue, UnitInputSourceId)");
                    sql.AppendLine("VALUES ");
                    // UnitInputSourceId 2 is the second seeded UnitInputSource row, and the empty
                    // Description satisfies NOT NULL.
                    sql.AppendLine("    ('Fan Array', '', 'Fan Array', 2),");
                    sql.AppendLine("    ('DCF FCW', '', 'DCF CRAH', 2),");
                    sql.AppendLine("    ('DCH CRAH', '', 'DCH CRAH', 2),");
                    sql.AppendLine("    ('Air Handling Unit', '', 'Air Handling Unit', 2);");

                    dbCmd.CommandText = sql.ToString();
                    // Count becomes the inserted row count, 4 on success, and is added to Total.
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total += pui.Count;
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }
            return r;
        }

        /// <summary>
        /// Rebuilds a UnitDocument table that lacks the Document column: rows are copied to
        /// UnitDocument_bak, the table is dropped and recreated by ApplyUpdateRalritoC, and each
        /// backed-up row is loaded again with the bytes of the file it names.
        /// </summary>
        private Result ApplyUpdateRalritoD(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdateRalritoD]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update RALRITO D",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);
                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                // Only a table without Document is backed up; a table already in the new shape
                // goes straight on to the ApplyUpdateRalritoC call.
                if (TableExists("UnitDocument") && !ColumnExists("UnitDocument", "Document"))
                {
                    // The backup keeps Path, which the new table has no column for; the file reads
                    // below need it.
                    sql.AppendLine("create table UnitDocument_bak as select Id, Name, Path, OrderDetailId from UnitDocument;");
                    sql.AppendLine("drop table UnitDocument;");
                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                    pui.Total = pui.Count;
                }

                pui.PctComplete = 25;
                progUpdate?.Invoke(pui);

                // Called with null data and a null callback, so it reports no progress of its own;
                // it recreates UnitDocument after the drop above and creates UnitInputType if
                // missing.
                ApplyUpdateRalritoC(null, null);

                // Both tables must exist: the backup holds the old rows, and the recreated table
                // receives them.
                if (TableExists("UnitDocument_bak") && TableExists("UnitDocument"))
                {
                    sql.Clear();
                    sql.AppendLine("select Id, Name, Path, OrderDetailId from UnitDocument_bak;");
                    dbCmd.CommandText = sql.ToString();

                    using (var rdr = dbCmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            UnitDocument doc = new UnitDocument
                            {
                                Id = rdr.GetInt64(0),
                                Name = rdr.GetString(1),
                                Document = null,
                                OrderDetailId = rdr.GetInt64(3)
                            };

                            // The file path is the stored folder joined to the document name with
                            // a backslash, so Path Docs and Name a.pdf give Docs\a.pdf;
                            // File.ReadAllBytes throws when the file cannot be read, which ends
                            // the loop and the step in the catch.
                            string p = rdr.GetString(2) + "\\" + doc.Name;
                            byte[] ba = System.IO.File.ReadAllBytes(p);

                            // Empty files are skipped, so no row is added for them and Count does
                            // not rise.
                            if(ba != null && ba.Length > 0)
                            {
                                doc.Document = ba;
                                // Each document goes through AddUnitDocument with a null second
                                // argument, and Count rises by one per stored file.
                                AddUnitDocument(doc, null);
                                pui.Count += 1;
                            }
                        }

                        // Count now holds the initial 1 or the backup batch's result, plus one per
                        // file stored, and that sum is added to Total.
                        pui.Total += pui.Count;
                    }
                }

                pui.PctComplete = 50;
                progUpdate?.Invoke(pui);

                sql.Clear();
                // Reached only when every file read above succeeded, since a failed read leaves
                // the try block first; on such a failure the backup table and its rows stay in
                // place.
                sql.AppendLine("drop table UnitDocument_bak;");
                dbCmd.CommandText = sql.ToString();
                dbCmd.ExecuteNonQuery();
                pui.Total += pui.Count;

                pui.PctComplete = 75;
                progUpdate?.Invoke(pui);

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }
            return r;
        }


        /// <summary>
        /// Adds an after-update trigger on OrderDetail that sets LastModifiedDate to the current
        /// time.
        /// </summary>
        private Result ApplyUpdate364A(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdate364A]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update 364 A",
                Count = 1, Total = 1
            };

            try{
                progUpdate?.Invoke(pui);

                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TriggerExists("OrderDetail", "AUR_OrderDetail_LastModifiedDate"))
                {
                    sql.Clear();

                    sql.AppendLine("CREATE TRIGGER \"AUR_OrderDetail_LastModifiedDate\"");
                    sql.AppendLine("AFTER UPDATE ON OrderDetail");
                    sql.AppendLine("FOR EACH ROW");
                    sql.AppendLine("BEGIN");
                    sql.AppendLine("    UPDATE OrderDetail");
                    // strftime('%s','now') gives the Unix epoch seconds in UTC as text, stored
                    // according to the LastModifiedDate column's type.
                    sql.AppendLine("    SET LastModifiedDate = strftime('%s', 'now')");
                    sql.AppendLine("    WHERE Id = NEW.Id;");
                    sql.AppendLine("END;");

                    dbCmd.CommandText = sql.ToString();
                    // Count reflects the CREATE TRIGGER call, and no progress is reported between
                    // the first report and finally.
                    pui.Count = dbCmd.ExecuteNonQuery();
                }

                dbCmd.Dispose();
            }
            catch(Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }


        /// <summary>
        /// The insert counterpart of ApplyUpdate364A: newly inserted OrderDetail rows get
        /// LastModifiedDate stamped right after the insert.
        /// </summary>
        private Result ApplyUpdate364B(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdate364B]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update 364 B",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);

                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TriggerExists("OrderDetail", "AIR_OrderDetail_LastModifiedDate"))
                {
                    sql.Clear();

                    sql.AppendLine("CREATE TRIGGER \"AIR_OrderDetail_LastModifiedDate\"");
                    sql.AppendLine("AFTER INSERT ON OrderDetail");
                    sql.AppendLine("FOR EACH ROW");
                    sql.AppendLine("BEGIN");
                    // The AFTER INSERT trigger overwrites any LastModifiedDate given in the INSERT
                    // itself.
                    sql.AppendLine("    UPDATE OrderDetail");
                    sql.AppendLine("    SET LastModifiedDate = strftime('%s', 'now')");
                    sql.AppendLine("    WHERE Id = NEW.Id;");
                    sql.AppendLine("END;");

                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }


        /// <summary>
        /// Insert counterpart for OrderHeader; ApplyUpdate362A creates the update trigger on the
        /// same column.
        /// </summary>
        private Result ApplyUpdate364C(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdate364C]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update 364 C",
                Count = 1, Total = 1
            };

            try
            {
                progUpdate?.Invoke(pui);

                DbCommand dbCmd = _dbConn.CreateCommand();
                StringBuilder sql = new StringBuilder();

                if (!TriggerExists("OrderHeader", "AIR_OrderHeader_LastModifiedDate"))
                {
                    sql.Clear();

                    sql.AppendLine("CREATE TRIGGER \"AIR_OrderHeader_LastModifiedDate\"");
                    sql.AppendLine("AFTER INSERT ON OrderHeader");
                    sql.AppendLine("FOR EACH ROW");
                    sql.AppendLine("BEGIN");
                    sql.AppendLine("    UPDATE OrderHeader");
                    sql.AppendLine("    SET LastModifiedDate = strftime('%s', 'now')");
                    sql.AppendLine("    WHERE Id = NEW.Id;");
                    sql.AppendLine("END;");

                    dbCmd.CommandText = sql.ToString();
                    pui.Count = dbCmd.ExecuteNonQuery();
                }

                dbCmd.Dispose();
            }
            catch (Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }


        /// <summary>
        /// Unlike the other steps, the first report is sent only when the trigger is missing, and
        /// finally still reports 100, so when the trigger is created the listener receives 100
        /// twice.
        /// </summary>
        private Result ApplyUpdate362A(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdate362A]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update 362A",
                Count = 1, Total = 1
            };

            try
            {
                if (!TriggerExists("OrderHeader", "Update_OrderHeader_LastModifiedDate"))
                {
                    progUpdate?.Invoke(pui);

                    StringBuilder sql = new StringBuilder();
                    DbCommand dbCmd = _dbConn.CreateCommand();

                    // Create the trigger
                    sql.AppendLine("CREATE TRIGGER Update_OrderHeader_LastModifiedDate");
                    sql.AppendLine("AFTER UPDATE ON OrderHeader");
                    sql.AppendLine("FOR EACH ROW");
                    sql.AppendLine("BEGIN");
                    sql.AppendLine("    UPDATE OrderHeader");
                    sql.AppendLine("    SET LastModifiedDate = strftime('%s', 'now')");
                    sql.AppendLine("    WHERE Id = NEW.Id;");
                    sql.AppendLine("END;");

                    // The trigger name must stay Update_OrderHeader_LastModifiedDate, the exact
                    // name RequiresUpdate362A looks up.
                    dbCmd.CommandText = sql.ToString();
                    dbCmd.ExecuteNonQuery();

                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);

                    dbCmd.Dispose();
                }
            }
            catch(Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }


        /// <summary>
        /// Creates JobShareOrderMapping and its two indexes, linking each job-share GUID to one
        /// OrderHeader row.
        /// </summary>
        private Result ApplyUpdateJobSharingA(object data, ProcessNotificationDelegate progUpdate)
        {
            Result r = new Result { Message = "[ApplyUpdateJobSharingA]" };
            ProgressUpdateInfo pui = new ProgressUpdateInfo
            {
                Title = "Internal E6 Update",
                Process = "Update Job Sharing A",
                Count = 1, Total = 1
            };

            try{
                progUpdate?.Invoke(pui);

                DbCommand dbCmd = _dbConn.CreateCommand();
                // IF NOT EXISTS lets this statement run when the table is already there; the index
                // statements below carry no such clause and raise an exception if the indexes
                // exist.
                dbCmd.CommandText = @"
                CREATE TABLE IF NOT EXISTS JobShareOrderMapping(
                     Id INTEGER PRIMARY KEY AUTOINCREMENT,
                     JobShareGuid TEXT NOT NULL,
                     CurrentVersionNumber INTEGER DEFAULT 1,
                     CreatedDate INTEGER,
                     ModifiedDate INTEGER,
                     JobId INTEGER NOT NULL,
                     FOREIGN KEY(JobId) REFERENCES OrderHeader(Id) ON DELETE CASCADE
                );";

                pui.Count = dbCmd.ExecuteNonQuery();
                pui.PctComplete = 50;
                progUpdate?.Invoke(pui);

                // The unique index allows one mapping row per JobShareGuid, while the plain JobId
                // index lets several GUIDs map to the same OrderHeader.
                dbCmd.CommandText = @"
               CREATE INDEX idxJobShareOrderMapping_JobId on JobShareOrderMapping(JobId);
               CREATE UNIQUE INDEX unqJobShareOrderMapping_JobShareGuid on JobShareOrderMapping(JobShareGuid);               
               ";

                // Count adds the index batch's result to the table statement's; Total stays 1.
                pui.Count += dbCmd.ExecuteNonQuery();
                dbCmd.Dispose();
            }
            catch(Exception ex)
            {
                r.IsError = true;
                r.Error = ex;
            }
            finally
            {
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return r;
        }
    }
}
