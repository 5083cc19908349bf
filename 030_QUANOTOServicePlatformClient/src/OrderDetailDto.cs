/*
 * Holds one line of an order: its identity and position, quantity and prices, a long run of
 * engineering values, unit dimensions, text blobs, and audit and soft-delete fields. Almost every
 * measured value is nullable, so "not supplied" stays distinct from zero. Nothing here computes
 * one field from another, so totals and their parts stay consistent only if whoever sets them
 * keeps them so. The line links to its order through OrderGUID and can optionally point at another
 * row through ParentGUID.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class OrderDetailDto
    {
        /// <summary>
        /// This id is long, while the other row ids in these DTOs are int.
        /// </summary>
        public long OrderDetailID { get; set; }

        public Guid OrderDetailGUID { get; set; }

        public int JobID { get; set; }

        /// <summary>
        /// Position of the line within the order. OrderDetailTagDto has its own ItemNo and
        /// OrderDetailGUID, and nothing here keeps them matched.
        /// </summary>
        public int ItemNo { get; set; }

        /// <summary>
        /// Int16?, so a quantity must fit in -32,768 to 32,767; a larger value cannot be stored.
        /// </summary>
        public Int16? OrdQty { get; set; }

        public string ProductDesc { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// ListPrice and SpecialPrice are both kept, and no rule here says which one applies.
        /// </summary>
        public decimal? ListPrice { get; set; }

        public decimal? SpecialPrice { get; set; }

        /// <summary>
        /// A plain string, separate from the SpecialInfos list on EcatOrderDto.
        /// </summary>
        public string SpecialInfo { get; set; }

        /// <summary>
        /// This is int?, while RaCFM and ExCFM below are decimal?, so this field and the other int?
        /// flow fields hold only whole numbers.
        /// </summary>
        public int? CFM { get; set; }

        public decimal? MaDB { get; set; }

        public decimal? MaWB { get; set; }

        public decimal? HeatMaDB { get; set; }

        public decimal? HeatMaWB { get; set; }

        public int? OaCFM { get; set; }

        public decimal? OADB { get; set; }

        public decimal? OaWb { get; set; }

        public decimal? HeatOaDB { get; set; }

        public decimal? HeatOaWB { get; set; }

        public decimal? RaCFM { get; set; }

        public decimal? RaDB { get; set; }

        public decimal? RaWB { get; set; }

        public decimal? HeatRaDB { get; set; }

        public decimal? HeatRaWB { get; set; }

        public int? EvapBypass { get; set; }

        public decimal? SupplySP { get; set; }

        public decimal? ReturnSP { get; set; }

        public decimal? DirtSP { get; set; }

        /// <summary>
        /// The fluid type fields are plain strings with no fixed set of values.
        /// </summary>
        public string FLType { get; set; }

        public decimal? CoolGPM { get; set; }

        public decimal? GlyPer { get; set; }

        public decimal? CoolTemp { get; set; }

        public string PreHeatFLType { get; set; }

        public decimal? PreHeatGlylPer { get; set; }

        public decimal? PreHeatTemp { get; set; }

        public decimal? PreHeatGPM { get; set; }

        public decimal? PreHeatPSIG { get; set; }

        public int? HeatMinCFM4VAV { get; set; }

        public decimal? HeatInLADB { get; set; }

        public string HeatFLType { get; set; }

        public decimal? HeatGlylPer { get; set; }

        public decimal? HeatTemp { get; set; }

        public decimal? HeatGPM { get; set; }

        public decimal? HeatPSIG { get; set; }

        /// <summary>
        /// Int16? here, while HeatOaCFMBypass is int?, so the heating bypass can hold larger
        /// values.
        /// </summary>
        public Int16? OACFMBypass { get; set; }

        public int? HeatOaCFMBypass { get; set; }

        public decimal? ExCFM { get; set; }

        public int? ExhByCFM { get; set; }

        public int? HeatExCFM { get; set; }

        public int? HeatExhByCFM { get; set; }

        /// <summary>
        /// Int16? rather than an enum, so any number in range is accepted.
        /// </summary>
        public Int16? HWType { get; set; }

        public string UnitID { get; set; }

        /// <summary>
        /// bool? gives three states: true, false, and null for not recorded.
        /// </summary>
        public bool? ConditionsChanged { get; set; }

        public int? TotalWeight { get; set; }

        public string RFCurbSpecial1 { get; set; }

        public string RFCurbSpecial2 { get; set; }

        /// <summary>
        /// This and the fan data strings are stored exactly as given; no format is parsed or
        /// checked here.
        /// </summary>
        public string RLOutputData { get; set; }

        /// <summary>
        /// BaseLength, TotalLength, Split1Length and Split2Length are independent values, and
        /// TotalLength is not derived from the others here.
        /// </summary>
        public decimal? BaseLength { get; set; }

        public decimal? TotalLength { get; set; }

        public decimal? CoolLWT { get; set; }

        public string SupplyFanData { get; set; }

        public string ReturnFanData { get; set; }

        public string HWAlt { get; set; }

        public decimal? Split1Length { get; set; }

        public decimal? Split2Length { get; set; }

        public decimal? ReturnBypass { get; set; }

        public decimal? ReHeatTemp { get; set; }

        public string PartNo { get; set; }

        public Int16? OptExCFM { get; set; }

        public decimal? CoolGPM2 { get; set; }

        public decimal? BuildPD { get; set; }

        public decimal? InitTemp { get; set; }

        public decimal? FinalTemp { get; set; }

        public decimal? ExternalVol { get; set; }

        public decimal? PipingOpWeight { get; set; }

        public decimal? PipingShipWeight { get; set; }

        public decimal? PipingPrice { get; set; }

        /// <summary>
        /// Null when no ship date is known. Names with underscores are bound exactly as written.
        /// </summary>
        public DateTime? Unit_ShipDate { get; set; }

        public string Unit_Type { get; set; }

        public string Unit_Size { get; set; }

        public string AirFlow { get; set; }

        public string Voltage { get; set; }

        public string Assembly { get; set; }

        public string Wiring { get; set; }

        public string Painting { get; set; }

        /// <summary>
        /// Length, height and width are each decimal?, so any one dimension can be missing on its
        /// own.
        /// </summary>
        public decimal? Unit_Length { get; set; }

        public decimal? Unit_Height { get; set; }

        public decimal? Unit_Width { get; set; }

        public string Rail { get; set; }

        public string UnitSPA { get; set; }

        public string Wheel_Model { get; set; }

        public decimal? TotalModule { get; set; }

        /// <summary>
        /// Nine price slots, ListpriceM1 to ListpriceM9, plus ListTotal. The total is stored, not
        /// summed: slots of 100 and 250 give a ListTotal of 350 only if the setter writes 350.
        /// </summary>
        public decimal? ListpriceM1 { get; set; }

        public decimal? ListpriceM2 { get; set; }

        public decimal? ListpriceM3 { get; set; }

        public decimal? ListpriceM4 { get; set; }

        public decimal? ListpriceM5 { get; set; }

        public decimal? ListpriceM6 { get; set; }

        public decimal? ListpriceM7 { get; set; }

        public decimal? ListpriceM8 { get; set; }

        public decimal? ListpriceM9 { get; set; }

        public decimal? ListTotal { get; set; }

        /// <summary>
        /// The pressure-drop parts and TotalDp1 and TotalDp2 are all stored independently; no sum
        /// is computed.
        /// </summary>
        public decimal? TDirtDP { get; set; }

        public decimal? TFilterDp { get; set; }

        public decimal? TCoolDp { get; set; }

        public decimal? THeatDp { get; set; }

        public decimal? TReheatDp { get; set; }

        public decimal? TWheelDp { get; set; }

        public decimal? TotalDp1 { get; set; }

        public decimal? TotalDp2 { get; set; }

        /// <summary>
        /// The paired 0 and 1 readings (OADB0/OADB1, RADB0/RADB1 and their WB partners) are
        /// separate properties, not arrays.
        /// </summary>
        public decimal? OADB0 { get; set; }

        public decimal? OAWB0 { get; set; }

        public decimal? OADB1 { get; set; }

        public decimal? OAWB1 { get; set; }

        public decimal? RADB0 { get; set; }

        public decimal? RAWB0 { get; set; }

        public decimal? RADB1 { get; set; }

        public decimal? RAWB1 { get; set; }

        public decimal? SACFM { get; set; }

        public decimal? RABPCFM { get; set; }

        public decimal? MXBPCFM { get; set; }

        public decimal? DesireDB0 { get; set; }

        public decimal? RelHM { get; set; }

        public decimal? SAESP { get; set; }

        public decimal? EAESP { get; set; }

        public decimal? Altitude { get; set; }

        public string ReturnFanData_2 { get; set; }

        public string PR2_Code { get; set; }

        public decimal? HeatGPM2 { get; set; }

        public decimal? HeatBuildPD { get; set; }

        public decimal? HeatInitTemp { get; set; }

        public decimal? HeatFinalTemp { get; set; }

        public decimal? HeatExternalVol { get; set; }

        public decimal? HeatPipingOpWeight { get; set; }

        public decimal? HeatPipingShipWeight { get; set; }

        public decimal? HeatPipingPrice { get; set; }

        public int? ReducedCFM { get; set; }

        public int? ReducedOACFM { get; set; }

        public decimal? ReducedMADB { get; set; }

        public decimal? ReducedMAWB { get; set; }

        /// <summary>
        /// Int16? rather than bool?, so it can hold any small number, not just on or off.
        /// </summary>
        public Int16? V208 { get; set; }

        public decimal? OutsideSP { get; set; }

        public decimal? ExhaustSP { get; set; }

        public bool? DraftUnit { get; set; }

        public decimal? CompCap { get; set; }

        public string SplitSysID { get; set; }

        public Int16? HeatSizing { get; set; }

        public decimal? DischargeLoss { get; set; }

        public decimal? SuctionLoss { get; set; }

        public decimal? LiquidLoss { get; set; }

        public string LineSizeData { get; set; }

        public decimal? FLLeavingTemp { get; set; }

        public decimal? WSE_Operation { get; set; }

        public decimal? WSE_FLTemp { get; set; }

        public decimal? DesireGasDB0 { get; set; }

        public decimal? MinVAVSP { get; set; }

        public decimal? PreHeatLVTemp { get; set; }

        public Int16? OptElectricPreheat { get; set; }

        public decimal? SST { get; set; }

        /// <summary>
        /// decimal? despite the name, so it holds a number rather than true or false.
        /// </summary>
        public decimal? PreheatFlag { get; set; }

        public decimal? Starty { get; set; }

        public decimal? EntWb1 { get; set; }

        public decimal? LvgWb1 { get; set; }

        public decimal? LvgWbPH1 { get; set; }

        public decimal? LVGDB0 { get; set; }

        public decimal? LVGWB0 { get; set; }

        public decimal? MotorBtu { get; set; }

        public decimal? TotalExhaustDP { get; set; }

        public decimal? RADamperDP { get; set; }

        public decimal? EXAESP { get; set; }

        public decimal? EXADamperDP { get; set; }

        public decimal? OAESP { get; set; }

        public decimal? OADamperDP { get; set; }

        /// <summary>
        /// Stored as given; this DTO does not apply it to any price.
        /// </summary>
        public decimal? Multiplier { get; set; }

        /// <summary>
        /// OrderHeaderDto also has a StockOrderID, and nothing here keeps the two equal.
        /// </summary>
        public string StockOrderID { get; set; }

        public string ModelID { get; set; }

        /// <summary>
        /// Nullable; null means no availability date was supplied.
        /// </summary>
        public DateTime? AvailableDate { get; set; }

        public decimal? ReducedMADBHeat { get; set; }
        public decimal? ReducedMAWBHeat { get; set; }

        /// <summary>
        /// The fan speed and fan SP data fields are plain strings.
        /// </summary>
        public string SelectedFanSpeed { get; set; }
        public string SelectedFanSpeedPartialLoad { get; set; }
        public string SupplyFanSPData { get; set; }
        public string ReturnFanSPData { get; set; }
        public string ExhaustFanSPData { get; set; }
        /// <summary>
        /// Not nullable, unlike the dates above, so it reads DateTime.MinValue when never set.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }

        public Guid LastModifiedBy { get; set; }

        public Guid OrderGUID { get; set; }

        /// <summary>
        /// IsDeleted and IsRecycled are separate flags, and both can be true at once.
        /// </summary>
        public bool IsDeleted { get; set; }

        public bool IsRecycled { get; set; }

        /// <summary>
        /// Optional; nothing here checks that it points at an existing row.
        /// </summary>
        public Guid? ParentGUID { get; set; }

        /// <summary>
        /// Nullable, so a line without a priority reads null rather than 0.
        /// </summary>
        public int? PriorityIndex { get; set; }

    }
}
