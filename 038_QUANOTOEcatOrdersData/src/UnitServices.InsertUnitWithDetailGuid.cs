/*
 * Adds one unit row to the OrderDetail table and returns the identity value the database assigns
 * to it. The caller's values are bound as OLE DB parameters in the same order as the column list
 * of one INSERT statement, and each value is given an OleDbType that matches its C# type. After a
 * successful insert, the new identity is read back on the same connection and used to store the
 * optional detail tags. The job is then marked as changed. If no row is affected, the error is
 * logged and shown to the user and -1 is returned instead of an ID.
 */
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain.Objects;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        /// <summary>
        /// Inserts a unit into the database.
        /// </summary>
        /// <returns>The ID of the newly inserted unit.</returns>
        public static long InsertUnit(Guid orderDetailGuid, Guid orderGuid, int jobID, short ordQty, string productDesc, string tag, decimal listPrice, decimal specialPrice, string specialInfo, int cfm, float madb, float mawb, float heatmadb, float heatmawb, int oacfm, float oadb, float oawb, float heatoadb, float heatoawb, float racfm, float radb, float rawb, float heatradb, float heatrawb, int evapbypass, float supplysp, float returnsp, float dirtsp, string fltype, float coolgpm, float glyper, float coolTemp, string preheatfltype, float preheatglylper, float preheattemp, float preheatgpm, float preheatpsig, int heatmincfm4vav, float heatinladb, string heatfltype, float heatglylper, float heattemp, float heatgpm, float heatpsig, int oacfmbypass, int heatoacfmbypass, float excfm, int exhbycfm, int heatexcfm, int heatexhbycfm, short hwtype, string unitid, bool conditionschanged, int totalWeight, string rfcurbspecial1, string rfcurbspecial2, string rloutputdata, float baseLength, float totallength, float coollwt, string supplyfandata, string returnfandata, string hwalt, float split1Length, float split2Length, float returnBypass, float reheatTemp, string partNo, int optExCfm, float coolGPM2, float buildPD, float initTemp, float finalTemp, float externalVol, float pipingOpWeight, float pipingShipWeight, decimal pipingPrice, DateTime unit_ShipDate, string unit_Type, string unit_Size, string airFlow, string voltage, string assembly, string wiring, string painting, float unit_Length, float unit_Height, float unit_Width, string rail, string unitSpa, string wheel_Model, decimal totalModule, decimal listPriceM1, decimal listPriceM2, decimal listPriceM3, decimal listPriceM4, decimal listPriceM5, decimal listPriceM6, decimal listPriceM7, decimal listPriceM8, decimal listPriceM9, decimal listTotal, float tDirtDP, float tFilterDp, float tCoolDp, float tHeatDp, float tReheatDp, float tWheelDp, float totalDp1, float totalDp2, float oadb0, float oawb0, float oadb1, float oawb1, float radb0, float rawb0, float radb1, float rawb1, float sacfm, float RABPCFM, float MXBPCFM, float DesireDB0, float RelHM, float SAESP, float EAESP, float Altitude, string ReturnFanData_2, string PR2_Code, float HeatGPM2, float HeatBuildPD, float HeatInitTemp, float HeatFinalTemp, float HeatExternalVol, float HeatPipingOpWeight, float HeatPipingShipWeight, decimal HeatPipingPrice, float ReducedCFM, float ReducedOACFM, float ReducedMADB, float ReducedMAWB, float V208, float OutsideSP, float ExhaustSP, float OAESP, float EXAESP, bool DraftUnit, float CompCap, string SplitSysID, float HeatSizing, float DischargeLoss, float SuctionLoss, float LiquidLoss, string LineSizeData, float FLLeavingTemp, float WSE_Operation, float WSE_FLTemp, float DesireGasDB0, float MinVAVSP, float preheatlvtemp, int optElectricPreheat, float sst, float reducedMADBHeat, float reducedMAWBHeat, string selectedFanSpeed, string selectedFanSpeedPartialLoad, string stockOrderID = "", string modelID = "", decimal multiplier = 1, string availableDate = "", List<OrderDetailTagDTO> orderDetailTags = null, IDbConnection orderConn = null)
        {
            // Parameters are collected in the same order as the placeholders in the Values list
            // below, because OLE DB binds OleDbParameter values by position rather than by name.
            // Any Add that is moved, skipped or doubled shifts every later value into the wrong
            // column.
            List<OleDbParameter> parms = new List<OleDbParameter>();

            // Short aliases keep the long run of Add calls readable. Each value's OleDbType
            // follows its C# parameter: string goes to VarWChar or LongVarWChar, bool to Boolean,
            // float to Single, short to SmallInt, int to Integer, DateTime to Date and decimal to
            // Numeric.
            OleDbType vwc = OleDbType.VarWChar;
            // LongVarWChar is used only for the free-text and serialized data fields, such as
            // SpecialInfo, RLOutputData, the fan data columns and LineSizeData. Shorter codes and
            // names use VarWChar.
            OleDbType lvwc = OleDbType.LongVarWChar;
            OleDbType bl = OleDbType.Boolean;
            OleDbType xl = OleDbType.Single;
            OleDbType sm = OleDbType.SmallInt;
            OleDbType it = OleDbType.Integer;
            OleDbType dt = OleDbType.Date;
            // Numeric carries the decimal money fields (prices, module totals, the multiplier) so
            // they keep their decimal digits instead of being stored as binary floating point.
            OleDbType db = OleDbType.Numeric;

            // The column list and the Values list are kept in the same order and must stay
            // aligned. To add a column, put its name, its placeholder and its parms.Add call at
            // the same relative position in all three places, and add a matching method parameter.
            string insertStatement = @"Insert Into OrderDetail (
                OrderDetailGUID, OrderGuid,JobID,OrdQty,ProductDesc,Tag,ListPrice,SpecialPrice,SpecialInfo,CFM,MaDB,MaWB,
                HeatMaDB,HeatMaWB,OaCFM,OADB,OaWb,HeatOaDB,HeatOaWB,RaCFM,RaDB,RaWB,HeatRaDB,
                HeatRaWB,EvapBypass,SupplySP,ReturnSP,DirtSP,FLType,CoolGPM,GlyPer,CoolTemp,
                PreHeatFLType,PreHeatGlylPer,PreHeatTemp,PreHeatGPM,PreHeatPSIG,HeatMinCFM4VAV,
                HeatInLADB,HeatFLType,HeatGlylPer,HeatTemp,HeatGPM,HeatPSIG,OACFMBypass,
                HeatOaCFMBypass,ExCFM,ExhByCFM,HeatExCFM,HeatExhByCFM,HWType,UnitID,
                ConditionsChanged,TotalWeight,RFCurbSpecial1,RFCurbSpecial2,RLOutputData,BaseLength,
                TotalLength,CoolLWT,SupplyFanData,ReturnFanData,HWAlt,Split1Length,Split2Length,ReturnBypass,
                ReHeatTemp,PartNo,OptExCFM,CoolGPM2,BuildPD,InitTemp,FinalTemp,ExternalVol,PipingOpWeight,
                PipingShipWeight,PipingPrice,Unit_ShipDate,Unit_Type,Unit_Size,AirFlow,Voltage,Assembly,Wiring,
                Painting,Unit_Length,Unit_Height,Unit_Width,Rail,UnitSPA,Wheel_Model,TotalModule,ListpriceM1,
                ListpriceM2,ListpriceM3,ListpriceM4,ListpriceM5,ListpriceM6,ListpriceM7,ListpriceM8,ListpriceM9,
                ListTotal,TDirtDP,TFilterDp,TCoolDp,THeatDp,TReheatDp,TWheelDp,TotalDp1,TotalDp2,OADB0,
                OAWB0,OADB1,OAWB1,RADB0,RAWB0,RADB1,RAWB1,SACFM,RABPCFM,MXBPCFM,DesireDB0,
                RelHM,SAESP,EAESP,Altitude,ReturnFanData_2,PR2_Code,HeatGPM2,HeatBuildPD,HeatInitTemp,
                HeatFinalTemp,HeatExternalVol,HeatPipingOpWeight,HeatPipingShipWeight,HeatPipingPrice,
                ReducedCFM,ReducedOACFM,ReducedMADB,ReducedMAWB,V208,OutsideSP,ExhaustSP,OAESP,EXAESP,DraftUnit,
                CompCap,SplitSysID,HeatSizing,DischargeLoss,SuctionLoss,LiquidLoss,LineSizeData,FLLeavingTemp,
                WSE_Operation,WSE_FLTemp,DesireGasDB0,MinVAVSP,PreHeatLVTemp, OptElectricPreheat, SST,
                ReducedMADBHeat, ReducedMAWBHeat, SelectedFanSpeed, SelectedFanSpeedPartialLoad, LastModifiedDate
                , StockOrderID
                , ModelID
                , Multiplier
                , AvailableDate
             ) Values (
                @OrderDetailGUID, @OrderGuid, @JobID, @OrdQty, @ProductDesc, @Tag, @ListPrice, @SpecialPrice, @SpecialInfo,@CFM, @MaDB, @MaWB,
             @HeatMaDB, @HeatMaWB, @OaCFM, @OADB, @OaWb, @HeatOaDB, @HeatOaWB, @RaCFM, @RaDB, @RaWB, @HeatRaDB,
                @HeatRaWB, @EvapBypass, @SupplySP, @ReturnSP, @DirtSP, @FLType, @CoolGPM, @GlyPer, @CoolTemp,
                @PreHeatFLType, @PreHeatGlylPer, @PreHeatTemp, @PreHeatGPM, @PreHeatPSIG, @HeatMinCFM4VAV,
                @HeatInLADB, @HeatFLType, @HeatGlylPer, @HeatTemp, @HeatGPM, @HeatPSIG, @OACFMBypass,
                @HeatOaCFMBypass, @ExCFM, @ExhByCFM, @HeatExCFM, @HeatExhByCFM, @HWType, @UnitID,
                @ConditionsChanged, @TotalWeight, @RFCurbSpecial1, @RFCurbSpecial2, @RLOutputData, @BaseLength,
                @TotalLength, @CoolLWT, @SupplyFanData, @ReturnFanData, @HWAlt, @Split1Length, @Split2Length, @ReturnBypass,
                @ReHeatTemp, @PartNo, @OptExCFM, @CoolGPM2, @BuildPD, @InitTemp, @FinalTemp, @ExternalVol, @PipingOpWeight,
                @PipingShipWeight, @PipingPrice, @Unit_ShipDate, @Unit_Type, @Unit_Size, @AirFlow, @Voltage, @Assembly,@Wiring,
                @Painting, @Unit_Length, @Unit_Height, @Unit_Width, @Rail, @UnitSPA, @Wheel_Model, @TotalModule, @ListpriceM1,
                @ListpriceM2, @ListpriceM3, @ListpriceM4, @ListpriceM5, @ListpriceM6, @ListpriceM7, @ListpriceM8, @ListpriceM9,
                @ListTotal, @TDirtDP, @TFilterDp, @TCoolDp, @THeatDp, @TReheatDp, @TWheelDp, @TotalDp1, @TotalDp2, @OADB0,
                @OAWB0, @OADB1, @OAWB1, @RADB0, @RAWB0, @RADB1, @RAWB1, @SACFM, @RABPCFM, @MXBPCFM, @DesireDB0,
                @RelHM, @SAESP, @EAESP, @Altitude, @ReturnFanData_2, @PR2_Code, @HeatGPM2, @HeatBuildPD, @HeatInitTemp,
                @HeatFinalTemp, @HeatExternalVol, @HeatPipingOpWeight, @HeatPipingShipWeight, @HeatPipingPrice,
                @ReducedCFM, @ReducedOACFM, @ReducedMADB, @ReducedMAWB, @V208, @OutsideSP, @ExhaustSP, @OAESP, @EXAESP, @DraftUnit,
                @CompCap, @SplitSysID, @HeatSizing, @DischargeLoss, @SuctionLoss, @LiquidLoss, @LineSizeData, @FLLeavingTemp,
                @WSE_Operation, @WSE_FLTemp, @DesireGasDB0, @MinVAVSP
                ,@PreHeatLVTemp, @OptElectricPreheat, @SST,
                @ReducedMADBHeat, @ReducedMAWBHeat, @SelectedFanSpeed, @SelectedFanSpeedPartialLoad, @LastModifiedDate
                , @stockOrderID
                , @modelID
                , @multiplier
                , @availableDate
            );";

            // Both GUIDs are stored as text. Guid.ToString() gives the 36-character hyphenated
            // lowercase form, so any lookup against these columns has to compare strings in that
            // same form.
            parms.Add(DataServices.CreateOleDbParameter("@OrderDetailGUID", orderDetailGuid.ToString(), vwc));
            parms.Add(DataServices.CreateOleDbParameter("@OrderGuid", orderGuid.ToString(), vwc));
            parms.Add(DataServices.CreateOleDbParameter("@JobID", jobID, it));
            // OrdQty is a short and is bound as SmallInt, which limits it to the range −32768 to
            // 32767.
            parms.Add(DataServices.CreateOleDbParameter("@OrdQty", ordQty, sm));
            parms.Add(DataServices.CreateOleDbParameter("@ProductDesc", productDesc, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Tag", tag, vwc));
            // Math.Round(decimal, 2) uses banker's rounding, so a value exactly halfway goes to
            // the even hundredth. For example, 10.125 is stored as 10.12 and 10.135 as 10.14.
            parms.Add(DataServices.CreateOleDbParameter("@ListPrice", Math.Round(listPrice, 2), db));
            parms.Add(DataServices.CreateOleDbParameter("@SpecialPrice", Math.Round(specialPrice, 2), db));
            // SpecialInfo is bound as long text, so it is not limited to the shorter VarWChar
            // field length.
            parms.Add(DataServices.CreateOleDbParameter("@SpecialInfo", specialInfo, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@CFM", cfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@MaDB", madb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@MaWB", mawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatMaDB", heatmadb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatMaWB", heatmawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OaCFM", oacfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@OADB", oadb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OaWb", oawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatOaDB", heatoadb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatOaWB", heatoawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RaCFM", racfm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RaDB", radb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RaWB", rawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatRaDB", heatradb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatRaWB", heatrawb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@EvapBypass", evapbypass, it));
            parms.Add(DataServices.CreateOleDbParameter("@SupplySP", supplysp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReturnSP", returnsp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@DirtSP", dirtsp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@FLType", fltype, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@CoolGPM", coolgpm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@GlyPer", glyper, xl));
            parms.Add(DataServices.CreateOleDbParameter("@CoolTemp", coolTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatFLType", preheatfltype, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatGlylPer", preheatglylper, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatTemp", preheattemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatGPM", preheatgpm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatPSIG", preheatpsig, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatMinCFM4VAV", heatmincfm4vav, it));
            parms.Add(DataServices.CreateOleDbParameter("@HeatInLADB", heatinladb, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatFLType", heatfltype, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@HeatGlylPer", heatglylper, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatTemp", heattemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatGPM", heatgpm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatPSIG", heatpsig, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OACFMBypass", oacfmbypass, it));
            parms.Add(DataServices.CreateOleDbParameter("@HeatOaCFMBypass", heatoacfmbypass, it));
            parms.Add(DataServices.CreateOleDbParameter("@ExCFM", excfm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ExhByCFM", exhbycfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@HeatExCFM", heatexcfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@HeatExhByCFM", heatexhbycfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@HWType", hwtype, sm));
            // UnitID here is the caller's string identifier for the unit. It is a different value
            // from the numeric identity this method returns.
            parms.Add(DataServices.CreateOleDbParameter("@UnitID", unitid, vwc));
            // The bool is bound as Boolean, so true and false reach the column directly with no
            // 0/1 conversion in this code.
            parms.Add(DataServices.CreateOleDbParameter("@ConditionsChanged", conditionschanged, bl));
            parms.Add(DataServices.CreateOleDbParameter("@TotalWeight", totalWeight, it));
            parms.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial1", rfcurbspecial1, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial2", rfcurbspecial2, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@RLOutputData", rloutputdata, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@BaseLength", baseLength, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TotalLength", totallength, xl));
            parms.Add(DataServices.CreateOleDbParameter("@CoolLWT", coollwt, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SupplyFanData", supplyfandata, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@ReturnFanData", returnfandata, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@HWAlt", hwalt, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Split1Length", split1Length, xl));
            parms.Add(DataServices.CreateOleDbParameter("@Split2Length", split2Length, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReturnBypass", returnBypass, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReHeatTemp", reheatTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PartNo", partNo, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@OptExCFM", optExCfm, it));
            parms.Add(DataServices.CreateOleDbParameter("@CoolGPM2", coolGPM2, xl));
            parms.Add(DataServices.CreateOleDbParameter("@BuildPD", buildPD, xl));
            parms.Add(DataServices.CreateOleDbParameter("@InitTemp", initTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@FinalTemp", finalTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ExternalVol", externalVol, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PipingOpWeight", pipingOpWeight, xl));
            parms.Add(DataServices.CreateOleDbParameter("@PipingShipWeight", pipingShipWeight, xl));
            // PipingPrice is passed unrounded, unlike ListPrice and SpecialPrice, so it keeps
            // whatever precision the caller supplied.
            parms.Add(DataServices.CreateOleDbParameter("@PipingPrice", pipingPrice, db));
            // The ship date is passed as the caller's DateTime, with its time portion included.
            parms.Add(DataServices.CreateOleDbParameter("@Unit_ShipDate", unit_ShipDate, dt));
            parms.Add(DataServices.CreateOleDbParameter("@Unit_Type", unit_Type, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Unit_Size", unit_Size, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@AirFlow", airFlow, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Voltage", voltage, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Assembly", assembly, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Wiring", wiring, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Painting", painting, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Unit_Length", unit_Length, xl));
            parms.Add(DataServices.CreateOleDbParameter("@Unit_Height", unit_Height, xl));
            parms.Add(DataServices.CreateOleDbParameter("@Unit_Width", unit_Width, xl));
            parms.Add(DataServices.CreateOleDbParameter("@Rail", rail, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@UnitSPA", unitSpa, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@Wheel_Model", wheel_Model, vwc));
            // TotalModule is stored as given, with no rounding.
            parms.Add(DataServices.CreateOleDbParameter("@TotalModule", totalModule, db));
            // Each per-module list price is rounded to a whole number with Math.Round(decimal),
            // which also rounds halves to even. For example, 1234.5 becomes 1234, 1235.5 becomes
            // 1236 and 99.49 becomes 99. This differs from ListPrice, which keeps two decimals.
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM1", Math.Round(listPriceM1), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM2", Math.Round(listPriceM2), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM3", Math.Round(listPriceM3), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM4", Math.Round(listPriceM4), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM5", Math.Round(listPriceM5), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM6", Math.Round(listPriceM6), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM7", Math.Round(listPriceM7), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM8", Math.Round(listPriceM8), db));
            parms.Add(DataServices.CreateOleDbParameter("@ListpriceM9", Math.Round(listPriceM9), db));
            // ListTotal is stored exactly as passed and is not recomputed from the rounded module
            // prices. For example, module prices of 10.4 and 10.4 are stored as 10 and 10, while a
            // total of 20.8 stays 20.8.
            parms.Add(DataServices.CreateOleDbParameter("@ListTotal", listTotal, db));
            parms.Add(DataServices.CreateOleDbParameter("@TDirtDP", tDirtDP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TFilterDp", tFilterDp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TCoolDp", tCoolDp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@THeatDp", tHeatDp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TReheatDp", tReheatDp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TWheelDp", tWheelDp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TotalDp1", totalDp1, xl));
            parms.Add(DataServices.CreateOleDbParameter("@TotalDp2", totalDp2, xl));
            // The numbered outdoor and return air readings (suffixes 0 and 1) are each stored in
            // their own Single column, in the order listed in the statement.
            parms.Add(DataServices.CreateOleDbParameter("@OADB0", oadb0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OAWB0", oawb0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OADB1", oadb1, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OAWB1", oawb1, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RADB0", radb0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RAWB0", rawb0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RADB1", radb1, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RAWB1", rawb1, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SACFM", sacfm, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RABPCFM", RABPCFM, xl));
            parms.Add(DataServices.CreateOleDbParameter("@MXBPCFM", MXBPCFM, xl));
            parms.Add(DataServices.CreateOleDbParameter("@DesireDB0", DesireDB0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@RelHM", RelHM, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SAESP", SAESP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@EAESP", EAESP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@Altitude", Altitude, xl));
            // ReturnFanData_2 is long text, like ReturnFanData, and is bound separately.
            parms.Add(DataServices.CreateOleDbParameter("@ReturnFanData_2", ReturnFanData_2, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@PR2_Code", PR2_Code, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@HeatGPM2", HeatGPM2, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatBuildPD", HeatBuildPD, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatInitTemp", HeatInitTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatFinalTemp", HeatFinalTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatExternalVol", HeatExternalVol, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatPipingOpWeight", HeatPipingOpWeight, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatPipingShipWeight", HeatPipingShipWeight, xl));
            parms.Add(DataServices.CreateOleDbParameter("@HeatPipingPrice", HeatPipingPrice, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedCFM", ReducedCFM, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedOACFM", ReducedOACFM, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedMADB", ReducedMADB, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedMAWB", ReducedMAWB, xl));
            parms.Add(DataServices.CreateOleDbParameter("@V208", V208, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OutsideSP", OutsideSP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ExhaustSP", ExhaustSP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OAESP", OAESP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@EXAESP", EXAESP, xl));
            parms.Add(DataServices.CreateOleDbParameter("@DraftUnit", DraftUnit, xl));
            parms.Add(DataServices.CreateOleDbParameter("@CompCap", CompCap, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SplitSysID", SplitSysID, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@HeatSizing", HeatSizing, xl));
            parms.Add(DataServices.CreateOleDbParameter("@DischargeLoss", DischargeLoss, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SuctionLoss", SuctionLoss, xl));
            parms.Add(DataServices.CreateOleDbParameter("@LiquidLoss", LiquidLoss, xl));
            // LineSizeData is bound as long text, the same way as the other serialized data
            // strings.
            parms.Add(DataServices.CreateOleDbParameter("@LineSizeData", LineSizeData, lvwc));
            parms.Add(DataServices.CreateOleDbParameter("@FLLeavingTemp", FLLeavingTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@WSE_Operation", WSE_Operation, xl));
            parms.Add(DataServices.CreateOleDbParameter("@WSE_FLTemp", WSE_FLTemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@DesireGasDB0", DesireGasDB0, xl));
            parms.Add(DataServices.CreateOleDbParameter("@MinVAVSP", MinVAVSP, xl));
            // PreHeatLVTemp begins the last group of placeholders in the Values list. Its position
            // here matches its position there, even though the SQL text breaks the line at a
            // different point.
            parms.Add(DataServices.CreateOleDbParameter("@PreHeatLVTemp", preheatlvtemp, xl));
            parms.Add(DataServices.CreateOleDbParameter("@OptElectricPreheat", optElectricPreheat, it));
            parms.Add(DataServices.CreateOleDbParameter("@SST", sst, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedMADBHeat", reducedMADBHeat, xl));
            parms.Add(DataServices.CreateOleDbParameter("@ReducedMAWBHeat", reducedMAWBHeat, xl));
            parms.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeed", selectedFanSpeed, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeedPartialLoad", selectedFanSpeedPartialLoad, vwc));
            // LastModifiedDate is not taken from the caller. It is stamped with the local clock at
            // the moment this call builds its parameters.
            parms.Add(DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, dt));
            // The four optional fields come last. Their placeholders use lowercase names in the
            // SQL, which has no effect because binding is by position. When the caller omits
            // stockOrderID or modelID, the default strings are written as they are.
            parms.Add(DataServices.CreateOleDbParameter("@stockOrderID", stockOrderID, vwc));
            parms.Add(DataServices.CreateOleDbParameter("@modelID", modelID, vwc));
            // Multiplier defaults to 1 when the caller omits it, and it is stored as Numeric
            // without rounding.
            parms.Add(DataServices.CreateOleDbParameter("@multiplier", multiplier, db));

            // availableDate arrives as a string. When it is omitted, null, empty or only
            // whitespace, the column gets NULL instead of a parsed date.
            if (!String.IsNullOrWhiteSpace(availableDate))
            {
                // DateTime.Parse uses the current culture, so the same text can parse differently
                // on machines with other regional settings. Text it cannot parse throws
                // FormatException here, before the INSERT runs, so no row is written.
                parms.Add(DataServices.CreateOleDbParameter("@availableDate", DateTime.Parse(availableDate), dt));
            }
            else
            {
                // DBNull.Value writes SQL NULL. This one call gives no OleDbType, unlike every
                // other parameter.
                parms.Add(DataServices.CreateOleDbParameter("@availableDate", DBNull.Value));
            }

            // A caller-supplied connection takes priority. Otherwise the shared order connection
            // is used. The same expression is used again for the identity query, so both
            // statements run on one connection.
            int rowsAffected = DataServices.ExecuteNonQuery(insertStatement, parms, orderConn ?? ConnectionGroup.OrderConnection);
            // Only a positive row count counts as success. A zero count leads to the error branch.
            if (rowsAffected > 0)
            {
                // @@Identity returns the last identity value generated on this connection. That is
                // why it is queried right after the insert and on the same resolved connection.
                // Any other insert on that connection in between would change the value read. The
                // int result is widened to long when it is returned.
                int unitID = Convert.ToInt32(DataServices.ExecuteScalar("SELECT @@Identity", orderConn ?? ConnectionGroup.OrderConnection));
                // The console message is written only on success and does not affect the returned
                // value.
                Console.WriteLine("Unit was inserted.");


                // Tags are saved only when a list is supplied. A null list skips this step, while
                // an empty list is still passed on.
                if (orderDetailTags != null)
                {
                    // The tags are linked by the new numeric unit ID and by both GUIDs. This call
                    // receives orderConn exactly as the caller gave it.
                    OrderServices.InsertOrderDetailTags(unitID, orderGuid, orderDetailGuid, orderDetailTags, orderConn);
                }

                // The job is marked as changed only on a successful insert.
                OrderServices.SetIsDirty(jobID, true, orderConn);

                // The returned value is the identity read from the database, not the UnitID string
                // that was inserted.
                return unitID;
            }
            else
            {
                // The exception is created only so it can be handed to the error handler for
                // logging and display. It is never thrown, so control continues to the return
                // below.
                Exception exception = new Exception(string.Format("An error has occurred while inserting the unit."));
                ErrorHandler.LogAndPresentError(exception, "An error has occurred while inserting the unit.", "Save Unit Failed");
                // -1 signals failure to the caller. On this path no tags are saved and the job is
                // not marked as changed.
                return -1;
            }
        }
    }
}
