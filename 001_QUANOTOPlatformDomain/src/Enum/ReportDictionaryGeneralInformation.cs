/*
 * Keys for general report information. NotSet is -1 and the rest count from 0 to 21.
 * PerformanceCalculatorVersion, PerformanceVersion and UnitPerformanceEngineVersion share
 * AppVersion's value, 5, so a value-keyed lookup treats all four as one key.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ReportDictionaryGeneralInformation
    {
        NotSet = -1,
        FeatureString,
        UnitTag,
        SplitCUFeatureString,
        SplitCUUnitTag,
        ReturnOrExhaustTextName,
        AppVersion,
        WarnNote1,
        WarnNote2,
        Customer,
        Date,
        EngineerUnit,
        Job,
        Project,
        SalesRep,
        Tag,
        UnitDescription,
        AirHandler,
        ControlsVersion,
        EcatPriceBookDate,
        Name,
        PerformanceValuesVersion,
        SELECTVERSION,
        // The names the reports read for values the engine writes under another member.
        PerformanceCalculatorVersion = AppVersion,
        PerformanceVersion = AppVersion,
        UnitPerformanceEngineVersion = AppVersion,
    }
}
