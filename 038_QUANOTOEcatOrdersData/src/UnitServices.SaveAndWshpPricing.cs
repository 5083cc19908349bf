/*
 * Reads fan, motor and option data from the fans and ecat databases through SQL built from
 * strings, saves units of three feature-string types to the order database, and prices
 * water-source heat pump (WSHP) units. SqlLiteral and SqlIdentifier are applied to the values and
 * column names spliced into those queries. Save dispatches on the unit's feature-string type:
 * chillers are priced and then saved, rooftop units are mapped to an OrderDetailDto and inserted
 * or updated through InsertUnit or UpdateUnit, and WSHP units go to SaveWshpAsync. The WSHP
 * pricing methods add per-size prices from DisplayMaster_WSHP, resolve lowercase combination codes
 * through FeatureMaster_WSHP, then add the special price and the controls base package price
 * before multiplying by the order quantity. CheckWshpFeatureString uses the same two tables to
 * report category options that are neither enabled directly nor made up of enabled codes.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Dtos;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;
using QUANOTO.Utility.Objects.Methods;
using QUANOTO.Utility.Objects.Objects;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Supports the Unit entity.
    /// </summary>
    /// <seealso cref="QUANOTO.Ecat.Orders.Data.OrderServices" />
    public partial class UnitServices
    {
        #region Support Methods
        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value.</param>
        private static string SqlLiteral(string value) => value?.Replace("'", "''");

        /// <summary>
        /// Checks that a column name can be placed inside square brackets in SQL.
        /// </summary>
        /// <param name="name">The column name.</param>
        private static string SqlIdentifier(string name)
        {
            // The callers wrap the returned name in square brackets, so a bracket inside the name
            // would end the identifier early; a name with either bracket, or a null name, is
            // rejected before any SQL is built.
            if (name == null || name.IndexOfAny(new[] { '[', ']' }) >= 0)
            {
                throw new ArgumentException("Invalid column name.", nameof(name));
            }

            // An accepted name is returned unchanged, so the call can be written inline where the
            // column name is concatenated.
            return name;
        }

        /// <summary>
        /// Gets the fan qty.
        /// </summary>
        /// <param name="fanID">The fan identifier.</param>
        /// <param name="fanType">Type of the fan.</param>
        /// <param name="gen">The generation.</param>
        /// <param name="cabinet">The cabinet.</param>
        public static int GetFanQty(string fanID, string fanType, string gen, string cabinet)
        {
            // FanQty stores one column per fan identifier, so fanID picks the column while
            // generation, cabinet and type pick the row.
            var ecatfansCnx = ConnectionGroup.NewfansConnection;
            // The type is parsed and written back with the invariant culture so the SQL number has
            // a canonical form, e.g. " 3.50 " becomes 3.5. A value that is not a number throws
            // FormatException here, before any query runs.
            var typeValue = double.Parse(fanType.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            return DataServices.ExecuteScalar("Select [" + SqlIdentifier(fanID) + "] from FanQty where [Generation] = '" + SqlLiteral(gen) + "'" +
                                              " AND [Cabinet] = '" + SqlLiteral(cabinet) + "' and Type = " + typeValue + ";", ecatfansCnx).Parser(0);
        }

        /// <summary>
        /// Gets the in out velocity.
        /// </summary>
        /// <param name="gen">The gen.</param>
        /// <param name="fanID">The fan identifier.</param>
        /// <param name="Cfm">The CFM.</param>
        /// <param name="In">The in.</param>
        /// <param name="Out">The out.</param>
        public static void GetInOutVel(string gen, string fanID, double Cfm, ref long In, ref long Out)
        {
            // The row is looked up by fan identifier and generation; only its InletArea and
            // OutArea columns are used.
            var fanConnection = ConnectionGroup.NewfansConnection;
            var dRow = DataServices.CreateDataRow("Select * from [FanModel] Where [FanID] = '" + SqlLiteral(fanID) + "' and [Generation] = '" + SqlLiteral(gen) + "'", fanConnection);
            // Velocity is airflow divided by opening area, rounded to a whole number, e.g. Cfm
            // 2000 over InletArea 1.6 gives 1250. Math.Round with no mode rounds a midpoint to the
            // even neighbour, so 2.5 becomes 2. Both results go back through the ref parameters.
            In = (long)Math.Round(Cfm / Convert.ToDouble(dRow["InletArea"]));
            Out = (long)Math.Round(Cfm / Convert.ToDouble(dRow["OutArea"]));
        }

        /// <summary>
        /// Gets the fan sound data.
        /// </summary>
        /// <param name="gen">The gen.</param>
        /// <param name="fanId">The fan identifier.</param>
        /// <param name="direction">The direction.</param>
        public static DataTable GetFanLWCCDData(string gen, string fanId, string direction)
        {
            // Rows are returned ordered by the Index column, so callers receive the sound rows in
            // that stored order.
            var fanConnection = ConnectionGroup.NewfansConnection;
            return DataServices.CreateDataTable("Select * From [FanSound] Where [FanID] ='" + SqlLiteral(fanId) + "' and [Generation]" +
                                                " = '" + SqlLiteral(gen) + "' and [Direction] ='" + SqlLiteral(direction) + "' Order By Index;", fanConnection);
        }

        /// <summary>
        /// Gets the type of the drive.
        /// </summary>
        /// <param name="gen">The gen.</param>
        /// <param name="tmpFld">The temporary fld.</param>
        /// <param name="box">The box.</param>
        public static string GetDriveType(string gen, string tmpFld, string box)
        {
            // tmpFld names the column to read, and generation plus box select the row, so the
            // result is a single cell cast to string.
            var fanConnection = ConnectionGroup.NewfansConnection;
            return (string)DataServices.ExecuteScalar("Select [" + SqlIdentifier(tmpFld) + "] From [FanDriveType] Where [Gen] = '" +
                                              SqlLiteral(gen) + "' AND [Box] = '" + SqlLiteral(box) + "';", fanConnection);
        }

        /// <summary>
        /// Gets a table from the fans database.
        /// </summary>
        /// <param name="cmd">Command to find data.</param>
        public static DataTable GetTableFromFans(string cmd)
        {
            // The caller supplies the whole command text; nothing here escapes or changes it.
            var connFans = ConnectionGroup.NewfansConnection;
            return DataServices.CreateDataTable(cmd, connFans);
        }
        /// <summary>
        /// Gets a scalar value from the fans database.
        /// </summary>
        /// <param name="cmd">Command to find data.</param>
        public static object GetScalarFromFans(string cmd)
        {
            // As with GetTableFromFans, the command is run exactly as given and the first cell is
            // returned as an object.
            var connFans = ConnectionGroup.NewfansConnection;
            return DataServices.ExecuteScalar(cmd, connFans);
        }
        /// <summary>
        /// Checks the motor sales.
        /// </summary>
        /// <param name="hp">The hp.</param>
        /// <param name="volts">The volts.</param>
        /// <param name="mtrRpm">The MTR RPM.</param>
        public static bool CheckMotorSale(double hp, string volts, double mtrRpm)
        {
            // The voltage column name is built from the first five characters of volts, e.g.
            // "460/3/60" gives column [V460/3]; a string shorter than five characters makes
            // Substring throw ArgumentOutOfRangeException. The RPM column is named the same way
            // from the number, e.g. 1800 gives [RPM1800]. The motor counts as available when at
            // least one matching row has a non-empty PartNum.
            var ecatCnx = ConnectionGroup.EcatConnection;
            return DataServices.CreateDataTable("Select * From [StdEffMotorAvailability] Where [HP] = " + hp + " and [V" + SqlIdentifier(volts.Substring(0, 5)) +
                                      "] = TRUE and [RPM" + mtrRpm + "] = TRUE and not [PartNum] = '' ;", ecatCnx).Rows.Count > 0;
        }
        #endregion

        #region Save Method
        /// <summary>
        /// Saves the specified unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public static void Save(Unit unit)
        {
            // Only three feature-string types are handled; for any other type Save returns without
            // writing anything.
            switch (unit.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    {
                        try
                        {
                            // The list price is computed before the save starts, so the saved
                            // chiller already carries the new price.
                            unit.ListPrice = GetChillerPricing(unit, unit.SpaPrice);

                            // When an NPLV task exists, the save is chained after it. ContinueWith
                            // with no options runs the continuation whether that task completed,
                            // faulted or was cancelled.
                            if (unit.NplvTask != null)
                            {
                                unit.NplvTask.ContinueWith(cw => SaveChillerAsync(unit));
                            }
                            else
                            {
                                // The task is started but not awaited, so Save returns before the
                                // chiller save has finished.
                                SaveChillerAsync(unit).ConfigureAwait(false);
                            }

                            // Insert Turbocor factory startup row
                            if (unit.FsString.UnitOptions.Has_TurbocorCompressor)
                            {
                                // The startup row gets its own new GUID and is inserted right
                                // away, without waiting for the chiller save started above.
                                var factoryStartupGuid = Guid.NewGuid();
                                InsertTurbocorFactoryStartupRow(unit.JobId, unit.OrderGuid, factoryStartupGuid);
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception from pricing or from the synchronous start of the save
                            // is thrown again to the caller.
                            throw e;
                        }

                        break;
                    }
                // Rooftop units are mapped and written synchronously inside SaveRooftopFs2.
                case FeatureStringType.Rooftop2FS:
                    try
                    {
                        SaveRooftopFs2(unit);
                    }
                    catch (Exception e)
                    {
                        // The exception is written to the console and then thrown again unchanged.
                        Console.WriteLine(e);
                        throw;
                    }

                    break;
                // WSHP units are handed to SaveWshpAsync; its result is not observed here.
                case FeatureStringType.WSHPFeatureString:
                    try
                    {
                        SaveWshpAsync(unit);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                    break;
            }
        }

        /// <summary>
        /// Saves the fs 2.
        /// </summary>
        /// <param name="unit">The unit.</param>
        private static void SaveRooftopFs2(Unit unit)
        {
            // Several columns are filled from the same source value: OADB and OADB0 both take the
            // outside-air cooling dry bulb, ExCFM repeats the outside-air CFM, and SAESP and
            // RABPCFM both take the return-air CFM. Fan output data falls back to an empty string
            // when absent, and the fan static-pressure objects are stored as JSON text when
            // present. HeatInitTemp is always written as 0.
            var orderDetail = new OrderDetailDto()
            {
                OrderGUID = unit.OrderGuid,
                JobID = (int)unit.JobId,
                OrdQty = unit.OrderQty,
                ProductDesc = unit.FsString.FullFeatureString,
                Tag = unit.Tag,
                ListPrice = unit.ListPrice,
                SpecialPrice = unit.SpaPrice,
                SpecialInfo = unit.UnitConditions.Serialize(),

                //Unit Conditions properties here
                MaCFM = unit.UnitConditions.MixedAir.Cfm,
                MaDB = unit.UnitConditions.MixedAir.CoolingBulbs.DryBulb,
                MaWB = unit.UnitConditions.MixedAir.CoolingBulbs.WetBulb,
                HeatMaWB = unit.UnitConditions.MixedAir.HeatingBulbs.WetBulb,
                HeatMaDB = unit.UnitConditions.MixedAir.HeatingBulbs.DryBulb,
                OaCFM = unit.UnitConditions.OutsideAir.Cfm,
                OADB = unit.UnitConditions.OutsideAir.CoolingBulbs.DryBulb,
                OaWb = unit.UnitConditions.OutsideAir.CoolingBulbs.WetBulb,
                HeatOaDB = unit.UnitConditions.OutsideAir.HeatingBulbs.DryBulb,
                HeatOaWB = unit.UnitConditions.OutsideAir.HeatingBulbs.WetBulb,
                OADB0 = unit.UnitConditions.OutsideAir.CoolingBulbs.DryBulb,
                OAWB0 = unit.UnitConditions.OutsideAir.CoolingBulbs.WetBulb,
                OADB1 = unit.UnitConditions.OutsideAir.HeatingBulbs.DryBulb,
                OAWB1 = unit.UnitConditions.OutsideAir.HeatingBulbs.WetBulb,
                RaCFM = unit.UnitConditions.ReturnAir.Cfm,
                RaDB = unit.UnitConditions.ReturnAir.CoolingBulbs.DryBulb,
                RaWB = unit.UnitConditions.ReturnAir.CoolingBulbs.WetBulb,
                HeatRaDB = unit.UnitConditions.ReturnAir.HeatingBulbs.DryBulb,
                HeatRaWB = unit.UnitConditions.ReturnAir.HeatingBulbs.WetBulb,
                RADB0 = unit.UnitConditions.ReturnAir.CoolingBulbs.DryBulb,
                RAWB0 = unit.UnitConditions.ReturnAir.CoolingBulbs.WetBulb,
                RADB1 = unit.UnitConditions.ReturnAir.HeatingBulbs.DryBulb,
                RAWB1 = unit.UnitConditions.ReturnAir.HeatingBulbs.WetBulb,
                ExCFM = unit.UnitConditions.OutsideAir.Cfm,
                EvapBypass = unit.UnitConditions.MixedAirBypass.BypassCfmPercent,
                SupplySP = unit.UnitConditions.SupplyStaticPressure,
                ReturnSP = unit.UnitConditions.RaEaStaticPressure,
                DirtSP = unit.UnitConditions.DirtyFilterStaticPressure,

                //Shared Conditions properties here
                MinVAVSP = unit.Sp.RLCond.nMinVAVSP,
                ReturnBypass = unit.Sp.RLCond.nReturnBypass,
                CoolGPM = unit.Sp.RLCond.nFLGPM,
                GlyPer = unit.Sp.RLCond.nGlyPer,
                HWAlt = unit.Sp.RLCond.sHWAlt,
                FLType = unit.Sp.RLCond.sFLType,
                PreHeatFLType = unit.Sp.RLCond.sPreHeatFLType,
                PreHeatGlylPer = unit.Sp.RLCond.nPreHeatGlyPer,
                HeatTemp = unit.Sp.RLCond.nHeatFLTemp,
                HeatGPM = unit.Sp.RLCond.nHeatGpm,
                HeatPSIG = unit.Sp.RLCond.nHeatPSIG,
                HWType = unit.Sp.RLCond.iHWType,
                ConditionsChanged = unit.Sp.RLCond.bCondChanged,
                TotalWeight = unit.ShipWeight.To<float>(),
                RLOutputData = unit.RLOutputData,
                BaseLength = unit.UnitLength,
                TotalLength = unit.Sp.RLCond.nUnitTotalLength,
                SupplyFanData = unit.Sp.FanOutputData?.AllData ?? "",
                ReturnFanData = unit.Sp.ReturnFanOutputData?.AllData ?? "",
                ExhaustFanData = unit.Sp.ExhaustFanOutputData?.AllData ?? "",
                SupplyFanSPData = unit.SupplyFanSpData != null ? Newtonsoft.Json.JsonConvert.SerializeObject(unit.SupplyFanSpData) : "",
                ReturnFanSPData = unit.ReturnFanSpData != null ? Newtonsoft.Json.JsonConvert.SerializeObject(unit.ReturnFanSpData) : "",
                ExhaustFanSPData = unit.ExhaustFanSpData != null ? Newtonsoft.Json.JsonConvert.SerializeObject(unit.ExhaustFanSpData) : "",
                OptExCFM = unit.Sp.RLCond.iOptExFan,
                UnitShipDate = unit.ShipDate,
                ListTotal = unit.ListPrice,
                RABPCFM = unit.UnitConditions.ReturnAir.Cfm,
                MXBPCFM = unit.UnitConditions.MixedAir.Cfm,
                SAESP = unit.UnitConditions.ReturnAir.Cfm,
                HeatGPM2 = unit.Sp.RLCond.nWSHPGpm,
                EXAESP = unit.UnitConditions.SupplyStaticPressure,
                CompCap = unit.Sp.RLCond.nCompCap,
                HeatSizing = unit.Sp.RLCond.iOptHeatSizing,
                DischargeLoss = unit.Sp.RLCond.nDischargeDT,
                SuctionLoss = unit.Sp.RLCond.nSuctionDT,
                LiquidLoss = unit.Sp.RLCond.nLiquidDT,
                PreHeatLVTemp = unit.Sp.RLCond.nPreHeatLVTemp,
                OptElectricPreheat = unit.Sp.RLCond.iOptElectricPreheat,
                Multiplier = unit.Multiplier,
                PreHeatTemp = unit.Sp.RLCond.nPreHeatFLTemp,
                PreHeatGPM = unit.Sp.RLCond.nPreHeatGPM,
                PreHeatPSIG = unit.Sp.RLCond.nPreHeatPSIG,
                HeatMinCFM4VAV = unit.Sp.RLCond.iHeatMinCFMVAV,
                HeatInLADB = unit.Sp.RLCond.nHeatInLADB,
                HeatFLType = unit.Sp.RLCond.sHeatFLType,
                HeatGlylPer = unit.Sp.RLCond.nHeatGlyPer,
                ReHeatTemp = unit.Sp.RLCond.nReheatTemp,
                HeatInitTemp = 0,
                Altitude = unit.Altitude
            };

            // A DX air handler records the suction temperature as the cooling temperature; every
            // other unit records the cooling fluid temperature.
            if (unit.Sp.FeatureString.UnitOptions.Has_DXAirHandler)
            {
                orderDetail.CoolTemp = unit.Sp.RLCond.nSuction;
            }
            else
            {
                orderDetail.CoolTemp = unit.Sp.RLCond.nFLTemp;
            }

            // A new unit is inserted and an existing one is updated; both branches then write the
            // unit's order-detail tags.
            if (unit.IsNewUnit)
            {
                // A new unit gets priority 0 and a freshly generated GUID, and the same GUID is
                // passed to the tag insert so the tags point at the new row.
                orderDetail.PriorityIndex = 0;
                var newUnitGuid = Guid.NewGuid();
                orderDetail.OrderDetailGUID = newUnitGuid;
                // The unit row is inserted before its tags; the tags are keyed by the item number
                // GetCurrentItemNo returns after that insert.
                InsertUnit(orderDetail);
                OrderServices.InsertOrderDetailTags(OrderServices.GetCurrentItemNo(), unit.OrderGuid,
                    newUnitGuid,
                    unit.OrderDetailTags);
            }
            else
            {
                // An existing unit keeps its position and GUID, and UpdateUnit uses that GUID as
                // the key field.
                orderDetail.PriorityIndex = unit.Position;
                orderDetail.OrderDetailGUID = unit.OrderDetailGuid;
                UpdateUnit(orderDetail);
                // Tags for an existing unit are updated by its stored item number.
                OrderServices.UpdateOrderDetailTags(unit.ItemNo.To<int>(), unit.OrderDetailTags);
            }
        }

        /// <summary>
        /// Inserts the unit.
        /// </summary>
        /// <param name="orderDetail">The order detail.</param>
        /// <param name="specificParameters">The specific parameters.</param>
        public static void InsertUnit(OrderDetailDto orderDetail, params string[] specificParameters)
        {
            // One parameter is produced from the DTO for each column written.
            var dbParameters = ConnectionGroup.OrderConnection.GetDbParameters(orderDetail);

            // With no names passed, every DTO parameter is inserted. With names passed, only
            // parameters whose names match exactly (case-sensitive) are kept, e.g. passing "Tag"
            // inserts a row holding only that column.
            if (specificParameters.Any())
            {
                dbParameters = dbParameters.Where(p => specificParameters.Any(x => x == p.ParameterName)).ToList();
            }

            var queryString = ConnectionGroup.OrderConnection.CreateSQLInsertQueryString("OrderDetail", dbParameters);
            var executedResult = ConnectionGroup.OrderConnection.ExecuteNonQuery(queryString, dbParameters);

            // A result of zero or less is logged and shown to the user, and the method returns
            // normally. The caller gets no exception and carries on as though the insert
            // succeeded.
            if (executedResult <= 0)
            {
                var expection = new Exception(
                    string.Format("An error has occurred while inserting the unit.", executedResult));
                QUANOTO.Utility.Objects.Objects.EcatWindowsBinder.ErrorHandler.LogAndPresentError(expection, "An error has occurred while inserting the unit.", "Save Unit Failed");
                return;
            }

            Console.WriteLine(@"Unit was inserted.");
        }

        /// <summary>
        /// Updates the unit.
        /// </summary>
        /// <param name="orderDetail">The order detail.</param>
        /// <param name="specificParameters">The specific parameters.</param>
        public static void UpdateUnit(OrderDetailDto orderDetail, params string[] specificParameters)
        {
            // Parameters are built and optionally narrowed by exact name in the same way as in
            // InsertUnit.
            var dbParameters = ConnectionGroup.OrderConnection.GetDbParameters(orderDetail);

            if (specificParameters.Any())
            {
                dbParameters = dbParameters.Where(p => specificParameters.Any(x => x == p.ParameterName)).ToList();
            }

            // The update targets the OrderDetail row whose key column, the database name of
            // OrderDetailGUID, matches the DTO's value.
            var executedResult = ConnectionGroup.OrderConnection.CrudNonQuery("OrderDetail", dbParameters,
                ConnectionGroup.OrderConnection.GetDbFieldName(orderDetail,
                    nameof(OrderDetailDto.OrderDetailGUID)));

            // As in InsertUnit, a result of zero or less is logged and shown, and no exception
            // reaches the caller.
            if (executedResult <= 0)
            {
                var expection = new Exception(
                    string.Format("An error has occurred while inserting the unit.", executedResult));
                QUANOTO.Utility.Objects.Objects.EcatWindowsBinder.ErrorHandler.LogAndPresentError(expection, "An error has occurred while inserting the unit.", "Save Unit Failed");
                return;
            }

            Console.WriteLine(@"Unit was updated.");
        }

        /// <summary>
        /// Water Cooled = 0
        /// Aircooled = A 
        /// </summary>
        private static void UpdateFeature24(ChillerUnitFeatureString fs, bool isWater)
        {
            // Only feature 24 of the given feature string is changed, in place.
            fs.F24 = isWater ? "0" : "A";
        }

        /// <summary>
        /// Gets the current running npl task List.
        /// </summary>
        /// <param name="nplvThreadTasks">The nplv thread tasks.</param>
        private static List<Task> GetCurrentRunningNplvTasks(List<Dictionary<Task, CancellationTokenSource>> nplvThreadTasks)
        {
            // The returned list keeps the order of the input dictionaries.
            var tasks = new List<Task>();

            nplvThreadTasks.ForEach(dicTask =>
            {
                // Each dictionary gives only its first key, and the task's state is not checked,
                // so finished tasks are returned as well. An empty dictionary makes First throw
                // InvalidOperationException.
                tasks.Add(dicTask.Keys.First());
            });
            return tasks;
        }
        #endregion

        /// <summary>
        /// Gets the option group data.
        /// </summary>
        public static IEnumerable<MdOptionGroup> GetOptionGroupData()
        {
            // Every row of the option group table is read, and none is filtered out.
            var cnxEcat = ConnectionGroup.EcatConnection;
            // The Images column fills the Image property. ToList materialises the result, so the
            // table is no longer needed once the method returns.
            return DataServices.CreateDataTable("Select * from displaymaster_optiongroup", cnxEcat).Rows.Cast<DataRow>()
                .Select(r => new MdOptionGroup()
                {
                    OptionGroupId = r["OptionGroupId"].Parser(-1),
                    Name = r["Name"].Parser(string.Empty),
                    Description = r["Description"].Parser(string.Empty),
                    Image = r["Images"].Parser(string.Empty)
                }).ToList();

        }

        /// <summary>
        /// Price comes from the column whose name is fsString.Size, summed over the rows that
        /// apply, plus the special price and the controls base package price, all times orderQty.
        /// For example, a row total of 1200, a special price of 100, controls of 300 and a quantity
        /// of 2 give 3200. A null feature string prices at 0.
        /// </summary>
        public static decimal GetWshpPricing(short orderQty, decimal specialPrice, WSHPFeatureString fsString)
        {
            if (fsString == null) return 0;
            // Only enabled rows are read. FilterOldFeatureConditions then trims them against the
            // feature string before any pricing.
            var sql = "Select * from DisplayMaster_WSHP where [OnOff] = True";
            var ecatDb = ConnectionGroup.EcatConnection;
            var dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
            var listWshpRows = Parsers.FilterOldFeatureConditions(fsString, dtbWshp);
            // prevCatID and tmpPrice carry state from one row to the next, so the combination
            // check below runs only when the category differs from the previous row's.
            var price = new decimal(0);
            var prevCatID = "";
            var tmpPrice = new decimal();
            listWshpRows.ForEach(dr =>
            {
                // A row with no positive price for this size is skipped; the return leaves only
                // this lambda call, and the loop carries on with the next row.
                var tmpSize = dr[fsString.Size].Parser(0.0M);
                var tmpCatID = dr["CatID"].Parser(string.Empty);
                if (tmpSize <= 0)
                {
                    return;
                }

                // Rows stored under VOLT are read from the feature string's Voltage feature.
                tmpCatID = tmpCatID == "VOLT" ? "Voltage" : tmpCatID;
                var tmpSelCode = dr["SelectionCode"].Parser(string.Empty);
                // A row whose code equals the unit's chosen option for the category is added
                // directly.
                if (fsString.FeatureByName(tmpCatID).Equals(tmpSelCode))
                {
                    price += tmpSize;
                }
                else if (!tmpSelCode.Equals(tmpSelCode.ToUpper()))
                {
                    // The combination check runs once per run of same-category rows; tmpPrice is
                    // reset first so an earlier category's marker does not carry over.
                    if (prevCatID != tmpCatID)
                    {
                        tmpPrice = new decimal();
                        prevCatID = tmpCatID;
                        // The Combination string for the unit's chosen option lists
                        // single-character selection codes, one per character.
                        sql = "Select Combination from FeatureMaster_WSHP where AttribOption = '" +
                                    SqlLiteral(fsString.FeatureByName(tmpCatID)) + "' and CatID = '" + SqlLiteral(tmpCatID) + "'";
                        dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
                        string allSelCode = "";
                        string currSelCode = "";
                        // Each character is quoted and joined into an IN list, e.g. Combination
                        // "AB" becomes 'A','B'. Only the first combination row is used.
                        if (dtbWshp.Rows.Count > 0)
                        {
                            allSelCode = dtbWshp.Rows[0][0].ToString();
                            for (int i = 0; i < allSelCode.Length; i++)
                            {
                                if (i == 0)
                                {
                                    currSelCode = "'" + allSelCode[i] + "'";
                                }
                                else
                                {
                                    currSelCode += ",'" + allSelCode[i] + "'";
                                }
                            }
                        }
                        else
                        {
                            // With no combination row the expected count stays zero, and the IN
                            // list holds a single empty literal.
                            currSelCode = "''";
                        }
                        sql =
                                    "Select SelectionCode from DisplayMaster_WSHP where OnOff = True and SelectionCode in (" +
                                    currSelCode + ") and CatID = '" + SqlLiteral(tmpCatID) + "'";
                        dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
                        // The expected count is the number of characters, so every code must have
                        // exactly one enabled row, e.g. "AB" needs two. Otherwise 989898 is added
                        // to the price once and kept in tmpPrice.
                        if (dtbWshp.Rows.Count != allSelCode.Length)
                        {
                            tmpPrice = new decimal(989898);
                            price += tmpPrice;
                        }
                    }

                    // While tmpPrice holds 989898, the remaining rows of this category add nothing
                    // further.
                    if (tmpPrice != new decimal(989898))
                    {
                        var tmpAttOption = fsString.FeatureByName(tmpCatID);
                        sql = @"
                                    select
                                    fm.combination
                                    , dm.*
                                    from featuremaster_wshp fm
                                    left join displaymaster_wshp dm
                                    on fm.catid = dm.catid
                                    where fm.attriboption = '{0}'
                                    and fm.catid = '{1}'
                                    and dm.SelectionCode = '{2}'
                            ";

                        // The option, category and the row's own selection code are escaped and
                        // placed into the join query.
                        sql = string.Format(sql, SqlLiteral(tmpAttOption), SqlLiteral(tmpCatID), SqlLiteral(tmpSelCode));
                        dtbWshp =
                                    DataServices.CreateDataTable(sql, ecatDb);

                        // Only joined rows whose selectioncode matches their combination under
                        // Like are kept, and their prices for this size are summed.
                        tmpSize = dtbWshp.Rows.Cast<DataRow>()
                                    .Where(r => r["selectioncode"].ToString().Like(r["combination"].ToString()))
                                    .Sum(r => r[fsString.Size].Parser(0.0M));

                        if (tmpSize > 0)
                        {
                            price += tmpSize;
                        }
                    }
                }

            });
            // The special price and the controls price are added once per unit, before the
            // quantity multiplies the whole total.
            price += specialPrice;
            price += GetControlPricing(fsString);
            return price * orderQty;
        }

        /// <summary>
        /// Instead of querying tables, this version sums the fixed prices already held in the
        /// category values for the size chosen in the SIZE category, including the SIZE category's
        /// own entry.
        /// </summary>
        public static decimal GetWshpPricingbyFeatureValueString(Unit unit, FeatureStringValues featureStringValues)
        {
            // A unit whose feature string is not a WSHP string prices at 0.
            if (!(unit.FsString is WSHPFeatureString))
            {
                return 0;
            }

            var price = new decimal();
            // The SIZE option is the key into every category's FixedPricesBySize.
            var size = featureStringValues.CategoryValues["SIZE"].Option;
            foreach (var item in featureStringValues.CategoryValues)
            {
                price += item.Value.FixedPricesBySize[size];
            }
            // Special price and controls price are added before the multiplication by order
            // quantity, as in the table-driven overloads.
            price += unit.SpaPrice;
            price += GetControlPricing(unit.FsString);
            return price * unit.OrderQty;
        }

        /// <summary>
        /// Runs the same row walk as the overload taking a WSHPFeatureString, but reads the feature
        /// string, special price and quantity from the unit; a change to one needs the same change
        /// in the other.
        /// </summary>
        public static decimal GetWshpPricing(Unit unit)
        {
            // The as cast yields null for a non-WSHP feature string, which is then priced at 0.
            var fsString = unit.FsString as WSHPFeatureString;
            if (fsString == null) return 0;
            var sql = "Select * from DisplayMaster_WSHP where [OnOff] = True";
            var ecatDb = ConnectionGroup.EcatConnection;
            var dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
            var listWshpRows = Parsers.FilterOldFeatureConditions(fsString, dtbWshp);
            var price = new decimal(0);
            var prevCatID = "";
            var tmpPrice = new decimal();
            listWshpRows.ForEach(dr =>
            {
                // Rows with no positive price for the unit's size are skipped; returning leaves
                // only this row's lambda call.
                var tmpSize = dr[fsString.Size].Parser(0.0M);
                var tmpCatID = dr["CatID"].Parser(string.Empty);
                if (tmpSize <= 0)
                {
                    return;
                }

                // VOLT rows are read from the Voltage feature.
                tmpCatID = tmpCatID == "VOLT" ? "Voltage" : tmpCatID;
                var tmpSelCode = dr["SelectionCode"].Parser(string.Empty);
                // A direct match between the chosen option and the row's code adds the row price.
                if (fsString.FeatureByName(tmpCatID).Equals(tmpSelCode))
                {
                    price += tmpSize;
                }
                else if (!tmpSelCode.Equals(tmpSelCode.ToUpper()))
                {
                    // Runs once for each run of same-category rows, first clearing the marker left
                    // by any earlier category.
                    if (prevCatID != tmpCatID)
                    {
                        tmpPrice = new decimal();
                        prevCatID = tmpCatID;
                        sql = "Select Combination from FeatureMaster_WSHP where AttribOption = '" +
                                    SqlLiteral(fsString.FeatureByName(tmpCatID)) + "' and CatID = '" + SqlLiteral(tmpCatID) + "'";
                        dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
                        string allSelCode = "";
                        string currSelCode = "";
                        if (dtbWshp.Rows.Count > 0)
                        {
                            // Only the first combination row is used, and each of its characters
                            // becomes one quoted entry in the IN list.
                            allSelCode = dtbWshp.Rows[0][0].ToString();
                            for (int i = 0; i < allSelCode.Length; i++)
                            {
                                if (i == 0)
                                {
                                    currSelCode = "'" + allSelCode[i] + "'";
                                }
                                else
                                {
                                    currSelCode += ",'" + allSelCode[i] + "'";
                                }
                            }
                        }
                        else
                        {
                            // With no combination row the expected count is zero, and the IN list
                            // holds a single empty literal.
                            currSelCode = "''";
                        }
                        sql =
                                    "Select SelectionCode from DisplayMaster_WSHP where OnOff = True and SelectionCode in (" +
                                    currSelCode + ") and CatID = '" + SqlLiteral(tmpCatID) + "'";
                        dtbWshp = DataServices.CreateDataTable(sql, ecatDb);
                        // If fewer or more enabled rows come back than the combination has
                        // characters, 989898 is added once and kept in tmpPrice.
                        if (dtbWshp.Rows.Count != allSelCode.Length)
                        {
                            tmpPrice = new decimal(989898);
                            price += tmpPrice;
                        }
                    }

                    // While the marker is set, the other rows of the category are not priced.
                    if (tmpPrice != new decimal(989898))
                    {
                        var tmpAttOption = fsString.FeatureByName(tmpCatID);
                        sql = @"
select
fm.combination
, dm.*
from featuremaster_wshp fm
left join displaymaster_wshp dm
on fm.catid = dm.catid
where fm.attriboption = '{0}'
and fm.catid = '{1}'
and dm.SelectionCode = '{2}'
                            ";

                        // The option, category and selection code are escaped before being placed
                        // in the query.
                        sql = string.Format(sql, SqlLiteral(tmpAttOption), SqlLiteral(tmpCatID), SqlLiteral(tmpSelCode));
                        dtbWshp =
                                    DataServices.CreateDataTable(sql, ecatDb);

                        // Joined rows whose selectioncode matches their combination under Like are
                        // summed for the unit's size column.
                        tmpSize = dtbWshp.Rows.Cast<DataRow>()
                                    .Where(r => r["selectioncode"].ToString().Like(r["combination"].ToString()))
                                    .Sum(r => r[fsString.Size].Parser(0.0M));

                        if (tmpSize > 0)
                        {
                            price += tmpSize;
                        }
                    }
                }

            });
            // The special price and the controls price are added once before multiplying by the
            // order quantity.
            price += unit.SpaPrice;
            price += GetControlPricing(unit.FsString);
            return price * unit.OrderQty;
        }

        public static decimal GetControlPricing(FeatureString fsString)
        {
            var ecatDb = ConnectionGroup.EcatConnection;

            // The controls are worked out from the feature string, and only their base package
            // price is returned.
            var controls = ControlsEngine.GetControls(fsString, ecatDb);

            return controls.BasePackagePrice;
        }

        /// <summary>
        /// Checks the wshp feature string.
        /// </summary>
        /// <param name="fsString">The fs string.</param>
        /// <param name="lstErrors">The List errors.</param>
        public static bool CheckWshpFeatureString(FeatureString fsString, ref List<string> lstErrors)
        {
            // Errors are gathered locally and given to the caller only if at least one is found.
            var errors = new List<string>();
            try
            {
                // Categories are taken from every row, enabled or not, so each category in the
                // table is checked.
                var sql = "select distinct CatID from DisplayMaster_WSHP";
                var ecatDb = ConnectionGroup.EcatConnection;
                var listCatID = DataServices.CreateDataTable(sql, ecatDb)
                    .Rows.Cast<DataRow>()
                    .Select(row => row["CatID"].ToString())
                    .ToList();

                foreach (var catID in listCatID)
                {
                    var attOption = fsString.FeatureByName(catID);
                    sql = "Select * from DisplayMaster_WSHP where [OnOff] = True and [CatID] = '" +
                          SqlLiteral(catID) + "'";
                    // Only enabled rows of the category whose condition string the feature string
                    // meets give valid codes.
                    var listWshpRows = DataServices.CreateDataTable(sql, ecatDb).Rows.Cast<DataRow>().ToList().
                        Where(r => fsString.MeetsCondition(r.ConditionString()));

                    var validSelectionCodes = listWshpRows.Select(r => r["SelectionCode"].ToString()).ToList();
                    // An option that is itself a valid code passes; otherwise it has to be made up
                    // entirely of valid codes.
                    if (!validSelectionCodes.Contains(attOption))
                    {
                        sql = "Select Combination from FeatureMaster_WSHP where [AttribOption] = '" +
                              SqlLiteral(attOption) + "' and [CatID] = '" + SqlLiteral(catID) + "'";
                        var dtbCombination = DataServices.CreateDataTable(sql, ecatDb);
                        var tmpIndex = 0;
                        var tmpPass = false;
                        // The loop stops at the first combination that passes. With no combination
                        // rows the option fails.
                        for (tmpIndex = 0; tmpIndex < dtbCombination.Rows.Count && !tmpPass; tmpIndex++)
                        {
                            var tmpCheck = dtbCombination.Rows[tmpIndex]["Combination"].ToString().ToCharArray();
                            var tmpAllCodeCount = 0;
                            foreach (var chCode in tmpCheck)
                            {
                                if (validSelectionCodes.Contains(chCode.ToString()))
                                {
                                    tmpAllCodeCount++;
                                }
                            }

                            // A combination passes when every character is a valid code, e.g. "AB"
                            // passes with A and B valid but fails without B. An empty combination
                            // passes, since zero matches equal zero characters.
                            if (tmpAllCodeCount == tmpCheck.Length)
                            {
                                tmpPass = true;
                            }
                        }

                        if (!tmpPass)
                        {
                            // Each failure is recorded as category, hyphen, option.
                            errors.Add(catID + "-" + attOption);
                        }
                    }
                }

                if (errors.Count > 0)
                {
                    // On failure the caller's list is replaced, not appended to; on success it is
                    // left untouched.
                    lstErrors = errors;
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // A query or lookup failure adds its message to the caller's existing list and
                // reports false, so that list must not be null.
                lstErrors.Add(e.Message);
                return false;
            }
        }
    }
}
