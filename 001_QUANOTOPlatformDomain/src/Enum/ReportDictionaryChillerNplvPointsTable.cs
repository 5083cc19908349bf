/*
 * Column keys for the Nplv points table. It has no compressor count column, so each name it shares
 * with the capacity-steps table is one lower here.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ReportDictionaryChillerNplvPointsTable
    {
        FullLoadRatioList_Percent,
        UnitCapacityList_Tons,
        UnitPowerList_kW,
        CompressorPowerList_kW,
        FanPowerList_kW,
        UnitEfficiencyList_EER,
        AmbientDryBulbList_F,
        FluidFlowRateList_GPM,
        EnteringWaterTemperatureList_F,
        LeavingWaterTemperatureList_F
    }
}
