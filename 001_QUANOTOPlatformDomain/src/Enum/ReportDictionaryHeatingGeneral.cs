/*
 * Keys for heating report fields. NotSet is -1 and the primaries count from 0 to 14. Airflow and
 * HeatingAirflow equal MixedAirAirFlowRate (0), not its _acfm variant (13), and Type equals
 * HeatDescription (1).
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ReportDictionaryHeatingGeneral
    {
        NotSet = -1,
        MixedAirAirFlowRate,
        HeatDescription,
        HeatingCoilFaceArea,
        HeatingCoilRows,
        HeatingCoilFinsPerInch,
        HeatingCoilFV,
        OutsideAirAirFlow,
        OutsideAirDryBulb,
        OutsideAirWetBulb,
        ReturnAirDryBulb,
        ReturnAirWetBulb,
        HotWaterCoilFlowRate,
        HeatingFeatureCode,
        MixedAirAirFlowRate_acfm,
        AuxiliaryHeatingType,
        // The names the reports read for values the engine writes under another member.
        Airflow = MixedAirAirFlowRate,
        HeatingAirflow = MixedAirAirFlowRate,
        Type = HeatDescription,
    }
}
