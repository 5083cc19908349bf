/*
 * Builds a UnitPerformanceMode from one feature string, or from fsAH and fsCU together, with an
 * operating condition and configuration. It also builds a mixed-air calculator, updates an
 * existing unit for new conditions, returns an OperationManual, lists fan module types and passes
 * a feature string with several conditions to UpdateFsPrebuild.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal interface IUnitBuilder
    {
        UnitPerformanceMode BuildUnit(FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration config);
        UnitPerformanceMode BuildUnit(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config);
        UnitPerformanceMode BuildMixedAirCalculator(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config);
        OperationManual GetManual(FeatureString fs, UnitPerformanceMode unit);
        UnitPerformanceMode UpdateUnitOperatingConditions(UnitPerformanceMode unit, FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration config);
        List<ModuleTypeEnum> FanModuleTypes();
        void UpdateFsPrebuild(FeatureString fs, List<OperatingCondition> oc);
    }
}
