/*
 * Takes the full set of values for one order line, overwrites the OrderDetail row selected by job
 * and item number, and then follows up through OrderServices on success or through the window
 * error handler on failure. The method first resets a fixed group of float readings from NaN to 0.
 * It then builds one UPDATE statement and a list of OLE DB parameters, each tagged with one of the
 * short local type aliases. DataServices runs the statement on OrderConnection, and the returned
 * row count is the only thing that decides between the tag and dirty-flag calls and the error
 * report. Nothing is returned to the caller.
 */
using QUANOTO.Utility.Objects.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Utility.Objects;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace QUANOTO.Ecat.Orders.Data
{
		public partial class UnitServices
		{
				/// <summary>
				/// Writes one edited order line, matched by jobID and itemNo, back to OrderDetail.
				/// Tags and the order's changed flag are updated only when a row was actually
				/// written.
				/// </summary>
				public static void UpdateUnit(int jobID, int itemNo, Int16 ordQty, string productDesc, string tag, decimal listPrice, decimal specialPrice, string specialInfo, int cfm, float madb, float mawb, float heatmadb, float heatmawb, int oacfm, float oadb, float oawb, float heatoadb, float heatoawb, float racfm, float radb, float rawb, float heatradb, float heatrawb, int evapbypass, float supplysp, float returnsp, float dirtsp, string fltype, float coolgpm, float glyper, float coolTemp, string preheatfltype, float preheatglylper, float preheattemp, float preheatgpm, float preheatpsig, int heatmincfm4vav, float heatinladb, string heatfltype, float heatglylper, float heattemp, float heatgpm, float heatpsig, int oacfmbypass, int heatoacfmbypass, float excfm, int exhbycfm, int heatexcfm, int heatexhbycfm, Int16 hwtype,
               string unitid, bool conditionschanged, int totalWeight, string rfcurbspecial1, string rfcurbspecial2, string rloutputdata, float baseLength, float totallength, float coollwt, string supplyfandata, string returnfandata, string hwalt, float split1Length, float split2Length, float returnBypass, float reheatTemp, string partNo, int optExCfm, float coolGPM2, float buildPD, float initTemp, float finalTemp, float externalVol, float pipingOpWeight, float pipingShipWeight, decimal pipingPrice,
               DateTime unit_ShipDate, string unit_Type, string unit_Size, string airFlow, string voltage, string assembly, string wiring, string painting, float unit_Length, float unit_Height, float unit_Width, string rail, string unitSpa, string wheel_Model, decimal totalModule, decimal listPriceM1, decimal listPriceM2, decimal listPriceM3, decimal listPriceM4, decimal listPriceM5, decimal listPriceM6, decimal listPriceM7, decimal listPriceM8, decimal listPriceM9, decimal listTotal,

               float tDirtDP, float tFilterDp, float tCoolDp, float tHeatDp, float tReheatDp, float tWheelDp, float totalDp1, float totalDp2, float oadb0,
               float oawb0,
               float oadb1,
               float oawb1,
               float radb0,
               float rawb0,
               float radb1,
               float rawb1, float sacfm, float RABPCFM, float MXBPCFM, float DesireDB0, float RelHM, float SAESP, float EAESP, float Altitude, string ReturnFanData_2
               , string PR2_Code,

               float HeatGPM2, float HeatBuildPD, float HeatInitTemp, float HeatFinalTemp, float HeatExternalVol, float HeatPipingOpWeight, float HeatPipingShipWeight, decimal HeatPipingPrice,
               
               float ReducedCFM, float ReducedOACFM, float ReducedMADB, float ReducedMAWB, float V208, float OutsideSP, float ExhaustSP, float OAESP, float EXAESP, bool DraftUnit, float CompCap, string SplitSysID, float HeatSizing, float DischargeLoss, float SuctionLoss, float LiquidLoss, string LineSizeData, float FLLeavingTemp, float WSE_Operation, float WSE_FLTemp, float DesireGasDB0, float MinVAVSP, float preheatlvtemp, int optElectricPreheat, float sst,
               float ReducedMADBHeat, float ReducedMAWBHeat, string selectedFanSpeed, string selectedFanSpeedPartialLoad, List<OrderDetailTagDTO> orderDetailTags = null)
				{
						// Parameters are collected in a list and run as one statement.
						List<OleDbParameter> parameters = new List<OleDbParameter>();
						// Short aliases for the OLE DB column types keep the long run of parameter
						// lines below readable.
						var vWCHAR = OleDbType.VarWChar;
						// LongVarWChar is the long Unicode text type. It is used for the six
						// free-form or packed text fields: SpecialInfo, RLOutputData,
						// SupplyFanData, ReturnFanData, ReturnFanData_2 and LineSizeData. Short
						// codes and labels use VarWChar instead.
						var lONGVARCHAR = OleDbType.LongVarWChar;
						// This alias is used by exactly one parameter, ConditionsChanged.
						var bOOLEAN = OleDbType.Boolean;
						// Single is the 4-byte floating type that matches C# float. The float
						// readings (temperatures, pressures, lengths, flows) are therefore bound
						// without widening or narrowing.
						var sINGLE = OleDbType.Single;
						// SmallInt is a 2-byte integer matching Int16 and is used for ordQty and
						// hwtype. Their Int16 parameter types already hold them to -32768..32767,
						// so a quantity such as 40000 cannot reach this method without a cast by
						// the caller.
						var sMALLINT = OleDbType.SmallInt;
						// Integer is the 4-byte type for the int counts and airflows, and for the
						// JobID and ItemNo keys used in the WHERE clause.
						var integer = OleDbType.Integer;
						// Date is used twice: once for the ship date supplied by the caller and
						// once for the modified stamp that this method generates itself.
						var dATE = OleDbType.Date;
						// Numeric is a decimal type, so the decimal prices tagged with it are not
						// routed through binary floating point.
						var nUMERIC = OleDbType.Numeric;
						// Readings left blank reach here as NaN. They are stored as 0 so the row
						// holds a number. The float is widened to double for the check, and NaN
						// stays NaN, so the test still matches.
						if (double.IsNaN(heatmadb))
								heatmadb = 0;
						// Only these fourteen readings are screened for NaN. Any other float, such
						// as madb, oadb or coolTemp, is placed into its parameter exactly as it
						// arrives, and this method does not touch it.
						if (double.IsNaN(heatmawb))
								heatmawb = 0;
						// racfm is a float, while cfm and oacfm are ints. Only floating types can
						// hold NaN, so it is the one airflow that needs this check.
						if (double.IsNaN(racfm))
								racfm = 0;
						// The cooling return-air dry and wet bulb readings and their heating
						// counterparts below are all screened the same way. A blank one becomes 0
						// in the row.
						if (double.IsNaN(radb))
								radb = 0;
						if (double.IsNaN(rawb))
								rawb = 0;
						if (double.IsNaN(heatradb))
								heatradb = 0;
						if (double.IsNaN(heatrawb))
								heatrawb = 0;
						// The three static pressures are screened together. A blank supplysp, for
						// example, is written as 0.0 rather than as NaN.
						if (double.IsNaN(supplysp))
								supplysp = 0;
						if (double.IsNaN(returnsp))
								returnsp = 0;
						if (double.IsNaN(dirtsp))
								dirtsp = 0;
						// The heating fluid glycol percent, temperature and flow are screened as a
						// group. The matching preheat fluid values are not screened.
						if (double.IsNaN(heatglylper))
								heatglylper = 0;
						if (double.IsNaN(heattemp))
								heattemp = 0;
						if (double.IsNaN(heatgpm))
								heatgpm = 0;
						// These reassignments change only this method's copies. Float arguments
						// are passed by value, so the caller's variables still hold their NaN
						// afterwards.
						if (double.IsNaN(FLLeavingTemp))
								FLLeavingTemp = 0;
						// Every column in this list is overwritten on each save, so a caller has
						// to pass the current value even for fields it did not edit.
						string sql = @"Update OrderDetail
Set OrdQty=@OrdQty
, ProductDesc=@ProductDesc
, Tag=@Tag
, ListPrice=@ListPrice
, SpecialPrice=@SpecialPrice
, SpecialInfo=@SpecialInfo
, CFM=@CFM
, MaDB=@MaDB
, MaWB=@MaWB
, HeatMaDB=@HeatMaDB
, HeatMaWB=@HeatMaWB
, OaCFM=@OaCFM
, OADB=@OADB
, OaWb=@OaWb
, HeatOaDB=@HeatOaDB
, HeatOaWB=@HeatOaWB
, RaCFM=@RaCFM
, RaDB=@RaDB
, RaWB=@RaWB
, HeatRaDB=@HeatRaDB
, HeatRaWB=@HeatRaWB
, SupplySP=@SupplySP
, ReturnSP=@ReturnSP
, DirtSP=@DirtSP
, FLType=@FLType
, CoolGPM=@CoolGPM
, GlyPer=@GlyPer
, CoolTemp=@CoolTemp
, PreHeatTemp=@PreHeatTemp
, PreHeatGPM=@PreHeatGPM
, PreHeatPSIG=@PreHeatPSIG
, HeatMinCFM4VAV=@HeatMinCFM4VAV
, HeatInLADB=@HeatInLADB
, HeatFLType=@HeatFLType
, HeatGlylPer=@HeatGlylPer
, HeatTemp=@HeatTemp
, HeatGPM=@HeatGPM
, HeatPSIG=@HeatPSIG
, OACFMBypass=@OACFMBypass
, HeatOaCFMBypass=@HeatOaCFMBypass
, ExCFM=@ExCFM
, ExhByCFM=@ExhByCFM
, HeatExCFM=@HeatExCFM
, HeatExhByCFM=@HeatExhByCFM
, HWType=@HWType
, UnitID=@UnitID
, ConditionsChanged=@ConditionsChanged
, TotalWeight=@TotalWeight
, RFCurbSpecial1=@RFCurbSpecial1
, RFCurbSpecial2=@RFCurbSpecial2
, RLOutputData=@RLOutputData
, BaseLength=@BaseLength
, TotalLength=@TotalLength
, CoolLWT=@CoolLWT
, SupplyFanData=@SupplyFanData
, ReturnFanData=@ReturnFanData
, HWAlt=@HWAlt
, Split1Length=@Split1Length
, Split2Length=@Split2Length
, ReturnBypass=@ReturnBypass
, ReHeatTemp=@ReHeatTemp
, PartNo=@PartNo
, OptExCFM=@OptExCFM
, CoolGPM2=@CoolGPM2
, BuildPD=@BuildPD
, InitTemp=@InitTemp
, FinalTemp=@FinalTemp
, ExternalVol=@ExternalVol
, PipingOpWeight=@PipingOpWeight
, PipingShipWeight=@PipingShipWeight
, PipingPrice=@PipingPrice
, Unit_ShipDate=@Unit_ShipDate
, Unit_Type=@Unit_Type
, Unit_Size=@Unit_Size
, AirFlow=@AirFlow
, Voltage=@Voltage
, Assembly=@Assembly
, Wiring=@Wiring
, Painting=@Painting
, Unit_Length=@Unit_Length
, Unit_Height=@Unit_Height
, Unit_Width=@Unit_Width
, Rail=@Rail
, UnitSPA=@UnitSPA
, Wheel_Model=@Wheel_Model
, TDirtDP=@TDirtDP
, TFilterDp=@TFilterDp
, TCoolDp=@TCoolDp
, THeatDp=@THeatDp
, TReheatDp=@TReheatDp
, TWheelDp=@TWheelDp
, TotalDp1=@TotalDp1
, MXBPCFM=@MXBPCFM
, DesireDB0=@DesireDB0
, RelHM=@RelHM
, Altitude=@Altitude
, ReturnFanData_2=@ReturnFanData_2
, PR2_Code=@PR2_Code
, HeatGPM2=@HeatGPM2
, HeatBuildPD=@HeatBuildPD
, HeatInitTemp=@HeatInitTemp
, HeatFinalTemp=@HeatFinalTemp
, HeatExternalVol=@HeatExternalVol
, HeatPipingOpWeight=@HeatPipingOpWeight
, HeatPipingShipWeight=@HeatPipingShipWeight
, HeatPipingPrice=@HeatPipingPrice
, ReducedCFM=@ReducedCFM
, ReducedOACFM=@ReducedOACFM
, ReducedMADB = @ReducedMADB
, ReducedMAWB = @ReducedMAWB
, V208=@V208
, OutsideSP=@OutsideSP
, ExhaustSP=@ExhaustSP
, OAESP=@OAESP
, EXAESP=@EXAESP
, CompCap=@CompCap
, HeatSizing=@HeatSizing
, DischargeLoss=@DischargeLoss
, SuctionLoss=@SuctionLoss
, LiquidLoss=@LiquidLoss
, LineSizeData=@LineSizeData
, FLLeavingTemp=@FLLeavingTemp
, WSE_FLTemp = @WSE_FLTemp
, ReducedMADBHeat = @ReducedMADBHeat
, ReducedMAWBHeat = @ReducedMAWBHeat
, SelectedFanSpeed = @SelectedFanSpeed
, SelectedFanSpeedPartialLoad = @SelectedFanSpeedPartialLoad
, LastModifiedDate = @LastModifiedDate
Where [JobID] = @JobID AND [ItemNo] = @ItemNo;";
						// OleDbCommand binds parameters by their position, not by the @ names. The
						// order of the added parameters is what pairs each value with a
						// placeholder in the statement.
						parameters.Add(DataServices.CreateOleDbParameter("@OrdQty", ordQty, sMALLINT));
						// Text values use VarWChar, the Unicode variable-length type, so non-ASCII
						// characters in a description are sent as Unicode.
						parameters.Add(DataServices.CreateOleDbParameter("@ProductDesc", productDesc, vWCHAR));
						// The tag string is saved on the line itself. The separate orderDetailTags
						// list is handled only after a successful update.
						parameters.Add(DataServices.CreateOleDbParameter("@Tag", tag, vWCHAR));
						// ListPrice and SpecialPrice are both taken as given. This method does not
						// derive one from the other.
						parameters.Add(DataServices.CreateOleDbParameter("@ListPrice", listPrice, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@SpecialPrice", specialPrice, nUMERIC));
						// SpecialInfo is free text and uses the long text type.
						parameters.Add(DataServices.CreateOleDbParameter("@SpecialInfo", specialInfo, lONGVARCHAR));
						// cfm is already an int, so this conversion leaves the value unchanged.
						parameters.Add(DataServices.CreateOleDbParameter("@CFM", cfm.To<int>(), integer));
						// The mixed-air readings from here on are floats bound as Single, so the
						// value sent is the float received, apart from the NaN screen above.
						parameters.Add(DataServices.CreateOleDbParameter("@MaDB", madb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@MaWB", mawb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatMaDB", heatmadb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatMaWB", heatmawb, sINGLE));
						// Outdoor airflow is an int bound as Integer. Return airflow racfm is a
						// float bound as Single.
						parameters.Add(DataServices.CreateOleDbParameter("@OaCFM", oacfm, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@OADB", oadb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OaWb", oawb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatOaDB", heatoadb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatOaWB", heatoawb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RaCFM", racfm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RaDB", radb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RaWB", rawb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatRaDB", heatradb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatRaWB", heatrawb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@EvapBypass", evapbypass, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@SupplySP", supplysp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReturnSP", returnsp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@DirtSP", dirtsp, sINGLE));
						// Fluid type choices are stored as text, not as numeric codes.
						parameters.Add(DataServices.CreateOleDbParameter("@FLType", fltype, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM", coolgpm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@GlyPer", glyper, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@CoolTemp", coolTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatFLType", preheatfltype, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGlylPer", preheatglylper, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatTemp", preheattemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatGPM", preheatgpm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatPSIG", preheatpsig, sINGLE));
						// heatmincfm4vav is an int and is bound as Integer.
						parameters.Add(DataServices.CreateOleDbParameter("@HeatMinCFM4VAV", heatmincfm4vav, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatInLADB", heatinladb, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatFLType", heatfltype, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatGlylPer", heatglylper, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatTemp", heattemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM", heatgpm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatPSIG", heatpsig, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OACFMBypass", oacfmbypass, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatOaCFMBypass", heatoacfmbypass, integer));
						// excfm is a float and uses Single. The exhaust bypass and heating exhaust
						// airflows next to it are ints and use Integer.
						parameters.Add(DataServices.CreateOleDbParameter("@ExCFM", excfm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ExhByCFM", exhbycfm, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatExCFM", heatexcfm, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatExhByCFM", heatexhbycfm, integer));
						// hwtype is an Int16. Apart from ordQty, it is the only value bound as
						// SmallInt.
						parameters.Add(DataServices.CreateOleDbParameter("@HWType", hwtype, sMALLINT));
						// UnitID is an ordinary column here. The row is found by JobID and ItemNo,
						// not by UnitID, so a new unitid changes that column in place without
						// selecting a different row.
						parameters.Add(DataServices.CreateOleDbParameter("@UnitID", unitid, vWCHAR));
						// Stored as an OLE DB Boolean, so only true or false is written, never
						// null.
						parameters.Add(DataServices.CreateOleDbParameter("@ConditionsChanged", conditionschanged, bOOLEAN));
						// totalWeight is an int, so any fractional weight has to be rounded or
						// truncated by the caller before this call.
						parameters.Add(DataServices.CreateOleDbParameter("@TotalWeight", totalWeight, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial1", rfcurbspecial1, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@RFCurbSpecial2", rfcurbspecial2, vWCHAR));
						// RLOutputData is a packed text field and uses the long text type, so a
						// long record string is not sent as short text.
						parameters.Add(DataServices.CreateOleDbParameter("@RLOutputData", rloutputdata, lONGVARCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@BaseLength", baseLength, sINGLE));
						// baseLength and totallength are written independently. This method does
						// not check how they relate to each other.
						parameters.Add(DataServices.CreateOleDbParameter("@TotalLength", totallength, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@CoolLWT", coollwt, sINGLE));
						// Supply and return fan data are long text strings, stored in the form the
						// caller passes them.
						parameters.Add(DataServices.CreateOleDbParameter("@SupplyFanData", supplyfandata, lONGVARCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData", returnfandata, lONGVARCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@HWAlt", hwalt, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Split1Length", split1Length, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@Split2Length", split2Length, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReturnBypass", returnBypass, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReHeatTemp", reheatTemp, sINGLE));
						// PartNo is sent as text, so leading zeros in a part number are kept.
						parameters.Add(DataServices.CreateOleDbParameter("@PartNo", partNo, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@OptExCFM", optExCfm, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@CoolGPM2", coolGPM2, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@BuildPD", buildPD, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@InitTemp", initTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@FinalTemp", finalTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ExternalVol", externalVol, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PipingOpWeight", pipingOpWeight, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PipingShipWeight", pipingShipWeight, sINGLE));
						// pipingPrice is a decimal sent as Numeric, so the cooling piping cost
						// keeps its decimal digits.
						parameters.Add(DataServices.CreateOleDbParameter("@PipingPrice", pipingPrice, nUMERIC));
						// The ship date is always sent with a value. A DateTime cannot be null, so
						// an unset date goes in as DateTime.MinValue.
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_ShipDate", unit_ShipDate, dATE));
						// The unit description fields, from type through wheel model, are all
						// short text bound as VarWChar.
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_Type", unit_Type, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_Size", unit_Size, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@AirFlow", airFlow, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Voltage", voltage, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Assembly", assembly, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Wiring", wiring, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Painting", painting, vWCHAR));
						// Unit dimensions are floats bound as Single. None of them is screened for
						// NaN.
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_Length", unit_Length, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_Height", unit_Height, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@Unit_Width", unit_Width, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@Rail", rail, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@UnitSPA", unitSpa, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@Wheel_Model", wheel_Model, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@TotalModule", totalModule, nUMERIC));
						// Each module list price is a decimal and is tagged Numeric, like the
						// other prices.
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM1", listPriceM1, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM2", listPriceM2, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM3", listPriceM3, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM4", listPriceM4, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM5", listPriceM5, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM6", listPriceM6, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM7", listPriceM7, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM8", listPriceM8, nUMERIC));
						parameters.Add(DataServices.CreateOleDbParameter("@ListpriceM9", listPriceM9, nUMERIC));
						// ListTotal is supplied by the caller. This method does not add up the
						// module prices to produce it.
						parameters.Add(DataServices.CreateOleDbParameter("@ListTotal", listTotal, nUMERIC));
						// The component pressure drops and their totals are all taken as given. No
						// total is computed from its parts here.
						parameters.Add(DataServices.CreateOleDbParameter("@TDirtDP", tDirtDP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TFilterDp", tFilterDp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TCoolDp", tCoolDp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@THeatDp", tHeatDp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TReheatDp", tReheatDp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TWheelDp", tWheelDp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TotalDp1", totalDp1, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@TotalDp2", totalDp2, sINGLE));
						// The outdoor and return readings with suffixes 0 and 1 are bound in
						// pairs, with dry bulb before wet bulb.
						parameters.Add(DataServices.CreateOleDbParameter("@OADB0", oadb0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OAWB0", oawb0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OADB1", oadb1, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OAWB1", oawb1, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RADB0", radb0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RAWB0", rawb0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RADB1", radb1, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RAWB1", rawb1, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@SACFM", sacfm, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RABPCFM", RABPCFM, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@MXBPCFM", MXBPCFM, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@DesireDB0", DesireDB0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@RelHM", RelHM, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@SAESP", SAESP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@EAESP", EAESP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@Altitude", Altitude, sINGLE));
						// ReturnFanData_2 is a second long text fan field, bound with the same
						// type as ReturnFanData.
						parameters.Add(DataServices.CreateOleDbParameter("@ReturnFanData_2", ReturnFanData_2, lONGVARCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@PR2_Code", PR2_Code, vWCHAR));
						// The heating piping values repeat the pattern of the cooling piping set
						// above and are bound as Single.
						parameters.Add(DataServices.CreateOleDbParameter("@HeatGPM2", HeatGPM2, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatBuildPD", HeatBuildPD, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatInitTemp", HeatInitTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatFinalTemp", HeatFinalTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatExternalVol", HeatExternalVol, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingOpWeight", HeatPipingOpWeight, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingShipWeight", HeatPipingShipWeight, sINGLE));
						// HeatPipingPrice is a decimal here but is sent as Single. Single keeps
						// about 7 significant digits, so 12345.678 m can come back as 12345.68.
						parameters.Add(DataServices.CreateOleDbParameter("@HeatPipingPrice", HeatPipingPrice, sINGLE));
						// The reduced airflows are floats bound as Single, while the full-load cfm
						// is an int.
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedCFM", ReducedCFM, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedOACFM", ReducedOACFM, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedMADB", ReducedMADB, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedMAWB", ReducedMAWB, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@V208", V208, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OutsideSP", OutsideSP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ExhaustSP", ExhaustSP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@OAESP", OAESP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@EXAESP", EXAESP, sINGLE));
						// The bool DraftUnit is sent with the Single type, so the provider has to
						// convert true/false to a number.
						parameters.Add(DataServices.CreateOleDbParameter("@DraftUnit", DraftUnit, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@CompCap", CompCap, sINGLE));
						// SplitSysID is stored as text.
						parameters.Add(DataServices.CreateOleDbParameter("@SplitSysID", SplitSysID, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@HeatSizing", HeatSizing, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@DischargeLoss", DischargeLoss, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@SuctionLoss", SuctionLoss, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@LiquidLoss", LiquidLoss, sINGLE));
						// LineSizeData is long text, like the other packed data strings.
						parameters.Add(DataServices.CreateOleDbParameter("@LineSizeData", LineSizeData, lONGVARCHAR));
						// FLLeavingTemp was screened above, so a blank reading arrives here as 0.
						parameters.Add(DataServices.CreateOleDbParameter("@FLLeavingTemp", FLLeavingTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@WSE_Operation", WSE_Operation, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@WSE_FLTemp", WSE_FLTemp, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@DesireGasDB0", DesireGasDB0, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@MinVAVSP", MinVAVSP, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@PreHeatLVTemp", preheatlvtemp, sINGLE));
						// optElectricPreheat is an int option value and is bound as Integer.
						parameters.Add(DataServices.CreateOleDbParameter("@OptElectricPreheat", optElectricPreheat, integer));
						parameters.Add(DataServices.CreateOleDbParameter("@SST", sst, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedMADBHeat", ReducedMADBHeat, sINGLE));
						parameters.Add(DataServices.CreateOleDbParameter("@ReducedMAWBHeat", ReducedMAWBHeat, sINGLE));
						// Both fan speed selections arrive as strings and are stored as text, not
						// as numbers.
						parameters.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeed", selectedFanSpeed, vWCHAR));
						parameters.Add(DataServices.CreateOleDbParameter("@SelectedFanSpeedPartialLoad", selectedFanSpeedPartialLoad, vWCHAR));
						// The modified stamp uses the machine's local clock at save time, not UTC.
						// It is set here, not by the caller.
						parameters.Add(DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, dATE));

						// JobID and ItemNo go last because their placeholders sit in the WHERE
						// clause at the end of the statement. Moving these lines would shift every
						// binding.
						parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobID, integer));
						// The two keys are joined with AND, so both must match. If several rows
						// share the pair, all of them are overwritten and the count is above 1,
						// which still takes the success branch.
						parameters.Add(DataServices.CreateOleDbParameter("@ItemNo", itemNo, integer));
						// The count is the number of rows the UPDATE changed. It is 0 when no
						// OrderDetail row has this JobID and ItemNo.
						int count = DataServices.ExecuteNonQuery(sql, parameters, OrderConnection);
						// Only a positive count counts as a save. A line that no longer exists
						// falls to the error branch and leaves tags and the dirty flag alone.
						if (count > 0)
						{
								// On success the only notice is this line on standard output. No
								// dialog is raised, unlike in the failure branch.
								Console.WriteLine($"Unit was updated.");
								// Tags are keyed by itemNo only. orderDetailTags defaults to null
								// and is passed on unchanged, so UpdateOrderDetailTags decides
								// what null means.
								OrderServices.UpdateOrderDetailTags(itemNo, orderDetailTags);
								// Marks the whole job as changed so later steps know the order has
								// unsaved edits.
								OrderServices.SetIsDirty(jobID, true);
						}
						else
						{
								// On failure nothing is thrown to the caller. The error is logged
								// and shown to the user, and the method returns normally.
								EcatWindowsBinder.ErrorHandler.LogAndPresentError(new Exception($"An error has occurred while inserting the unit."), $"An error has occurred while inserting the unit.", $"Save Unit Failed");
						}
				}

		}
}
