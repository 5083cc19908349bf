/*
 * Inserts one unit row into the OrderDetail table and returns the row's new GUID, or null when no
 * row was written. The single method builds one parameterized INSERT and adds an OleDb parameter
 * for every column, in the same order as the VALUES list. It runs the statement through
 * DataServices, on the caller's connection or on ConnectionGroup.OrderConnection. On success it
 * can save the unit's tags, keyed by the identity value the insert produced, and then calls
 * OrderServices.SetIsDirty for the job. On a zero row count it reports through the error handler
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;

using QUANOTO.Connection;
using QUANOTO.Utility;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Utility.Objects;
using QUANOTO.Utility.Objects.Objects;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
		
        #region Insert Queries

        
        /// <summary>
        /// Every stored column of the row arrives as a separate argument. The trailing optional
        /// arguments let callers leave out the stock order, model, multiplier, availability date,
        /// tags and connection. A null return is the only failure signal for an insert that affects
        /// no rows. Nothing here catches exceptions, so an error from parsing or from the
        /// DataServices calls reaches the caller.
        /// </summary>
        public static Guid? InsertUnit(
            Guid orderGuid,  int jobID,  Int16 ordQty,  string productDesc, string tag, decimal listPrice, decimal specialPrice,  string specialInfo,  int cfm,  float madb,  
			float mawb,  float heatmadb,  float heatmawb,  int oacfm,  float oadb,  float oawb,  float heatoadb,  float heatoawb,  float racfm,  float radb,  float rawb,  
			float heatradb,  float heatrawb,  int evapbypass,  float supplysp,  float returnsp,  float dirtsp,  string fltype,  float coolgpm,  float glyper,  float coolTemp,
			string preheatfltype,  float preheatglylper,  float preheattemp,  float preheatgpm,  float preheatpsig,  int heatmincfm4vav,  float heatinladb,  string heatfltype,
			float heatglylper,  float heattemp,  float heatgpm,  float heatpsig,  int oacfmbypass,  int heatoacfmbypass,  float excfm,  int exhbycfm,  int heatexcfm,  
			int heatexhbycfm,  Int16 hwtype,  string unitid,  bool conditionschanged,  int totalWeight,  string rfcurbspecial1,  string rfcurbspecial2,
			string rloutputdata,  float baseLength,  float totallength,  float coollwt,  string supplyfandata,  string returnfandata,  string hwalt,  float split1Length,
			float split2Length,  float returnBypass,  float reheatTemp,  string partNo,  int optExCfm,  float coolGPM2,  float buildPD,  float initTemp, float finalTemp,  
			float externalVol,  float pipingOpWeight,  float pipingShipWeight,  decimal pipingPrice, DateTime unit_ShipDate, string unit_Type, string unit_Size, string airFlow,
			string voltage, string assembly, string wiring, string painting, float unit_Length, float unit_Height, float unit_Width, string rail, string unitSpa, string wheel_Model,
			decimal totalModule, decimal listPriceM1, decimal listPriceM2, decimal listPriceM3, decimal listPriceM4, decimal listPriceM5, decimal listPriceM6, decimal listPriceM7,
			decimal listPriceM8, decimal listPriceM9, decimal listTotal,float tDirtDP, float tFilterDp,float tCoolDp, float tHeatDp, float tReheatDp, float tWheelDp, float totalDp1,
			float totalDp2, float oadb0, float oawb0, float oadb1, float oawb1, float radb0, float rawb0, float radb1, float rawb1, float sacfm, float RABPCFM, float MXBPCFM, float  DesireDB0,
			float RelHM, float SAESP, float EAESP, float Altitude, string ReturnFanData_2, string PR2_Code, float HeatGPM2, float HeatBuildPD, float HeatInitTemp,
			float HeatFinalTemp, float HeatExternalVol, float HeatPipingOpWeight, float HeatPipingShipWeight, decimal HeatPipingPrice,
			float ReducedCFM, float ReducedOACFM, float ReducedMADB, float ReducedMAWB, float V208, float OutsideSP, float ExhaustSP, float OAESP, float EXAESP, bool DraftUnit, float CompCap, string SplitSysID, float HeatSizing,
			float DischargeLoss, float SuctionLoss, float LiquidLoss, string LineSizeData, float FLLeavingTemp, float WSE_Operation, float WSE_FLTemp, float DesireGasDB0, float MinVAVSP, float preheatlvtemp, int optElectricPreheat,
			float sst,  float reducedMADBHeat, float reducedMAWBHeat, string selectedFanSpeed, string selectedFanSpeedPartialLoad
            , string stockOrderID = "", string modelID = "", decimal multiplier = 1M, string availableDate = "" , List<OrderDetailTagDTO> orderDetailTags = null
            , IDbConnection orderConn = null
            )
        {
            // DataServices.ExecuteNonQuery receives these parameters in list order, so the order
            // of the Add calls below matters.
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // These are local aliases for the OleDb types. Strings go as Unicode VarWChar, long
            // free-text fields as LongVarWChar, floats as Single, whole numbers as Integer or
            // SmallInt, and decimals as Numeric.
            const OleDbType OLE_VARCHAR = OleDbType.VarWChar;
            const OleDbType OLE_LONGVARCHAR = OleDbType.LongVarWChar;
            const OleDbType OLE_BIT = OleDbType.Boolean;
            const OleDbType OLE_REAL = OleDbType.Single;
            const OleDbType OLE_SMALLINT = OleDbType.SmallInt;
            const OleDbType OLE_INT = OleDbType.Integer;
            const OleDbType OLE_DATETIME = OleDbType.Date;
			const OleDbType OLE_NUMERIC = OleDbType.Numeric;

            // The builder gets only one Append, so it just holds the fixed statement text. No
            // values are spliced into the SQL; every value goes through a parameter.
            StringBuilder sql = new StringBuilder();
            // OleDb binds parameters by position, not by name. The column list, the VALUES
            // placeholders and the parameters.Add calls must therefore keep the same order and
            // count. If a column is added in one place and not the others, every later value
            // shifts into the wrong column or the statement fails. LastModifiedDate is filled in
            // here and is not supplied by callers.
            sql.Append(@"Insert Into OrderDetail (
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
                @WSE_Operation, @WSE_FLTemp, @DesireGasDB0, @MinVAVSP  ,@PreHeatLVTemp, @OptElectricPreheat, @SST,
                @ReducedMADBHeat, @ReducedMAWBHeat, @SelectedFanSpeed, @SelectedFanSpeedPartialLoad, @LastModifiedDate
                , @stockOrderID
                , @modelID
                , @multiplier
                , @availableDate
            );");

            // The client creates the row key, so it can be returned and passed to the tag insert
            // without reading it back from the table.
            Guid detailGuid = Guid.NewGuid();

            // GUIDs are stored as their default string form, 36 characters with hyphens, so any
            // lookup must compare on that text.
            parameters.Add(DataServices.CreateOleDbParameter("@OrderDetailGUID", detailGuid.ToString(), OLE_VARCHAR));
            // The parent order's GUID is stored the same way, as text.
            parameters.Add(DataServices.CreateOleDbParameter("@OrderGuid", orderGuid.ToString(), OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobID, OLE_INT));
            // The argument is an Int16, so quantities are limited to -32768 through 32767 before
            // they reach the database.
            parameters.Add(DataServices.CreateOleDbParameter("@OrdQty", ordQty, OLE_SMALLINT));
            parameters.Add(DataServices.CreateOleDbParameter("@ProductDesc", productDesc, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Tag", tag, OLE_VARCHAR));
            // List and special prices are rounded to two decimals with Math.Round's default
            // round-half-to-even rule. For example, 10.125 is stored as 10.12 and 10.135 as 10.14.
            parameters.Add(DataServices.CreateOleDbParameter("@ListPrice", Math.Round(listPrice, 2), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@SpecialPrice", Math.Round(specialPrice, 2), OLE_NUMERIC));
            // Free-text fields like this one are bound with the long text type rather than the
            // ordinary string type.
            parameters.Add(DataServices.CreateOleDbParameter("@SpecialInfo", specialInfo, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@CFM", cfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@MaDB", madb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@MaWB", mawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMaDB", heatmadb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMaWB", heatmawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OaCFM", oacfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@OADB", oadb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OaWb", oawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaDB", heatoadb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaWB", heatoawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RaCFM", racfm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RaDB", radb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RaWB", rawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatRaDB", heatradb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatRaWB", heatrawb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@EvapBypass", evapbypass, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@SupplySP", supplysp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnSP", returnsp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@DirtSP", dirtsp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@FLType", fltype, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM", coolgpm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@GlyPer", glyper, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@CoolTemp", coolTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatFLType", preheatfltype, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGlylPer", preheatglylper, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatTemp", preheattemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGPM", preheatgpm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatPSIG", preheatpsig, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMinCFM4VAV", heatmincfm4vav, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatInLADB", heatinladb, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatFLType", heatfltype, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGlylPer", heatglylper, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatTemp", heattemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM", heatgpm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPSIG", heatpsig, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OACFMBypass", oacfmbypass, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaCFMBypass", heatoacfmbypass, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@ExCFM", excfm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ExhByCFM", exhbycfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExCFM", heatexcfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExhByCFM", heatexhbycfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@HWType", hwtype, OLE_SMALLINT));
            parameters.Add(DataServices.CreateOleDbParameter("@UnitID", unitid, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@ConditionsChanged", conditionschanged, OLE_BIT));
            parameters.Add(DataServices.CreateOleDbParameter("@TotalWeight", totalWeight, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial1", rfcurbspecial1, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial2", rfcurbspecial2, OLE_VARCHAR));
            // RLOutputData, the supply and return fan data, ReturnFanData_2 and LineSizeData are
            // the other fields bound as long text.
            parameters.Add(DataServices.CreateOleDbParameter("@RLOutputData", rloutputdata, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@BaseLength", baseLength, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TotalLength", totallength, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@CoolLWT", coollwt, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SupplyFanData", supplyfandata, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData", returnfandata, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@HWAlt", hwalt, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Split1Length", split1Length, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@Split2Length", split2Length, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnBypass", returnBypass, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReHeatTemp", reheatTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PartNo", partNo, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@OptExCFM", optExCfm, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM2", coolGPM2, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@BuildPD", buildPD, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@InitTemp", initTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@FinalTemp", finalTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ExternalVol", externalVol, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PipingOpWeight", pipingOpWeight, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PipingShipWeight", pipingShipWeight, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PipingPrice", pipingPrice, OLE_NUMERIC));
            // The ship date is passed as given. The argument is a non-nullable DateTime, so
            // callers cannot send NULL for this column through this method.
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_ShipDate", unit_ShipDate, OLE_DATETIME));
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Type", unit_Type, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Size", unit_Size, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@AirFlow", airFlow, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Voltage", voltage, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Assembly", assembly, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Wiring", wiring, OLE_VARCHAR));
			parameters.Add(DataServices.CreateOleDbParameter("@Painting", painting, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Length", unit_Length, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Height", unit_Height, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Width", unit_Width, OLE_REAL));
			parameters.Add(DataServices.CreateOleDbParameter("@Rail", rail, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@UnitSPA", unitSpa, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@Wheel_Model", wheel_Model, OLE_VARCHAR));
            // TotalModule is passed unrounded, unlike the per-module list prices that follow.
            parameters.Add(DataServices.CreateOleDbParameter("@TotalModule", totalModule, OLE_NUMERIC));
            // Math.Round with no digit count rounds each module price to a whole number, half to
            // even on a tie. So 1234.5 becomes 1234 and 1235.5 becomes 1236, while ListPrice above
            // keeps two decimals.
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM1", Math.Round(listPriceM1), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM2", Math.Round(listPriceM2), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM3", Math.Round(listPriceM3), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM4", Math.Round(listPriceM4), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM5", Math.Round(listPriceM5), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM6", Math.Round(listPriceM6), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM7", Math.Round(listPriceM7), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM8", Math.Round(listPriceM8), OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM9", Math.Round(listPriceM9), OLE_NUMERIC));
            // ListTotal is passed as given. It is not recomputed from the rounded module prices,
            // so it need not equal their sum.
            parameters.Add(DataServices.CreateOleDbParameter("@ListTotal", listTotal, OLE_NUMERIC));
            parameters.Add(DataServices.CreateOleDbParameter("@TDirtDP", tDirtDP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TFilterDp", tFilterDp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TCoolDp", tCoolDp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@THeatDp", tHeatDp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TReheatDp", tReheatDp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TWheelDp", tWheelDp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TotalDp1", totalDp1, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@TotalDp2", totalDp2, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OADB0", oadb0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OAWB0", oawb0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OADB1", oadb1, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OAWB1", oawb1, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RADB0", radb0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RAWB0", rawb0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RADB1", radb1, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RAWB1", rawb1, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SACFM", sacfm, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RABPCFM", RABPCFM, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@MXBPCFM", MXBPCFM, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@DesireDB0", DesireDB0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@RelHM", RelHM, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SAESP", SAESP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@EAESP", EAESP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@Altitude", Altitude, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData_2", ReturnFanData_2, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@PR2_Code", PR2_Code, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM2", HeatGPM2, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatBuildPD", HeatBuildPD, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatInitTemp", HeatInitTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatFinalTemp", HeatFinalTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExternalVol", HeatExternalVol, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingOpWeight", HeatPipingOpWeight, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingShipWeight", HeatPipingShipWeight, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingPrice", HeatPipingPrice, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedCFM", ReducedCFM, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedOACFM", ReducedOACFM, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMADB", ReducedMADB, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMAWB", ReducedMAWB, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@V208", V208, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OutsideSP", OutsideSP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ExhaustSP", ExhaustSP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OAESP", OAESP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@EXAESP", EXAESP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@DraftUnit", DraftUnit, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@CompCap", CompCap, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SplitSysID", SplitSysID, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@HeatSizing", HeatSizing, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@DischargeLoss", DischargeLoss, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SuctionLoss", SuctionLoss, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@LiquidLoss", LiquidLoss, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@LineSizeData", LineSizeData, OLE_LONGVARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@FLLeavingTemp", FLLeavingTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@WSE_Operation", WSE_Operation, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@WSE_FLTemp", WSE_FLTemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@DesireGasDB0", DesireGasDB0, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@MinVAVSP", MinVAVSP, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatLVTemp", preheatlvtemp, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@OptElectricPreheat", optElectricPreheat, OLE_INT));
            parameters.Add(DataServices.CreateOleDbParameter("@SST", sst, OLE_REAL));            
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMADBHeat", reducedMADBHeat, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMAWBHeat", reducedMAWBHeat, OLE_REAL));
            parameters.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeed", selectedFanSpeed, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeedPartialLoad", selectedFanSpeedPartialLoad, OLE_VARCHAR));
            // The modification stamp is the local clock at insert time, taken from DateTime.Now
            // rather than UTC.
            parameters.Add(DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OLE_DATETIME));
            // The default empty strings for stockOrderID and modelID go to CreateOleDbParameter as
            // they are. Multiplier defaults to 1 when the caller omits it.
            parameters.Add(DataServices.CreateOleDbParameter("@stockOrderID", stockOrderID, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@modelID", modelID, OLE_VARCHAR));
            parameters.Add(DataServices.CreateOleDbParameter("@multiplier", multiplier, OLE_NUMERIC));
            // A null, empty or whitespace-only availableDate becomes a database NULL. Any other
            // text is parsed, so an unparseable value throws a FormatException before the insert
            // runs and nothing is written.
            if (!(String.IsNullOrWhiteSpace(availableDate)))
            {
                // DateTime.Parse uses the current culture. The same text can therefore resolve to
                // different days on machines with different day and month ordering.
                parameters.Add(DataServices.CreateOleDbParameter("@availableDate", DateTime.Parse(availableDate), OleDbType.Date));
            }
            else
            {
                // This NULL parameter is created without an explicit type. It still takes the last
                // position, so the positional binding stays aligned with the VALUES list.
                parameters.Add(DataServices.CreateOleDbParameter("@availableDate", DBNull.Value));
            }

            // The caller's connection is used when one is supplied, otherwise the shared
            // ConnectionGroup.OrderConnection. The result is the affected-row count from
            // ExecuteNonQuery.
            int result = DataServices.ExecuteNonQuery( sql.ToString(), parameters, orderConn ?? ConnectionGroup.OrderConnection );
            // A successful single-row insert reports 1. Zero goes to the failure branch.
            if (result > 0)
            {
                // This success message is written only to the console.
                Console.WriteLine("Unit was inserted.");
                // Tags are optional. With null, no tag rows are written and no identity lookup
                // happens. An empty list still triggers the lookup and the call below.
                if (orderDetailTags != null)
                {
                    // Get the order detail row id which will be applied in tag tables save SOs
                    var currentId = Convert.ToInt32(DataServices.ExecuteScalar("SELECT @@Identity", orderConn ?? ConnectionGroup.OrderConnection));
                    // currentId comes from SELECT @@Identity, which returns the last identity
                    // value produced on that connection. It therefore matches the new OrderDetail
                    // row only if nothing else was inserted on that connection in between. The tag
                    // save receives that integer id together with the order GUID and the generated
                    // detail GUID.
                    OrderServices.InsertOrderDetailTags(currentId, orderGuid, detailGuid, orderDetailTags, orderConn);
                }
                // The job is passed to SetIsDirty with true only after the insert and any tag rows
                // succeed. The failure branch never reaches this call.
                OrderServices.SetIsDirty(jobID, true, orderConn);
                // The caller gets the generated GUID, not the integer identity used for the tags.
                return detailGuid;
            }
            else
            {
                // Log and present error popup to user
                EcatWindowsBinder.ErrorHandler.LogAndPresentError(new Exception($@"An error has occurred while inserting the unit."), @"An error has occurred while inserting the unit.", "Save Unit Failed");
                // After the error is logged and shown, null tells the caller that no row was
                // written.
                return null;
            }
        }
        #endregion


    }
}
