/*
 * Reads and writes OrderDetail rows for accessories and modules attached to units in an order, and
 * looks up fan selections, fan data, constants and correction coefficients on a separate fans
 * connection. InsertAccessory and UpdateAccessory both start from FillParametersForUnit, which
 * builds one parameter per OrderDetail column with default values. Each pairs that list with the
 * shared UnitColumns list to build its SQL, so the two must name the same columns in the same
 * order. Order writes go through DataServices on OrderConnection, while fan lookups run on
 * ConnectionGroup.NewfansConnection. Every text argument placed into fan SQL first passes through
 * SqlValue or SqlName.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        /// <summary>
        /// Inserts an Accessory/Module to a unit within an order.
        /// </summary>
        /// <param name="jobId">JobId of what unit the accessory/module is being added to.</param>
        /// <param name="partNumber">PartNumber of the accessory/module.</param>
        /// <param name="description">Description of the accessory/module.</param>
        /// <param name="qty">The Quantity that is ordered.</param>
        /// <param name="price">The price for the accessory/module.</param>
        /// <param name="parentGuid">The orderDetailGUID of the parent if the accessory is a submodule, else null.</param>
        public static long InsertAccessory(long jobId, string partNumber, string description, int qty, decimal price, Guid orderGuid, Guid? parentGuid, decimal multiplier)
        {
            // Passing null for orderDetailGuid makes FillParametersForUnit create a new GUID, so
            // each inserted row gets a fresh OrderDetailGUID.
            List<OleDbParameter> parameters = FillParametersForUnit(jobId, partNumber, description, qty, price, orderGuid, null, parentGuid, multiplier);
            string columns = string.Empty;
            string values = string.Empty;

            // Builds matching column and placeholder lists in UnitColumns order; for example,
            // columns JobID and OrdQty give "JobID,OrdQty," and "@JobID,@OrdQty,". OleDb binds
            // parameters by position, so the parameter list must follow this same order.
            foreach (string column in UnitColumns)
            {
                columns += column + ",";
                values += "@" + column + ",";
            }

            // Trim(',') drops the trailing comma that the loop leaves on both lists.
            DataServices.ExecuteNonQuery("Insert Into OrderDetail (" + columns.Trim(',') + ") Values (" + values.Trim(',') + ");", parameters, OrderConnection);
            // @@IDENTITY is scoped to the connection, so it reads OrderConnection, the same
            // connection as the insert, to get the new row's key. The scalar's text is parsed to
            // long.
            return long.Parse(DataServices.ExecuteScalar("SELECT @@IDENTITY", OrderConnection).ToString());
        }

        /// <summary>
        /// Returns the largest ItemNo in OrderDetail: sorting by ItemNo descending and taking the
        /// top row leaves the maximum, which To&lt;int&gt; converts.
        /// </summary>
        public static int GetLatestItemNumber()
        {
            string SQL = "SELECT Top 1 ItemNo FROM OrderDetail " +
                "WHERE (SELECT MAX(ItemNo) from OrderDetail) " +
                "Order by ItemNo desc";
            return ConnectionGroup.OrderConnection.ExecuteScalar(SQL).To<int>();
        }
        /// <summary>
        /// Loads every OrderDetail row whose ItemNo is strictly above itemNo; for example, passing
        /// 500, as read earlier from GetLatestItemNumber, returns only rows with ItemNo 501 and up.
        /// </summary>
        public static List<OrderService.OrderDetail> GetLatestUnits(int itemNo)
        {
            return ConnectionGroup.OrderConnection.CreateDataTable("SELECT * FROM OrderDetail WHERE ItemNo > " + itemNo.ToString()).ToWith<List<OrderService.OrderDetail>>();
        }

        /// <summary>
        /// Updates an Accessory/Module to a unit within an order.
        /// </summary>
        /// <param name="unitId">What accessory/module of the unit it to be updated.</param>
        /// <param name="jobId">JobId of what unit the accessory/module is being added to.</param>
        /// <param name="partNumber">PartNumber of the accessory/module.</param>
        /// <param name="description">Description of the accessory/module.</param>
        /// <param name="qty">The Quantity that is ordered.</param>
        /// <param name="price">The price for the accessory/module.</param>
        /// <param name="parentGuid">The orderDetailGUID of the parent if the accessory is a submodule, else null.</param>
        public static long UpdateAccessory(long unitId, long jobId, string partNumber, string description, int qty, decimal price, Guid orderGuid, Guid orderDetailGuid, Guid? parentGuid, decimal multiplier)
        {

            // The update is split into batches of at most take columns per UPDATE statement, and
            // skip is the index of the first column in the current batch.
            int skip = 0;
            int take = 51;
            List<OleDbParameter> parameters = null;
            List<string> paramsUsed = null;
            string columns = string.Empty;

            // Each pass writes one batch to the same row. With 120 columns, the passes cover
            // indexes 0–50, 51–101 and 102–119, giving three statements. An empty UnitColumns runs
            // no statement at all.
            while (skip < UnitColumns.Count)
            {
                paramsUsed = new List<string>();
                // A fresh parameter list is built on each pass, so no OleDbParameter object is
                // shared between statements. Every column in UnitColumns is written, so fields not
                // passed in are set back to FillParametersForUnit's defaults. Values taken from
                // DateTime.Now are read again on each pass.
                parameters = FillParametersForUnit(jobId, partNumber, description, qty, price, orderGuid, orderDetailGuid, parentGuid, multiplier);
                columns = string.Empty;
                for (var i = skip; i < skip + take && i < UnitColumns.Count; i++)
                {
                    // Each column becomes Name=@Name, so the placeholder names match the parameter
                    // names that GetParametersWithoutExcess filters on.
                    columns += string.Format("{0}=@{0},", UnitColumns[i]);
                    paramsUsed.Add(UnitColumns[i]);
                }

                skip += take;

                string sql = string.Format("Update OrderDetail Set {0} WHERE ItemNo = @ItemNo;", columns.Trim(','));
                // Keeps only this batch's parameters, in fill order. That order must match the SET
                // order, because binding is positional.
                parameters = GetParametersWithoutExcess(paramsUsed, parameters);
                // @ItemNo is added last because its placeholder comes last in the statement, after
                // WHERE.
                parameters.Add(DataServices.CreateOleDbParameter("@ItemNo", unitId, OleDbType.Numeric));
                DataServices.ExecuteNonQuery(sql, parameters, OrderConnection);
            }
            // Returns the unitId that was passed in unchanged; nothing is read back from the
            // database.
            return unitId;

        }
        /// <summary>
        /// Sets ParentGUID on one row by writing the GUID as a braced literal directly into the
        /// statement, with ItemNo as its decimal text; for example, ItemNo 42 gives WHERE [ItemNo]
        /// = 42.
        /// </summary>
        public static void UpdateAccessoryWithParentGUID(int itemNo, Guid? parentGUID)
        {
            DataServices.ExecuteNonQuery("Update OrderDetail Set ParentGUID = {" + parentGUID + "} " +
                    "WHERE [ItemNo] = " + itemNo.ToString(), OrderConnection);
        }

        /// <summary>
        /// Fills the parameters for an Accessory/Module insert or update.
        /// </summary>
        /// <param name="jobId">JobId of the unit the Accessory/Module is being added to.</param>
        /// <param name="partNumber">PartNumber of the Accessory/Module.</param>
        /// <param name="description">Description of the Accessory/Module.</param>
        /// <param name="qty">Quantity that is being ordered.</param>
        /// <param name="price">Price for the Accessory/Module.</param>
        private static List<OleDbParameter> FillParametersForUnit(long jobId, string partNumber, string description, int qty, decimal price, Guid orderGuid, Guid? orderDetailGuid, Guid? parentGuid, decimal multiplier)
        {
            // Builds one parameter per OrderDetail column, named @ plus the column name. Only the
            // method's arguments, the GUIDs and the two dates carry real values; every other
            // parameter gets 0, false or empty text.
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // Short aliases for the OleDb types used below: VarWChar for Unicode text,
            // LongVarWChar for long Unicode text, and then Numeric, Boolean, Date and Currency.
            OleDbType str = OleDbType.VarWChar;
            OleDbType bStr = OleDbType.LongVarWChar;
            OleDbType num = OleDbType.Numeric;
            OleDbType bln = OleDbType.Boolean;
            OleDbType date = OleDbType.Date;
            OleDbType cur = OleDbType.Currency;

            // An update passes the row's existing OrderDetailGUID and keeps it. An insert passes
            // null and gets a new random GUID here.
            if (!orderDetailGuid.HasValue)
                orderDetailGuid = Guid.NewGuid();

            // The order of these Add calls is the order in which OleDb binds values. It must match
            // UnitColumns, so adding, removing or moving a line needs the same change there.
            parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobId, num));                                //[JobID]
            parameters.Add(DataServices.CreateOleDbParameter("@OrdQty", qty, num));                                 //[OrdQty]
            parameters.Add(DataServices.CreateOleDbParameter("@ProductDesc", description, str));                   //[ProductDesc]
            parameters.Add(DataServices.CreateOleDbParameter("@Tag", string.Empty, str));                           //[Tag]
            // The price is sent as Currency, while SpecialPrice below is fixed at zero.
            parameters.Add(DataServices.CreateOleDbParameter("@ListPrice", price, cur));                            //[ListPrice]
            parameters.Add(DataServices.CreateOleDbParameter("@SpecialPrice", 0, cur));                             //[SpecialPrice]
            parameters.Add(DataServices.CreateOleDbParameter("@Multiplier", multiplier, num));                      //[Multiplier]
            parameters.Add(DataServices.CreateOleDbParameter("@SpecialInfo", string.Empty, bStr));                  //[SpecialInfo]
            parameters.Add(DataServices.CreateOleDbParameter("@CFM", 0, num));                                      //[CFM]
            parameters.Add(DataServices.CreateOleDbParameter("@MaDB", 0, num));                                     //[MaDB]
            parameters.Add(DataServices.CreateOleDbParameter("@MaWB", 0, num));                                     //[MaWB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMaDB", 0, num));                                 //[HeatMaDB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMaWB", 0, num));                                 //[HeatMaWB]
            parameters.Add(DataServices.CreateOleDbParameter("@OaCFM", 0, num));                                    //[OaCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@OADB", 0, num));                                     //[OADB]
            parameters.Add(DataServices.CreateOleDbParameter("@OaWb", 0, num));                                     //[OaWb]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaDB", 0, num));                                 //[HeatOaDB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaWB", 0, num));                                 //[HeatOaWB]
            parameters.Add(DataServices.CreateOleDbParameter("@RaCFM", 0, num));                                    //[RaCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@RaDB", 0, num));                                     //[RaDB]
            parameters.Add(DataServices.CreateOleDbParameter("@RaWB", 0, num));                                     //[RaWB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatRaDB", 0, num));                                 //[HeatRaDB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatRaWB", 0, num));                                 //[HeatRaWB]
            parameters.Add(DataServices.CreateOleDbParameter("@EvapBypass", 0, num));                               //[EvapBypass]
            parameters.Add(DataServices.CreateOleDbParameter("@SupplySP", 0, num));                                 //[SupplySP]
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnSP", 0, num));                                 //[ReturnSP]
            parameters.Add(DataServices.CreateOleDbParameter("@DirtSP", 0, num));                                   //[DirtSP]
            parameters.Add(DataServices.CreateOleDbParameter("@FLType", string.Empty, str));                        //[FLType]
            parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM", 0, num));                                  //[CoolGPM]
            parameters.Add(DataServices.CreateOleDbParameter("@GlyPer", 0, num));                                   //[GlyPer]
            parameters.Add(DataServices.CreateOleDbParameter("@CoolTemp", 0, num));                                 //[CoolTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatFLType", string.Empty, str));                //[PreHeatFLType]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGlylPer", 0, num));                           //[PreHeatGlylPer]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatTemp", 0, num));                              //[PreHeatTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGPM", 0, num));                               //[PreHeatGPM]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatPSIG", 0, num));                              //[PreHeatPSIG]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatMinCFM4VAV", 0, num));                           //[HeatMinCFM4VAV]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatInLADB", 0, num));                               //[HeatInLADB]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatFLType", string.Empty, str));                    //[HeatFLType]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGlylPer", 0, num));                              //[HeatGlylPer]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatTemp", 0, num));                                 //[HeatTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM", 0, num));                                  //[HeatGPM]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPSIG", 0, num));                                 //[HeatPSIG]
            parameters.Add(DataServices.CreateOleDbParameter("@OACFMBypass", 0, num));                              //[OACFMBypass]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatOaCFMBypass", 0, num));                          //[HeatOaCFMBypass]
            parameters.Add(DataServices.CreateOleDbParameter("@ExCFM", 0, num));                                    //[ExCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@ExhByCFM", 0, num));                                 //[ExhByCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExCFM", 0, num));                                //[HeatExCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExhByCFM", 0, num));                             //[HeatExhByCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@HWType", 0, num));                                   //[HWType]
            parameters.Add(DataServices.CreateOleDbParameter("@UnitID", string.Empty, str));                        //[UnitID]
            parameters.Add(DataServices.CreateOleDbParameter("@ConditionsChanged", false, bln));                    //[ConditionsChanged]
            parameters.Add(DataServices.CreateOleDbParameter("@TotalWeight", 0, num));                              //[TotalWeight]
            parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial1", string.Empty, str));                //[RFCurbSpecial1]
            parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial2", string.Empty, str));                //[RFCurbSpecial2]
            parameters.Add(DataServices.CreateOleDbParameter("@RLOutputData", string.Empty, bStr));                 //[RLOutputData]
            parameters.Add(DataServices.CreateOleDbParameter("@BaseLength", 0, num));                               //[BaseLength]
            parameters.Add(DataServices.CreateOleDbParameter("@TotalLength", 0, num));                              //[TotalLength]
            parameters.Add(DataServices.CreateOleDbParameter("@CoolLWT", 0, num));                                  //[CoolLWT]
            parameters.Add(DataServices.CreateOleDbParameter("@SupplyFanData", string.Empty, bStr));                //[SupplyFanData]
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData", string.Empty, bStr));                //[ReturnFanData]
            parameters.Add(DataServices.CreateOleDbParameter("@HWAlt", string.Empty, str));                         //[HWAlt]
            parameters.Add(DataServices.CreateOleDbParameter("@Split1Length", 0, num));                             //[Split1Length]
            parameters.Add(DataServices.CreateOleDbParameter("@Split2Length", 0, num));                             //[Split2Length]
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnBypass", 0, num));                             //[ReturnBypass]
            parameters.Add(DataServices.CreateOleDbParameter("@ReHeatTemp", 0, num));                               //[ReHeatTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@PartNo", partNumber, str));                          //[PartNo]
            parameters.Add(DataServices.CreateOleDbParameter("@OptExCFM", 0, num));                                 //[OptExCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM2", 0, num));                                 //[CoolGPM2]
            parameters.Add(DataServices.CreateOleDbParameter("@BuildPD", 0, num));                                  //[BuildPD]
            parameters.Add(DataServices.CreateOleDbParameter("@InitTemp", 0, num));                                 //[InitTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@FinalTemp", 0, num));                                //[FinalTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@ExternalVol", 0, num));                              //[ExternalVol]
            parameters.Add(DataServices.CreateOleDbParameter("@PipingOpWeight", 0, num));                           //[PipingOpWeight]
            parameters.Add(DataServices.CreateOleDbParameter("@PipingShipWeight", 0, num));                         //[PipingShipWeight]
            parameters.Add(DataServices.CreateOleDbParameter("@PipingPrice", 0, cur));                              //[PipingPrice]
            // Unit_ShipDate is set to the current time on both insert and update.
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_ShipDate", DateTime.Now, date));                //[Unit_ShipDate]
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Type", string.Empty, str));                     //[Unit_Type]
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Size", string.Empty, str));                     //[Unit_Size]
            parameters.Add(DataServices.CreateOleDbParameter("@AirFlow", string.Empty, str));                       //[AirFlow]
            parameters.Add(DataServices.CreateOleDbParameter("@Voltage", string.Empty, str));                       //[Voltage]
            parameters.Add(DataServices.CreateOleDbParameter("@Assembly", string.Empty, str));                      //[Assembly]
            parameters.Add(DataServices.CreateOleDbParameter("@Wiring", string.Empty, str));                        //[Wiring]
            parameters.Add(DataServices.CreateOleDbParameter("@Painting", string.Empty, str));                      //[Painting]
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Length", 0, num));                              //[Unit_Length]
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Height", 0, num));                              //[Unit_Height]
            parameters.Add(DataServices.CreateOleDbParameter("@Unit_Width", 0, num));                               //[Unit_Width]
            parameters.Add(DataServices.CreateOleDbParameter("@Rail", string.Empty, str));                          //[Rail]
            parameters.Add(DataServices.CreateOleDbParameter("@UnitSPA", string.Empty, str));                       //[UnitSPA]
            parameters.Add(DataServices.CreateOleDbParameter("@Wheel_Model", string.Empty, str));                   //[Wheel_Model]
            parameters.Add(DataServices.CreateOleDbParameter("@TotalModule", 0, cur));                              //[TotalModule]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM1", 0, cur));                              //[ListpriceM1]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM2", 0, cur));                              //[ListpriceM2]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM3", 0, cur));                              //[ListpriceM3]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM4", 0, cur));                              //[ListpriceM4]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM5", 0, cur));                              //[ListpriceM5]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM6", 0, cur));                              //[ListpriceM6]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM7", 0, cur));                              //[ListpriceM7]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM8", 0, cur));                              //[ListpriceM8]
            parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM9", 0, cur));                              //[ListpriceM9]
            parameters.Add(DataServices.CreateOleDbParameter("@ListTotal", 0, cur));                                //[ListTotal]
            parameters.Add(DataServices.CreateOleDbParameter("@TDirtDP", 0, num));                                  //[TDirtDP]
            parameters.Add(DataServices.CreateOleDbParameter("@TFilterDp", 0, num));                                //[TFilterDp]
            parameters.Add(DataServices.CreateOleDbParameter("@TCoolDp", 0, num));                                  //[TCoolDp]
            parameters.Add(DataServices.CreateOleDbParameter("@THeatDp", 0, num));                                  //[THeatDp]
            parameters.Add(DataServices.CreateOleDbParameter("@TReheatDp", 0, num));                                //[TReheatDp]
            parameters.Add(DataServices.CreateOleDbParameter("@TWheelDp", 0, num));                                 //[TWheelDp]
            parameters.Add(DataServices.CreateOleDbParameter("@TotalDp1", 0, num));                                 //[TotalDp1]
            parameters.Add(DataServices.CreateOleDbParameter("@TotalDp2", 0, num));                                 //[TotalDp2]
            parameters.Add(DataServices.CreateOleDbParameter("@OADB0", 0, num));                                    //[OADB0]
            parameters.Add(DataServices.CreateOleDbParameter("@OAWB0", 0, num));                                    //[OAWB0]
            parameters.Add(DataServices.CreateOleDbParameter("@OADB1", 0, num));                                    //[OADB1]
            parameters.Add(DataServices.CreateOleDbParameter("@OAWB1", 0, num));                                    //[OAWB1]
            parameters.Add(DataServices.CreateOleDbParameter("@RADB0", 0, num));                                    //[RADB0]
            parameters.Add(DataServices.CreateOleDbParameter("@RAWB0", 0, num));                                    //[RAWB0]
            parameters.Add(DataServices.CreateOleDbParameter("@RADB1", 0, num));                                    //[RADB1]
            parameters.Add(DataServices.CreateOleDbParameter("@RAWB1", 0, num));                                    //[RAWB1]
            parameters.Add(DataServices.CreateOleDbParameter("@SACFM", 0, num));                                    //[SACFM]
            parameters.Add(DataServices.CreateOleDbParameter("@RABPCFM", 0, num));                                  //[RABPCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@MXBPCFM", 0, num));                                  //[MXBPCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@DesireDB0", 0, num));                                //[DesireDB0]
            parameters.Add(DataServices.CreateOleDbParameter("@RelHM", 0, num));                                    //[RelHM]
            parameters.Add(DataServices.CreateOleDbParameter("@SAESP", 0, num));                                    //[SAESP]
            parameters.Add(DataServices.CreateOleDbParameter("@EAESP", 0, num));                                    //[EAESP]
            parameters.Add(DataServices.CreateOleDbParameter("@Altitude", 0, num));                                 //[Altitude]
            parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData_2", string.Empty, bStr));              //[ReturnFanData_2]
            parameters.Add(DataServices.CreateOleDbParameter("@PR2_Code", string.Empty, str));                      //[PR2_Code]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM2", 0, num));                                 //[HeatGPM2]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatBuildPD", 0, num));                              //[HeatBuildPD]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatInitTemp", 0, num));                             //[HeatInitTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatFinalTemp", 0, num));                            //[HeatFinalTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatExternalVol", 0, num));                          //[HeatExternalVol]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingOpWeight", 0, num));                       //[HeatPipingOpWeight]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingShipWeight", 0, num));                     //[HeatPipingShipWeight]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingPrice", 0, cur));                          //[HeatPipingPrice]
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedCFM", 0, num));                               //[ReducedCFM]
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedOACFM", 0, num));                             //[ReducedOACFM]
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMADB", 0, num));                              //[ReducedMADB]
            parameters.Add(DataServices.CreateOleDbParameter("@ReducedMAWB", 0, num));                              //[ReducedMAWB]
            parameters.Add(DataServices.CreateOleDbParameter("@V208", 0, num));                                     //[V208]
            parameters.Add(DataServices.CreateOleDbParameter("@OutsideSP", 0, num));                                //[OutsideSP]
            parameters.Add(DataServices.CreateOleDbParameter("@ExhaustSP", 0, num));                                //[ExhaustSP]
            parameters.Add(DataServices.CreateOleDbParameter("@OAESP", 0, num));                                    //[OAESP]
            parameters.Add(DataServices.CreateOleDbParameter("@EXAESP", 0, num));                                   //[EXAESP]
            parameters.Add(DataServices.CreateOleDbParameter("@DraftUnit", false, bln));                            //[DraftUnit]
            parameters.Add(DataServices.CreateOleDbParameter("@CompCap", 0, num));                                  //[CompCap]
            parameters.Add(DataServices.CreateOleDbParameter("@SplitSysID", string.Empty, str));                    //[SplitSysID]
            parameters.Add(DataServices.CreateOleDbParameter("@HeatSizing", 0, num));                               //[HeatSizing]
            parameters.Add(DataServices.CreateOleDbParameter("@DischargeLoss", 0, num));                            //[DischargeLoss]
            parameters.Add(DataServices.CreateOleDbParameter("@SuctionLoss", 0, num));                              //[SuctionLoss]
            parameters.Add(DataServices.CreateOleDbParameter("@LiquidLoss", 0, num));                               //[LiquidLoss]
            parameters.Add(DataServices.CreateOleDbParameter("@LineSizeData", string.Empty, bStr));                 //[LineSizeData]
            parameters.Add(DataServices.CreateOleDbParameter("@FLLeavingTemp", 0, num));                            //[FLLeavingTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@WSE_Operation", 0, num));                            //[WSE_Operation]
            parameters.Add(DataServices.CreateOleDbParameter("@WSE_FLTemp", 0, num));                               //[WSE_FLTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@DesireGasDB0", 0, num));                             //[DesireGasDB0]
            parameters.Add(DataServices.CreateOleDbParameter("@MinVAVSP", 0, num));                                 //[MinVAVSP]
            parameters.Add(DataServices.CreateOleDbParameter("@PreHeatLVTemp", 0, num));                            //[PreHeatLVTemp]
            parameters.Add(DataServices.CreateOleDbParameter("@OptElectricPreheat", 0, num));                       //[OptElectricPreheat]
            parameters.Add(DataServices.CreateOleDbParameter("@SST", 0, num));                                      //[SST]
            // GUIDs are stored as text in their default hyphenated form.
            parameters.Add(DataServices.CreateOleDbParameter("@OrderGUID", orderGuid.ToString(), str));             //[OrderGUID]
            // orderDetailGuid has a value here because of the check above, so this is plain GUID
            // text.
            parameters.Add(DataServices.CreateOleDbParameter("@OrderDetailGUID", orderDetailGuid.ToString(), str)); //[OrderDetailGUID]
            // LastModifiedDate records when this parameter list was built.
            parameters.Add(DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, date));             //[LastModifiedDate]
            // When parentGuid is null, Nullable ToString returns an empty string, so a top-level
            // item stores empty text in ParentGUID.
            parameters.Add(DataServices.CreateOleDbParameter("@ParentGUID", parentGuid.ToString(), str));           //[ParentGUID]

            return parameters;

        }

        /// <summary>
        /// Reduces the number of parameters down to just the ones being used.
        /// </summary>
        /// <param name="paramsUsed">Names of the parameters used.</param>
        /// <param name="parameters">List of all parameters.</param>
        private static List<OleDbParameter> GetParametersWithoutExcess(List<string> paramsUsed, List<OleDbParameter> parameters)
        {
            // Filters the full list down to the named parameters, keeping their original order.
            // Substring(1) drops the leading @ before comparing with the plain column names, so
            // @OrdQty matches OrdQty. A name in paramsUsed with no matching parameter adds
            // nothing, which would leave fewer parameters than placeholders. Each check scans
            // paramsUsed, so the cost grows with both list sizes.
            List<OleDbParameter> newParams = new List<OleDbParameter>();
            foreach (var param in parameters.Where(x => paramsUsed.Contains(x.ParameterName.Substring(1))))
            {
                newParams.Add(param);
            }

            return newParams;
        }
        /// <summary>
        /// Changes the value of the IsRecycled property of a unit in the database.
        /// </summary>
        /// <param name="id">The itemNo of the unit to be updated.</param>
        /// <param name="isrecycled">Whether the unit is recycled or not.</param>
        public static void ChangeRecycleState(long id, bool isrecycled)
        {
            // Sets the recycle flag and refreshes LastModifiedDate on the single row identified by
            // ItemNo.
            string sql = "Update [OrderDetail] Set IsRecycled=@IsRecycled, LastModifiedDate=@LastModifiedDate WHERE [ItemNo] = @ItemNo";
            List<OleDbParameter> parameters = new List<OleDbParameter>()
                {
                    DataServices.CreateOleDbParameter("@ItemNo", id),
                    DataServices.CreateOleDbParameter("@IsRecycled", isrecycled),
                    DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now)
                };
            DataServices.ExecuteNonQuery(sql, parameters, OrderConnection);
        }
        public static void UpdateRecycledUnits()
        {
            // Marks every row whose JobID is below zero as recycled and stamps all of them with
            // the same time; rows that are already recycled are rewritten too.
            string sql = "Update [OrderDetail] Set IsRecycled=@IsRecycled, LastModifiedDate=@LastModifiedDate WHERE JobID <0";
            List<OleDbParameter> parameters = new List<OleDbParameter>()
                {
                    DataServices.CreateOleDbParameter("@IsRecycled", true),
                    DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now)
                };
            DataServices.ExecuteNonQuery(sql, parameters, OrderConnection);
        }
        /// <summary>
        /// Updates the FeatureString in a unit's product description. Used
        /// when features/colors are copied over with the unit when adding to an order.
        /// </summary>
        /// <param name="id">The itemNo of the unit to be updated.</param>
        /// <param name="featureString">The new product description.</param>
        public static void UpdateUnitFeatureString(long id, string featureString)
        {
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // Replaces only ProductDesc on the row and leaves every other column as it is, unlike
            // UpdateAccessory, which rewrites all of UnitColumns.
            string sql = "Update OrderDetail Set ProductDesc = @ProductDesc WHERE ItemNo = @ItemNo;";
            parameters.Add(DataServices.CreateOleDbParameter("@ProductDesc", featureString, OleDbType.VarChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ItemNo", id, OleDbType.VarChar));

            // ExecuteNonQuery returns the number of affected rows, which picks the console
            // message; 0 means no row had that ItemNo.
            Console.WriteLine(DataServices.ExecuteNonQuery(sql, parameters, OrderConnection) > 0 ? "Order was updated." : "Order was not updated.");
        }


        /// <summary>
        /// Copies the CEL_ModuleDetail rows for currentKey through OrderServices.CopyUnitTable. The
        /// defaults -1 and null are passed on as they are, so CopyUnitTable decides what they mean.
        /// </summary>
        public static void CopyCelModules(long currentKey, int jobId, Guid orderGuid, Guid orderDetailGuid, long newItemNo = -1, IDbConnection orderConn = null)
        {
            OrderServices.CopyUnitTable(currentKey, "CEL_ModuleDetail", jobId, orderGuid, orderDetailGuid, newItemNo, orderConn);
        }
        /// <summary>
        /// Same as CopyCelModules, but for the M3_ModuleDetail table.
        /// </summary>
        public static void CopyM3Modules(long currentKey, int jobId, Guid orderGuid, Guid orderDetailGuid, long newItemNo = -1, IDbConnection orderConn = null)
        {
            OrderServices.CopyUnitTable(currentKey, "M3_ModuleDetail", jobId, orderGuid, orderDetailGuid, newItemNo, orderConn);
        }
        /// <summary>
        /// Same pattern for the SpecialInfo table.
        /// </summary>
        public static void CopySpas(long currentKey, int jobId, Guid orderGuid, Guid orderDetailGuid, long newItemNo = -1, IDbConnection orderConn = null)
        {
            OrderServices.CopyUnitTable(currentKey, "SpecialInfo", jobId, orderGuid, orderDetailGuid, newItemNo, orderConn);
        }

        /// <summary>
        /// Builds one query against NewFans from the arguments and returns its rows. With all set,
        /// it returns every matching fan of a generation; without it, it looks up a single fan by
        /// tmpFanID. In both paths the fan must be flagged Yes in the chosen column and belong to
        /// generation gen.
        /// </summary>
        public static DataTable SelectFans(string gen, string tmpFanID, string fanType, bool all, bool hasHeatWheel, bool return2)
        {
            IDbConnection conn = ConnectionGroup.NewfansConnection;
            string connMessage = ConnectionGroup.NewFansConnectionStateMessage;
            string sql;
            if (all)
            {
                // Checked first: an exhaust fan for generation RL, RN or RQ with a heat wheel
                // filters on the HW column instead of the column named by fanType.
                if (fanType == "Exhaust" && (gen == "RL" || gen == "RN" || gen == "RQ") && hasHeatWheel)
                {
                    sql = "Select * From [NewFans] Where [FanID] NOT LIKE '***H'" + " AND [HW] = Yes " + "and [Generation] = '" + SqlValue(gen) + "'";
                }
                else if (fanType == "Return" & return2)
                {
                    sql = "Select * From [NewFans] Where [FanId] NOT LIKE '***H'" + " AND [Return_2] = Yes" + " AND [Generation] = '" + SqlValue(gen) + "'";
                }
                else
                {
                    // Generation AH reaches this point unless it took the Return_2 branch, so an
                    // all query for AH with any other fan type throws NotImplementedException. The
                    // single-fan path below has no such check.
                    if (gen == "AH")
                        throw new NotImplementedException();

                    // fanType is used as a column name, so it must match a Yes/No column of
                    // NewFans; for example, Exhaust gives [Exhaust] = Yes.
                    sql = "Select * From [NewFans] Where [FanId] NOT LIKE '***H'" + " AND [" + SqlName(fanType) + "] = Yes " + "and [Generation] ='" + SqlValue(gen) + "'";
                }
            }

            else { sql = "Select * From [NewFans] Where [FanId] = '" + SqlValue(tmpFanID) + "'" + " AND [" + SqlName(fanType) + "] =Yes" + " and [Generation] ='" + SqlValue(gen) + "' Order by FanID"; }

            DataTable data = DataServices.CreateDataTable(sql, conn);

            return data;
        }
        public static double SelectFanConstant(string constant)
        {
            IDbConnection conn = ConnectionGroup.NewfansConnection;
            // The direct (double) cast unboxes the scalar, so it works only when [Value] holds a
            // double; a missing constant or a value of another type makes it throw.
            string sql = "Select [Value] From [Constants] Where [Constant] = '" + SqlValue(constant) + "'";
            return (double)DataServices.ExecuteScalar(sql, conn);
        }
        public static int GetHWMinFanQty(string hWOption, string fanID, string gen, string cabinet)
        {
            IDbConnection conn = ConnectionGroup.NewfansConnection;
            // fanID names the column to read. The row is chosen by generation, and by Like
            // patterns that wrap cabinet and hWOption in * on both sides. The (int) cast needs the
            // returned value to be a boxed int.
            string sql = "Select [" + SqlName(fanID) + "] from HW_Exhaust_Fans where [Generation] = '" + SqlValue(gen) + "' AND [Cabinet] Like '*" + SqlValue(cabinet) + "*' and HWOption Like '*" + SqlValue(hWOption) + "*';";
            return (int)DataServices.ExecuteScalar(sql, conn);
        }
        public static DataTable GetFanData(string gen, string FanID, bool si = false)
        {
            IDbConnection conn = ConnectionGroup.NewfansConnection;
            // Returns all rows for this fan and generation, sorted by CFM ascending.
            string sql = "Select * from NewFansData where [FanID] = '" + SqlValue(FanID) + "' and [Generation] = '" + SqlValue(gen) + "' order by CFM;";
            return DataServices.CreateDataTable(sql, conn);
        }
        /// <summary>
        /// Fills a and b in place from the first 19 rows of BandWidthCorrection, then may override
        /// them by two rules that follow. Both arrays need at least 19 elements, and the table
        /// needs at least 19 rows of doubles in columns 2 and 3, or the indexing or the casts
        /// throw.
        /// </summary>
        public static void CFMandBHPpctCoefficients(string model, double widthPer, string typeCode, ref double[] a, ref double[] b)
        {
            IDbConnection conn = ConnectionGroup.NewfansConnection;
            DataTable table = DataServices.CreateDataTable("Select * From [BandWidthCorrection] order by [index];", conn);
            for (int i = 0; i < 19; i++)
            {
                // Columns 2 and 3 are read by position, so they depend on the table's column
                // order.
                a[i] = (double)table.Rows[i][2];
                b[i] = (double)table.Rows[i][3];
            }
            // If row 18 has a nonzero value in either column, the table values are dropped and
            // only slot 0 keeps widthPer; for example, widthPer 0.8 gives a = b = [0.8, 0, …, 0].
            if ((a[18] != 0) || (b[18] != 0))
            {
                for (int j = 0; j < 19; j++)
                {
                    a[j] = 0;
                    b[j] = 0;
                }
                a[0] = widthPer;
                b[0] = widthPer;
            }
            // Any typeCode other than P clears all of a and sets a[0] and b[0] to 1, while b[1] to
            // b[18] keep whatever the earlier steps left. Because this runs after the widthPer
            // rule, it overrides widthPer in slot 0.
            if (typeCode != "P")
            {
                for (int j = 0; j < 19; j++)
                    a[j] = 0;
                a[0] = 1;
                b[0] = 1;
            }
        }

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL literal.
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal; for example,
            // it's becomes it''s. Null stays null and then concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps a column name from closing its brackets in a SQL statement.
        /// </summary>
        private static string SqlName(string value)
        {
            // Removes every ] so the name cannot close its brackets early; for example, a]b
            // becomes ab. Null stays null.
            return value == null ? null : value.Replace("]", string.Empty);
        }
    }
}
