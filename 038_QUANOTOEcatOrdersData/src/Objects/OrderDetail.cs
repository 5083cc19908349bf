/*
 * Holds one order line item as a flat record with no behavior: identifiers, quantities, prices and
 * many numeric and text fields, stored exactly as assigned with no validation or derived values.
 * The private constructor means instances come only from Create. Create returns an instance with
 * every property at its type default: zero for numbers, null for strings, false for bools and
 * DateTime.MinValue for the ship date.
 */
using System;

namespace QUANOTO.Ecat.Orders.Data.Objects
{
    public class OrderDetail
    {
        /// <summary>
        /// JobID and ItemNo are ints here, but OrderDetailPriority holds them as long. Matching in
        /// that direction widens implicitly, while the reverse needs an explicit cast.
        /// </summary>
        public int JobID { get; set; }
        public int ItemNo { get; set; }
        public int OrdQty { get; set; }
        public string ProductDesc { get; set; }
        public string Tag { get; set; }
        public decimal ListPrice { get; set; }
        /// <summary>
        /// SpecialPrice sits beside ListPrice and is not derived from it. Both are decimal, so sums
        /// of prices avoid binary rounding; for example, 0.1m + 0.2m is exactly 0.3m.
        /// </summary>
        public decimal SpecialPrice { get; set; }
        public string SpecialInfo { get; set; }
        /// <summary>
        /// CFM, OaCFM and RaCFM are whole numbers, so a fractional value coming from a double must
        /// be cast or rounded first; for example, (int)1234.7 truncates to 1234.
        /// </summary>
        public int CFM { get; set; }
        public double MaDB { get; set; }
        public double MaWB { get; set; }
        public double HeatMaDB { get; set; }
        public double HeatMaWB { get; set; }
        public int OaCFM { get; set; }
        public double OADB { get; set; }
        public double OaWb { get; set; }
        public double HeatOaDb { get; set; }
        public double HeatOaWb { get; set; }

        public int RaCFM { get; set; }
        public double RaDB { get; set; }
        public double RaWB { get; set; }
        public double HeatRaDB { get; set; }
        public double HeatRaWB { get; set; }
        public int EvapBypass { get; set; }
        public double SupplySP { get; set; }
        public double ReturnSP { get; set; }
        public double DirtSP { get; set; }
        /// <summary>
        /// FLType, PreHeatFLType and HeatFLType are free-form strings, and nothing restricts them
        /// to a set of codes.
        /// </summary>
        public string FLType { get; set; }
        public double CoolGPM { get; set; }
        public double GlyPer { get; set; }
        public double CoolTemp { get; set; }
        public string PreHeatFLType { get; set; }
        public double PreHeatGlyPer { get; set; }
        public double PreHeatTemp { get; set; }
        public double PreHeatGPM { get; set; }
        public double PreHeatPSIG { get; set; }
        public int HeatMinCFM4VAV { get; set; }
        public double HeatInLADB { get; set; }
        public string HeatFLType { get; set; }
        public double HeatGlyPer { get; set; }
        public double HeatTemp { get; set; }
        public double HeatGPM { get; set; }
        public double HeatPSIG { get; set; }
        public int OACFMBypass { get; set; }
        public int HeatOaCFMBypass { get; set; }
        public double ExCFM { get; set; }
        public int ExhByCFM { get; set; }
        public double HeatExCFM { get; set; }
        public double HeatExhByCFM { get; set; }
        /// <summary>
        /// HWType and PartNo are stored as double, so callers that need an integer or text form
        /// must convert them explicitly.
        /// </summary>
        public double HWType { get; set; }
        public string UnitID { get; set; }
        /// <summary>
        /// ConditionsChanged is a plain flag that nothing in this class sets when other fields
        /// change, so whoever edits the conditions must set and clear it.
        /// </summary>
        public bool ConditionsChanged { get; set; }
        /// <summary>
        /// TotalWeight, BaseLength and TotalLength are stored values and are not computed from the
        /// piping weights or split lengths below.
        /// </summary>
        public double TotalWeight { get; set; }
        public double RFCurbSpecial1 { get; set; }
        public double RFCurbSpecial2 { get; set; }
        public double RLOutputData { get; set; }
        public double BaseLength { get; set; }
        public double TotalLength { get; set; }
        public double CoolLWT { get; set; }
        public double SupplyFanData { get; set; }
        public double ReturnFanData { get; set; }
        public double HWAlt { get; set; }
        public double Split1Length { get; set; }
        public double Split2Length { get; set; }
        public double ReturnBypass { get; set; }
        public double ReHeatTemp { get; set; }
        public double PartNo { get; set; }
        public double OptExCFM { get; set; }
        public double CoolGPM2 { get; set; }
        public double BuildPD { get; set; }
        public double InitTemp { get; set; }
        public double FinalTemp { get; set; }
        public double ExternalVol { get; set; }
        public double PipingOpWeight { get; set; }
        public double PipingShipWeight { get; set; }
        /// <summary>
        /// PipingPrice is a double while HeatPipingPrice is a decimal. C# has no implicit
        /// conversion between the two types, so comparing or adding them needs an explicit cast.
        /// </summary>
        public double PipingPrice { get; set; }
        /// <summary>
        /// Unit_ShipDate is a non-nullable DateTime, so an unset ship date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Unit_ShipDate { get; set; }
        public string Unit_Type { get; set; }
        public string Unit_Size { get; set; }
        public string AirFlow { get; set; }
        public string Voltage { get; set; }
        public string Assembly { get; set; }
        public string Wiring { get; set; }
        public string Painting { get; set; }
        public double Unit_Length { get; set; }
        public double Unit_Height { get; set; }
        public double Unit_Width { get; set; }
        public string Rail { get; set; }
        public int Altitude { get; set; }
        public string UnitSPA { get; set; }
        public string Wheel_Model { get; set; }
        public decimal TotalModule { get; set; }
        /// <summary>
        /// ListpriceM1 through ListpriceM9 are nine separate decimal slots. ListTotal is not summed
        /// from them here, so a caller that changes a slot must update ListTotal itself; for
        /// example, slots of 100m and 250m with the rest at zero give 350m only if that total is
        /// assigned.
        /// </summary>
        public decimal ListpriceM1 { get; set; }
        public decimal ListpriceM2 { get; set; }
        public decimal ListpriceM3 { get; set; }
        public decimal ListpriceM4 { get; set; }
        public decimal ListpriceM5 { get; set; }
        public decimal ListpriceM6 { get; set; }
        public decimal ListpriceM7 { get; set; }
        public decimal ListpriceM8 { get; set; }
        public decimal ListpriceM9 { get; set; }
        public decimal ListTotal { get; set; }
        public double TDirtDP { get; set; }
        public double TFilterDp { get; set; }
        public double TCoolDp { get; set; }
        public double THeatDp { get; set; }
        public double TReheatDp { get; set; }
        public double TWheelDp { get; set; }
        public double TotalDp1 { get; set; }
        public double TotalDp2 { get; set; }
        public double PreheatFlag { get; set; }
        public double OADB0 { get; set; }
        public double OAWB0 { get; set; }
        public double OADB1 { get; set; }
        public double OAWB1 { get; set; }
        public double RADB0 { get; set; }
        public double RAWB0 { get; set; }
        public double RADB1 { get; set; }
        public double RAWB1 { get; set; }
        public double SACFM { get; set; }
        public double RABPCFM { get; set; }
        public double MXBPCFM { get; set; }
        public double DesireDB0 { get; set; }
        public double RelHM { get; set; }
        public double Starty { get; set; }
        public double EntWb1 { get; set; }
        public double LvgWb1 { get; set; }
        public double LvgWbPH1 { get; set; }
        public double SAESP { get; set; }
        public double EAESP { get; set; }
        public double LVGDB0 { get; set; }
        public double LVGWB0 { get; set; }
        public double MotorBtu { get; set; }
        /// <summary>
        /// ReturnFanData_2 is a string although ReturnFanData is a double, so values cannot be
        /// copied between the two without a conversion.
        /// </summary>
        public string ReturnFanData_2 { get; set; }
        public string PR2_Code { get; set; }
        public double HeatGPM2 { get; set; }
        public double HeatBuildPD { get; set; }
        public double HeatInitTemp { get; set; }
        public double HeatFinalTemp { get; set; }
        public double HeatExternalVol { get; set; }
        public double HeatPipingOpWeight { get; set; }
        public double HeatPipingShipWeight { get; set; }
        public decimal HeatPipingPrice { get; set; }
        public int ReducedCFM { get; set; }
        public int ReducedOACFM { get; set; }
        public double ReducedMADB { get; set; }
        public double ReducedMAWB { get; set; }
        public int V208 { get; set; }
        public double OutsideSP { get; set; }
        public double ExhaustSP { get; set; }
        public double OAESP { get; set; }
        public double EXAESP { get; set; }
        public bool DraftUnit { get; set; }
        public double CompCap { get; set; }
        public string SplitSysID { get; set; }
        public int HeatSizing { get; set; }
        public double DischargeLoss { get; set; }
        public double SuctionLoss { get; set; }
        public double LiquidLoss { get; set; }
        public string LineSizeData { get; set; }
        public double FLLeavingTemp { get; set; }
        public double WSE_Operation { get; set; }
        public double WSE_FLTemp { get; set; }
        public double DesireGasDB0 { get; set; }
        public double MinVAVSP { get; set; }
        public double PreHeatLVTemp { get; set; }
        public int OptElectricPreheat { get; set; }
        public double SST { get; set; }

        /// <summary>
        /// PriorityIndex is a plain int with no ordering enforced here, so duplicate or gapped
        /// indexes across items are stored as given.
        /// </summary>
        public int PriorityIndex { get; set; }

        /// <summary>
        /// The constructor is private, so Create is the only way code outside the class can build
        /// an OrderDetail.
        /// </summary>
        private OrderDetail()
        {
        }

        /// <summary>
        /// Returns a new instance on each call, and callers fill in the properties afterward.
        /// </summary>
        public static OrderDetail Create()
        {
            return new OrderDetail();
        }
    }
}
