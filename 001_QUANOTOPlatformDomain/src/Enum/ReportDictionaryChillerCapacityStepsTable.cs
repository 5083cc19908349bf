/*
 * Column keys for the chiller capacity-steps table. Values run from CompressorOnQuantityList at 0
 * to LeavingWaterTemperatureList_F at 10, with no NotSet member.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ReportDictionaryChillerCapacityStepsTable
    {
        CompressorOnQuantityList,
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
