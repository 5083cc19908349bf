using System;

namespace QUANOTO.Domain.Dtos
{
    /// <summary>
    /// One unit line of the orders database's OrderDetail table, as the unit services insert and
    /// update it through the connection's DTO parameters: each property is the column of the same
    /// name unless its QUANOTODataBaseField names another.
    /// </summary>
    public class OrderDetailDto
    {
        public Guid OrderGUID { get; set; }
        public Guid? OrderDetailGUID { get; set; }
        public int JobID { get; set; }
        public int PriorityIndex { get; set; }
        public int OrdQty { get; set; }
        public string ProductDesc { get; set; }
        public string Tag { get; set; }
        public decimal ListPrice { get; set; }
        public decimal SpecialPrice { get; set; }
        public string SpecialInfo { get; set; }
        [QUANOTODataBaseField("CFM")]
        public double MaCFM { get; set; }
        public double MaDB { get; set; }
        public double MaWB { get; set; }
        public double HeatMaDB { get; set; }
        public double HeatMaWB { get; set; }
        public double OaCFM { get; set; }
        public double OADB { get; set; }
        public double OaWb { get; set; }
        public double HeatOaDB { get; set; }
        public double HeatOaWB { get; set; }
        public double OADB0 { get; set; }
        public double OAWB0 { get; set; }
        public double OADB1 { get; set; }
        public double OAWB1 { get; set; }
        public double RaCFM { get; set; }
        public double RaDB { get; set; }
        public double RaWB { get; set; }
        public double HeatRaDB { get; set; }
        public double HeatRaWB { get; set; }
        public double RADB0 { get; set; }
        public double RAWB0 { get; set; }
        public double RADB1 { get; set; }
        public double RAWB1 { get; set; }
        public double ExCFM { get; set; }
        public double EvapBypass { get; set; }
        public double SupplySP { get; set; }
        public double ReturnSP { get; set; }
        public double DirtSP { get; set; }
        public double MinVAVSP { get; set; }
        public double ReturnBypass { get; set; }
        public double CoolGPM { get; set; }
        public double GlyPer { get; set; }
        public double CoolTemp { get; set; }
        public string HWAlt { get; set; }
        public string FLType { get; set; }
        public string PreHeatFLType { get; set; }
        public double PreHeatGlylPer { get; set; }
        public double PreHeatTemp { get; set; }
        public double PreHeatGPM { get; set; }
        public double PreHeatPSIG { get; set; }
        public double PreHeatLVTemp { get; set; }
        public int OptElectricPreheat { get; set; }
        public double HeatTemp { get; set; }
        public double HeatGPM { get; set; }
        public double HeatGPM2 { get; set; }
        public double HeatPSIG { get; set; }
        public int HeatMinCFM4VAV { get; set; }
        public double HeatInLADB { get; set; }
        public string HeatFLType { get; set; }
        public double HeatGlylPer { get; set; }
        public double HeatInitTemp { get; set; }
        public double ReHeatTemp { get; set; }
        public short HWType { get; set; }
        public bool ConditionsChanged { get; set; }
        public float TotalWeight { get; set; }
        public string RLOutputData { get; set; }
        public double BaseLength { get; set; }
        public double TotalLength { get; set; }
        public string SupplyFanData { get; set; }
        public string ReturnFanData { get; set; }
        public string ExhaustFanData { get; set; }
        public string SupplyFanSPData { get; set; }
        public string ReturnFanSPData { get; set; }
        public string ExhaustFanSPData { get; set; }
        public int OptExCFM { get; set; }
        [QUANOTODataBaseField("Unit_ShipDate")]
        public DateTime? UnitShipDate { get; set; }
        public decimal ListTotal { get; set; }
        public double RABPCFM { get; set; }
        public double MXBPCFM { get; set; }
        public double SAESP { get; set; }
        public double EXAESP { get; set; }
        public double CompCap { get; set; }
        public int HeatSizing { get; set; }
        public double DischargeLoss { get; set; }
        public double SuctionLoss { get; set; }
        public double LiquidLoss { get; set; }
        public decimal Multiplier { get; set; }
        public double Altitude { get; set; }
    }
}
