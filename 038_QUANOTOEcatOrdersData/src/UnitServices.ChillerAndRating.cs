/*
 * Saves chiller units as order detail rows, rates chiller and process units, turns a unit's
 * entered conditions into rating operating conditions, and converts chiller sizes between
 * conditions. SaveChillerAsync picks AddChiller or UpdateChiller from IsNewUnit, writes the order
 * detail tags and then awaits upload synchronization. UpdateChiller falls back to a six-column SQL
 * update when the unit has no rating yet. GetUnitRating reuses a rating only while it still holds
 * fans; otherwise it rebuilds operating conditions with GetOcFromUc. All methods share state
 * through the Unit they are given, changing its OperatingConditions, UnitRating, RerunUnitRating,
 * NplvTask and TokenSource in place.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Utility.Objects.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects;

using QUANOTO.FeatureStrings;
using QUANOTO.UnitRatings;
using QUANOTO.Setting;
using QUANOTO.Utility.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using QUANOTO.Ecat.Domain.Enums;
using System.Text;
using QUANOTO.Calculations.Domain.Objects.Fluids;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Threading;
using Newtonsoft.Json.Linq;
using Unit = QUANOTO.Ecat.Domain.Objects.Unit;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        #region Chiller


        #region DataAccess

		/// <summary>
		/// Writes a new order detail row through InsertUnit. FsString must be a
		/// ChillerUnitFeatureString or the cast throws, and UnitRating is read without a null
		/// check, so the unit must already be rated. Every value comes from the unit, its rating
		/// and its operating conditions. Columns this unit type has no use for are written as 0, ""
		/// or false.
		/// </summary>
		public static void AddChiller(Unit unit)
        {
            var fs = (ChillerUnitFeatureString)unit.FsString;
            var opc = unit.OperatingConditions;
            var ur = unit.UnitRating;
            // These assignments overwrite the unit's own OperatingConditions object, not a copy.
            // The entered water temperature and cooling bulbs therefore replace whatever the
            // rating used, both in what is stored and in the unit afterwards.
            opc.Summer.ChillerEWT = unit.UnitConditions.ClWaterTemp.WaterTemp;
            opc.Summer.OA.Drybulb = unit.UnitConditions.OutsideAir.CoolingBulbs.DryBulb;
            opc.Summer.OA.Wetbulb = unit.UnitConditions.OutsideAir.CoolingBulbs.WetBulb;
            // waterFillVolume adds the primary and secondary loop Weight and Weight_Water, while
            // systemWaterVolume adds the two Weight values only. For example, primary 10 + 5 and
            // secondary 8 + 4 give a fill of 27 and a system value of 18. The VFD warranty start
            // is today's date plus six months, with the time cut off. Each pump argument is the
            // first selected pump of that type, or null when none is selected.
            InsertUnit(
                jobID: unit.OrderGuid,
                itemNo: int.Parse(unit.JobId.ToString()),
                ordQty: (short)unit.OrderQty,
                productDesc: fs.FullFeatureString,
                tag: unit.Tag,
                listPrice: unit.ListPrice,
                specialPrice: unit.SpaPrice,
                specialInfo: unit.SpecialInfo,
                // Summer Air Performance 
                sVentSCFM: (int)opc.Summer.MA.SCFM,
                sVentDB: (float)opc.Summer.MA.Drybulb,
                sVentWB: (float)opc.Summer.MA.Wetbulb,
                // Winter Air Performance
                wVentDB: (float)opc.Winter.MA.Drybulb,
                wVentWB: (float)opc.Winter.MA.Wetbulb,
                // Summer Return
                sReturnSCFM: (int)opc.Summer.OA.SCFM,
                sReturnDB: (float)opc.Summer.OA.Drybulb,
                sReturnWB: (float)opc.Summer.OA.Wetbulb,
                // Winter Return
                wReturnDB: (float)opc.Winter.OA.Drybulb,
                wReturnWB: (float)opc.Winter.OA.Wetbulb,
                // Summer Outside Air
                sOaSCFM: (float)opc.Summer.RA.SCFM,
                sOaDB: (float)opc.Summer.RA.Drybulb,
                sOaWB: (float)opc.Summer.RA.Wetbulb,
                // Winter Outside Air
                wOaDB: (float)opc.Winter.RA.Drybulb,
                wOaWB: (float)opc.Winter.RA.Wetbulb,
                unitModification: 0,
                sSafESP: (float)opc.Summer.SAESP,
                sRetESP: (float)opc.Summer.RAESP,
                sFilterSP: (float)opc.Summer.DirtyFilter_SP,
                cwFluid: (opc.Summer.ChillerFluid).ToString(),
                cwGPM: (float)opc.Summer.ChillerGPM,
                cwGlyPer: (float)opc.Summer.ChillerGlycolPercent,
                cwEnteringWater: (float)opc.Summer.ChillerEWT,
                chFluid: "", chGPM: 0, chGlyPer: 0, chEnteringWater: 0, aq_PressureDrop: 0,
                filterQty: 0,
                pipeFluid: (opc.Summer.ChillerFluid).ToString(),
                condenserGlyPer: (float)opc.Winter.ChillerGlycolPercent,
                condenserEwt: (float)opc.Winter.ChillerEWT,
                condenserGpm: (float)opc.Winter.ChillerGPM,
                condenserPressureDrop: 0,
                filterSize: 0,
                pumpFilterQty: 0,
                filterChangeTime: 0,
                unusedWasteWaterGPM: 0,
                sizeCategory: 0,
                unitType: (UnitTypeEnum.ChillerChiller).ToString(),
                premiumCoatingOption: false, 
                weight: (int)ur.UnitWeight.TotalWeight,
                association: "",
                furtherInstruction: "",
                outputData: GetRlOutputData(ur, opc, fs, unit.Tag, unit.SelectedPumps),
                width: (int)ur.UnitDrawings.UnitLength,
                height: (int)ur.UnitDrawings.UnitHeight,
                pumpFeetHead: unit.UnitConditions.ClWaterTemp.LWT.To<float>(),
                pumpType1U: (GetPump(unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Primary), unit.Altitude)),
                pumpType2U: (GetPump(unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Secondary), unit.Altitude)),
                bldgTerminal: "",
                externalTankPressure: 0,
                airVent: 0,
                airSeparator: 0,
                expansionTank: 0,
                chillerWaterGPM: (float)opc.Summer.ChillerBuildingGPM,
                chillerPressureDrop: (float)opc.Summer.ChillerBuildingPressureDrop,
                chillerMinimumLoopTemp: (float)opc.Summer.ChillerMinimumLoopTemp,
                chillerMaximumLoopTemp: (float)opc.Summer.ChillerMaximumLoopTemp,
                chillerExternalVolume: (float) opc.Summer.ChillerExternalVolume,
                waterFillVolume: (float)(ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight
                                        + ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight_Water
                                        + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight 
                                        + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight_Water),
                systemWaterVolume: (float)(ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight 
                                         + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight),
                pipingPrice: unit.PipingPrice,
                vfdwarantyStartDate: DateTime.Now.AddMonths(6).Date,
                altitude: (float)opc.Altitude,
                compressorModulationFraction: (float)opc.CompressorModulationFraction,
                chillerLWT: (float)opc.Summer.ChillerLWT,
                stockOrderID: unit.StockOrderID,
                modelID: unit.ModelID,
                multiplier: unit.Multiplier,
                availableDate: unit.AvailableDate,
                orderDetailTags: unit.OrderDetailTags);
        }

        /// <summary>
        /// Updates the existing row keyed by JobId and ItemNo. The cast and the three writes into
        /// OperatingConditions run before the rating check, so OperatingConditions must be set even
        /// on the no-rating path, and the unit stays changed either way.
        /// </summary>
        public static void UpdateChiller(Unit unit)
        {
            var fs = (ChillerUnitFeatureString)unit.FsString;
            var opc = unit.OperatingConditions;
            var ur = unit.UnitRating;

            opc.Summer.ChillerEWT = unit.UnitConditions.ClWaterTemp.WaterTemp;
            opc.Summer.OA.Drybulb = unit.UnitConditions.OutsideAir.CoolingBulbs.DryBulb;
            opc.Summer.OA.Wetbulb = unit.UnitConditions.OutsideAir.CoolingBulbs.WetBulb;
            // A null rating means no performance data exists. Only the descriptive columns are
            // rewritten so that the stored performance values stay as they are.
            if (ur != null)
            {
                // Unlike AddChiller, this call stores DateTime.MinValue as the VFD warranty start.
                // It also stores part-load bulbs, which fall back to 0 when MixedAirPartLoad is
                // null, and the selected fan speeds as text. It passes no stock order, model,
                // multiplier, available date or tags; SaveChillerAsync updates the tags
                // separately.
                UpdateUnit(
                   jobID: (int)unit.JobId,
                   itemNo: (int)unit.ItemNo,
                   ordQty: (short)unit.OrderQty,
                   productDesc: fs.FullFeatureString,
                   tag: unit.Tag,
                   listPrice: unit.ListPrice,
                   specialPrice: unit.SpaPrice,
                   specialInfo: unit.SpecialInfo,
                   // Summer Air Performance 
                   sVentSCFM: (int)opc.Summer.MA.SCFM,
                   sVentDB: (float)opc.Summer.MA.Drybulb,
                   sVentWB: (float)opc.Summer.MA.Wetbulb,
                   // Winter Air Performance
                   wVentDB: (float)opc.Winter.MA.Drybulb,
                   wVentWB: (float)opc.Winter.MA.Wetbulb,
                   // Summer Return
                   sReturnSCFM: (int)opc.Summer.OA.SCFM,
                   sReturnDB: (float)opc.Summer.OA.Drybulb,
                   sReturnWB: (float)opc.Summer.OA.Wetbulb,
                   // Winter Return
                   wReturnDB: (float)opc.Winter.OA.Drybulb,
                   wReturnWB: (float)opc.Winter.OA.Wetbulb,
                   // Summer Outside Air
                   sOaSCFM: (float)opc.Summer.RA.SCFM,
                   sOaDB: (float)opc.Summer.RA.Drybulb,
                   sOaWB: (float)opc.Summer.RA.Wetbulb,
                   // Winter Outside Air
                   wOaDB: (float)opc.Winter.RA.Drybulb,
                   wOaWB: (float)opc.Winter.RA.Wetbulb,
                   unitModification: 0,
                   sSafESP: (float)opc.Summer.SAESP,
                   sRetESP: (float)opc.Summer.RAESP,
                   sFilterSP: (float)opc.Summer.DirtyFilter_SP,
                   cwFluid: opc.Summer.ChillerFluid.ToString(),
                   cwGPM: (float)opc.Summer.ChillerGPM,
                   cwGlyPer: (float)opc.Summer.ChillerGlycolPercent,
                   cwEnteringWater: (float)opc.Summer.ChillerEWT,
                   chFluid: "", chGPM: 0, chGlyPer: 0, chEnteringWater: 0, aq_PressureDrop: 0, 
                   filterQty: 0,
                   pipeFluid: opc.Summer.ChillerFluid.ToString(),
                   condenserGlyPer: (float)opc.Winter.ChillerGlycolPercent,
                   condenserEwt: (float)opc.Winter.ChillerEWT,
                   condenserGpm: (float)opc.Winter.ChillerGPM,
                   condenserPressureDrop: 0,
                   filterSize: 0,
                   pumpFilterQty: 0,
                   filterChangeTime: 0,
                   unusedWasteWaterGPM: 0,
                   sizeCategory: 0,
                   unitType: UnitTypeEnum.ChillerChiller.ToString(),
                   premiumCoatingOption: false,
                   weight: (int)ur.UnitWeight.TotalWeight,
                   association: "",
                   furtherInstruction: "",
                   outputData: GetRlOutputData(ur, opc, fs, unit.Tag, unit.SelectedPumps),
                   width: (int)ur.UnitDrawings.UnitLength,
                   height: (int)ur.UnitDrawings.UnitHeight,
                   pumpFeetHead: unit.UnitConditions.ClWaterTemp.LWT.To<float>(),
                   pumpType1U: (GetPump(unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Primary), unit.Altitude)),
                   pumpType2U: (GetPump(unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Secondary), unit.Altitude)),
                   bldgTerminal: "",
                   externalTankPressure: 0,
                   airVent: 0,
                   airSeparator: 0,
                   expansionTank: 0,
                   chillerWaterGPM: (float)opc.Summer.ChillerBuildingGPM,
                   chillerPressureDrop: (float)opc.Summer.ChillerBuildingPressureDrop,
                   chillerMinimumLoopTemp: (float)opc.Summer.ChillerMinimumLoopTemp,
                   chillerMaximumLoopTemp: (float)opc.Summer.ChillerMaximumLoopTemp,
                   chillerExternalVolume: (float)opc.Summer.ChillerExternalVolume,
                   waterFillVolume: (float)
                                    (ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight
                                    + ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight_Water
                                    + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight
                                    + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight_Water),
                   systemWaterVolume: 
                                     (float)(ur.UnitComponents.PipingPackageChiller.PrimaryLoop.Weight
                                     + ur.UnitComponents.PipingPackageChiller.SecondaryLoop.Weight),
                   pipingPrice: unit.PipingPrice, vfdwarantyStartDate: DateTime.MinValue,
                   altitude: (float)opc.Altitude,
                   partLoadCoolingDB: unit.UnitConditions.MixedAirPartLoad == null ? 0f : (float)unit.UnitConditions.MixedAirPartLoad.CoolingBulbs.DryBulb,
                   partLoadCoolingWB: unit.UnitConditions.MixedAirPartLoad == null ? 0f : (float)unit.UnitConditions.MixedAirPartLoad.CoolingBulbs.WetBulb,
                   compressorModulationFraction: (float)opc.CompressorModulationFraction,
                   chillerLWT: (float)opc.Summer.ChillerLWT,
                   partLoadHeatingDB: unit.UnitConditions.MixedAirPartLoad == null ? 0f : unit.UnitConditions.MixedAirPartLoad.HeatingBulbs.DryBulb.To<float>(),
                   partLoadHeatingWB: unit.UnitConditions.MixedAirPartLoad == null ? 0f : unit.UnitConditions.MixedAirPartLoad.HeatingBulbs.WetBulb.To<float>(),
                   selectedFanSpeed: unit.SelectedFanSpeed.ToString(),
                   selectedFanSpeedPartialLoad: unit.SelectedFanSpeedPartialLoad.ToString());
            }
            else
            {
                UpdateChillerWithoutPerformance(unit);
            }
        }

        /// <summary>
        /// Adds nothing of its own and hands the unit to the generic no-performance update.
        /// </summary>
        private static void UpdateChillerWithoutPerformance(Unit unit)
        {
            UpdateUnitWithoutPerformance(unit);
        }

        /// <summary>
        /// Builds an UPDATE on OrderDetail that sets six columns for the row matching JobID and
        /// ItemNo. Only the chiller feature string type is handled; any other type throws
        /// NotImplementedException before the database is touched.
        /// </summary>
        private static void UpdateUnitWithoutPerformance(Unit unit)
        {
            // Only allow Chiller for now.
            if (unit.FsType == FeatureStringType.ChillerFeatureString)
            {
                // OleDb binds parameters by position, so the order of the placeholders here must
                // match the parameter array below: the six SET values first, then jobID and
                // itemNo.
                var sb = new StringBuilder("Update OrderDetail Set ");
                sb.Append(" [ProductDesc] = @productDesc");
                sb.Append(" , [OrdQty] = @ordQty");
                sb.Append(" , [Tag]= @tag");
                sb.Append(" , [ListPrice] = @listPrice");
                sb.Append(" , [SpecialPrice] = @specialPrice");
                sb.Append(" , [SpecialInfo] = @specialInfo");
                sb.Append(" Where [JobID] = @jobID AND [ItemNo] = @itemNo");

                // ProductDesc takes ItemDescription here, whereas the rated paths store the
                // feature string's FullFeatureString.
                IEnumerable<OleDbParameter> parameters = new[]
                {
                    DataServices.CreateOleDbParameter("@productDesc", unit.ItemDescription),
                    DataServices.CreateOleDbParameter("@ordQty", unit.OrderQty),
                    DataServices.CreateOleDbParameter("@tag", unit.Tag),
                    DataServices.CreateOleDbParameter("@listPrice", unit.ListPrice),
                    DataServices.CreateOleDbParameter("@specialPrice", unit.SpaPrice),
                    DataServices.CreateOleDbParameter("@specialInfo", unit.SpecialInfo),

                    //Where
                    DataServices.CreateOleDbParameter("@jobID", unit.JobId),
                    DataServices.CreateOleDbParameter("@itemNo", unit.ItemNo)
                };

                // The cast succeeds because the runtime object behind the IEnumerable is the array
                // built above.
                var record = ConnectionGroup.OrderConnection.ExecuteNonQuery(sb.ToString(), (OleDbParameter[])parameters);
                // Zero affected rows, for example when no row has this JobID and ItemNo, is logged
                // and shown to the user but not thrown. The caller carries on, and
                // SaveChillerAsync still starts synchronization.
                if (record <= 0)
                {
                    EcatWindowsBinder.ErrorHandler.LogAndPresentError(
                        new Exception($"An error has occurred while updating the unit."), "An error has occurred while inserting the unit."
                        , "Save Unit Failed");
                }
            }
             else
            {
                // The exception message carries the feature string type so the unsupported case
                // can be identified.
                throw new NotImplementedException($"{unit.FsType} is not supported yet!");
            }
        }

        #endregion

        /// <summary>
        /// Save a chiller asynchronously.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static async Task SaveChillerAsync(Unit unit)
        {
            // An exception from Add/UpdateChiller or from the tag calls leaves the method before
            // the synchronization step, so a failed save is not uploaded.
            if (unit.IsNewUnit)
            {
                // Item now is new unit. We need to invoke the AddChiller method instead.
                AddChiller(unit);

                // Tags are keyed by the item number OrderServices reports after the insert, plus
                // the order GUID and the detail GUID. OrderDetailGuid.Value throws
                // InvalidOperationException when the nullable has no value.
                OrderServices.InsertOrderDetailTags(OrderServices.GetCurrentItemNo(), unit.OrderGuid, unit.OrderDetailGuid.Value, unit.OrderDetailTags);
            }
            else
            {
                // Unit now is not new. We need to invoke the UpdateChiller method instead.
                UpdateChiller(unit);

                // Existing rows are addressed by the unit's own ItemNo, converted to int, rather
                // than by a freshly read item number.
                OrderServices.UpdateOrderDetailTags(unit.ItemNo.To<int>(), unit.OrderDetailTags);
            }

            // Notify server for synchronization.
            await SynchronizationServices.ProcessUploadingOrderTransferAsync(unit.JobId);
        }


        #region Calculations
        /// <summary>
        /// Validate if the unit is being rated correctly and if the performance is validated correctly.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static Unit ValidateAndGetUnitRating(Unit unit, Action<string> getProgress = null)
        {
            // A non-empty message means the inputs failed validation, and no rating work is done
            // in that case.
            var prePerformanceErrorString = UnitServices.PrePerformanceValidation(unit);
            if (prePerformanceErrorString != string.Empty)
            {
                throw new PrePerformanceValidationException(prePerformanceErrorString);
            }

            // GetUnitRating returns the same Unit instance it was given in every branch. That is
            // why PostPerformanceValidation(unit) below sees the rating just calculated.
            var unitWithPerformance = GetUnitRating(unit, getProgress);

            // Post-performance checks run only when a rating exists. A feature string type outside
            // the switch in GetUnitRating leaves a null UnitRating null, so those checks are
            // skipped for it.
            if (unitWithPerformance.UnitRating != null)
            {
                var postPerformanceErrorString = UnitServices.PostPerformanceValidation(unit);
                if (postPerformanceErrorString != string.Empty)
                {
                    throw new PostPerformanceValidationException(postPerformanceErrorString);
                }
            }

            return unitWithPerformance;
        }

        /// <summary>
        /// Gets the unit rating, calculate if the rating is null.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static Unit GetUnitRating(Unit unit, Action<string> getProgress = null)
        {
            UnitRating ur = null;
            // An existing rating is kept only when it has at least one fan. Otherwise operating
            // conditions are rebuilt, and a new rating starts with the fan list for this unit.
            // GetOcFromUc throws for types other than chiller and process, so an unrated unit of
            // another type fails here.
            if (unit.UnitRating != null && unit.UnitRating.FanList != null && unit.UnitRating.FanList.Any())
            {
                ur = unit.UnitRating;
            }
            else
            {
                unit.OperatingConditions = GetOcFromUc(unit);
                ur = new UnitRating { FanList = GetFanList(unit) };
            }

            if (getProgress != null)
            {
                // The handler passes only the event's ProgressText to the caller's callback.
                ur.Progress += (e) => getProgress.Invoke(e.ProgressText);
            }

            switch (unit.FsType)
            {
                case FeatureStringType.ChillerFeatureString: // 002 - CH - Chiller

                    // Skip it if it is already rated.
                    if (unit.UnitRating != null && !unit.RerunUnitRating) return unit;

                    // Clears NPLV so that values from an earlier calculation are not kept
                    // alongside the new full-load rating.
                    ur.NPLV = null; // Set all to null.

                    // Builds a second, separate set of operating conditions. It replaces any set
                    // assigned above and is the set the calculation and the unit both end up
                    // holding.
                    var opc = GetOcFromUc(unit);

                    unit.UnitRating = ur;
                    // The primary and secondary pumps come from SelectedPumps; either is null when
                    // no pump of that type was selected.
                    unit.UnitRating.UnitComponents.PrimaryPump = unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Primary);
                    unit.UnitRating.UnitComponents.SecondaryPump = unit.SelectedPumps.FirstOrDefault(p => p.PumpType == QUANOTO.UnitRatings.PumpType.Secondary);
                       unit.OperatingConditions = opc;
            // Listing data is fetched with a null second argument. When no row comes back,
            // ListingDataInfo becomes null through ConvertToNameplateListingDataInfo.
            unit.UnitRating.ListingDataInfo = ConvertToNameplateListingDataInfo(GetListingData(unit.FsString, null));
                    // The chiller is rated with a null connection, while the process case below
                    // passes the Ecat5 connection.
                    ur.CalcUnitRating(unit.FsString, opc, null);
                    // Clearing the flag makes the next call take the "already rated" early return
                    // until something asks for a rerun again.
                    unit.RerunUnitRating = false;
                    break;

                case FeatureStringType.Process: // 012 - PR - Process

                    // The process case has no "already rated" check: it always recalculates and
                    // fetches the fan list again, even when the reused rating already had one.
                    unit.UnitRating = ur;
                    unit.OperatingConditions = GetOcFromUc(unit);
                    unit.UnitRating.FanList = GetFanList(unit);
                    ur.CalcUnitRating(fs: unit.FsString, operatingConditions: unit.OperatingConditions, connection: ConnectionGroup.Ecat5Connection);
                    break;
                default:
                    break;
            }
            return unit;
        }

        /// <summary>
        /// Maps one listing row to a ListingDataInfo, using 0 for the numeric values and "N/A" for
        /// the model as the fallbacks given to To&lt;T&gt;. ListingModel is read from the
        /// ListingDataConditionID column. A null row gives null.
        /// </summary>
        private static ListingDataInfo ConvertToNameplateListingDataInfo(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }

            return new ListingDataInfo
            {
                CoolingCap = dataRow["CoolingCap"].To<double>(0d),
                CoolingEER = dataRow["CoolingEER"].To<double>(0d),
                HeatingHighTempCap = dataRow["HeatingHighTempCap"].To<double>(0d),
                HeatingHighTempCOP = dataRow["HeatingHighTempCOP"].To<double>(0d),
                ListingModel = dataRow["ListingDataConditionID"].To<string>("N/A")
            };
        }




        /// <summary>
        /// Only process units get a partial-load rating. For every other type the unit is returned
        /// unchanged. The result goes to UnitRatingPartialLoad, so the full-load UnitRating is left
        /// alone.
        /// </summary>
        public static Unit GetUnitRatingPartialLoad(Unit unit, FanDataPoint fanDataPoint)
        {
            switch (unit.FsType)
            {
                case FeatureStringType.Process: // 012 - PR - Process
                    {
                        var ur = new UnitRating();
                        unit.UnitRatingPartialLoad = ur;
                        // Part-load conditions require UnitConditions.MixedAirPartLoad to be set.
                        // The mixed-air ACFM of both seasons is then replaced by the fan data
                        // point's CFM.
                        unit.OperatingConditions = GetOcFromUc(unit, isPartLoad: true);
                        unit.OperatingConditions.Summer.MA.ACFM = fanDataPoint.CFM;
                        unit.OperatingConditions.Winter.MA.ACFM = fanDataPoint.CFM;

                        unit.UnitRatingPartialLoad.FanList = GetFanList(unit);

                        // The order matters here. First the rating loads its components, then any
                        // cooling or heat-pump compressor is staged down, then
                        // UseCurrentComponents makes the calculation keep those staged-down
                        // components instead of selecting them again.
                        ur.LoadUnitRating(unit.FsString, unit.OperatingConditions, Connection.ConnectionGroup.Ecat5Connection);

                        if (unit.FsString.UnitOptions.Has_CompressorizedCooling)
                        {
                            ur.UnitComponents.DXPackage_Cooling.DXSystems.StageDownCompressor();
                        }
                        if (unit.FsString.UnitOptions.Has_HeatPump)
                        {
                            ur.UnitComponents.DXPackage_HeatPump.DXSystems.StageDownCompressor();
                        }

                        ur.RatingOptions.UseCurrentComponents = true; // Must be done after Load.
                        ur.CalcUnitRating(unit.FsString, unit.OperatingConditions, Connection.ConnectionGroup.Ecat5Connection);

                        // Restore normal operating conditions
                        unit.OperatingConditions = GetOcFromUc(unit);
                    }
                    break;
                default:
                    break;
            }
            return unit;
        }

        /// <summary>
        /// Builds rating operating conditions from the unit's entered UnitConditions. Only chiller
        /// and process types are handled; any other type throws. isPartLoad only matters for
        /// process units.
        /// </summary>
        public static OperatingConditions GetOcFromUc(Unit unit, bool isPartLoad = false)
        {
            switch (unit.FsType)
            {
                case FeatureStringType.ChillerFeatureString: // 002 - CH - Chiller
                    // For a chiller, the compressor fraction is fixed at 1.0, the HX model at
                    // MCHX, summer mixed air at 0/0, and winter outside air at 45/40 dry/wet bulb
                    // at altitude 0. Winter gets no chiller values, so the Winter chiller fields
                    // that AddChiller and UpdateChiller store as condenser data are whatever
                    // OperatingConditionsSeason leaves by default.
                    return new OperatingConditions
                    {
                        Altitude = unit.Altitude,
                        CompressorModulationFraction = 1.0,
                        DrawingItems = new DrawingValues
                        {
                            EcatVersionNumber = SettingHelper.EcatVersion,
                            JobName = unit.JobName,
                            SoftwareSerialNumber = "Debug",
                            UnitTag = unit.Tag
                        },
                        HXModel = FinTubeHXModelType.MCHX,
                        Summer = new OperatingConditionsSeason
                        {
                            ChillerEWT = unit.UnitConditions.ClWaterTemp.WaterTemp,
                            ChillerLWT = unit.UnitConditions.ClWaterTemp.LWT,
                            ChillerFluid = unit.UnitConditions.ClWaterTemp.FluidType,
                            ChillerGlycolPercent = unit.UnitConditions.ClWaterTemp.Glycol,
                            ChillerGPM = unit.UnitConditions.ClWaterTemp.Gpm,
                            ChillerBuildingGPM = unit.UnitConditions.ClWaterTemp.BuildingGpm,
                            ChillerBuildingPressureDrop = unit.UnitConditions.ClWaterTemp.BuildingPd,
                            ChillerExternalVolume = unit.UnitConditions.ClCompressorTank.ExternalGal,
                            ChillerMinimumLoopTemp = unit.UnitConditions.ClCompressorTank.MinLoopTemp,
                            ChillerMaximumLoopTemp = unit.UnitConditions.ClCompressorTank.MaxLoopTemp,
                            OA = new Psychrometrics.AirStreamPoint
                            {
                                Altitude = unit.Altitude,
                                Drybulb = unit.UnitConditions.OutsideAir.CoolingBulbs.DryBulb,
                                Wetbulb = unit.UnitConditions.OutsideAir.CoolingBulbs.WetBulb,
                            },
                            MA = new Psychrometrics.AirStreamPoint()
                            {
                                Drybulb = 0,
                                Wetbulb = 0,
                            }
                        },
                        Winter = new OperatingConditionsSeason
                        {
                            OA = new Psychrometrics.AirStreamPoint
                            {
                                Altitude = 0,
                                Drybulb = 45,
                                Wetbulb = 40,
                            },
                        },
                        Tag = unit.Tag
                    };
                // For a process unit, ma holds cooling air and becomes Summer.MA, and ra holds
                // heating air and becomes Winter.MA. Both take the unit's altitude.
                case FeatureStringType.Process: // 012 - PR - Process

                    // Should be business logic, do not move to data layer!
                    var ma = new Psychrometrics.AirStreamPoint(); // Cooling
                    var ra = new Psychrometrics.AirStreamPoint(); // Heating
                    ma.Altitude = unit.Altitude;
                    ra.Altitude = unit.Altitude;

                    // In part load, both airflows come from MixedAirPartLoad, which must then be
                    // non-null. Otherwise cooling air comes from CoolingRa and heating air from
                    // HeatingRa.
                    if (isPartLoad)
                    {
                        ma.ACFM = unit.UnitConditions.MixedAirPartLoad.Cfm;
                        ma.Drybulb = unit.UnitConditions.MixedAirPartLoad.CoolingBulbs.DryBulb;
                        ma.Wetbulb = unit.UnitConditions.MixedAirPartLoad.CoolingBulbs.WetBulb;

                        ra.ACFM = unit.UnitConditions.MixedAirPartLoad.Cfm;
                        ra.Drybulb = unit.UnitConditions.MixedAirPartLoad.HeatingBulbs.DryBulb;
                        ra.Wetbulb = unit.UnitConditions.MixedAirPartLoad.HeatingBulbs.WetBulb;
                    }
                    else
                    {
                        ma.ACFM = unit.UnitConditions.CoolingRa.Cfm;
                        ma.Drybulb = unit.UnitConditions.CoolingRa.CoolingBulbs.DryBulb;
                        ma.Wetbulb = unit.UnitConditions.CoolingRa.CoolingBulbs.WetBulb;

                        ra.ACFM = unit.UnitConditions.HeatingRa.Cfm;
                        ra.Drybulb = unit.UnitConditions.HeatingRa.HeatingBulbs.DryBulb;
                        ra.Wetbulb = unit.UnitConditions.HeatingRa.HeatingBulbs.WetBulb;
                    }


                    // Summer.RA and Winter.RA always use the full-load return air, even in part
                    // load; only MA changes. Outside air is fixed at 95/75 in summer and 10/9 in
                    // winter. The chiller glycol percent is taken from the condenser cooling
                    // glycol.
                    return new OperatingConditions
                    {
                        Altitude = unit.Altitude,
                        Summer = new OperatingConditionsSeason
                        {
                            RA = new Psychrometrics.AirStreamPoint
                            {
                                Altitude = unit.Altitude,
                                ACFM = unit.UnitConditions.CoolingRa.Cfm,
                                Drybulb = unit.UnitConditions.CoolingRa.CoolingBulbs.DryBulb,
                                Wetbulb = unit.UnitConditions.CoolingRa.CoolingBulbs.WetBulb
                            },
                            MA = ma,
                            OA = new Psychrometrics.AirStreamPoint
                            {
                                Altitude = unit.Altitude,
                                SCFM = 0,
                                Drybulb = 95,
                                Wetbulb = 75
                            },
                            SAESP = unit.UnitConditions.SupplyStaticPressure,
                            RAESP = unit.UnitConditions.RaEaStaticPressure,
                            DirtyFilter_SP = unit.UnitConditions.DirtyFilterStaticPressure,

                            CondenserGPM = unit.UnitConditions.Condenser.Cooling.Gpm,
                            CondenserEWT = unit.UnitConditions.Condenser.Cooling.FluidTemp,                            
                            CondenserFluid = unit.UnitConditions.Condenser.Cooling.FluidType,
                            CondenserFluidConcentionPercent = unit.UnitConditions.Condenser.Cooling.GlycolPercent,

                            WatersideEconomizerGPM = unit.UnitConditions.WatersideEconomizer.Cooling.Gpm,
                            WatersideEconomizerEWT = unit.UnitConditions.WatersideEconomizer.Cooling.FluidTemp,
                            WatersideEconomizerFluid = unit.UnitConditions.WatersideEconomizer.Cooling.FluidType,
                            WatersideEconomizerFluidConcentionPercent = unit.UnitConditions.WatersideEconomizer.Cooling.GlycolPercent,

                            ChillerFluid = unit.UnitConditions.FluidType.To<WaterType>(),
                            ChillerGlycolPercent = unit.UnitConditions.Condenser.Cooling.GlycolPercent
                        },
                        Winter = new OperatingConditionsSeason
                        {
                            RA = new Psychrometrics.AirStreamPoint // Winter
                            {
                                Altitude = unit.Altitude,
                                ACFM = unit.UnitConditions.HeatingRa.Cfm,
                                Drybulb = unit.UnitConditions.HeatingRa.HeatingBulbs.DryBulb,
                                Wetbulb = unit.UnitConditions.HeatingRa.HeatingBulbs.WetBulb
                            },
                            MA = ra,
                            OA = new Psychrometrics.AirStreamPoint
                            {
                                Altitude = unit.Altitude,
                                ACFM = 0,
                                Drybulb = 10,
                                Wetbulb = 9
                            },
                            SAESP = 0,
                            RAESP = 0,
                            DirtyFilter_SP = 0,

                            CondenserGPM = unit.UnitConditions.Condenser.Heating.Gpm,
                            CondenserEWT = unit.UnitConditions.Condenser.Heating.FluidTemp,
                            CondenserFluid = unit.UnitConditions.Condenser.Heating.FluidType,
                            CondenserFluidConcentionPercent = unit.UnitConditions.Condenser.Heating.GlycolPercent
                        }

                    };
                default:
                    // Any other feature string type ends here with a general Exception naming the
                    // type.
                    throw new Exception($"Feature string {unit.FsType} is not supported by this method yet!");
            }
        }

        /// <summary>
        /// Starts a background NPLV calculation for the unit. If an earlier task is still running
        /// and has a token source, that source is cancelled and a rerun is flagged first. The task
        /// checks for cancellation only once, before the calculation starts, so cancellation stops
        /// a task that has not begun but not one already calculating.
        /// </summary>
        private static void RunNplvThread(Unit unit)
        {
            if (unit.NplvTask != null &&
                !unit.NplvTask.IsCompleted &&
                unit.TokenSource != null)
            {
                // Previous one haven't been done yet. Cancel it for the new one.
                unit.TokenSource.Cancel();
                // Flags the full-load rating to be redone, so the next GetUnitRating does not take
                // the "already rated" early return.
                unit.RerunUnitRating = true;
            }

            unit.TokenSource = new CancellationTokenSource();
            // The calculation reads the unit's FsString and OperatingConditions when the task
            // runs, not when it is queued, so it uses the values in place at that moment.
            unit.NplvTask = Task.Factory.StartNew(function: new Func<IPLVChillerData>(() =>
            {
                unit.TokenSource.Token.ThrowIfCancellationRequested();
                var nplv = NPLVChillerFactory.CalcNPLVChiller(fs: unit.FsString, operatingConditions: unit.OperatingConditions, connection: ConnectionGroup.Ecat5Connection);
                return nplv;
            }), cancellationToken: unit.TokenSource.Token).ContinueWith(continuationAction: (taskResult) =>
            {

                // OnlyOnRanToCompletion means a cancelled or faulted task never reaches this line,
                // so Result is not read from it. A completed task writes its NPLV into the current
                // rating and sets RerunUnitRating so the next rating pass runs again.
                unit.UnitRating.NPLV = taskResult.Result;
                unit.RerunUnitRating = true;

            }, continuationOptions: TaskContinuationOptions.OnlyOnRanToCompletion);
        }
        #endregion


        /// <summary>
        /// Looks up the size that matches oldSize under the condition column newCond, reading from
        /// the conversion table where column oldCond equals oldSize and column A2 contains a1. An
        /// empty or blank oldCond returns oldSize unchanged, and no matching row returns an empty
        /// string.
        /// </summary>
        public static string GetChillerSize(string oldCond, string oldSize, string a1, string newCond)
        {
            if (string.IsNullOrWhiteSpace(oldCond))
                return oldSize;

            // Column names escape "]" by doubling it, and values escape "'" by doubling it. For
            // example, an oldSize of 10' becomes '10''' in the query. A null newCond, oldSize or
            // a1 becomes an empty string first. An empty a1 gives LIKE '%%', which matches any
            // non-null A2.
            var size = DataServices.ExecuteScalar(string.Format("Select [{0}] From UnifiedChillerUnitSizeConversion Where [{1}]='{2}' AND [A2] like '%{3}%'",
                (newCond ?? string.Empty).Replace("]", "]]"), oldCond.Replace("]", "]]"),
                (oldSize ?? string.Empty).Replace("'", "''"), (a1 ?? string.Empty).Replace("'", "''")), ConnectionGroup.EcatConnection);
            return size == null ? string.Empty : size.ToString();
        }

        #endregion
    }
}
